/*
 * Gathers the application's fixed settings and the signed-in user's session details into one
 * static class. The database location, table names, version, release date, edition and registry
 * paths are getter-only values, so every caller sees the same ones and none can change them at run
 * time. The user, group and department properties are backed by static fields that any code can
 * set and read, and they are shared across the whole process. No call order is enforced, but the
 * session properties hold null or zero until a caller assigns them.
 */
using System;
using System.Data.OleDb;
using Microsoft.Win32;
using Bradaren;
using Bradaren.LMS;
namespace Quavarel
{
    public class AppParameters
    {
        
        /// <summary>
        /// Every member is static, so an instance carries no state of its own.
        /// </summary>
        public AppParameters()
        {
        }
        /// <summary>
        /// Rebuilt on each read from Settings.ApplicationExecuationPath, so a change to that path
        /// shows up on the next access; with a path of C:\App the data source becomes
        /// C:\App\09_Database\09_Database.mdb.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                return "Provider=Microsoft.Jet.OLEDB.4.0; data source ="
                + Settings.ApplicationExecuationPath + @"\09_Database\09_Database.mdb";
            }
        }
        /// <summary>
        /// Bare table names with no brackets or schema prefix.
        /// </summary>
        public static string MessagesTableName
        {
            get
            {
                return "Message";
            }
        }
        public static string PredefinedTextTableName
        {
            get
            {
                return "PredefinedText";
            }
        }

        /// <summary>
        /// Always Access, which matches the Jet OLE DB provider named in ConnectionString.
        /// </summary>
        public static DatabaseTypes DatabaseType
        {
            get
            {
                return DatabaseTypes.Access;
            }
        }

        public static int Version
        {
            get
            {
                return 117300580;
            }
        }
        /// <summary>
        /// A new PersianDateTime is built from the same two arguments on every read.
        /// </summary>
        public static PersianDateTime ReleaseDate
        {
            get
            {
                return new PersianDateTime(14030324, 0);
            }
        }
        /// <summary>
        /// Declaration order fixes the underlying ints: Basic is 0, Standard 1, Professional 2,
        /// Advaneced 3.
        /// </summary>
        public enum EditionType
        {
            Basic, Standard, Professional,Advaneced
        }
        /// <summary>
        /// Hard-coded to Professional, so EditionTitle always takes the Professional case.
        /// </summary>
        public static EditionType Edition
        {
            get
            {
                return EditionType.Professional;
            }
        }
        public static string EditionTitle
        {
            get
            {
                switch (Edition)
                {
                    case EditionType.Basic:
                        return "استاندارد";
                    case EditionType.Standard:
                        return "حرفه ای";
                    case EditionType.Professional:
                        return "مدیریت";
                    case EditionType.Advaneced:
                        return "مدیره ارشد";
                    // Reached only when Edition holds a value outside the four named members, such
                    // as (EditionType)7, and then the title is empty.
                    default :
                        return string.Empty ;
                }
            }
        }

        /// <summary>
        /// Full registry path under HKEY_LOCAL_MACHINE; RegisterySettingKey is this path with
        /// \Setting appended.
        /// </summary>
        public static string RegisteryRootKey
        {
            get
            {
                return @"HKEY_LOCAL_MACHINE\SOFTWARE\Bradaren\Quavarel";
            }
        }
        public static string RegisterySettingKey
        {
            get
            {
                return @"HKEY_LOCAL_MACHINE\SOFTWARE\Bradaren\Quavarel\Setting";
            }
        }
        /// <summary>
        /// The Regkey properties give only value names, not values; each getter returns a fixed
        /// string and reads nothing from the registry.
        /// </summary>
        public static string RegkeyLastUsername
        {
            get { return "LastUsername"; }
        }
        public static string RegkeyInstitueName
        {
            get { return "InstituteName"; }
        }
        public static string RegkeyExecutaionPath
        {
            get { return "ExecutionPath"; }
        }
        public static string RegkeyPanelUN
        {
            get { return "PanelUN"; }
        }
        public static string RegkeyPanelType
        {
            get { return "PanelType"; }
        }
        public static string RegkeyApplicationVersion
        {
            get { return "ApplicationVersion"; }
        }
        public static string RegkeyApplicationReleaseDate
        {
            get { return "ApplicationReleaseDate"; }
        }
        public static string RegkeySamanehDBType
        {
            get { return "SamanehDBType"; }
        }
        public static string RegkeySamanehDBFilePath
        {
            get { return "SamanehDBFilePath"; }
        }
        public static string RegkeyArchiveDBFilePath
        {
            get { return "ArchiveDBFilePath"; }
        }
        public static string RegkeySamanehServerName
        {
            get { return "SamanehServerName"; }
        }
        public static string RegkeySamanehServerDBName
        {
            get { return "SamanehServerDBName"; }
        }
        public static string RegkeyArchiveServerDBName
        {
            get { return "ArchiveServerDBName"; }
        }
        public static string RegkeyPanelPW
        {
            get { return "PanelPW"; }
        }
        public static string RegkeyPanelLineNumber
        {
            get { return "PanelLineNumber"; }
        }
        /// <summary>
        /// Static, so one copy serves the whole process, with no locking around reads and writes;
        /// until assigned the string fields are null and the int fields are zero.
        /// </summary>
        static string _strUsername;
        public static string Username
        {
            get
            {
                return _strUsername;
            }
            set
            {
                _strUsername = value;
            }
        }
        /// <summary>
        /// Reads zero until a caller sets it, because zero is the default for a static int.
        /// </summary>
        static int _nUserID;
        public static int UserID
        {
            get
            {
                return _nUserID;
            }
            set
            {
                _nUserID = value;
            }
        }
        static string _strUserGroupName;
        public static string UserGroupName
        {
            get
            {
                return _strUserGroupName;
            }
            set
            {
                _strUserGroupName = value;
            }
        }
        static int _nUserGroupID;
        public static int UserGroupID
        {
            get
            {
                return _nUserGroupID;
            }
            set
            {
                _nUserGroupID = value;
            }
        }
        static string _strDepartmentName;
        public static string DepartmentName
        {
            get
            {
                return _strDepartmentName;
            }
            set
            {
                _strDepartmentName = value;
            }
        }
        static int _nDepartmentID;
        public static int DepartmentID
        {
            get
            {
                return _nDepartmentID;
            }
            set
            {
                _nDepartmentID = value;
            }
        }
    }

}
