/*
 * Main makes a fresh temp folder and calls CreateDatabase twice, once for the main file and once
 * for the archive file. CreateDatabase runs the shipped schema into each file and returns its
 * path, which goes straight into the registry value. With those values written, it stores one
 * student, reads it back by the returned ID and prints it.
 */
using System;
using System.IO;
using Bradaren;
using Bradaren.Bridadex;
using Microsoft.Win32;

// Does the installer's part (database files from the shipped schema, registry values), then
// adds a student through the library and reads it back.
class Program
{
    static string CreateDatabase(string strFile)
    {
        // The OleDbConnection shown opens only a file that already exists, so an empty one is
        // written first.
        File.WriteAllBytes(strFile, new byte[0]);
        string strSchema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema", "Samaneh.sql"));
        DataBaseEx.ExecuteNonQuery(strSchema, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strFile);
        return strFile;
    }

    static void Main()
    {
        // Format "N" gives 32 hex digits without hyphens, so each run gets its own folder.
        string strFolder = Path.Combine(Path.GetTempPath(), "bradaren-example-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(strFolder);
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Quavarel.AppParameters.RegisterySettingKey))
        {
            // An int is written as a DWORD; Access is 1.
            key.SetValue(Quavarel.AppParameters.RegkeySamanehDBType, (int)DatabaseTypes.Access);
            key.SetValue(Quavarel.AppParameters.RegkeySamanehDBFilePath, CreateDatabase(Path.Combine(strFolder, "Samaneh.mdb")));
            key.SetValue(Quavarel.AppParameters.RegkeyArchiveDBFilePath, CreateDatabase(Path.Combine(strFolder, "Archive.mdb")));
        }

        // RegDate is the compact yyyymmdd date, such as 14030324.
        StudentEntity student = new StudentEntity { Name = "Sara", Family = "Ahmadi", NationalID = "0012345678", RegDate = PersianDateTime.Now.Date, Active = true };
        int nID = StudentManagment.AddStudent(student);
        StudentEntity loaded = StudentManagment.GetStudent(nID);
        // 14030324 read back as a compact date prints as 1403/03/24 with "YYYY/MM/DD".
        Console.WriteLine("Student " + loaded.ID + ": " + loaded.Name + " " + loaded.Family + ", national ID " + loaded.NationalID
            + ", registered " + PersianDateTime.FromCompactFormat(loaded.RegDate).ToString("YYYY/MM/DD", true));
    }
}
