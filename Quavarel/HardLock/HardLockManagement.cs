/*
 * Exposes static entry points for lock information; GetLockInfo passes one static call's value to
 * another and casts it with as, so any result that is not a HardLockInfo becomes null.
 */
using System.Runtime.CompilerServices;
using Bradaren;

namespace Quavarel.HardLock
{
	public class HardLockManagement
	{
		private static bool primaryFlag;

		private static bool secondaryFlag;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool AllocateMem(MemoryMan64 Mem64)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HardLockManagement()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HardLockInfo GetLockInfo()
		{
			return NVr0A3aql0ksQWbbos.Hi4BjmFZob(K7YPwKjc8SyxjHS0Vd.GK71ZEaR1r()) as HardLockInfo;
		}
	}
}
