using System;

namespace Quavarel.HardLock
{
	/// <summary>
	/// How the licence key was reached; None is what a key reports when it holds no type.
	/// </summary>
	public enum KeyType
	{
		None = 0,
		Network,
		Reader
	}

	/// <summary>
	/// The licence that the hardware key holds.
	/// </summary>
	public class HardLockInfo
	{
		public string Name { get; set; }

		public KeyType KeyType { get; set; }

		public DateTime Date { get; set; }

		public int ExpiredDays { get; set; }

		public int ExpiredTimes { get; set; }
	}
}
