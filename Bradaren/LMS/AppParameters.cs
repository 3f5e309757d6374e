/*
 * Supplies fixed facts about the site database for the LMS managers. SiteConnectionString fills
 * its template by calling the Settings getters, which in turn read the registry key and value
 * names defined here. Every access to it therefore re-reads four registry values. The table and
 * view names are constants that callers put into SQL text.
 */
namespace Bradaren
{
    namespace LMS
    {
        /// <summary>
        /// The site database: its type, its connection string built from the registry values that
        /// LMS.Settings reads, and the names of its tables and views. All members are static.
        /// </summary>
        public class AppParameters
        {
            #region Properties

            /// <summary>
            /// The site database is a SQL Server database.
            /// </summary>
            public static DatabaseTypes SiteDatabaseType
            {
                get { return DatabaseTypes.SQLServer; }
            }


            public static string SiteConnectionString
            {
                get
                {
                    // Each placeholder is swapped by Replace in turn. A registry value missing
                    // under an existing key comes back null, and Replace with null removes the
                    // placeholder, leaving for example "Data Source= ;". With ServerName "db1" the
                    // part reads "Data Source= db1".
                    return @"Provider=SQLOLEDB.1;Data Source= [Server_name];Initial Catalog= [Server_database_name];User ID= [User_name];Password= [Password]"
                        .Replace("[Server_name]", Settings.ServerName).Replace("[Server_database_name]", Settings.DBName)
                        .Replace("[User_name]", Settings.DBUsername).Replace("[Password]", Settings.DBPassword);
                }
            }


            public static string CourseTableName
            {
                get { return "Course"; }
            }


            public static string CourseStudentsTableName
            {
                get { return "CourseStudents"; }
            }


            public static string SessionTableName
            {
                get { return "Session"; }
            }


            public static string SessionStudentsTableName
            {
                get { return "SessionStudents"; }
            }


            public static string UserTableName
            {
                // The brackets are part of the name because User is a reserved word in SQL Server,
                // so the name can be dropped into queries as is.
                get { return "[User]"; }
            }


            public static string SiteSettingsTableName
            {
                get { return "SiteSettings"; }
            }


            public static string TeacherTableName
            {
                get { return "Teacher"; }
            }


            public static string TeacherWorktimeTableName
            {
                get { return "TeacherWorktime"; }
            }


            public static string AccountTableName
            {
                get { return "Accounts"; }
            }


            public static string AccountViewName
            {
                get { return "viwAccounts"; }
            }


            /// <summary>
            /// The site settings stand under the same registry key as the other settings.
            /// </summary>
            public static string RegisterySettingKey
            {
                get { return Quavarel.AppParameters.RegisterySettingKey; }
            }


            /// <summary>
            /// These value names are what Settings looks up under RegisterySettingKey. Changing one
            /// makes the connection string read a different registry value.
            /// </summary>
            public static string RegkeyServerName
            {
                get { return "SiteServerName"; }
            }


            public static string RegkeyDBName
            {
                get { return "SiteDBName"; }
            }


            public static string RegkeyDBUserName
            {
                get { return "SiteDBUserName"; }
            }


            public static string RegkeyDBPassword
            {
                get { return "SiteDBPassword"; }
            }
            #endregion //Properties
        }
    }
}
