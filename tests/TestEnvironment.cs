using System;
using System.IO;
using Bradaren;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bradaren.Tests
{
    /// <summary>
    /// Does the installer's part for a test: a temporary folder with database files made from the
    /// shipped schema, and the registry values that the library reads.
    /// </summary>
    internal static class TestEnvironment
    {
        public static string NewFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "bradaren-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }

        public static string Jet(string strFile)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFile;
        }

        /// <summary>
        /// Creates an empty database file and applies the schema file of that name to it.
        /// </summary>
        public static string CreateDatabase(string strFile, string strSchema)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(strFile));
            File.WriteAllBytes(strFile, new byte[0]);
            string strSql = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema", strSchema + ".sql"));
            Assert.NotEqual(-1, DataBaseEx.ExecuteNonQuery(strSql, Jet(strFile)));
            return strFile;
        }

        public static void SetValue(string strName, object objValue)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Quavarel.AppParameters.RegisterySettingKey))
                key.SetValue(strName, objValue);
        }

        /// <summary>
        /// The desktop database and its archive, both Access files, as Samaneh.AppParameters reads
        /// them.
        /// </summary>
        public static string Desktop()
        {
            string strFolder = NewFolder();
            SetValue(Quavarel.AppParameters.RegkeySamanehDBType, (int)DatabaseTypes.Access);
            SetValue(Quavarel.AppParameters.RegkeySamanehDBFilePath, CreateDatabase(Path.Combine(strFolder, "Samaneh.mdb"), "Samaneh"));
            SetValue(Quavarel.AppParameters.RegkeyArchiveDBFilePath, CreateDatabase(Path.Combine(strFolder, "Archive.mdb"), "Samaneh"));
            return strFolder;
        }

        /// <summary>
        /// The site database, a SQL Server database that the stand-in keeps in the file named by
        /// the database name.
        /// </summary>
        public static void Site()
        {
            string strFile = CreateDatabase(Path.Combine(NewFolder(), "Site.db"), "Site");
            SetValue(LMS.AppParameters.RegkeyServerName, "localhost");
            SetValue(LMS.AppParameters.RegkeyDBName, strFile);
            SetValue(LMS.AppParameters.RegkeyDBUserName, "site");
            SetValue(LMS.AppParameters.RegkeyDBPassword, "secret");
        }

        /// <summary>
        /// The Quavarel database under a new execution path. SmsManagment keeps the connection
        /// string it first reads, so it is pointed at the new one.
        /// </summary>
        public static void QuavarelDatabase()
        {
            string strFolder = NewFolder();
            CreateDatabase(Path.Combine(strFolder, "09_Database", "09_Database.mdb"), "Quavarel");
            SetValue(Quavarel.AppParameters.RegkeyExecutaionPath, strFolder);
            SmsManagment.ConnectionString = Quavarel.AppParameters.ConnectionString;
        }
    }
}
