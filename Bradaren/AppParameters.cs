/*
 * Builds OLE DB connection strings and backend-specific boolean literals from settings kept under
 * a registry key of the current user, and exposes fixed table names. DatabaseType is read inside
 * each connection-string and boolean-literal getter and chooses between a file-based Access source
 * and a SQL Server catalog reached with integrated security. Every registry-backed getter opens
 * the key afresh on each call, so nothing is cached and a changed setting is seen on the next
 * read. When the key is absent, string getters return an empty string, the price getters return 0
 * and DatabaseType returns Unknown.
 */
using System;
using Microsoft.Win32;
using Quavarel;

namespace Bradaren
{
    namespace Samaneh
    {
        partial class AppParameters
        {
            #region Constructors

            public AppParameters()
            {
                SwitchAssemblyAssociation();
            }

            #endregion //Constructors

            #region Properties

            /// <summary>
            /// Each comparison with DatabaseType does its own registry read, so one call can open
            /// the key up to twice. Unknown or any other value yields an empty string. The SQL
            /// Server literal is verbatim and spans two lines, so the line break and indentation
            /// before Initial Catalog become part of the resulting string.
            /// </summary>
            public static string ConnectionString
            {
                get
                {
                    // If the key exists but lacks the path value, SamanehDBFilePath returns null,
                    // and Replace with a null replacement removes the placeholder, leaving Data
                    // Source blank.
                    if(AppParameters.DatabaseType == DatabaseTypes.Access)
                        return @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= [DB_file_path] ".Replace("[DB_file_path]", SamanehDBFilePath);
                    else if (AppParameters.DatabaseType == DatabaseTypes.SQLServer)
                        return @"Provider=SQLOLEDB.1;Integrated Security=SSPI;Persist Security Info=False;
                                Initial Catalog= [Server_database_name];Data Source= [Server_name]".Replace("[Server_name]", ServerName).Replace("[Server_database_name]", SamanehServerDBName);
                    return string.Empty;
                }
            }


            /// <summary>
            /// Same selection as ConnectionString, but with the archive file path and archive
            /// catalog; the server name is shared with the main database, so both SQL Server
            /// connections point at the same server.
            /// </summary>
            public static string ArchiveConnectionString
            {
                get
                {
                    if (AppParameters.DatabaseType == DatabaseTypes.Access)
                        return @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= [DBA_file_path] ".Replace("[DBA_file_path]", ArchiveDBFilePath);
                    else if (AppParameters.DatabaseType == DatabaseTypes.SQLServer)
                        return @"Provider=SQLOLEDB.1;Integrated Security=SSPI;Persist Security Info=False;
                                Initial Catalog= [ServerA_database_name];Data Source= [Server_name]".Replace("[Server_name]", ServerName).Replace("[ServerA_database_name]", ArchiveServerDBName);
                    return string.Empty;
                }
            }


            //Returns the database type stored in the registry
            public static DatabaseTypes DatabaseType
            {
                get
                {
                    try
                    {
                        // The key is opened with write access even though it is only read; a
                        // failure to open it that way, like any other exception here, ends in the
                        // catch and yields Unknown.
                        using (RegistryKey OurKey = Registry.CurrentUser.OpenSubKey(Quavarel.AppParameters.RegisterySettingKey, true))
                        {
                            if (OurKey == null)
                                return DatabaseTypes.Unknown;
                            // The stored object is unboxed straight into the enum, so it must be a
                            // boxed value of the enum's underlying type (a registry DWORD reads
                            // back as Int32); a missing value or a string value throws and the
                            // catch maps it to Unknown.
                            return (DatabaseTypes)OurKey.GetValue(Quavarel.AppParameters.RegkeySamanehDBType);
                        }
                    }
                    catch
                    {
                        return DatabaseTypes.Unknown;
                    }
                }
            }


            //Returns true database value depending on the database type
            public static string DatabaseTrueValue
            {
                get
                {
                    // Any type other than Access, Unknown included, gets the numeric form, so TRUE
                    // is returned only when the registry says Access.
                    if (AppParameters.DatabaseType == DatabaseTypes.Access)
                        return "TRUE";
                    return "1";
                }
            }


            //Returns false database value depending on the database type
            public static string DatabaseFalseValue
            {
                get
                {
                    if (AppParameters.DatabaseType == DatabaseTypes.Access)
                        return "FALSE";
                    return "0";
                }
            }


            public static string SamanehDBFilePath
            {
                get
                {
                    // Unlike DatabaseType there is no try/catch, so a registry exception reaches
                    // the caller; a missing value returns null rather than the empty string used
                    // for a missing key. The four getters that follow share this pattern.
                    using (RegistryKey OurKey = Registry.CurrentUser.OpenSubKey(Quavarel.AppParameters.RegisterySettingKey, true))
                    {
                        if (OurKey == null)
                            return string.Empty;
                        return (string)OurKey.GetValue(Quavarel.AppParameters.RegkeySamanehDBFilePath);
                    }
                }
            }


            public static string ArchiveDBFilePath
            {
                get
                {
                    using (RegistryKey OurKey = Registry.CurrentUser.OpenSubKey(Quavarel.AppParameters.RegisterySettingKey, true))
                    {
                        if (OurKey == null)
                            return string.Empty;
                        return (string)OurKey.GetValue(Quavarel.AppParameters.RegkeyArchiveDBFilePath);
                    }
                }
            }


            public static string SamanehServerDBName
            {
                get
                {
                    using (RegistryKey OurKey = Registry.CurrentUser.OpenSubKey(Quavarel.AppParameters.RegisterySettingKey, true))
                    {
                        if (OurKey == null)
                            return string.Empty;
                        return (string)OurKey.GetValue(Quavarel.AppParameters.RegkeySamanehServerDBName);
                    }
                }
            }


            public static string ArchiveServerDBName
            {
                get
                {
                    using (RegistryKey OurKey = Registry.CurrentUser.OpenSubKey(Quavarel.AppParameters.RegisterySettingKey, true))
                    {
                        if (OurKey == null)
                            return string.Empty;
                        return (string)OurKey.GetValue(Quavarel.AppParameters.RegkeyArchiveServerDBName);
                    }
                }
            }


            /// <summary>
            /// This value is the Data Source of both SQL Server connection strings.
            /// </summary>
            public static string ServerName
            {
                get
                {
                    using (RegistryKey OurKey = Registry.CurrentUser.OpenSubKey(Quavarel.AppParameters.RegisterySettingKey, true))
                    {
                        if (OurKey == null)
                            return string.Empty;
                        return (string)OurKey.GetValue(Quavarel.AppParameters.RegkeySamanehServerName);
                    }
                }
            }


            public static string SamanehInstalledPath
            {
                get
                {
                    // Reads InstallLocation from a fixed uninstall entry under the current user
                    // instead of the settings key; empty when that entry is absent, null when it
                    // has no InstallLocation value.
                    RegistryKey OurKey = Registry.CurrentUser.OpenSubKey(@"SoftWare\Microsoft\Windows\CurrentVersion\Uninstall\{0199F262-336A-4DF3-9DCF-4564669FF26E}_is1", true);
                    if (OurKey == null)
                        return string.Empty;
                    return (string)OurKey.GetValue("InstallLocation");
                }
            }


            public static Int32 TheoryCourseTotalPrice
            {
                get
                {
                    RegistryKey OurKey = Registry.CurrentUser.OpenSubKey(@"SoftWare\Microsoft\Windows\CurrentVersion\Uninstall\{B920EEA4-323E-40F7-9AA9-E52F91AC2CDC}_is1\PackageConfiguration\PackageFeatures\Branelia_Fanni", true);
                    if (OurKey == null)
                        return 0;
                    // The cast unboxes, so the value must be stored as a DWORD; a missing value
                    // makes the unboxing throw NullReferenceException and a string value throws
                    // InvalidCastException, and neither is caught here.
                    return (Int32)OurKey.GetValue("TheoryCourseTotalPrice");
                }
            }


            public static Int32 ExcSessionHourPrice
            {
                get
                {
                    RegistryKey OurKey = Registry.CurrentUser.OpenSubKey(@"SoftWare\Microsoft\Windows\CurrentVersion\Uninstall\Excourier_Branelia_is1\PackageConfiguration\PackageFeatures\Branelia_Fanni", true);
                    if (OurKey == null)
                        return 0;
                    return (Int32)OurKey.GetValue("TheoryCourseTotalPrice");
                }
            }

            public static string StudentTableName
            {
                get { return "Student"; }
            }


            public static string EducatorTableName
            {
                get { return "Educator"; }
            }


            /// <summary>
            /// TimeSheetManagment replaces the [TimeSheet] token in its SQL text with this value,
            /// so the name here must match the actual table.
            /// </summary>
            public static string TimeSheetTableName
            {
                get { return "TimeSheet"; }
            }

  
            public static string StudentTheoSessionTableName
            {
                get { return "StudentTheoSession"; }
            }


            public static string EducatorWorktimeTableName
            {
                get { return "EducatorWorktime"; }
            }


            public static string AccoutingTableName
            {
                get { return "Accouting"; }
            }


            public static string SettingTableName
            {
                get { return "Setting"; }
            }
            #endregion //Properties

            #region Methods

            /// <summary>
            /// A protection hook of the product; it has nothing to do here.
            /// </summary>
            public static void SwitchAssemblyAssociation()
            {
            }
            #endregion //Methods
        }
    }
}
