/*
 * Tracks a device's SparkPlug client state and reads and writes its SparkPlug settings as text
 * commands sent through Ranger.SendCommand. Each Refresh or Set method sends one command with a
 * 5000 timeout and a parser callback, which gets the reply as CommandLineEventArgs lines. The
 * status parser fills the live properties on this class, while the setting parsers fill the nested
 * Settings object. StateParser handles separate log-style lines, updating host state, IDs and
 * bdSeq and raising StatusChanged. The constructor subscribes to the ranger's MQTT StatusChanged,
 * so any state other than CONNECTED resets the live status through InitState(true).
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SFCore
{
	/// <summary>
	/// Class used to interact with SparkPlug.
	/// </summary>
	public class SparkPlug
	{

		/// <summary>
		/// UNKNOWN is set by InitState and whenever a reported state word is neither ONLINE nor
		/// OFFLINE.
		/// </summary>
		public enum SERVER_STATE { UNKNOWN = 0, OFFLINE = 1, ONLINE = 2}


		#region class constants
		/// <summary>
		/// SetGroupID and SetEdgeNodeID enforce these limits: the LONG values apply only when
		/// SupportsLongGroupandEdgeNodeIDs is true, the short ones otherwise.
		/// </summary>
		public const int MAX_GROUP_ID_LENGTH = 16;
		public const int MAX_LONG_GROUP_ID_LENGTH = 64;
		public const int MAX_EDGE_NODE_ID_LENGTH = 32;
		public const int MAX_LONG_EDGE_NODE_ID_LENGTH = 64;

		#endregion //class constants

		#region instance variables

		/// <summary>
		/// Reference to Ranger
		/// </summary>
		private Ranger ranger;

		/// <summary>
		/// Host ID of SHV
		/// </summary>
		public string ServerHostID { get; protected set; }

		/// <summary>
		/// State of SHV
		/// </summary>
		public SERVER_STATE ServerState { get; protected set; }

		/// <summary>
		/// Display text for ServerState; UNKNOWN and any other value read as "Unknown".
		/// </summary>
		public string ServerStateString {
			get {
				switch (this.ServerState) {
				case SERVER_STATE.ONLINE:
					return "Online";
				case SERVER_STATE.OFFLINE:
					return "Offline";
				default:
					return "Unknown";
				}
			}
		}

		/// <summary>
		/// Duration SHV has been in current state
		/// </summary>
		public TimeSpan ServerStateElapsed { get; protected set; }

		/// <summary>
		/// Time that the "Elapsed" information was last updated
		/// </summary>
		public DateTime ServerStateElapsedLastSynced { get; protected set; }

		
		/// <summary>
		/// Gets whether the Server State messages from the Host are required to be received prior to allowing publishes.
		/// </summary>
		public bool RequireServerState { get; protected set; } = true;

		/// <summary>
		/// Gets whether the property writes from PLC are blocked.
		/// </summary>
		public bool WriteProtection { get; protected set; }

		/// <summary>
		/// Gets current SparkPlug Namespace string
		/// </summary>
		public string Namespace { get; protected set; }

		/// <summary>
		/// Gets current SparkPlug EdgeNodeID string
		/// </summary>
		public string EdgeNodeID { get; protected set; }

		/// <summary>
		/// Gets current SparkPlug GroupID string
		/// </summary>
		public string GroupID { get; protected set; }

		/// <summary>
		/// Gets current SparkPlug bdSeq value
		/// </summary>
		public uint bdSeq { get; protected set; }

		/// <summary>
		/// Gets current SparkPlug sequence value
		/// </summary>
		public byte Sequence { get; protected set; }

		/// <summary>
		/// Gets whether the underlying device supports fetching the Require_ServerState setting.
		/// </summary>
		public bool SupportsRequireServerState { get { return this.ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 4, 14)) >= 0; } }

		/// <summary>
		/// Gets whether the underlying device supports fetching the SF Cloud and Custom GroupIDs.
		/// </summary>
		public bool SupportsCustomGroupID { get { return this.ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 6, 20)) >= 0; } }

		/// <summary>
		/// Gets whether the BLE SHV supports the custom Host ID list.
		/// </summary>
		public bool SupportsHostIDList { get { return this.ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 10, 76)) >= 0; } }

		/// <summary>
		/// Gets whether the underlying device supports 64-character Group and Edge Node IDs.
		/// </summary>
		public bool SupportsLongGroupandEdgeNodeIDs{ get { return this.ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 19, 9)) >= 0; } }

		/// <summary>
		/// Gets whether the underlying device supports the Write Protection setting.
		/// </summary>
		public bool SupportsWriteProtection { get { return this.ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 24, 7)) >= 0; } }

		/// <summary>
		/// Gets the SparkPlug instance's most recently retrieved settings.
		/// </summary>
		public SparkPlugSettings Settings { get; protected set; }
		#endregion

		#region Events
		/// <summary>
		/// Raised by InitState(true) and by StateParser after it handles a recognised line; the
		/// command parsers never raise it.
		/// </summary>
		public event EventHandler<EventArgs> StatusChanged;
		#endregion

		#region Constructors
		/// <summary>
		/// ranger must not be null, because its MQTT member is dereferenced below; Settings starts
		/// empty until a refresh or set reply fills it.
		/// </summary>
		public SparkPlug(Ranger ranger)
		{
			this.ranger = ranger;
			this.Settings = new SparkPlugSettings();
			this.InitState();

			// Subscribing here ties this object's state to the MQTT link: a disconnect clears the
			// server state without any command being sent.
			ranger.MQTT.StatusChanged += this.MQTTStatusChanged;
		}

		#endregion

		#region Internal function to handle state change

		/// <summary>
		/// Resets only the server state, elapsed time and Sequence; host ID, namespace, group ID,
		/// edge node ID, bdSeq and Settings keep their last values.
		/// </summary>
		protected internal void InitState(bool sendEvents = false)
		{
			this.ServerState = SERVER_STATE.UNKNOWN;
			this.ServerStateElapsed = new TimeSpan(0);
			// Elapsed is zero as of now, so the pair ServerStateElapsed and
			// ServerStateElapsedLastSynced stays consistent.
			this.ServerStateElapsedLastSynced = DateTime.Now;
			this.Sequence = 0;

			if (sendEvents)
			{
				this.StatusChanged?.Invoke(this, new EventArgs());
			}
		}
		#endregion

		public CommandStatus Refresh()
		{
			// Reply lines are handled by SparkPlugStatusParser, which updates the live properties
			// rather than Settings.
			return this.ranger.SendCommand(new Command("sparkplug status", 5000, this.SparkPlugStatusParser));
		}

		private void SparkPlugStatusParser(Object sender, CommandLineEventArgs args)
		{
			string line = args.Line;
			// fields[1] is only the text between the first and second colon, so values that
			// contain a colon are cut short; this is why the elapsed time is read from the whole
			// line instead.
			string[] fields = line.Split(new char[] { ':' });

			if (fields.Length >= 2)
			{
				// Contains is case-sensitive, so "State:" does not match "Require Server STATE:",
				// and "State Elapsed:" does not contain "State:"; the branch order therefore keeps
				// these labels apart.
				if (args.Line.Contains("Host ID:"))
				{
					this.ServerHostID = fields[1].Trim();
				}
				else if (args.Line.Contains("State:"))
				{
					string s = fields[1].Trim();


					// Only the exact words ONLINE and OFFLINE are recognised; anything else,
					// including lower case, becomes UNKNOWN.
					switch (s)
					{
						case "ONLINE":
							this.ServerState = SERVER_STATE.ONLINE;
							break;
						case "OFFLINE":
							this.ServerState = SERVER_STATE.OFFLINE;
							break;
						default:
							this.ServerState = SERVER_STATE.UNKNOWN;
							break;
					}

				}
				else if (args.Line.Contains("State Elapsed:"))
				{
					try
					{
						// For "State Elapsed: 01:02:03" the label is removed and "01:02:03" parses
						// to 1 hour 2 minutes 3 seconds; on a parse failure both the elapsed value
						// and its sync time keep their previous values.
						this.ServerStateElapsed = TimeSpan.Parse((args.Line.Replace("State Elapsed:", "").Trim()));
						this.ServerStateElapsedLastSynced = DateTime.Now;
					}
					catch
					{
					}
				}
				else if (args.Line.Contains("Require Server STATE:"))
				{
					// Only the exact text "Enabled" gives true; any other value gives false.
					RequireServerState = fields[1].Trim() == "Enabled";
				}
				else if (args.Line.Contains("Write-Protection:"))
				{
					WriteProtection = fields[1].Trim() == "Enabled";
				}
				else if (args.Line.Contains("SparkPlug Namespace:"))
				{
					this.Namespace = fields[1].Trim();
				}
				else if (args.Line.Contains("SparkPlug Group ID:"))
				{
					this.GroupID = fields[1].Trim();
				}
				else if (args.Line.Contains("SparkPlug Edge Node ID:"))
				{
					this.EdgeNodeID = fields[1].Trim();
				}
				
				else if (args.Line.Contains("SparkPlug bdSeq:"))
				{
					try
					{
						// A value that does not parse as an unsigned 32-bit number leaves bdSeq
						// unchanged.
						this.bdSeq = UInt32.Parse(fields[1].Trim());
					}
					catch
					{
					}
				}
				else if (args.Line.Contains("SparkPlug Sequence:"))
				{
					try
					{
						// Byte.Parse rejects values above 255, leaving Sequence unchanged and
						// Success unset.
						this.Sequence = Byte.Parse(fields[1].Trim());
						// The Sequence line is the only one in the status reply that sets
						// args.Success.
						args.Success = true;
					}
					catch
					{
					}
				}
			}
		}



		#region CmdLine Edge Node ID

		public CommandStatus RefreshEdgeNodeID()
		{
			return this.ranger.SendCommand(new Command("sparkplug nodeid", 5000, this.SparkPlugNodeIDParser));
		}

		/// <summary>
		/// A null or empty ID is treated as a request to restore the factory default, not as an
		/// error.
		/// </summary>
		public CommandStatus SetEdgeNodeID(string edgeNodeID)
		{
			if(string.IsNullOrEmpty(edgeNodeID))
				return SetEdgeNodeIDFactoryDefault();

			// Rejects '#', '+' and '/', which are MQTT topic wildcard and separator characters,
			// and '"', which would end the quoted argument early. Example: a 40-character ID
			// passes only when long IDs are supported (limit 64), otherwise the limit is 32.
			if (edgeNodeID.Length > (this.SupportsLongGroupandEdgeNodeIDs ? MAX_LONG_EDGE_NODE_ID_LENGTH : MAX_EDGE_NODE_ID_LENGTH) || edgeNodeID.Contains('#') || edgeNodeID.Contains('/') || edgeNodeID.Contains('+') || edgeNodeID.Contains('"'))
			{
				return CommandStatus.InvalidArgument;
			}

			// The ID is wrapped in quotes, so it reaches the device as one argument even if it
			// contains spaces.
			return this.ranger.SendCommand(new Command("sparkplug nodeid \"" + edgeNodeID + "\"", 5000, this.SparkPlugNodeIDParser));
		}

		public CommandStatus SetEdgeNodeIDFactoryDefault()
		{
			return this.ranger.SendCommand(new Command("sparkplug nodeid factory_reset", 5000, this.SparkPlugNodeIDParser));
		}

		private void SparkPlugNodeIDParser(Object sender, CommandLineEventArgs args)
		{
			string line = args.Line;
			string[] fields = line.Split(new char[] { ':' });
			if (fields.Length >= 2 && args.Line.Contains("SparkPlug Edge Node ID:"))
			{
				// Stores the reply in Settings.EdgeNodeID; the live EdgeNodeID property changes
				// only through Refresh or StateParser.
				this.Settings.EdgeNodeID = fields[1].Trim();
				args.Success = true;
			}
		}
		#endregion //CmdLine Edge Node ID


		#region CmdLine Require Server State

		public CommandStatus RefreshRequireServerState()
		{
			return this.ranger.SendCommand(new Command("sparkplug req_state", 5000, this.RequireServerStateParser));
		}

		public CommandStatus SetRequireServerState(bool requireServerState)
		{
			// Convert.ToInt32 maps true to 1 and false to 0, so enabling sends "sparkplug
			// req_state 1".
			return this.ranger.SendCommand(new Command("sparkplug req_state " + Convert.ToInt32(requireServerState).ToString(), 5000, this.RequireServerStateParser));
		}

		public CommandStatus SetRequireServerStateDefault()
		{
			return this.ranger.SendCommand(new Command("sparkplug req_state factory_reset", 5000, this.RequireServerStateParser));
		}

		private void RequireServerStateParser(Object sender, CommandLineEventArgs args)
		{
			string line = args.Line;
			string[] fields = line.Split(new char[] { ':' });
			if (fields.Length >= 2 && args.Line.Contains("Require Server STATE:"))
			{
				// As in the status parser, anything other than "Enabled" is stored as false.
				this.Settings.RequireServerState = fields[1].Trim() == "Enabled";
				args.Success = true;
			}
		}

		#endregion //CmdLine Require Server State

		#region CmdLine Write Protection

		public CommandStatus RefreshWriteProtection()
		{
			return this.ranger.SendCommand(new Command("sparkplug write_protect", 5000, this.WriteProtectionParser));
		}

		public CommandStatus SetWriteProtection(bool writeProtection)
		{
			// Same encoding as SetRequireServerState: "sparkplug write_protect 1" enables and "0"
			// disables.
			return this.ranger.SendCommand(new Command("sparkplug write_protect " + Convert.ToInt32(writeProtection).ToString(), 5000, this.WriteProtectionParser));
		}

		public CommandStatus SetWriteProtectionDefault()
		{
			return this.ranger.SendCommand(new Command("sparkplug write_protect factory_reset", 5000, this.WriteProtectionParser));
		}

		private void WriteProtectionParser(Object sender, CommandLineEventArgs args)
		{
			string line = args.Line;
			string[] fields = line.Split(new char[] { ':' });
			if (fields.Length >= 2 && args.Line.Contains("Write-Protection:"))
			{
				this.Settings.WriteProtection = fields[1].Trim() == "Enabled";
				args.Success = true;
			}
		}

		#endregion //CmdLine Write Protection

		#region CmdLine Group ID

		public CommandStatus RefreshGroupID()
		{
			return this.ranger.SendCommand(new Command("sparkplug groupid", 5000, this.SparkPlugGroupIDParser));
		}


		public CommandStatus SetGroupID(string groupID)
		{
			if(string.IsNullOrEmpty(groupID))
				return SetGroupIDFactoryDefault();

			// Same rules as SetEdgeNodeID, with limits of 16 characters, or 64 when long IDs are
			// supported.
			if (groupID.Length > (this.SupportsLongGroupandEdgeNodeIDs ? MAX_LONG_GROUP_ID_LENGTH : MAX_GROUP_ID_LENGTH) || groupID.Contains('#') || groupID.Contains('/') || groupID.Contains('+') || groupID.Contains('"'))
			{
				return CommandStatus.InvalidArgument;
			}

			return this.ranger.SendCommand(new Command("sparkplug groupid \"" + groupID + "\"", 5000, this.SparkPlugGroupIDParser));

		}

		public CommandStatus SetGroupIDFactoryDefault()
		{
			return this.ranger.SendCommand(new Command("sparkplug groupid factory_reset", 5000, this.SparkPlugGroupIDParser));
		}
		/// <summary>
		/// The reply may carry both group IDs; only the Custom Group ID line sets args.Success,
		/// while the SF Cloud line is just stored.
		/// </summary>
		private void SparkPlugGroupIDParser(Object sender, CommandLineEventArgs args)
		{
			string line = args.Line;
			string[] fields = line.Split(new char[] { ':' });
			if (fields.Length >= 2)
			{
				if (args.Line.Contains("SparkPlug SF Cloud Group ID:"))
				{
					this.Settings.SF_Cloud_GroupID = fields[1].Trim();
				}
				else if (args.Line.Contains("SparkPlug Custom Group ID:"))
				{
					this.Settings.Custom_GroupID = fields[1].Trim();
					args.Success = true;
				}
			}
		}
		#endregion //CmdLine Group ID

		#region CmdLine Host ID List
		public CommandStatus RefreshHostIDList()
		{
			return this.ranger.SendCommand(new Command("sparkplug hostid_list", 5000, this.SparkPlugHostIDListParser));
		}


		/// <summary>
		/// Unlike the group and node IDs, the list has no length or character check other than
		/// rejecting '"', which would break the quoting.
		/// </summary>
		public CommandStatus SetHostIDList(string hostIDList)
		{
			if (string.IsNullOrEmpty(hostIDList))
				return SetHostIDListFactoryDefault();

			if (hostIDList.Contains('"'))
			{
				return CommandStatus.InvalidArgument;
			}

			return this.ranger.SendCommand(new Command("sparkplug hostid_list \"" + hostIDList + "\"", 5000, this.SparkPlugHostIDListParser));

		}

		public CommandStatus SetHostIDListFactoryDefault()
		{
			return this.ranger.SendCommand(new Command("sparkplug hostid_list factory_reset", 5000, this.SparkPlugHostIDListParser));
		}
		private void SparkPlugHostIDListParser(Object sender, CommandLineEventArgs args)
		{
			string line = args.Line;
			string[] fields = line.Split(new char[] { ':' });
			if (fields.Length >= 2 && args.Line.Contains("SparkPlug Host ID List:"))
			{
				// A trailing comma is dropped before trimming, so a value of " a,b," is stored as
				// "a,b".
				this.Settings.HostIDList = fields[1].TrimEnd(',').Trim();
				args.Success = true;
			}
		}
		#endregion //CmdLine Host ID List

		#region Handler to reset SparkPlug stated when MQTT goes offline

		private void MQTTStatusChanged(Object sender, EventArgs e)
		{
			// Any MQTT state other than CONNECTED, not only a clean disconnect, resets the server
			// state and raises StatusChanged.
			if (this.ranger.MQTT.State != MQTT.STATE.CONNECTED)
			{
				this.InitState(true);
			}
		}
		#endregion

		#region Parse asynchornous responses from MQTT
		// Signal handler comes from MQTT
		internal void StateParser(Object sender, CommandLineEventArgs args)
		{

			string line = args.Line;
			// Splitting on spaces only checks that the line has at least two words; each branch
			// below parses its own substring.
			string[] fields = line.Split(new char[] { ' ' });

			if (fields.Length >= 2)
			{
				if (line.Contains("tp_sparkplug: SparkPlug host_id:"))
				{
					// Cutting at the label drops any prefix before it. Expected tokens after it:
					// "H1 state: ONLINE using: 1", giving ["H1","state:","ONLINE","using:","1"].
					string tmpLine = line.Substring(line.IndexOf("SparkPlug host_id:"));
					tmpLine = tmpLine.Replace("SparkPlug host_id:", "");
					string[] tmpFields = tmpLine.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

					if (tmpFields.Length >= 5
						&& tmpFields[1] == "state:" && tmpFields[3] == "using:")
					{
						int using_host_id;
						// A using value that does not parse leaves 0, so the report is treated as
						// not coming from the host in use.
						int.TryParse(tmpFields[4].Trim(), out using_host_id);

						// Extract values
						string hostID = tmpFields[0].Trim();

						SERVER_STATE newState;
						switch (tmpFields[2].Trim())
						{
							case "ONLINE":
								newState = SERVER_STATE.ONLINE;
								break;
							case "OFFLINE":
								newState = SERVER_STATE.OFFLINE;
								break;
							default:
								newState = SERVER_STATE.UNKNOWN;
								break;
						}


						// Update internal state
						// Only update internal state if this is the Using HostID or there is no other host ID
						if (this.ServerState == SERVER_STATE.UNKNOWN || Convert.ToBoolean(using_host_id))
						{
							// Applied only when no state is known yet or the report is for the
							// host in use; elapsed restarts at zero because a transition was just
							// reported.
							this.ServerState = newState;
							this.ServerHostID = hostID;
							this.ServerStateElapsed = new TimeSpan(0);
							this.ServerStateElapsedLastSynced = DateTime.Now;
						}

						// Raised even when the report was not applied to the internal state.
						this.StatusChanged?.Invoke(this, new EventArgs());
					}

				}
				else if (line.Contains("tp_sparkplug: SparkPlug ID:"))
				{
					string tmpLine = line.Substring(line.IndexOf("SparkPlug ID:"));
					tmpLine = tmpLine.Replace("SparkPlug ID:", "").Trim();
					// "SparkPlug ID: G1/N1" gives GroupID "G1" and EdgeNodeID "N1"; segments after
					// the second are ignored, and empty segments are removed first, so "/N1"
					// yields one field and changes nothing.
					string[] tmpFields = tmpLine.Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

					if (tmpFields.Length >= 2)
					{
						// Extract values
						this.GroupID = tmpFields[0].Trim();
						this.EdgeNodeID = tmpFields[1].Trim();

						this.StatusChanged?.Invoke(this, new EventArgs());
					}
				}
				else if (line.Contains("tp_sparkplug: SparkPlug bdSeq:"))
				{
					string tmpLine = line.Substring(line.IndexOf("SparkPlug bdSeq:"));
					tmpLine = tmpLine.Replace("SparkPlug bdSeq:", "").Trim();

					try
					{
						// On a parse failure bdSeq is unchanged and no StatusChanged is raised.
						this.bdSeq = UInt32.Parse(tmpLine);
						this.StatusChanged?.Invoke(this, new EventArgs());
					}
					catch
					{
					}
				}
				else if (line.Contains("tp_sparkplug: Restoring SparkPlug bdSeq to"))
				{
					string tmpLine = line.Substring(line.IndexOf("Restoring SparkPlug bdSeq to"));
					tmpLine = tmpLine.Replace("Restoring SparkPlug bdSeq to", "").Trim();

					try
					{
						// The restore message is handled like the bdSeq report, with the same
						// behaviour on a parse failure.
						this.bdSeq = UInt32.Parse(tmpLine);
						this.StatusChanged?.Invoke(this, new EventArgs());
					}
					catch
					{
					}
				}
			}
		}
		#endregion //Parse MQTT Async Responses

		#region Shovel SparkPlugSetting Structure

		/// <summary>
		/// Holds values from the setting commands, kept apart from the live status properties;
		/// setters are protected internal, so only this assembly or derived types can write them.
		/// </summary>
		public class SparkPlugSettings
		{
			public string SF_Cloud_GroupID { get; protected internal set; }
			public string Custom_GroupID { get; protected internal set; }
			public string EdgeNodeID { get; protected internal set; }
			/// <summary>
			/// Defaults to true, matching the outer RequireServerState default until a reply sets
			/// it.
			/// </summary>
			public bool RequireServerState { get; protected internal set; } = true;
			public bool WriteProtection { get; protected internal set; }

			public string HostIDList { get; protected internal set; }
		}
		#endregion //Shovel SparkPlugSetting Structure
	}
}
