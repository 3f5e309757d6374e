/*
 * Reads database connection settings (server, database name, user name and password) as strings
 * from a subkey of the current user's registry hive. Each read opens and disposes the key afresh.
 */
using System.Data;
using Microsoft.Win32;

namespace Bradaren.LMS
{
    public class Settings
    {
        public static string ServerName
        {
            get
            {
				// The subkey is opened writable. If it does not exist, an empty string is
				// returned, while a missing value makes GetValue return null, and so the property
				// returns null.
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))
				{
					if (key == null)
						return string.Empty;
					return (string)key.GetValue(AppParameters.RegkeyServerName);
				}
			}
		}
		public static string DBName
		{
			get
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))
				{
					if (key == null)
						return string.Empty;
					return (string)key.GetValue(AppParameters.RegkeyDBName);
				}
			}
		}


		public static string DBUsername
		{
			get
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))
				{
					if (key == null)
						return string.Empty;
					return (string)key.GetValue(AppParameters.RegkeyDBUserName);
				}
			}
		}
		
		public static string DBPassword
		{
			get
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))
				{
					if (key == null)
						return string.Empty;
					return (string)key.GetValue(AppParameters.RegkeyDBPassword);
				}
			}
		}
    }
}
