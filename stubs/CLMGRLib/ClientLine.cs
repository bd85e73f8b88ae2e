// Stand-in for the PBX client's line manager (CLMGRLib): the desktop phone client that talks to
// the PBX cannot be had here. One line of the stand-in, with its state and call details.
using System;

namespace CLMGRLib {
	/// <summary>
	/// Line states that the form reads from DispState and that this stand-in sets.
	/// </summary>
	public enum CLMgrLineStates {
		CLMgrLineStateInactive = 0,
		CLMgrLineStateRinging = 1,
		CLMgrLineStateConnected = 2
	}

	/// <summary>
	/// One line. The script player fills the call details; the form hooks the line off or on.
	/// </summary>
	public class ClientLine {
		private readonly int index;

		public ClientLine(int index) {
			this.index = index;
			Clear();
		}

		public int DispState { get; internal set; }
		public int DispIsGroupCall { get; internal set; }
		public string DispPeerNumber { get; internal set; }
		public string DispPeerName { get; internal set; }
		public string DispCalledName { get; internal set; }
		public string DispCalledExtension { get; internal set; }
		public string DispRedirectedFromNumber { get; internal set; }
		public string DispRedirectedFromName { get; internal set; }

		/// <summary>
		/// Takes the call: the line is connected.
		/// </summary>
		public void DispHookOff() {
			DispState = (int)CLMgrLineStates.CLMgrLineStateConnected;
			Console.WriteLine("DispHookOff: line {0} hooked off, call from {1} accepted", index, DispPeerNumber);
		}

		/// <summary>
		/// Hangs up: a ringing call is rejected and the line goes back to idle.
		/// </summary>
		public void DispHookOn() {
			Console.WriteLine("DispHookOn: line {0} hooked on, call from {1} rejected", index, DispPeerNumber);
			Clear();
		}

		/// <summary>
		/// Sets the call details from script fields: peer number, peer name, called extension,
		/// called name, redirected number, redirected name. Missing fields are empty.
		/// </summary>
		internal void SetDetails(string[] fields, int first) {
			string[] values = new string[6];
			for (int i = 0; i < values.Length; i++) {
				values[i] = first + i < fields.Length ? fields[first + i].Trim() : "";
			}
			DispPeerNumber = values[0];
			DispPeerName = values[1];
			DispCalledExtension = values[2];
			DispCalledName = values[3];
			DispRedirectedFromNumber = values[4];
			DispRedirectedFromName = values[5];
		}

		internal void Clear() {
			DispState = (int)CLMgrLineStates.CLMgrLineStateInactive;
			DispIsGroupCall = 0;
			SetDetails(new string[0], 0);
		}
	}
}
