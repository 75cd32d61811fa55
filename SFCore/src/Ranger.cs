namespace SFCore
{
	/*
     * Ranger is the main class that represents a Ranger device accessed using RangerConsole.
     * Most communication with the console is set up as a Command, which includes both the text
     * to send to the console, and an event that will be called when a line is received back.
     * That line can be parsed to confirm the change or return the requested information.
     * 
     * In general, the event handlers provided will receive a CommandLineEventArgs, which
     * includes the Line of text received from the device and a boolean 'Success'. Setting
     * 'Success' to true will end the command and raised the CommandCompleted event. The 'Success'
     * flag can be set any time during processing, but should be set prior to raising the 
     * CommandCompleted event so that the completion event can check the flag.
     */

	using System;

	/// <summary>
	/// Represents one field unit reached through its serial console. Each console request is a
	/// Command with its own line parser; a parser ends the command by setting Success, or keeps it
	/// going with Continue and ContinueText.
	/// </summary>
	public class Ranger
	{
		public enum HWRevision
		{
			v1 = 0,
			v2 = 1
		}

		public enum Variant
		{
			Standard = 0,
			Modbus = 1,
			HART = 2,
			SDI12 = 3,
			Pressure = 4,
			DIN = 5
		}

		public class Version
		{
			public string FullString { get; protected internal set; } = string.Empty;
			public int Major { get; protected internal set; }
			public int Minor { get; protected internal set; }
			public int Revision { get; protected internal set; }
			public int CommitsAhead { get; protected internal set; }
			public string CommitHash { get; protected internal set; } = string.Empty;
			public HWRevision HWRevision { get; protected internal set; }
			public Variant Variant { get; protected internal set; }
			public bool OldMemoryMap { get; protected internal set; }

			/// <summary>
			/// Removes the build-flag suffixes but keeps the commit count and the hash. For
			/// example, "v0.1.9-3-gabc-dirty" becomes "v0.1.9-3-gabc".
			/// </summary>
			public string ShortString
			{
				get { return FullString.Replace("-dirty", string.Empty).Replace("-log", string.Empty).Replace("-quiet", string.Empty); }
			}

			/// <summary>
			/// Builds a notes file name from the numbers and the variant only. For example, 0.1.20
			/// HART gives "v0.1.20-hart.txt".
			/// </summary>
			public string ReleaseNotes
			{
				get
				{
					var notes = $"v{Major}.{Minor}.{Revision}";

					switch (Variant)
					{
						case Variant.Modbus:
							notes += "-modbus";
							break;
						case Variant.HART:
							notes += "-hart";
							break;
						case Variant.SDI12:
							notes += "-sdi12";
							break;
						case Variant.Pressure:
							notes += "-3v";
							break;
						case Variant.DIN:
							notes += "-din";
							break;
						default:
							break;
					}

					return notes + ".txt";
				}
			}

			public Version()
			{
				Major = 0;
				Minor = 0;
				Revision = 0;
				CommitsAhead = 0;
				CommitHash = "";
				FullString = $"v{Major}.{Minor}.{Revision}";
			}
			public Version(int major, int minor, int revision)
			{
				Major = major;
				Minor = minor;
				Revision = revision;
				CommitsAhead = 0;
				CommitHash = "";
				FullString = $"v{Major}.{Minor}.{Revision}";
			}
			public Version(int major, int minor, int revision, int commitsAhead)
			{
				Major = major;
				Minor = minor;
				Revision = revision;
				CommitsAhead = commitsAhead;
				CommitHash = "";
				FullString = $"v{Major}.{Minor}.{Revision}";
				if (commitsAhead > 0)
				{
					FullString += String.Format("-{0}", commitsAhead);
				}
			}
			/// <summary>
			/// The hash is added only when CommitsAhead &gt; 0. For example, (0,1,9,11,"abc") gives
			/// "v0.1.9-11-gabc", and (0,1,9,0,"abc") gives "v0.1.9".
			/// </summary>
			public Version(int major, int minor, int revision, int commitsAhead, string commitHash)
			{
				Major = major;
				Minor = minor;
				Revision = revision;
				CommitsAhead = commitsAhead;
				CommitHash = commitHash;
				FullString = $"v{Major}.{Minor}.{Revision}";
				if (CommitsAhead > 0)
				{
					FullString += "-" + CommitsAhead;

					if (!string.IsNullOrEmpty(CommitHash))
					{
						FullString += "-g" + CommitHash;
					}		
				}
			}
			public Version(Version version)
			{
				Major = version.Major;
				Minor = version.Minor;
				Revision = version.Revision;
				CommitsAhead = version.CommitsAhead;
				CommitHash = version.CommitHash;
				FullString = version.FullString;
			}
			public Version(string version)
			{
				Parse(version);
			}

			public override string ToString()
			{
				return $"{Major}.{Minor}.{Revision}";
			}

			/// <summary>
			/// Expected input looks like "v0.1.9-11-gabc123-v2-modbus". Splitting on '-' gives
			/// Major 0, Minor 1, Revision 9, CommitsAhead 11, CommitHash "abc123", HWRevision v2
			/// and Variant Modbus.
			/// </summary>
			public bool Parse(string version)
			{
				// Null input throws inside the try and returns false. FullString keeps its old
				// value in that case, because Trim throws before the assignment.
				try
				{
					FullString = version.Trim();

					// RemoveEmptyEntries means a doubled "--" does not create an empty field. That
					// keeps the positions of the commit count and the hash stable.
					string[] split = FullString.Split(new char[]{'-'}, StringSplitOptions.RemoveEmptyEntries);
					if (split.Length >= 1)
					{
						string[] numbers = split[0].Trim().Split(new char[]{'.'});
						// Anything other than exactly three dotted numbers returns false and
						// leaves the numeric fields untouched. Only the exception path resets them
						// to zero.
						if (numbers.Length == 3)
						{
							Major = Int32.Parse(numbers[0].TrimStart(new char[] { 'v' }));
							Minor = Int32.Parse(numbers[1]);
							Revision = Int32.Parse(numbers[2]);
							// The second field counts as a commit count only if it is an integer.
							// "v1.2.3-dirty" keeps CommitsAhead at 0 and treats "dirty" as neither
							// a count nor a hash.
							if ((split.Length >= 2) && Int32.TryParse(split[1], out _))
							{
								CommitsAhead = Int32.Parse(split[1]);
								if (split.Length >= 3)
								{
									// TrimStart removes every leading 'g', not just one.
									CommitHash = split[2].TrimStart(new char[] { 'g' });
								}
								else
								{
									CommitHash = "";
								}
							}
							else
							{
								CommitsAhead = 0;
								CommitHash = "";
							}

							// These checks look at the whole string, not at one field. The first
							// match wins, and a string with no revision tag defaults to v1.
							if (FullString.Contains("-v1"))
							{
								HWRevision = HWRevision.v1;
							}
							else if (FullString.Contains("-v2"))
							{
								HWRevision = HWRevision.v2;
							}
							else
							{
								HWRevision = HWRevision.v1;
							}

							// Variant tags are tested in this order and the first match wins.
							// Without a tag the variant is Standard.
							if (FullString.Contains("-modbus"))
							{
								Variant = Variant.Modbus;
							}
							else if (FullString.Contains("-hart"))
							{
								Variant = Variant.HART;
							}
							else if (FullString.Contains("-sdi12"))
							{
								Variant = Variant.SDI12;
							}
							else if (FullString.Contains("-3v"))
							{
								Variant = Variant.Pressure;
							}
							else if (FullString.Contains("-din"))
							{
								Variant = Variant.DIN;
							}
							else
							{
								Variant = Variant.Standard;
							}

							// The new memory map was added in v0.1.10. Previously the last commit in v0.1.9 didn't
							// have it and was tagged with an '-A' to distinguish whereas v0.1.9-11 has the new map.
							OldMemoryMap = (CompareTo(new Version(0, 1, 9, 11)) < 0) || FullString.Contains("-A");

							return true;
						}
					}
				}
				catch
				{
					Major = 0;
					Minor = 0;
					Revision = 0;
					CommitsAhead = 0;
					CommitHash = "";
				}

				return false;
			}

			/// <summary>
			/// Orders versions by Major, Minor, Revision and then CommitsAhead only. Hash, hardware
			/// revision and variant never affect the result. A null argument always sorts lower, so
			/// the method returns 1.
			/// </summary>
			public int CompareTo(Version version)
			{
				if (version == null)
				{
					return 1;
				}

				if (Major > version.Major)
				{
					return 1;
				}
				else if (Major < version.Major)
				{
					return -1;
				}
				else
				{
					if (Minor > version.Minor)
					{
						return 1;
					}
					else if (Minor < version.Minor)
					{
						return -1;
					}
					else
					{
						if (Revision > version.Revision)
						{
							return 1;
						}
						else if (Revision < version.Revision)
						{
							return -1;
						}
						else
						{
							if (CommitsAhead > version.CommitsAhead)
							{
								return 1;
							}
							else if (CommitsAhead < version.CommitsAhead)
							{
								return -1;
							}
						}
					}
				}

				return 0;
			}
		}

		// Reset reason bits reported by the firmware:
		// 0x00000000 = Power-on or brown-out reset
		//
		// Hard resets, e.g. reset button
		public const int ResetReason_POWERUP = 0x00000000; // 'POWERUP' / Power-on or brown-out reset
		public const int ResetReason_RESETPIN = 0x00000001;
		public const int ResetReason_DOG = 0x00000002;
		public const int ResetReason_OFF = 0x00000004;
		public const int ResetReason_DIF = 0x00000010;
		// Soft resets
		public const int ResetReason_SREQ = 0x00010000;
		public const int ResetReason_LOCKUP = 0x00020000;
		public const int ResetReason_CTRLAP = 0x00040000;

		// 'shell: reboot' provides a reset hint which is defined by the following
		// builtin constants:
		public const int ResetHint_ShellRequest      = 0x00000001; // User request
		public const int ResetHint_SparkPlugTag      = 0x00000002; // Reboot required SparkPlug config data to update
		public const int ResetHint_FirmwareDownload  = 0x00000003; // Firmware download applied
		public const int ResetHint_EnterSerialLoader = 0x12F4F1DC; //Request to enter serial loader as modem power off begins
		public const int ResetHint_ExitSerialLoader  = 0x00000004; // Exit from serial loader
		public const int ResetHint_ModemPowerOff     = 0x00000005; // Modem powered off due to inactivity reports
		public const int ResetHint_ModemOfflineTimeout = 0x00000006; // Modem timed out waiting for network during connect process
		public const int ResetHint_MQTTConnectionFailure = 0x00000007; //  MQTT Broker is unreachable
		public const int ResetHint_LWM2MCarrier = 0x00000008; // LWM2M Carrier config data update received end reboot to apply
		public const int ResetHint_FactoryReset = 0x00000009; // Factory reset command to erase all user config
		public const int ResetHint_FirmwareDownloadFailed = 0x0000000A; // Firmware download failed and has been reverted
		public Version FirmwareVersion { get; protected internal set; }
		public TimeSpan Uptime { get; protected set; }
		public DateTime UptimeLastSynced { get; protected set; }
		public DateTime Time { get; protected internal set; }
		public DateTime TimeLastSynced { get; protected internal set; }
		public DateTime ConsoleLastSentData { get; protected set; }
		public int ResetReason { get; protected set; }
		public int SoftwareResetHint { get; protected set; }
		public string HWRevString { get; protected internal set; }
		public string HWConfig { get; protected internal set; }

		public string HWConfigString
		{
			get
			{
				// A null HWConfig, or any string not listed here, gives "Unknown".
				switch (HWConfig)
				{
					case "DCDC":
						return "18V/13V Sensor";
					case "3V":
						return "Pressure Ranger";
					case "DCDC-A2":
						return "18V/13V Sensor, A2D1 Sensor Card";
					case "DCDC-RS485":
						return "18V/13V Sensor, RS485 Interface";
					case "DCDC-HART":
						return "18V/13V Sensor, HART Interface";
					case "DCDC-SDI12":
						return "18V/13V Sensor, SDI12 Interface";
					case "DCDC-DIN":
						return "18V/13V Sensor, DIN Mount";
					case "DCDC-RTD":
						return "18V/13V Sensor, RTD Interface";
					default:
						return "Unknown";
				}
			}
		}

		public bool HWConfigIsDCDC           { get { return HWConfig == "DCDC"; } }
		public bool HWConfigIs3V             { get { return HWConfig == "3V"; } }
		public bool HWConfigHasA2Card        { get { return HWConfig == "DCDC-A2"; } }
		public bool HWConfigHasRS485Card     { get { return HWConfig == "DCDC-RS485"; } }
		public bool HWConfigHasHARTCard      { get { return HWConfig == "DCDC-HART"; } }
		public bool HWConfigHasSDI12Card     { get { return HWConfig == "DCDC-SDI12"; } }
		public bool HWConfigHasDINMount      { get { return HWConfig == "DCDC-DIN"; } }
		public bool HWConfigHasRTDCard       { get { return HWConfig == "DCDC-RTD"; } }

		/// <summary>
		/// Plain DCDC, 3V and unknown configurations all report "None (Default)".
		/// </summary>
		public string DaughtercardString
		{
			get
			{
				if (HWConfigHasA2Card)
				{
					return "A2D1 Sensor Card";
				}
				else if (HWConfigHasRS485Card)
				{
					return "RS485 Interface";
				}
				else if (HWConfigHasHARTCard)
				{
					return "HART Interface";
				}
				else if (HWConfigHasSDI12Card)
				{
					return "SDI12 Interface";
				}
				else if (HWConfigHasDINMount)
				{
					return "DIN Mount";
				}
				else if (HWConfigHasRTDCard)
				{
					return "RTD Interface";
				}
				else
				{
					return "None (Default)";
				}
			}
		}

		public bool HardwareRevisionIsv1 { get { return FirmwareVersion.HWRevision == HWRevision.v1; } }
		public bool HardwareRevisionIsv2 { get { return FirmwareVersion.HWRevision == HWRevision.v2; } }
		public const int MIN_PASSWORD_LENGTH = 6;
		public const int MAX_PASSWORD_LENGTH = 16;

		/// <summary>
		/// These gates compare against fixed builds. new Version(0, 1, 9) has CommitsAhead 0, so
		/// every 0.1.9 build passes the variant gate.
		/// </summary>
		public bool SupportsUTF8Characters { get { return FirmwareVersion.CompareTo(new Version(0, 1, 7, 2)) >= 0; } }
		public bool SupportsConsolePassword  { get { return FirmwareVersion.CompareTo(new Version(0, 1, 13, 46)) >= 0; } }
		public bool SupportsFirmwareVariants { get { return FirmwareVersion.CompareTo(new Version(0, 1, 9)) >= 0; } }
		public bool SupportsFirmwareKey      { get { return FirmwareVersion.CompareTo(new Version(0, 1, 3)) >= 0; } }
		public bool SupportsDaughtercardSelection { get { return SupportsFirmwareVariants && FirmwareVariantIsStandard; } }
		public bool HWConfigHasDaughtercardDevices  { get { return HWConfigHasRS485Card || HWConfigHasHARTCard || HWConfigHasSDI12Card || HWConfigHasDINMount || HWConfigHasRTDCard; } }
		public bool SupportsDaughtercardDeviceSampling { get { return HWConfigHasDaughtercardDevices && (FirmwareVersion.CompareTo(new Version(0, 1, 20)) >= 0); } }
		public bool FirmwareVariantIsStandard        { get { return FirmwareVersion.Variant == Variant.Standard; } }
		public bool FirmwareVariantIsModbus { get { return FirmwareVersion.Variant == Variant.Modbus; } }
		public bool FirmwareVariantIsHART   { get { return FirmwareVersion.Variant == Variant.HART; } }
		public bool FirmwareVariantIsSDI12  { get { return FirmwareVersion.Variant == Variant.SDI12; } }
		public bool FirmwareVariantIsPressure { get { return FirmwareVersion.Variant == Variant.Pressure; } }
		public bool FirmwareVariantIsDIN    { get { return FirmwareVersion.Variant == Variant.DIN; } }

		public bool ConsolePasswordEnabled { get; protected set; }
		public bool ConsoleIsLocked { get; protected set; }

		// Some custom scripts rely on the old memory map, since v0.1.9 can be 
		// ambiguous and all new firmware is using a different memory layout.
		public bool UsesOldMemoryMap { get { return (FirmwareKeySynced && (FirmwareKey == "sf")) || (FirmwareVersionSynced && FirmwareVersion.OldMemoryMap); } }

		public Modem Modem { get; }
		public EdgeNode EdgeNode { get; }
		public MQTT MQTT { get; }
		public SparkPlug SparkPlug { get; }
		public GNSS GNSS { get; }
		public Sensor Sensor { get; }
		public Modbus Modbus { get; }
		public HART HART { get; }
		public SDI12 SDI12 { get; }
		public RTD RTD { get; }
		public MCUBoot MCUBoot { get; }
		public ReportTriggers ReportTriggers { get; }
		public NTP NTP { get; }
		public RelayControl RelayControl { get; }
		public FWUpdate FWUpdate { get; }

		public event EventHandler<EventArgs> Rebooted;
		public event EventHandler<EventArgs> ConsoleLocked;

		private ConsoleVT102 _console;

		public ConsoleVT102 Console
		{
			get { return _console; }
			protected set
			{
				_console = value;
				if (_console != null)
				{
					_console.ConsoleOpened += ConsoleOpened;
					_console.ConsoleClosed += ConsoleClosed;
					_console.ConsoleLineReceived += ConsoleLineReceived;
					_console.ConsoleDataSent += ConsoleDataSent;
				}
			}
		}

		public bool IsConnected
		{
			get { return (_console != null) && _console.IsOpen; }
		}

		public Ranger()
		{
			FirmwareVersion = new Version();

			Modem = new Modem(this);
			EdgeNode = new EdgeNode(this);
			MQTT = new MQTT(this);
			SparkPlug = new SparkPlug(this);
			GNSS = new GNSS(this);
			Sensor = new Sensor(this);
			Modbus = new Modbus(this);
			HART = new HART(this);
			SDI12 = new SDI12(this);
			RTD = new RTD(this);
			MCUBoot = new MCUBoot(this);
			ReportTriggers = new ReportTriggers(this);
			NTP = new NTP(this);
			RelayControl = new RelayControl(this);
			FWUpdate = new FWUpdate(this);
		}

		/// <summary>
		/// Runs at first connect. Passing false, unlike the reboot path, resets each subsystem
		/// fully, and here the stored console password is also cleared.
		/// </summary>
		public void Initialize()
		{
			InitFirmwareVersion();
			InitFirmwareKey();
			InitUptime();
			InitTime();
			InitConsolePassword();
			Modem.InitState(false);
			MQTT.InitState(false);
			SparkPlug.InitState(false);
			GNSS.InitState(false);
			Sensor.InitState(false);
			HART.InitState();
			ReportTriggers.InitState(false);
			NTP.InitState(false);
			RelayControl.InitState(false);
			FWUpdate.InitState(false);
		}

		/// <summary>
		/// Runs when a startup banner is seen. Console password state is deliberately left alone,
		/// so a stored password still works for UnlockConsole() after the device reboots.
		/// </summary>
		private void InitializeReboot()
		{
			InitFirmwareVersion();
			InitFirmwareKey();
			InitUptime();
			InitTime();
			Modem.InitState(true);
			MQTT.InitState(true);
			SparkPlug.InitState(true);
			GNSS.InitState(true);
			Sensor.InitState(true);
			HART.InitState();
			ReportTriggers.InitState(true);
			NTP.InitState(true);
			RelayControl.InitState(true);
			FWUpdate.InitState(true);
		}

		public Ranger(ConsoleVT102 console) : this()
		{
			Console = console;
		}

		private void ConsoleOpened(object sender, EventArgs args)
		{
		}

		private void ConsoleClosed(object sender, EventArgs args)
		{
		}

		/// <summary>
		/// Blocks until the command finishes or times out. Returns NotConnected without queuing
		/// anything when no console is attached or the port is closed.
		/// </summary>
		public CommandStatus SendCommand(Command command)
		{
			if ((Console != null) && Console.IsOpen)
			{
				return Console.EnqueueCommandWait(command);
			}

			return CommandStatus.NotConnected;
		}

		/// <summary>
		/// Queues the command and returns without waiting for its parser to finish.
		/// </summary>
		public CommandStatus EnqueueCommand(Command command)
		{
			if ((Console != null) && Console.IsOpen)
			{
				return Console.EnqueueCommand(command);
			}

			return CommandStatus.NotConnected;
		}

		public CommandStatus WakeAndResetConsole()
		{
			// Sends an empty line, and the first line received back completes the command. This
			// gives the shell a fresh prompt before other commands are sent.
			return SendCommand(new Command("", 2000, WakeAndResetConsoleParser));
		}

		private void WakeAndResetConsoleParser(object sender, CommandLineEventArgs args)
		{
			args.Success = true;
		}

		public CommandStatus ConsoleKeepalive()
		{
			var command = new Command("\0", 0, false);
			return EnqueueCommand(command);
		}

		private string ConsolePassword = string.Empty;
		private string ConsolePasswordToSet = string.Empty;

		private void InitConsolePassword()
		{
			ConsoleIsLocked = false;
			ConsolePassword = string.Empty;
			ConsolePasswordToSet = string.Empty;
		}

		public CommandStatus RefreshConsolePassword()
		{
			if (SupportsConsolePassword)
			{
				return SendCommand(new Command("password", 5000, PasswordParser));
			}
			else
			{
				return CommandStatus.NotSupported;
			}
		}

		private void PasswordParser(object sender, CommandLineEventArgs args)
		{
			if (args.Line.Contains("Shell password disabled"))
			{
				ConsolePasswordEnabled = false;
				args.Success = true;
			}
			else if (args.Line.Contains("Shell password enabled"))
			{
				ConsolePasswordEnabled = true;
				args.Success = true;
			}
		}

		/// <summary>
		/// Needs a password already stored by an earlier UnlockConsole(password) call or a
		/// confirmed SetConsolePassword. Otherwise it returns AuthenticationRequired without
		/// sending anything.
		/// </summary>
		public CommandStatus UnlockConsole()
		{
			if (!string.IsNullOrEmpty(ConsolePassword))
			{
				return SendCommand(new Command("unlock", 5000, UnlockParser));
			}
			else
			{
				return CommandStatus.AuthenticationRequired;
			}
		}

		/// <summary>
		/// The password is kept even if unlocking fails, so a wrong value stays stored until it is
		/// replaced or the password is disabled.
		/// </summary>
		public CommandStatus UnlockConsole(string password)
		{
			ConsolePassword = password;
			return SendCommand(new Command("unlock", 5000, UnlockParser));
		}

		private void UnlockParser(object sender, CommandLineEventArgs args)
		{
			// Answers the prompt with the stored password, or with Ctrl-D (0x04) to abort it.
			// Either way the shell is left waiting for nothing.
			if (args.Line.Contains("Enter password (^D to abort)"))
			{
				ConsolePasswordEnabled = true;
				ConsoleIsLocked = true;
				if (!string.IsNullOrEmpty(ConsolePassword))
				{
					args.ContinueText = ConsolePassword;
				}
				else
				{
					args.ContinueText = "\x04";
				}
				args.Continue = true;
			}
			else if (args.Line.Contains("Shell password disabled"))
			{
				ConsolePasswordEnabled = false;
				ConsoleIsLocked = false;
				args.Success = true;
			}
			else if (args.Line.Contains("Shell unlock failed - incorrect password")
				|| args.Line.Contains("Shell unlock failed - invalid password"))
			{
				ConsolePasswordEnabled = true;
				ConsoleIsLocked = true;
				args.AuthenticationRequired = true;
			}
			else if (args.Line.Contains("Shell is unlocked"))
			{
				ConsolePasswordEnabled = true;
				ConsoleIsLocked = false;
				args.Success = true;
			}
		}

		public CommandStatus LockConsole()
		{
			if (SupportsConsolePassword)
			{
				return SendCommand(new Command("lock", 5000, LockParser));
			}
			else
			{
				return CommandStatus.NotSupported;
			}
		}

		private void LockParser(object sender, CommandLineEventArgs args)
		{
			if (args.Line.Contains("Shell password disabled"))
			{
				ConsolePasswordEnabled = false;
				ConsoleIsLocked = false;
				args.Success = true;
			}
			else if (args.Line.Contains("Shell is locked"))
			{
				ConsoleLocked?.Invoke(this, new EventArgs());
				ConsolePasswordEnabled = true;
				ConsoleIsLocked = true;
				args.Success = true;
			}
		}

		public CommandStatus SetConsolePassword(string password)
		{
			if (SupportsConsolePassword)
			{
				// The length limits are inclusive, so 6 to 16 characters are accepted. A null
				// password throws here.
				if ((password.Length >= MIN_PASSWORD_LENGTH) && (password.Length <= MAX_PASSWORD_LENGTH))
				{
					ConsolePasswordToSet = password;
					return SendCommand(new Command("password set", 5000, PasswordSetParser));
				}
				else
				{
					return CommandStatus.InvalidArgument;
				}
			}
			else
			{
				return CommandStatus.NotSupported;
			}
		}

		private void PasswordSetParser(object sender, CommandLineEventArgs args)
		{
			// The firmware prompts twice and both prompts get the same value. The value becomes
			// the stored password only after the "has changed" confirmation line.
			if (args.Line.Contains("Enter new password (^D to abort)")
				|| args.Line.Contains("Retype new password (^D to abort)"))
			{
				if (!string.IsNullOrEmpty(ConsolePasswordToSet))
				{
					args.ContinueText = ConsolePasswordToSet;
				}
				else
				{
					args.ContinueText = "\x04";
				}
				args.Continue = true;
			}
			else if (args.Line.Contains("Shell password unchanged"))
			{
				// The device kept the old password, so the command ends as an exception and
				// ConsolePassword is not updated.
				args.Exception = true;
			}
			else if (args.Line.Contains("Shell password has changed"))
			{
				ConsolePassword = ConsolePasswordToSet;
				ConsolePasswordEnabled = true;
				args.Success = true;
			}
		}

		public CommandStatus DisableConsolePassword()
		{
			if (SupportsConsolePassword)
			{
				return SendCommand(new Command("password disable", 5000, PasswordDisableParser));
			}
			else
			{
				return CommandStatus.NotSupported;
			}
		}

		private void PasswordDisableParser(object sender, CommandLineEventArgs args)
		{
			if (args.Line.Contains("Shell password disabled"))
			{
				ConsolePasswordEnabled = false;
				ConsoleIsLocked = false;
				ConsolePassword = string.Empty;
				ConsolePasswordToSet = string.Empty;
				args.Success = true;
			}
		}

		private void InitFirmwareVersion()
		{
			FirmwareVersionSynced = false;
		}

		public CommandStatus RefreshInfo()
		{
			return SendCommand(new Command("info", 5000, InfoParser));
		}

		private void InfoParser(object sender, CommandLineEventArgs args)
		{
			// Expects a line of the form "<name> Ranger <version>". The third token is parsed as
			// the firmware version.
			if (args.Line.Contains("FenleTec Ranger"))
			{
				var split = args.Line.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
				if ((split.Length >= 3) && (split[0] == "FenleTec") && (split[1] == "Ranger"))
				{
					FirmwareVersion = new Version(split[2].Trim());
					FirmwareVersionSynced = true;
					args.Success = true;
				}
			}
		}

		public string FirmwareKey { get; protected internal set; }
		public bool FirmwareKeySynced { get; protected internal set; }
		public bool FirmwareVersionSynced { get; protected internal set; }

		private void InitFirmwareKey()
		{
			FirmwareKeySynced = false;
		}

		public CommandStatus RefreshFirmwareKey()
		{
			return SendCommand(new Command("info key", 5000, InfoKeyParser));
		}

		private void InfoKeyParser(object sender, CommandLineEventArgs args)
		{
			// Only the text between the first and second ':' is taken as the key.
			if (args.Line.Contains( "key:" ) )
			{
				var split = args.Line.Split(new char[]{ ':' }, StringSplitOptions.RemoveEmptyEntries);
				if (split.Length >= 2)
				{
					FirmwareKey = split[1].Trim();
					FirmwareKeySynced = true;
					args.Success = true;
				}
			}
			else if(args.Line.Contains("command not found" ) )
			{
				FirmwareKey = "demo";
				FirmwareKeySynced = true;
				args.Success = true;
			}
		}

		private void InitUptime()
		{
			Uptime = new TimeSpan(0);
			UptimeLastSynced = DateTime.Now;
		}

		public CommandStatus RefreshUptime()
		{
			return SendCommand(new Command("uptime", 5000, UptimeParser));
		}

		private void UptimeParser(object sender, CommandLineEventArgs args)
		{
			if (args.Line.Contains("Uptime:"))
			{
				try
				{
					// The text after "Uptime:" must be in .NET TimeSpan form, for example
					// "1.02:03:04". Lines that fail to parse are ignored and the command keeps
					// waiting.
					Uptime = TimeSpan.Parse(args.Line.Replace("Uptime:", "").Trim());
					UptimeLastSynced = DateTime.Now;
					args.Success = true;
				}
				catch
				{
					// ignored
				}
			}
		}

		private void InitTime()
		{
			Time = new DateTime();
			TimeLastSynced = DateTime.Now;
		}

		public CommandStatus RefreshTime()
		{
			return SendCommand(new Command("time", 5000, TimeParser));
		}

		/// <summary>
		/// Every reply line is tried. Only a line in the form "month-abbreviation day HH:mm:ss
		/// four-digit-year", in the invariant culture, completes the command.
		/// </summary>
		private void TimeParser(object sender, CommandLineEventArgs args)
		{
			try
			{
				Time = DateTime.ParseExact(args.Line.Trim(),
					"MMM d HH:mm:ss yyyy",
					System.Globalization.CultureInfo.InvariantCulture,
					System.Globalization.DateTimeStyles.AllowWhiteSpaces);
				TimeLastSynced = DateTime.Now;
				args.Success = true;
			}
			catch
			{
				// ignored
			}
		}


		public CommandStatus SetDaughtercardSelected(string daughtercard_string)
		{
			if (SupportsDaughtercardSelection)
			{
				string daughtercard;

				// Accepts only four of the labels that DaughtercardString produces. Any other
				// label returns InvalidArgument before anything is sent.
				switch (daughtercard_string)
				{
					case "None (Default)":
						daughtercard = "DCDC";
						break;
					case "A2D1 Sensor Card":
						daughtercard = "DCDC-A2";
						break;
					case "RTD Interface":
						daughtercard = "DCDC-RTD";
						break;
					case "RS485 Interface":
						daughtercard = "DCDC-RS485";
						break;
					default:
						return CommandStatus.InvalidArgument;
				}
				return EdgeNode.SetHWConfig(daughtercard);
			}
			else
			{
				return CommandStatus.NotSupported;
			}
		}

		public CommandStatus Reboot()
		{
			return SendCommand(new Command("reboot", 15000, RebootParser));
		}

		private void RebootParser(object sender, CommandLineEventArgs args)
		{
			// This is an exact match, unlike the Contains checks elsewhere. A locked shell after
			// the reboot ends the command successfully and raises ConsoleLocked.
			if (args.Line.Equals("Shell is locked"))
			{
				ConsoleLocked?.Invoke(this, new EventArgs());
				ConsolePasswordEnabled = true;
				ConsoleIsLocked = true;
				args.Success = true;
			}
			else if (args.Line.Contains("tp_main: Entering main loop..."))
			{
				ConsoleIsLocked = false;
				args.Success = true;
			}
		}

		public CommandStatus FactoryReset()
		{
			return SendCommand(new Command("factory_reset erase everything", 15000, FactoryResetParser));
		}

		private void FactoryResetParser(object sender, CommandLineEventArgs args)
		{
			if (args.Line.Contains("tp_main: Entering main loop..."))
			{
				args.Success = true;
			}
		}

		public CommandStatus SerialLoader()
		{
			return SendCommand(new Command("serial_loader", 10000, SerialLoaderParser));
		}

		/// <summary>
		/// Binary mode is set only once the modem is known to be off. That happens either when it
		/// was already off as the request was acknowledged, or when the power-down line arrives.
		/// </summary>
		private void SerialLoaderParser(object sender, CommandLineEventArgs args)
		{
			if (args.Line.Contains("Shell requested serial loader"))
			{
				if (Modem.State == Modem.STATE.POWERED_DOWN)
				{
					Console.Mode = ConsoleVT102.DataMode.Binary;
					args.Success = true;
				}
			}
			else if (args.Line.Contains("tp_modem: Modem POWERED DOWN"))
			{
				Console.Mode = ConsoleVT102.DataMode.Binary;
				args.Success = true;
			}
		}

		/// <summary>
		/// Handles every line, including lines that belong to a running command. The matches below
		/// cover startup, reset and lock state.
		/// </summary>
		private void ConsoleLineReceived(object sender, ConsoleLineEventArgs args)
		{
			if (args.Line.Contains("tp_main: tennplugg"))
			{
				// Reset runs first because it clears FirmwareVersionSynced. The version taken from
				// the banner then sets the flag back to true.
				InitializeReboot();
				// Takes the text after "tennplugg" and drops the "started..." suffix, so only the
				// version string is left.
				string stripped = args.Line.Substring(args.Line.IndexOf("tennplugg")).Replace("tennplugg", "").Replace("started...", "");
				FirmwareVersion = new Version(stripped.Trim());
				FirmwareVersionSynced = true;
			}
			else if (args.Line.Contains("tp_main: Reset reason ="))
			{
				var split = args.Line.Split(new char[]{ '=' }, StringSplitOptions.RemoveEmptyEntries);
				if (split.Length >= 2)
				{
#pragma warning disable CA1806
					try
					{
						// Parsed as hex to match the ResetReason_ bit constants. Unparseable text
						// leaves the previous value.
						ResetReason = Int32.Parse(split[1], System.Globalization.NumberStyles.HexNumber);
					}
					catch
					{
						// ignored
					}
#pragma warning restore CA1806
				}
			}
			else if (args.Line.Contains("tp_main: Soft reset hint="))
			{
				var split = args.Line.Split(new char[]{ '=' }, StringSplitOptions.RemoveEmptyEntries);
				if (split.Length >= 2)
				{
#pragma warning disable CA1806
					try
					{
						// Parsed as decimal, unlike the reset reason. Unparseable text leaves the
						// previous value.
						SoftwareResetHint = Int32.Parse(split[1]);
					}
					catch
					{
						// ignored
					}
#pragma warning restore CA1806
				}
			}
			else if (args.Line.Contains("tp_main: Entering main loop..."))
			{
				Rebooted?.Invoke(this, new EventArgs());
			}
			else if (args.Line.Contains("Shell password disabled"))
			{
				ConsolePasswordEnabled = false;
			}
			else if (args.Line.Contains("Shell password enabled"))
			{
				ConsolePasswordEnabled = true;
			}
			else if (args.Line.Contains("Shell is locked"))
			{
				ConsolePasswordEnabled = true;
				ConsoleIsLocked = true;
				// A lock message that asks for "unlock" is reported as AuthenticationRequired.
				// Other lock messages raise ConsoleLocked.
				if (args.Line.Contains("Use 'unlock' to enter shell password"))
				{
					args.AuthenticationRequired = true;
				}
				else
				{
					ConsoleLocked?.Invoke(this, new EventArgs());
				}
			}

			// Every line goes to every subsystem parser, whatever matched above. Each parser gets
			// its own args so that one parser's flags cannot affect another.
			Modem.StateParser(this, new CommandLineEventArgs(args.Line));
			NTP.StateParser(this, new CommandLineEventArgs(args.Line));
			MQTT.StateParser(this, new CommandLineEventArgs(args.Line));
			SparkPlug.StateParser(this, new CommandLineEventArgs(args.Line));
			GNSS.StateParser(this, new CommandLineEventArgs(args.Line));
			Sensor.SensorReportParser(this, new CommandLineEventArgs(args.Line));
			Modbus.ModbusReportParser(this, new CommandLineEventArgs(args.Line));
			HART.HARTReportParser(this, new CommandLineEventArgs(args.Line));
			SDI12.SDI12ReportParser(this, new CommandLineEventArgs(args.Line));
			SDI12.SDI12AsyncParser(this, new CommandLineEventArgs(args.Line));
			RTD.RTDReportParser(this, new CommandLineEventArgs(args.Line));
			ReportTriggers.ReportTriggersParser(this, new CommandLineEventArgs(args.Line));
			RelayControl.RelayControlParser(this, new CommandLineEventArgs(args.Line));
			FWUpdate.StateParser(this, new CommandLineEventArgs(args.Line));
		}

		private void ConsoleDataSent(object sender, ConsoleDataEventArgs args)
		{
			ConsoleLastSentData = DateTime.Now;
		}

		// Runtime estimation specific routines

		// Computes the battery life for DCDC version of Ranger, given:
		//   is_NB_IoT                  - true for NB_IoT, false for CAT_M1
		//   has_eDRX,                  - true if NB_IoT supports eDRX
		//   sensorCurrent_mA,          - max current sensor pulls during polling
		//   reportInterval_sec,        - reports/sec (1/sampleInterval)
		//   sensorOnTime_sec,          - how long sensor is on during polling
		//   sensorPollingTime_sec,     - sensorWarmupTime + sensorOnTime
		//   sensorVoltage,             - { 1800, 3000, 5000, 13000, 15000, 18000, }
		//   gpsInterval_hours          - gpsInterval in hours (0 = no gps)
		public static decimal PowerConsumption_DCDC_mAH_per_year(bool is_NB_IoT,
																 bool has_eDRX,
																 decimal sensorCurrent_mA,
																 decimal reportInterval_sec,
																 decimal sampleInterval_sec,
																 bool sensorAlwaysOn,
																 decimal sensorOnTime_sec,
																 decimal sensorPollingTime_sec,
																 uint sensorVoltage,
																 decimal gpsInterval_hours)
		{
			// When sensor is always on, adjust the sensorOnTime to zero, since we only need to
			// compute the remaining on time after the report transmission.
			sensorOnTime_sec = sensorAlwaysOn ? 0 : sensorOnTime_sec;

			// total reporting interval depends on whether sensor is always on or not (and whether
			// sampling interval < reporting interval or not)
			var actual_reportInterval = reportInterval_sec + sensorOnTime_sec + sensorPollingTime_sec;
			var actual_sampleInterval = sampleInterval_sec + sensorOnTime_sec + sensorPollingTime_sec;

			// measurements (from data sheets)
			var average_CurrentAt3V3 = 120;                                                             // 1000/8.32

			//DCDC version
			var sensor_current_mA_per_mA_3V3 = (4.2188M * sensorCurrent_mA + 14.542M) / ((decimal)12 / sensorVoltage);
			var sensor_CurrentAt3V3 = 50;

			decimal modem_current_when_sleeping;
			if (is_NB_IoT)
			{
				modem_current_when_sleeping = has_eDRX ? 0.620M : 6.50M;
			}
			else
			{
				modem_current_when_sleeping = has_eDRX ? 0.755M : 1.88M;
			}

			var extra_Current = sensor_current_mA_per_mA_3V3 *
				((sensorAlwaysOn ? reportInterval_sec : sensorOnTime_sec) +
				 sensorPollingTime_sec); // Sensor (always polling if Sensor is always on)

			var extra_CurrentAt9V = average_CurrentAt3V3 * // For 9 sec at 3V3
				sensor_CurrentAt3V3;          // converting for 3V

			decimal extra_CurrentInclModem;
			if (is_NB_IoT)
			{
				extra_CurrentInclModem = 199 + 36; // Compute overall tx current
			}
			else
			{
				extra_CurrentInclModem = has_eDRX ? 96 + 39 : 105 + 60;
			}

			// This is GPS fixes per year. For example, a 24-hour interval gives 8760 / 24 = 365,
			// and 0 disables GPS.
			var gpsPeriod = gpsInterval_hours > 0 ? 8760 / gpsInterval_hours : 0;

			var reports_per_year =
				31536000 / actual_reportInterval; // Seconds in year divided by total reporting interval

			var extraTx = sampleInterval_sec < reportInterval_sec ?
				Math.Ceiling(actual_reportInterval / actual_sampleInterval) *
				reports_per_year :
				reports_per_year;

			// For example, a 3600 s interval gives Truncate(2.4) = 2 extra blocks, and an interval
			// up to 1500 s gives 0.
			var extraTxBlocks = actual_reportInterval > 1500 ?
				Math.Truncate(actual_reportInterval / 1500) : 0; // Extra transmissions need to split longer messages

			var gpsInterval_mAHperY = extra_CurrentAt9V * gpsPeriod / 3600;
			var sensor_mAHperY = extra_Current * extraTx / 3600;
			// For example, CAT-M1 without eDRX gives 1.88 * 8760 = 16468.8.
			var modem_when_sleeping_mAHperY = modem_current_when_sleeping * 24 * 365; // Modem turns off between Tx events
			var extraTx_mAHperY = (reports_per_year + extraTxBlocks) * extra_CurrentInclModem / 3600;

			// TOTAL
			return gpsInterval_mAHperY + sensor_mAHperY + modem_when_sleeping_mAHperY + extraTx_mAHperY;
		}

		public static decimal NewBatteryLifeEstimate_DCDC_years(bool is_NB_IoT,
																bool has_eDRX,
																decimal sensorCurrent_mA,
																decimal reportInterval_sec,
																decimal sampleInterval_sec,
																bool sensorAlwaysOn,
																decimal sensorOnTime_sec,
																decimal sensorPollingTime_sec,
																uint sensorVoltage,
																decimal gpsInterval_hours)
		{
			// 57000 is divided by the yearly figure. The example above gives 57000 / 16870.4 ≈
			// 3.38 years.
			return 57000 / PowerConsumption_DCDC_mAH_per_year(is_NB_IoT, has_eDRX, sensorCurrent_mA,
					reportInterval_sec, sampleInterval_sec, sensorAlwaysOn, sensorOnTime_sec, sensorPollingTime_sec,
					sensorVoltage, gpsInterval_hours);
		}

		public static decimal AverageCurrentAt3V3_DCDC_mA(bool is_NB_IoT,
														  bool has_eDRX,
														  decimal sensorCurrent_mA,
														  decimal reportInterval_sec,
														  decimal sampleInterval_sec,
														  bool sensorAlwaysOn,
														  decimal sensorOnTime_sec,
														  decimal sensorPollingTime_sec,
														  uint sensorVoltage,
														  decimal gpsInterval_hours)
		{
			// Divides the yearly figure by 8760 hours. The example above gives about 1.93.
			return PowerConsumption_DCDC_mAH_per_year(is_NB_IoT, has_eDRX, sensorCurrent_mA, reportInterval_sec,
					sampleInterval_sec, sensorAlwaysOn, sensorOnTime_sec, sensorPollingTime_sec, sensorVoltage,
					gpsInterval_hours) /
				8760;
		}


		// Computes the battery life for 3V version of Ranger, given:
		//   is_NB_IoT                  - true for NB_IoT, false for CAT_M1
		//   has_eDRX,                  - true if NB_IoT supports eDRX
		//   reportInterval_sec,        - reports/sec (1/sampleInterval)
		//   gpsInterval_hours          - gpsInterval in hours (0 = no gps)
		public static decimal PowerConsumption_3V_mAH_per_year(bool is_NB_IoT,
															   bool has_eDRX,
															   decimal reportInterval_sec,
															   decimal sampleInterval_sec,
															   decimal gpsInterval_hours)
		{
			// The 3V model adds a fixed 0.1 s to each interval, where the DCDC model adds sensor
			// on and polling time.
			var actual_reportInterval = reportInterval_sec + 0.1M;
			var actual_sampleInterval = sampleInterval_sec + 0.1M;

			// measurements (from data sheets)
			var average_CurrentAt3V3 = 120;                     // 1000/8.32

			var sensor_CurrentAt3V3 = 50;

			decimal modem_current_when_sleeping;
			if (is_NB_IoT)
			{
				modem_current_when_sleeping = has_eDRX ? 0.620M : 6.50M;
			}
			else
			{
				modem_current_when_sleeping = has_eDRX ? 0.755M : 1.88M;
			}

			// Uses a fixed sensor figure instead of the DCDC formula, because this model has no
			// sensor current or voltage inputs.
			var extra_Current = 0.4M;

			var extra_CurrentAt9V = average_CurrentAt3V3 * // For 1/9 of a second at 3V3
				sensor_CurrentAt3V3;

			decimal extra_CurrentInclModem;
			if (is_NB_IoT)
			{
				extra_CurrentInclModem = 199 + 36;
			}
			else
			{
				extra_CurrentInclModem = has_eDRX ? 96 + 39 : 105 + 60;
			}

			var gpsPeriod = gpsInterval_hours > 0 ? 8760 / gpsInterval_hours : 0;

			var reports_per_year = 31536000 / actual_reportInterval; // Seconds in year / seconds per report

			var extraTx = sampleInterval_sec < reportInterval_sec ?
				Math.Ceiling(actual_reportInterval / actual_sampleInterval) *
				reports_per_year :
				reports_per_year;

			var extraTxBlocks = actual_reportInterval > 1500 ?
				Math.Truncate(actual_reportInterval / 1500) : 0; // Extra transmissions need to split longer messages

			var gpsInterval_mAHperY = extra_CurrentAt9V * gpsPeriod / 3600;
			var sensor_mAHperY = extra_Current * extraTx / 3600;
			var modem_when_sleeping_mAHperY = modem_current_when_sleeping * 24 * 365; // Modem turns off between Tx events
			var extraTx_mAHperY = (reports_per_year + extraTxBlocks) * extra_CurrentInclModem / 3600;

			// TOTAL
			return gpsInterval_mAHperY + sensor_mAHperY + modem_when_sleeping_mAHperY + extraTx_mAHperY;
		}

		public static decimal NewBatteryLifeEstimate_3V_years(bool is_NB_IoT,
															  bool has_eDRX,
															  decimal reportInterval_sec,
															  decimal sampleInterval_sec,
															  decimal gpsInterval_hours)
		{
			return 57000 / PowerConsumption_3V_mAH_per_year(is_NB_IoT, has_eDRX, reportInterval_sec, sampleInterval_sec,
					gpsInterval_hours);
		}

		public static decimal AverageCurrentAt3V3_3V_mA(bool is_NB_IoT,
														bool has_eDRX,
														decimal reportInterval_sec,
														decimal sampleInterval_sec,
														decimal gpsInterval_hours)
		{
			return PowerConsumption_3V_mAH_per_year(is_NB_IoT, has_eDRX, reportInterval_sec, sampleInterval_sec,
					gpsInterval_hours) /
				8760;
		}


		/// <summary>
		/// Examples: 1 day 2:03:04 gives "1 day, 2:03:04", and 45 seconds gives "0:45". Hours are
		/// shown only when nonzero.
		/// </summary>
		public static string FormatTimeSpan(TimeSpan t)
		{
#pragma warning disable S2219
			var output = "";

			if (t.Days > 0)
			{
				output = t.Days + ((t.Days > 1) ? " days, " : " day, ");
			}

			if (t.Hours > 0)
			{
				output += t.ToString("h\\:mm\\:ss");
			}
			else
			{
				output += t.ToString("m\\:ss");
			}
#pragma warning restore S2219
			return output;
		}

		/// <summary>
		/// Accepts one to three ':'-separated unsigned fields. A field that does not parse returns
		/// false with seconds set to 0.
		/// </summary>
		public static bool TryParseTimeSpan(string timespan, out uint seconds)
		{
#pragma warning disable S1656
			UInt32 days = 0, hours = 0, seconds_ = 0;
#pragma warning restore S1656

			var times = timespan.Split(new char[]{':'});

			if (times.Length == 1)
			{
				if (UInt32.TryParse(times[0], out seconds_))
				{
					if (seconds_ > 59)
					{
						seconds_ -= 60;
						hours++;
					}
				}
				else
				{
					seconds = 0;
					return false;
				}
			}
			else if (times.Length == 2)
			{
				if (UInt32.TryParse(times[0], out hours) && UInt32.TryParse(times[1], out seconds_))
				{
					if (seconds_ > 59)
					{
						seconds_ -= 60;
						hours++;
						if (hours > 59)
						{
							hours -= 60;
							days++;
						}
					}
				}
				else
				{
					seconds = 0;
					return false;
				}
			}
			else if (times.Length == 3)
			{
				if (UInt32.TryParse(times[0], out days) && UInt32.TryParse(times[1], out hours) && UInt32.TryParse(times[2], out seconds_))
				{
					if (seconds_ > 59)
					{
						seconds_ -= 60;
						hours++;
						if (hours > 59)
						{
							hours -= 60;
							days++;
						}
					}
				}
				else
				{
					seconds = 0;
					return false;
				}
			}

			seconds = (days * 3600) + (hours * 60) + seconds_;
			return true;
		}
	}
}
