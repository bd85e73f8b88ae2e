// Stand-in for the PBX client's line manager (CLMGRLib): the desktop phone client that talks to
// the PBX cannot be had here. It keeps a few lines and plays a call script from the file that the
// environment variable CLMGR_SCRIPT names; with no script named it reports itself down.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace CLMGRLib {
	/// <summary>
	/// Signature of the line manager's notifications: a message number and its parameter.
	/// </summary>
	public delegate void LineMgrNotificationHandler(int msg, int param);

	/// <summary>
	/// The line manager. Script steps, one a line, fields separated by ';' (blank lines and lines
	/// starting with '#' are skipped):
	///   wait;MILLISECONDS
	///   ring;LINE;NUMBER;NAME;CALLED EXTENSION;CALLED NAME[;REDIRECTED NUMBER;REDIRECTED NAME[;group]]
	///   idle;LINE
	///   notify;NUMBER;NAME;CALLED EXTENSION;CALLED NAME[;REDIRECTED NUMBER;REDIRECTED NAME]
	///   notifyend
	/// </summary>
	public class ClientLineMgrClass {
		public const string ScriptVariable = "CLMGR_SCRIPT";
		// Message numbers of the form's CLMgrMessages.
		private const int LineStateChangedMessage = 0;
		private const int GroupCallNotificationMessage = 8;
		private const int NumberOfLines = 4;

		private readonly ClientLine[] lines;
		private readonly List<string[]> script;
		private readonly ClientLine notificationCall;
		private bool notificationCallActive;
		private LineMgrNotificationHandler notification;
		private Thread player;

		/// <summary>
		/// Reads the script named by CLMGR_SCRIPT; a script that cannot be read or parsed throws.
		/// </summary>
		public ClientLineMgrClass() {
			lines = new ClientLine[NumberOfLines];
			for (int i = 0; i < lines.Length; i++) {
				lines[i] = new ClientLine(i);
			}
			notificationCall = new ClientLine(-1);
			string path = Environment.GetEnvironmentVariable(ScriptVariable);
			if (!String.IsNullOrEmpty(path)) {
				script = ReadScript(path);
			}
		}

		/// <summary>
		/// The line manager is up while a script is named.
		/// </summary>
		public bool IsLineManagerUp {
			get { return script != null; }
		}

		/// <summary>
		/// The first subscriber starts the script on its own thread.
		/// </summary>
		public event LineMgrNotificationHandler LineMgrNotification {
			add {
				lock (this) {
					notification += value;
					if (player == null && script != null) {
						player = new Thread(Play);
						player.IsBackground = true;
						player.Start();
					}
				}
			}
			remove {
				lock (this) {
					notification -= value;
				}
			}
		}

		public int DispNumberOfLines {
			get { return lines.Length; }
		}

		public object DispGetLine(int index) {
			return lines[index];
		}

		public string DispNotificationCallPeerNumber { get { return notificationCall.DispPeerNumber; } }
		public string DispNotificationCallPeerName { get { return notificationCall.DispPeerName; } }
		public string DispNotificationCallCalledName { get { return notificationCall.DispCalledName; } }
		public string DispNotificationCallCalledExtension { get { return notificationCall.DispCalledExtension; } }
		public string DispNotificationCallRedirectedFromNumber { get { return notificationCall.DispRedirectedFromNumber; } }
		public string DispNotificationCallRedirectedFromName { get { return notificationCall.DispRedirectedFromName; } }

		/// <summary>
		/// Picks the group notification call up on the given line, or on the first idle line for -1.
		/// </summary>
		public void DispPickupGroupNotificationCall(int index) {
			if (!notificationCallActive) {
				throw new InvalidOperationException("No group notification call to pick up");
			}
			if (index < 0) {
				index = Array.FindIndex(lines, l => l.DispState == (int)CLMgrLineStates.CLMgrLineStateInactive);
			}
			ClientLine line = lines[index];
			line.SetDetails(new string[] { notificationCall.DispPeerNumber, notificationCall.DispPeerName,
				notificationCall.DispCalledExtension, notificationCall.DispCalledName,
				notificationCall.DispRedirectedFromNumber, notificationCall.DispRedirectedFromName }, 0);
			line.DispState = (int)CLMgrLineStates.CLMgrLineStateConnected;
			notificationCallActive = false;
			notificationCall.Clear();
			Console.WriteLine("DispPickupGroupNotificationCall: line {0} picked up the group call from {1}", index, line.DispPeerNumber);
		}

		private List<string[]> ReadScript(string path) {
			List<string[]> steps = new List<string[]>();
			int number = 0;
			foreach (string text in File.ReadAllLines(path)) {
				number++;
				string trimmed = text.Trim();
				if (trimmed.Length == 0 || trimmed.StartsWith("#")) {
					continue;
				}
				string[] fields = trimmed.Split(';');
				string step = fields[0].Trim().ToLowerInvariant();
				fields[0] = step;
				bool valid;
				switch (step) {
					case "wait":
						int delay;
						valid = fields.Length == 2 && Int32.TryParse(fields[1], out delay) && delay >= 0;
						break;
					case "ring":
						valid = fields.Length >= 2 && IsLine(fields[1]);
						break;
					case "idle":
						valid = fields.Length == 2 && IsLine(fields[1]);
						break;
					case "notify":
					case "notifyend":
						valid = true;
						break;
					default:
						valid = false;
						break;
				}
				if (!valid) {
					throw new FormatException(String.Format("{0} line {1}: cannot read \"{2}\"", path, number, text));
				}
				steps.Add(fields);
			}
			return steps;
		}

		private bool IsLine(string field) {
			int index;
			return Int32.TryParse(field, out index) && index >= 0 && index < lines.Length;
		}

		private void Play() {
			foreach (string[] fields in script) {
				switch (fields[0]) {
					case "wait":
						Thread.Sleep(Int32.Parse(fields[1]));
						break;
					case "ring": {
						int index = Int32.Parse(fields[1]);
						ClientLine line = lines[index];
						line.SetDetails(fields, 2);
						line.DispIsGroupCall = fields.Length > 8 && fields[8].Trim() == "group" ? 1 : 0;
						line.DispState = (int)CLMgrLineStates.CLMgrLineStateRinging;
						Raise(LineStateChangedMessage, index);
						break;
					}
					case "idle": {
						int index = Int32.Parse(fields[1]);
						lines[index].Clear();
						Raise(LineStateChangedMessage, index);
						break;
					}
					case "notify":
						notificationCall.SetDetails(fields, 1);
						notificationCallActive = true;
						Raise(GroupCallNotificationMessage, 1);
						break;
					case "notifyend":
						notificationCallActive = false;
						notificationCall.Clear();
						Raise(GroupCallNotificationMessage, 0);
						break;
				}
			}
		}

		private void Raise(int msg, int param) {
			LineMgrNotificationHandler handler;
			lock (this) {
				handler = notification;
			}
			if (handler != null) {
				handler(msg, param);
			}
		}
	}
}
