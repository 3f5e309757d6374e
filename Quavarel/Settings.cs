/*
 * Reads application settings from a registry key under the current user's hive, named by
 * AppParameters.RegisterySettingKey. Each static property opens that key again on every read and
 * disposes of it afterwards. Values are never cached, so a registry change shows up on the next
 * read. Most string values pass through Formatting.Decrypt. A missing key yields an empty string
 * or SmsPanelTypes.Unknown.
 */
using System.Windows.Forms; 
using Bradaren;

namespace Quavarel
{
	public class Settings
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Settings()
		{
			YC8OC9ybnMTkLRMSm4.w.eq();
		}

		public static string ShortOwnerName
		{ 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get 
			{
				// The second OpenSubKey argument requests write access, although this getter only
				// reads the value.
				using (Microsoft.Win32.RegistryKey oRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))
				if (oRegistryKey == null)
					return string.Empty;
				else
					return Formatting.Decrypt((string)oRegistryKey.GetValue(AppParameters.RegkeyInstitueName), ""); 
			} 
		} 

		/// <summary>
		/// Same decrypted value as ShortOwnerName, with a fixed prefix string placed before it.
		/// </summary>
		public static string FullOwnerName
		{ 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get 
			{							
				using (Microsoft.Win32.RegistryKey oRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))
				if (oRegistryKey == null)
					return string.Empty;
				else
					return  a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(66214) + Formatting.Decrypt((string)oRegistryKey.GetValue(AppParameters.RegkeyInstitueName), ""); 
			} 
		}

		/// <summary>
		/// Unlike the other string settings, this value is returned without Decrypt. A missing
		/// value under an existing key gives null rather than an empty string.
		/// </summary>
		public static string ApplicationExecuationPath { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { using (Microsoft.Win32.RegistryKey oRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))
			if (oRegistryKey == null)
				return string.Empty;
			else
				return (string)oRegistryKey.GetValue(AppParameters.RegkeyExecutaionPath); } }

		public static string PanelUsername
		{ 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get 
			{
				using (Microsoft.Win32.RegistryKey oRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))
				if (oRegistryKey == null)
					return string.Empty;
				else
					return Formatting.Decrypt((string)oRegistryKey.GetValue(AppParameters.RegkeyPanelUN), ""); 
			} 
		} 

		public static string PanelPassword
		{ 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get 
			{
				using (Microsoft.Win32.RegistryKey oRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))
				if (oRegistryKey == null)
					return string.Empty;
				else
					return Formatting.Decrypt((string)oRegistryKey.GetValue(AppParameters.RegkeyPanelPW), ""); 
			} 
		} 
		public static string PanelLineNumber
		{ 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get 
			{ 
				using (Microsoft.Win32.RegistryKey oRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))
				if (oRegistryKey == null)
					return string.Empty;
				else
					return Formatting.Decrypt((string)oRegistryKey.GetValue(AppParameters.RegkeyPanelLineNumber), ""); 
			} 
		} 

		/// <summary>
		/// The stored value is converted with Formatting.ToInt32 and cast to SmsPanelTypes. Unknown
		/// is returned only when the key itself is missing.
		/// </summary>
		public static SmsPanelTypes PanelType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				using (Microsoft.Win32.RegistryKey oRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AppParameters.RegisterySettingKey, true))

				if (oRegistryKey == null)
					return SmsPanelTypes.Unknown;
				else
					return (SmsPanelTypes)Formatting.ToInt32(oRegistryKey.GetValue(AppParameters.RegkeyPanelType)); 
			}
		}
	}
}
