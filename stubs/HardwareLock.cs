// Stand-in for the USB hardware key (the ActiveX control AxTINYLib.AxTiny), a device that is not
// here: whatever it is asked, it finds no key. Also the obfuscator's check of the key's answer
// (s.VMwKov4rH657J1hLns), which answers false, and its call proxy that HardLockManagement reaches
// the lock through, which creates a FormAx and hands back its GetLockInfo(). The licence check
// stays in force: no key, no licence.
using System.Windows.Forms;
using Quavarel.HardLock;

namespace AxTINYLib
{
    public class AxTiny : Control
    {
        /// <summary>
        /// The answer of every STAPI call that has to reach a key.
        /// </summary>
        public const int KeyNotFound = -1;

        public int STAPI_Network(string password) { return KeyNotFound; }

        public int STAPI_Auto(string password) { return KeyNotFound; }

        public int STAPI_COM(string password, string readerAddress) { return KeyNotFound; }

        public string STAPI_GetName() { return string.Empty; }

        public KeyType STAPI_GetKeyType() { return KeyType.None; }

        public string STAPI_GetDate() { return string.Empty; }

        public int STAPI_LeftDays() { return 0; }

        public int STAPI_LeftTimes() { return 0; }
    }
}

public static class s
{
    public static bool VMwKov4rH657J1hLns(int status) { return false; }
}

public static class K7YPwKjc8SyxjHS0Vd
{
    public static FormAx GK71ZEaR1r() { return new FormAx(); }
}

public static class NVr0A3aql0ksQWbbos
{
    public static object Hi4BjmFZob(FormAx form)
    {
        using (form)
            return form.GetLockInfo();
    }
}
