using System;
using System.Diagnostics;
using CLMGRLib;

namespace IPPbxScreensaverMain {
    public partial class IPPbxScreenSaverForm {
		/// <summary>
		/// Creates the client line manager and subscribes to its notifications. Returns whether
		/// the line manager is up; a failure is traced and returns false.
		/// </summary>
		private bool Connect() {
			try {
				this.clmgr = new ClientLineMgrClass();
				this.clmgr.LineMgrNotification += new LineMgrNotificationHandler(this.OnLineMgrNotification);
				return this.clmgr.IsLineManagerUp;
			}
			catch(Exception ex) {
				Out(tsGeneral, TraceLevel.Error, "Connect", ex.ToString());
				return false;
			}
		}
    }
}
