/*
 * Hosts an ActiveX control and uses it to read information about a hardware key.
 * InitializeComponent, run from the constructor, creates the control and adds it to the form.
 * GetLockInfo then tries a network key, a local key and a reader connection in turn. Each attempt
 * either returns null or builds a HardLockInfo from the control's name, date, remaining-days and
 * remaining-times queries.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using AxTINYLib;
using Quavarel.HardLock;
using System.Windows.Forms;

namespace Quavarel.HardLock
{
	public class FormAx : Form
	{
		private IContainer components;

		private AxTINYLib.AxTiny axTiny;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FormAx()
		{
			this.InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HardLockInfo GetLockInfo()
		{
			if (this.axTiny != null)
			{
				// The ?? chain stops at the first attempt that gives a non-null result, so a later
				// mode is opened only when every earlier one has returned null.
				return this.GetNetworkLockInfo("NETWORK_KEY_PASSWORD") ?? this.GetAutoLockInfo("LOCAL_KEY_PASSWORD") ?? this.GetReaderLockInfo("READER_KEY_PASSWORD");
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private HardLockInfo GetNetworkLockInfo(string o)
		{
			// The status from STAPI_Network goes to a check, and the getters below are queried
			// only when that check passes.
			if (!s.VMwKov4rH657J1hLns(this.axTiny.STAPI_Network(o)))
			{
				return null;
			}
			return new HardLockInfo
			{
				Name = this.axTiny.STAPI_GetName(),
				KeyType = KeyType.Network,
				Date = Convert.ToDateTime(this.axTiny.STAPI_GetDate()),
				ExpiredDays = this.axTiny.STAPI_LeftDays(),
				ExpiredTimes = this.axTiny.STAPI_LeftTimes()
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private HardLockInfo GetAutoLockInfo(string o)
		{
			if (!s.VMwKov4rH657J1hLns(this.axTiny.STAPI_Auto(o)))
			{
				return null;
			}
			return new HardLockInfo
			{
				Name = this.axTiny.STAPI_GetName(),
				KeyType = this.axTiny.STAPI_GetKeyType(),
				Date = Convert.ToDateTime(this.axTiny.STAPI_GetDate()),
				ExpiredDays = this.axTiny.STAPI_LeftDays(),
				ExpiredTimes = this.axTiny.STAPI_LeftTimes()
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private HardLockInfo GetReaderLockInfo(string o)
		{
			if (!s.VMwKov4rH657J1hLns(this.axTiny.STAPI_COM(o, "192.168.1.1:3240")))
			{
				return null;
			}
			return new HardLockInfo
			{
				Name = this.axTiny.STAPI_GetName(),
				KeyType = KeyType.Reader,
				Date = Convert.ToDateTime(this.axTiny.STAPI_GetDate()),
				ExpiredDays = this.axTiny.STAPI_LeftDays(),
				ExpiredTimes = this.axTiny.STAPI_LeftTimes()
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FormAx_Load(object o, EventArgs s)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.axTiny = new AxTINYLib.AxTiny();
			this.axTiny.Name = "axTiny";
			this.Controls.Add(this.axTiny);
			this.Load += new EventHandler(this.FormAx_Load);
		}
	}
}
