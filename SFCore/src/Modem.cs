/*
 * Keeps a local copy of a cellular modem's status and settings by sending text commands through
 * the owning Ranger and parsing the reply lines into properties. Each public command method wraps
 * one "modem ..." command with its own line callback. That callback fills properties as lines
 * arrive and sets args.Success, or Continue or Exception, on the lines that mark the outcome.
 * Separately, StateParser handles status lines that arrive on their own, mostly prefixed
 * "tp_modem:", and raises StatusChanged, APNChanged or TimeChanged. The certificate commands share
 * two cursors: certificateShowing, which records the security tag the output is describing, and
 * userCertificateToLoad, which LoadUserCertificate fills before the load prompts are answered.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Globalization;

namespace SFCore
{
    public class Modem
    {
        /// <summary>
        /// Owner used to send commands, to queue the APN refresh after going online, and to read
        /// FirmwareVersion for the Supports* checks. UTCTime and LocalTime read the sync timestamp
        /// through ranger.Modem rather than through this instance.
        /// </summary>
        private Ranger ranger;

        public const ushort UnknownTrackingAreaCode = 0xfffe; // 65534 (UE emm-state is not EMM-REGISTERED or neither NORMAL-SERVICE nor EMERGENCY-SERVICE)
        public const uint UnknownCellIdentifier = 0xffffffff; // 4294967295 (UE is not in E-UTRA RRC_CONNECTED state)

        /* 3GPP TS 27.007 - 10.1.9 COPS - Operator Selection
         *   Access Technology Selector 
         *   0 – GSM
         *   1 – GSM Compact
         *   2 – UTRAN
         *   3 – GSM w/EGPRS
         *   4 – UTRAN w/HSDPA
         *   5 – UTRAN w/HSUPA
         *   6 – UTRAN w/HSDPA and HSUPA
         *   7 – E-UTRAN (LTE-M)
         *   8 – EC-GSM-IoT
         *   9 – E-UTRAN (NB-IoT)
         */
        public const byte RadioAccessTechnology_LTE_M  = 7;
        /// <summary>
        /// Only these two selector values are named. AccessTechnologyString matches on them and
        /// shows any other value, including 0 on a fresh object, as "LTE-M".
        /// </summary>
        public const byte RadioAccessTechnology_NB_IoT = 9;

        /// <summary>
        /// Mode numbers found in the first field of a CEDRXP notification. StateParser uses them to
        /// pick the table that decodes the paging time window index: 4 selects PTWIntervals_LTE_M
        /// and 5 selects PTWIntervals_NB_IoT.
        /// </summary>
        private const byte CEDRXP_MODE_LTE_M = 4;
        private const byte CEDRXP_MODE_NB_IOT = 5;

        /// <summary>
        /// Filled from the "Modem State:" line of "modem show" and from the "tp_modem: Modem
        /// &lt;STATE&gt;" transition lines in StateParser. InitState resets it to OFFLINE.
        /// </summary>
        public enum STATE : int
        {
            POWERED_DOWN,
            OFFLINE,
            CONNECTING,
            ONLINE
        }
        /// <summary>
        /// RegistrationStatusString also reads this, and "modem show" parsing reads it again when
        /// deciding which line ends the reply.
        /// </summary>
        public STATE State { get; protected set; }
        public string StateString { get {
                switch (State)
                {
                    case STATE.POWERED_DOWN:
                        return "Powered Down";
                    case STATE.OFFLINE:
                        return "Offline";
                    case STATE.CONNECTING:
                        return "Connecting";
                    case STATE.ONLINE:
                        return "Online";
                    default:
                        return "Unknown";
                }
            }
        }
        /// <summary>
        /// The elapsed time as last reported. StateElapsedLastSynced records the local clock at
        /// that moment. The class never advances StateElapsed itself: transitions in StateParser
        /// reset it to zero with a fresh timestamp, and "modem show" replaces both values.
        /// </summary>
        public TimeSpan StateElapsed { get; protected set; }
        public DateTime StateElapsedLastSynced { get; protected set; }

        /// <summary>
        /// Either a parsed cell time or a parsed UTC offset sets this to true. A "(no service since
        /// reboot)" reply or InitState clears it. The time getters fall back to the host clock
        /// while it is false.
        /// </summary>
        public bool HasTime { get; protected set; }
        /// <summary>
        /// Time is the cell UTC time at the moment it was reported. TimeLastSynced is the host's
        /// local clock at that same moment, and the getters use it to age Time forward.
        /// </summary>
        public DateTime Time { get; protected set; }
        public DateTime TimeLastSynced { get; protected set; }
        public short UTCOffsetMinutes { get; protected set; }
        /// <summary>
        /// Adds the host time elapsed since the last sync to the reported time. For example, Time
        /// 12:00:00 synced 90 s ago gives 12:01:30. Without a sync it returns the host's
        /// DateTime.UtcNow.
        /// </summary>
        public DateTime UTCTime { get {
                if (HasTime)
                {
                    DateTime UTCTime = Time;
                    UTCTime = UTCTime.AddSeconds((DateTime.Now - ranger.Modem.TimeLastSynced).TotalSeconds);
                    return UTCTime;
                }
                return DateTime.UtcNow;
            }
        }
        /// <summary>
        /// Same aging as UTCTime with the cell's offset applied first. For example, an offset of
        /// -300 minutes, Time 12:00:00 and a sync 30 s ago give 07:00:30. Without a sync it returns
        /// the host's local DateTime.Now.
        /// </summary>
        public DateTime LocalTime
        {
            get
            {
                if (HasTime)
                {
                    DateTime localTime = Time;
                    localTime = localTime.AddMinutes(ranger.Modem.UTCOffsetMinutes);
                    localTime = localTime.AddSeconds((DateTime.Now - ranger.Modem.TimeLastSynced).TotalSeconds);
                    return localTime;
                }
                return DateTime.Now;
            }
        }

        /// <summary>
        /// sbyte, so a reading outside -128..127 fails to parse and the previous value is kept.
        /// </summary>
        public sbyte Temperature_degC { get; protected internal set; }
        /// <summary>
        /// Celsius to Fahrenheit: 25 °C gives 25 × 1.8 + 32 = 77 °F.
        /// </summary>
        public float Temperature_degF
        {
            get
            {
                return (Temperature_degC * 1.8f) + 32;
            }
        }

        /// <summary>
        /// Set from the "Modem SIM State:" line of "modem show". StateParser also sets it from
        /// CEREG status values and from the SIM operator ID notification.
        /// </summary>
        public enum SIM_STATE : int
        {
            NOT_INITIALIZED,
            INITIALIZATION_OK,
            INITIALIZATION_FAILED
        }
        public SIM_STATE SIMState { get; protected set; }
        public string SIMStateString {
            get {
                switch (SIMState)
                {
                    case SIM_STATE.NOT_INITIALIZED:
                        return "Not Initialized";
                    case SIM_STATE.INITIALIZATION_OK:
                        return "Initialization OK";
                    case SIM_STATE.INITIALIZATION_FAILED:
                        return "Initialization Failed";
                    default:
                        return "Unknown";
                }
            }
        }
        public bool SIMHasFailed {
            get {
                return SIMState == SIM_STATE.INITIALIZATION_FAILED;
            }
        }

        /// <summary>
        /// OperatorMCCMNC holds the operator code as the decimal number it was printed as. An
        /// unparseable "modem show" value resets it to 0, whereas a bad XOPNAME line leaves it
        /// unchanged.
        /// </summary>
        public uint OperatorMCCMNC { get; protected set; }
        public uint ProvidedMTU { get; protected set; }
        // 3GPP TS 27.007 - 10.1.19 CEREG - EPS Network Registration Status 
        public enum REGISTRATION_STATUS : int
        {
            NotRegistered = 0,
            RegisteredHomeNetwork = 1,
            NotRegisteredSearching = 2,
            RegistrationDenied = 3,
            Unknown = 4,
            RegisteredRoaming = 5,
            // 6 – registered for “SMS only”, home network (applicable only when indicator AcT indicates E-UTRAN)
            // 7 – registered for “SMS only”, roaming (applicable only when indicator AcT indicates E-UTRAN)
            EmergencyServiceOnly = 8,
            /// <summary>
            /// StateParser treats 90 as a SIM failure and moves SIMState to INITIALIZATION_FAILED
            /// when it sees it.
            /// </summary>
            SIMCardFailure = 90
        }
        /// <summary>
        /// Parsed as a byte and cast, so undeclared values such as 6 or 7 can be stored.
        /// RegistrationStatusString shows those as "Not Registered".
        /// </summary>
        public REGISTRATION_STATUS RegistrationStatus { get; protected set; }
        /// <summary>
        /// While the modem is powered down or offline this reports "Not Registered" whatever status
        /// was last stored, because InitState is the only shown path that resets
        /// RegistrationStatus.
        /// </summary>
        public string RegistrationStatusString {
            get {
                if (State == STATE.POWERED_DOWN || State == STATE.OFFLINE)
                {
                    return "Not Registered";
                }
                switch (RegistrationStatus)
                {
                    case REGISTRATION_STATUS.NotRegistered:
                        return "Not Registered";
                    case REGISTRATION_STATUS.RegisteredHomeNetwork:
                        return "Registered, Home Network";
                    case REGISTRATION_STATUS.NotRegisteredSearching:
                        return "Not Registered, Searching";
                    case REGISTRATION_STATUS.RegistrationDenied:
                        return "Registration Denied";
                    case REGISTRATION_STATUS.Unknown:
                        return "Unknown";
                    case REGISTRATION_STATUS.RegisteredRoaming:
                        return "Registered, Roaming";
                    case REGISTRATION_STATUS.EmergencyServiceOnly:
                        return "Emergency Service Only";
                    case REGISTRATION_STATUS.SIMCardFailure:
                        return "SIM Card Failure";
                }
                return "Not Registered";
            }
        }

        // 3GPP TS 27.007 - 10.1.9 COPS - Operator Selection
        //   Access Technology Selector 
        //   0 – GSM
        //   1 – GSM Compact
        //   2 – UTRAN
        //   3 – GSM w/EGPRS
        //   4 – UTRAN w/HSDPA
        //   5 – UTRAN w/HSUPA
        //   6 – UTRAN w/HSDPA and HSUPA
        //   7 – E-UTRAN (LTE-M)
        //   8 – EC-GSM-IoT
        //   9 – E-UTRAN (NB-IoT)
        public byte AccessTechnology { get; protected set; }
        /// <summary>
        /// Any value other than the two named selectors falls through to "LTE-M".
        /// </summary>
        public string AccessTechnologyString {
            get {
                switch (AccessTechnology)
                {
                    case RadioAccessTechnology_LTE_M:
                        return "LTE-M";
                    case RadioAccessTechnology_NB_IoT:
                        return "NB-IoT";
                }
                return "LTE-M";
            }
        }

        /// <summary>
        /// Filled from "Modem Radio Mode:" lines in "modem show" and "modem mode" replies. The
        /// texts returned by RadioModeString are exactly the ones SetRadioMode(string) accepts.
        /// </summary>
        public enum RADIO_MODE : int
        {
            LTE_M,
            NB_IOT,
            DUAL
        }
        /// <summary>
        /// Unrecognised mode text from the device is stored as LTE_M, so this never holds a value
        /// outside the three members.
        /// </summary>
        public RADIO_MODE RadioMode { get; protected set; }
        public string RadioModeString {
            get {
                switch (RadioMode)
                {
                    case RADIO_MODE.LTE_M:
                        return "LTE-M Only (default)";
                    case RADIO_MODE.NB_IOT:
                        return "NB-IoT Only";
                    case RADIO_MODE.DUAL:
                        return "Dual Mode";
                }
                return "LTE-M Only (default)";
            }
        }
        /// <summary>
        /// True when the reported firmware version compares at or above the version built here.
        /// When it is false, SetRadioMode and SetRadioModeFactoryDefault return NotSupported
        /// without sending anything.
        /// </summary>
        public bool SupportsRadioMode {
            get {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 12, 20)) >= 0;
            }
        }

        /// <summary>
        /// TrackingAreaCode and CellIdentifier are parsed as hexadecimal. The "modem show" path
        /// takes the bare text, while the CEREG path first strips quotes.
        /// </summary>
        public ushort TrackingAreaCode { get; protected set; }
        public uint CellIdentifier { get; protected set; }
        public byte Band { get; protected set; }
        /// <summary>
        /// Listed bands get a frequency label. Any other number falls back to "B" plus the number,
        /// so band 7 shows as "B7" and an unset band shows as "B0".
        /// </summary>
        public string BandString { get {
                switch (Band)
                {
                    case 1: // 3GPP band number 1
                        return "B1 (2100MHz)";
                    case 2: // 3GPP band number 2
                        return "B2 (850MHz)";
                    case 3: // 3GPP band number 3
                        return "B3 (1800MHz)";
                    case 4: // 3GPP band number 4
                        return "B4 (1700MHz)";
                    case 5: // 3GPP band number 5
                        return "B5 (850MHz)";
                    case 8: // 3GPP band number 8
                        return "B8 (900MHz)";
                    case 12: // 3GPP band number 12
                        return "B12 (700MHz)";
                    case 13: // 3GPP band number 13
                        return "B13 (700MHz)";
                    case 14: // 3GPP band number 14
                        return "B14 (700MHz)";
                    case 17: // 3GPP band number 17
                        return "B17 (700MHz)";
                    case 18: // 3GPP band number 18
                        return "B18 (850MHz)";
                    case 19: // 3GPP band number 19
                        return "B19 (850MHz)";
                    case 20: // 3GPP band number 20
                        return "B20 (800MHz)";
                    case 25: // 3GPP band number 25
                        return "B25 (1900MHz)";
                    case 26: // 3GPP band number 26
                        return "B26 (850MHz)";
                    case 28: // 3GPP band number 28
                        return "B28 (700MHz)";
                    case 66: // 3GPP band number 66
                        return "B66 (1700MHz)";
                }
                return "B" + Band.ToString();
            }
        }
        /// <summary>
        /// RSRP arrives as text like "-95 dBm" and is stored as -95. RSRQ is a float such as -10.5
        /// parsed with the invariant culture. Both keep their old value if parsing fails.
        /// </summary>
        public short RSRP_dBm { get; protected internal set; }
        public float RSRQ_dB { get; protected internal set; }

        /// <summary>
        /// One PDP context line from an "APN&lt;n&gt;:" reply. Index is the number after the "APN"
        /// prefix. Type and Address are filled only when the line carries at least four
        /// space-separated tokens; otherwise Type stays empty and Address stays null.
        /// </summary>
        public class APN
        {
            public int Index { get; protected internal set; }
            public string Name { get; protected internal set; } = string.Empty;
            public string Type { get; protected internal set; } = string.Empty;
            public IPAddress Address { get; protected internal set; }
        }
        /// <summary>
        /// Requested values come from the "req" lines. The *Provided flags are false, with seconds
        /// set to 0, when the device prints "Not Provided". Durations arrive as TimeSpan text and
        /// are truncated to whole seconds.
        /// </summary>
        public bool PSMEnabled { get; protected set; }
        public uint PSMTAURequested_sec { get; protected set; }
        public bool PSMTAUProvided { get; protected set; }
        public uint PSMTAUProvided_sec { get; protected set; }
        public uint PSMActiveRequested_sec { get; protected set; }
        public bool PSMActiveProvided { get; protected set; }
        public uint PSMActiveProvided_sec { get; protected set; }
        
        /// <summary>
        /// Sixteen eDRX cycle lengths in seconds, indexed by the 4-bit binary fields of a CEDRXP
        /// line. For example, "0010" is index 2 and gives 20.48 s, and "0101" is index 5 and gives
        /// 81.92 s. Indexes 16 and above leave the stored value unchanged.
        /// </summary>
        public readonly float[] eDRXIntervals = new float[]
        {
            5.12f,
            10.24f,
            20.48f,
            40.96f,
            61.44f,
            81.92f,
            102.4f,
            122.88f,
            143.36f,
            163.84f,
            327.68f,
            655.36f,
            1310.72f,
            2621.44f,
            5242.88f,
            10485.76f
        };
        /// <summary>
        /// Paging time window lengths used when the CEDRXP mode is 4 or unrecognised. For example,
        /// field "0011" is index 3 and gives 5.12 s.
        /// </summary>
        public readonly float[] PTWIntervals_LTE_M = new float[]
        {
            1.28f,
            2.56f,
            3.84f,
            5.12f,
            6.4f,
            7.68f,
            8.96f,
            10.24f,
            11.52f,
            12.8f,
            14.08f,
            15.36f,
            16.64f,
            17.92f,
            19.2f,
            20.48f
        };
        /// <summary>
        /// Paging time window lengths used when the CEDRXP mode is 5. The same field "0011" gives
        /// 10.24 s here.
        /// </summary>
        public readonly float[] PTWIntervals_NB_IoT = new float[]
        {
            2.56f,
            5.12f,
            7.68f,
            10.24f,
            12.8f,
            15.36f,
            17.92f,
            20.48f,
            23.04f,
            25.6f,
            28.16f,
            30.72f,
            33.28f,
            35.84f,
            38.4f,
            40.96f
        };
        /// <summary>
        /// After "modem show", the Provided flags mean the device reported a value. After a CEDRXP
        /// notification they are recomputed as exact float equality between the requested and
        /// provided seconds.
        /// </summary>
        public bool eDRXEnabled { get; protected set; }
        public float eDRXValueRequested_sec { get; protected set; }
        public bool eDRXValueProvided { get; protected set; }
        public float eDRXValueProvided_sec { get; protected set; }
        public float eDRXPTWRequested_sec { get; protected set; }
        public bool eDRXPTWProvided { get; protected set; }
        public float eDRXPTWProvided_sec { get; protected set; }

        /// <summary>
        /// Replaced with a new list, never cleared in place, by InitState, each APN command and the
        /// ONLINE transition. Code holding the old reference keeps seeing the old entries.
        /// </summary>
        public List<APN> APNs { get; protected set; }
        /// <summary>
        /// CustomAPNSet becomes true only when a "Custom APN:" line is parsed. Every APN command
        /// resets both values before it is sent.
        /// </summary>
        public bool CustomAPNSet { get; protected set; }
        public string CustomAPN { get; protected set; } = string.Empty;

        /// <summary>
        /// Load flags for one security tag. Each flag setter raises its event on every assignment,
        /// even when the value does not change. The *Data strings are filled only on the staged
        /// copy that LoadUserCertificate builds.
        /// </summary>
        public class Certificate
        {
            public string CACertificateData { get; protected internal set; } = string.Empty;
            private bool _CACertLoaded;
            public bool CACertificateLoaded {
                get {
                    return _CACertLoaded;
                }
                set
                {
                    _CACertLoaded = value;
                    CACertificateStatusChanged?.Invoke(this, new EventArgs());
                }
            }
            public event EventHandler<EventArgs> CACertificateStatusChanged;

            public string PublicCertificateData { get; protected internal set; } = string.Empty;
            private bool _PublicCertLoaded;
            public bool PublicCertificateLoaded
            {
                get
                {
                    return _PublicCertLoaded;
                }
                set
                {
                    _PublicCertLoaded = value;
                    PublicCertificateStatusChanged?.Invoke(this, new EventArgs());
                }
            }
            public event EventHandler<EventArgs> PublicCertificateStatusChanged;

            public string PrivateKeyData { get; protected internal set; } = string.Empty;
            private bool _PrivateKeyLoaded;
            public bool PrivateKeyLoaded
            {
                get
                {
                    return _PrivateKeyLoaded;
                }
                set
                {
                    _PrivateKeyLoaded = value;
                    PrivateKeyStatusChanged?.Invoke(this, new EventArgs());
                }
            }
            public event EventHandler<EventArgs> PrivateKeyStatusChanged;
        }
        /// <summary>
        /// FactoryCertificate mirrors security tag 1 and UserCertificate mirrors security tag 2, as
        /// reported by "modem cert show" and updated by the load and clear commands.
        /// </summary>
        public Certificate FactoryCertificate { get; protected set; }
        public Certificate UserCertificate { get; protected set; }
        /// <summary>
        /// The Certificate that "modem cert show" lines are currently written into. Header lines
        /// move it between the two tags, and nothing resets it between calls.
        /// </summary>
        private Certificate certificateShowing;
        /// <summary>
        /// Staged by LoadUserCertificate and read by ModemCertLoad2Parser when the device prompts
        /// for each part. Its Loaded flags mean "supplied for this load", not "stored on the
        /// device".
        /// </summary>
        private Certificate userCertificateToLoad;

        /// <summary>
        /// Identity and network strings stay empty until a "modem show" reply or a matching
        /// notification supplies them.
        /// </summary>
        public string Manufacturer { get; protected set; } = string.Empty;
        public string Model { get; protected set; } = string.Empty;
        public string Revision { get; protected set; } = string.Empty;
        public string DFU_ID { get; protected set; } = string.Empty;
        public string IMEI { get; protected set; } = string.Empty;
        public string IMSI { get; protected set; } = string.Empty;
        public string ICCID { get; protected set; } = string.Empty;
        public string MSISDN { get; protected set; } = string.Empty;
        public string SIMOperatorID { get; protected set; } = string.Empty;
        public string OperatorSelect { get; protected set; } = string.Empty;
        public string OperatorName { get; protected set; } = string.Empty;
        public string ProvidedDNS1 { get; protected set; } = string.Empty;
        public string ProvidedDNS2 { get; protected set; } = string.Empty;
        public string SecondaryDNS { get; protected set; } = string.Empty;
        /// <summary>
        /// Same version comparison as SupportsRadioMode, against a different threshold. Nothing
        /// else in this class reads it.
        /// </summary>
        public bool SupportsRSRQ
        {
            get
            {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 16, 47)) >= 0;
            }
        }
        /// <summary>
        /// Guards SetSecondaryDNS and SetSecondaryDNSFactoryDefault, which return NotSupported when
        /// it is false.
        /// </summary>
        public bool SupportsDNS
        {
            get
            {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 22, 22)) >= 0;
            }
        }

        /// <summary>
        /// Only StateParser and InitState(true) raise these three events. The command reply parsers
        /// update properties silently, so after Refresh or a setter the properties must be read
        /// directly.
        /// </summary>
        public event EventHandler<EventArgs> StatusChanged;
        public event EventHandler<EventArgs> APNChanged;
        public event EventHandler<EventArgs> TimeChanged;

        /// <summary>
        /// Certificate objects are created once here and reused. InitState is called with false
        /// because no handler can be attached yet.
        /// </summary>
        public Modem(Ranger ranger)
        {
            this.ranger = ranger;
            APNs = new List<APN>();
            FactoryCertificate = new Certificate();
            UserCertificate = new Certificate();
            certificateShowing = FactoryCertificate;
            userCertificateToLoad = new Certificate();
            InitState(false);
        }
        /// <summary>
        /// Resets only connection and time state and the APN list. Identity strings, SIMState,
        /// signal values, band, PSM, eDRX and certificate flags keep their values. With sendEvents
        /// true, all three change events fire, in status, APN, time order.
        /// </summary>
        protected internal void InitState(bool sendEvents)
        {
            State = STATE.OFFLINE;
            StateElapsed = new TimeSpan(0);
            StateElapsedLastSynced = DateTime.Now;
            RegistrationStatus = REGISTRATION_STATUS.NotRegistered;
            HasTime = false;
            Time = new DateTime();
            TimeLastSynced = DateTime.Now;
            UTCOffsetMinutes = 0;
            APNs = new List<APN>();
            CustomAPNSet = false;
            CustomAPN = string.Empty;

            if (sendEvents)
            {
                StatusChanged?.Invoke(this, new EventArgs());
                APNChanged?.Invoke(this, new EventArgs());
                TimeChanged?.Invoke(this, new EventArgs());
            }
        }
        /// <summary>
        /// Runs "modem show" and, only if that succeeded, "modem apn". A failing show status is
        /// returned as it is, and the APN list is left untouched in that case.
        /// </summary>
        public CommandStatus Refresh()
        {
            CommandStatus status = ranger.SendCommand(new Command("modem show", timeout_ms: 5000, line_received: ModemShowParser));
            if (status == CommandStatus.Succeeded)
            {
                status = RefreshAPN();
            }
            return status;
        }

        /// <summary>
        /// Splits each reply line on ':' and skips lines without one. elements[1] ends at the
        /// second colon, so values that contain colons, such as clock times like 12:34:56, are read
        /// by removing the label from the whole line instead. Parse failures keep the previous
        /// value, with MCCMNC the only exception. Success is flagged on the eDRX line when eDRX is
        /// disabled, on the PTW-requested line when State is not ONLINE, and on the provided-PTW
        /// line otherwise.
        /// </summary>
        private void ModemShowParser(object sender, CommandLineEventArgs args)
        {
            string[] elements = args.Line.Split(':');
            if (elements.Length >= 2)
            {
                if (args.Line.Contains("Modem Manufacturer:"))
                {
                    Manufacturer = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem Model:"))
                {
                    Model = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem Revision:"))
                {
                    Revision = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem DFU ID:"))
                {
                    DFU_ID = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem IMEI:"))
                {
                    IMEI = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem IMSI:") || args.Line.Contains("SIM IMSI:"))
                {
                    IMSI = elements[1].Trim();
                }
                else if (args.Line.Contains("SIM ICCID:"))
                {
                    ICCID = elements[1].Trim();
                }
                else if (args.Line.Contains("SIM MSISDN:"))
                {
                    MSISDN = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem State:"))
                {
                    // Any state text other than the three recognised ones, including "POWERED
                    // DOWN" itself, maps to POWERED_DOWN.
                    switch (elements[1].Trim())
                    {
                        case "POWERED DOWN":
                        default:
                            State = STATE.POWERED_DOWN;
                            break;
                        case "OFFLINE":
                            State = STATE.OFFLINE;
                            break;
                        case "CONNECTING":
                            State = STATE.CONNECTING;
                            break;
                        case "ONLINE":
                            State = STATE.ONLINE;
                            break;
                    }
                }
                else if (args.Line.Contains("Modem State Elapsed:"))
                {
                    try
                    {
                        // TimeSpan.Parse of the text after the label, for example "00:05:30" gives
                        // 5 minutes 30 seconds. Only a successful parse updates the sync
                        // timestamp.
                        StateElapsed = TimeSpan.Parse(
                            args.Line.Replace("Modem State Elapsed:", "").Trim()
                        );
                        StateElapsedLastSynced = DateTime.Now;
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem Radio Mode:"))
                {
                    switch (elements[1].Trim())
                    {
                        case "LTE-M":
                        default:
                            RadioMode = RADIO_MODE.LTE_M;
                            break;
                        case "NB-IoT":
                            RadioMode = RADIO_MODE.NB_IOT;
                            break;
                        case "Dual":
                            RadioMode = RADIO_MODE.DUAL;
                            break;
                    }
                }
                else if (args.Line.Contains("Modem Cell UTC Time:"))
                {
                    // If the LTE radio is off, service is not available to retrieve the
                    // cell UTC time so the UTC time will be zeroed out
                    if (elements[1].Contains("(no service since reboot)"))
                    {
                        TimeLastSynced = new DateTime();
                        Time = new DateTime();
                        HasTime = false;
                    }
                    else
                    {
                        try
                        {
                            // Expects the invariant format "MMM d HH:mm:ss yyyy", for example "Mar
                            // 7 09:05:03" followed by a four-digit year. A mismatch throws, and
                            // Time, TimeLastSynced and HasTime then keep their previous values.
                            Time = DateTime.ParseExact(
                                args.Line.Replace("Modem Cell UTC Time:", "").Trim(),
                                "MMM d HH:mm:ss yyyy",
                                CultureInfo.InvariantCulture,
                                DateTimeStyles.AllowWhiteSpaces
                            );
                            TimeLastSynced = DateTime.Now;
                            HasTime = true;
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                else if (args.Line.Contains("Modem Cell UTC Offset:"))
                {
                    if (elements[1].Contains("(no service since reboot)"))
                    {
                        UTCOffsetMinutes = 0;
                        HasTime = false;
                    }
                    else
                    {
                        try
                        {
                            // Text like "-300 minutes" becomes -300. A number outside the short
                            // range throws, and the offset is kept.
                            UTCOffsetMinutes = short.Parse(
                                elements[1].Replace("minutes", "").Trim()
                            );
                            HasTime = true;
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                else if (args.Line.Contains("Modem Temperature:"))
                {
                    try
                    {
                        // Every 'C' is removed before parsing, so "25 C" gives 25.
                        Temperature_degC = sbyte.Parse(
                            elements[1].Replace("C", "").Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem SIM State:"))
                {
                    // Unrecognised SIM text maps to NOT_INITIALIZED.
                    switch (elements[1].Trim())
                    {
                        case "Not Initialized":
                        default:
                            SIMState = SIM_STATE.NOT_INITIALIZED;
                            break;
                        case "Initialization OK":
                            SIMState = SIM_STATE.INITIALIZATION_OK;
                            break;
                        case "Initialization Failed":
                            SIMState = SIM_STATE.INITIALIZATION_FAILED;
                            break;
                    }
                }
                else if (args.Line.Contains("Modem SIM Operator ID:"))
                {
                    SIMOperatorID = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem Operator Select:"))
                {
                    OperatorSelect = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem Provided DNS1:"))
                {
                    ProvidedDNS1 = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem Provided DNS2:"))
                {
                    ProvidedDNS2 = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem Provided MTU:"))
                {
                    try
                    {
                        ProvidedMTU = uint.Parse(
                            elements[1].Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem Secondary DNS:"))
                {
                    SecondaryDNS = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem Operator MCCMNC:"))
                {
                    try
                    {
                        // The only field in this parser that is reset, to 0, instead of kept when
                        // parsing fails.
                        OperatorMCCMNC = uint.Parse(
                            elements[1].Trim()
                        );
                    }
                    catch (Exception)
                    {
                        OperatorMCCMNC = 0;
                    }
                }
                else if (args.Line.Contains("Modem Operator Name:"))
                {
                    OperatorName = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem STAT:"))
                {
                    try
                    {
                        // Parsed as a byte and cast: "3" gives RegistrationDenied, and "6" is
                        // stored as an undeclared value.
                        RegistrationStatus = (REGISTRATION_STATUS)byte.Parse(
                            elements[1].Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem ACT:"))
                {
                    try
                    {
                        AccessTechnology = byte.Parse(
                            elements[1].Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem TAC:"))
                {
                    try
                    {
                        // Unquoted hex, so "00C8" gives 200. CI below is parsed the same way into
                        // a uint.
                        TrackingAreaCode = ushort.Parse(
                            elements[1].Trim(),
                            NumberStyles.HexNumber
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem CI:"))
                {
                    try
                    {
                        CellIdentifier = uint.Parse(
                            elements[1].Trim(),
                            NumberStyles.HexNumber
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem Band:"))
                {
                    try
                    {
                        Band = byte.Parse(
                            elements[1].Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem RSRP:"))
                {
                    try
                    {
                        RSRP_dBm = short.Parse(
                            elements[1].Replace("dBm", "").Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem RSRQ:"))
                {
                    try
                    {
                        RSRQ_dB = float.Parse(
                            elements[1].Replace("dB", "").Trim(),
                            CultureInfo.InvariantCulture
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem PSM:"))
                {
                    // Anything other than "Enabled" counts as disabled.
                    switch (elements[1].Trim())
                    {
                        case "Disabled":
                            PSMEnabled = false;
                            break;
                        case "Enabled":
                            PSMEnabled = true;
                            break;
                        default:
                            PSMEnabled = false;
                            break;
                    }
                }
                else if (args.Line.Contains("Modem PSM TAU req:"))
                {
                    try
                    {
                        // The requested TAU is a TimeSpan such as "01:00:00", which becomes 3600
                        // seconds. The label is removed from the whole line because the value
                        // contains colons.
                        TimeSpan taureq = TimeSpan.Parse(
                            args.Line.Replace("Modem PSM TAU req:", "").Trim()
                        );
                        PSMTAURequested_sec = (uint)taureq.TotalSeconds;
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem PSM TAU:"))
                {
                    try
                    {
                        // Comparing elements[1] works for "Not Provided" because that text has no
                        // colon. A real duration is parsed from the whole line instead.
                        if (elements[1].Trim() == "Not Provided")
                        {
                            PSMTAUProvided_sec = 0;
                            PSMTAUProvided = false;
                        }
                        else
                        {
                            TimeSpan taureq = TimeSpan.Parse(
                                args.Line.Replace("Modem PSM TAU:", "").Trim()
                            );
                            PSMTAUProvided_sec = (uint)taureq.TotalSeconds;
                            PSMTAUProvided = true;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem PSM Active req:"))
                {
                    try
                    {
                        // Same TimeSpan-to-seconds conversion as the TAU request, for the
                        // requested active time.
                        TimeSpan taureq = TimeSpan.Parse(
                            args.Line.Replace("Modem PSM Active req:", "").Trim()
                        );
                        PSMActiveRequested_sec = (uint)taureq.TotalSeconds;
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem PSM Active:"))
                {
                    try
                    {
                        if (elements[1].Trim() == "Not Provided")
                        {
                            PSMActiveProvided_sec = 0;
                            PSMActiveProvided = false;
                        }
                        else
                        {
                            TimeSpan taureq = TimeSpan.Parse(
                                args.Line.Replace("Modem PSM Active:", "").Trim()
                            );
                            PSMActiveProvided_sec = (uint)taureq.TotalSeconds;
                            PSMActiveProvided = true;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem eDRX:"))
                {
                    switch (elements[1].Trim())
                    {
                        case "Disabled":
                        default:
                            eDRXEnabled = false;
                            break;
                        case "Enabled":
                            eDRXEnabled = true;
                            break;
                    }
                    // With eDRX disabled, this line is treated as the last one needed and success
                    // is flagged.
                    if(!eDRXEnabled)
                    {
                        args.Success = true;
                    }
                }
                else if (args.Line.Contains("Modem eDRX value req:"))
                {
                    try
                    {
                        // Text like "81.92 sec" gives 81.92, read with the invariant culture.
                        eDRXValueRequested_sec = float.Parse(
                            elements[1].Replace("sec", "").Trim(),
                            CultureInfo.InvariantCulture
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem eDRX value:"))
                {
                    try
                    {
                        // Either sentinel text clears the provided value to 0 and the flag to
                        // false.
                        if (elements[1].Trim() == "Not Provided" ||
                            elements[1].Trim() == "Current cell not using eDRX")
                        {
                            eDRXValueProvided_sec = 0;
                            eDRXValueProvided = false;
                        }
                        else
                        {
                            eDRXValueProvided_sec = float.Parse(
                                elements[1].Replace("sec", "").Trim(),
                                CultureInfo.InvariantCulture
                            );
                            eDRXValueProvided = true;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem eDRX PTW req:"))
                {
                    try
                    {
                        eDRXPTWRequested_sec = float.Parse(
                            elements[1].Replace("sec", "").Trim(),
                            CultureInfo.InvariantCulture
                        );
                        // State here is the value parsed from an earlier "Modem State:" line of
                        // this same reply, or the older value if that line has not appeared yet.
                        // When not online, this line completes the reply.
                        if(State != STATE.ONLINE)
                        {
                            args.Success = true;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem eDRX PTW:"))
                {
                    try
                    {
                        if (elements[1].Trim() == "Not Provided")
                        {
                            eDRXPTWProvided_sec = 0;
                            eDRXPTWProvided = false;
                        }
                        else
                        {
                            eDRXPTWProvided_sec = float.Parse(
                                elements[1].Replace("sec", "").Trim(),
                                CultureInfo.InvariantCulture
                            );
                            eDRXPTWProvided = true;
                        }
                        // Reached only when parsing did not throw, so a malformed PTW value does
                        // not flag success.
                        args.Success = true;
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }
        /// <summary>
        /// Empties the APN list and custom APN before sending, so the list holds only entries from
        /// this reply. If the command fails, the list stays empty or partly filled.
        /// </summary>
        public CommandStatus RefreshAPN()
        {
            APNs = new List<APN>();
            CustomAPNSet = false;
            CustomAPN = string.Empty;
            return ranger.SendCommand(new Command("modem apn", timeout_ms: 5000, line_received: ModemAPNParser));
        }
        /// <summary>
        /// A null or empty APN means "restore factory default". Quotes, CR and LF are rejected
        /// because the name is sent inside double quotes on a single command line; for example
        /// "internet" is sent as modem apn "internet".
        /// </summary>
        public CommandStatus SetCustomAPN(string apn)
        {
            if (string.IsNullOrEmpty(apn))
            {
                return SetCustomAPNFactoryDefault();
            }
            if (apn.IndexOfAny(new char[] { '"', '\r', '\n' }) >= 0)
            {
                return CommandStatus.InvalidArgument;
            }
            APNs = new List<APN>();
            CustomAPNSet = false;
            CustomAPN = string.Empty;
            return ranger.SendCommand(new Command("modem apn \"" + apn + "\"", timeout_ms: 5000, line_received: ModemAPNParser));
        }
        /// <summary>
        /// Same list reset as RefreshAPN. The reply is parsed by ModemAPNParser, so the list and
        /// custom APN reflect whatever the device prints afterwards.
        /// </summary>
        public CommandStatus SetCustomAPNFactoryDefault()
        {
            APNs = new List<APN>();
            CustomAPNSet = false;
            CustomAPN = string.Empty;
            return ranger.SendCommand(new Command("modem apn factory_reset", timeout_ms: 5000, line_received: ModemAPNParser));
        }
        /// <summary>
        /// Parses the reply shared by all APN commands. Success is flagged only on the "PDP
        /// Contexts Defined" line. The text after the first colon is split on spaces, and an IPv4
        /// address in the fourth token has no colon, so it survives the ':' split.
        /// </summary>
        private void ModemAPNParser(object sender, CommandLineEventArgs args)
        {
            string[] elements = args.Line.Split(':');
            if (elements.Length >= 2)
            {
                if (args.Line.StartsWith("Custom APN:"))
                {
                    // All quotes are removed, so a line reading Custom APN: "internet" stores
                    // internet.
                    CustomAPN = elements[1].Replace("\"", "").Trim();
                    CustomAPNSet = true;
                }
                else if (args.Line.StartsWith("APN"))
                {
                    try
                    {
                        APN newAPN = new APN();
                        // Digits after the three-letter prefix, so "APN2" gives Index 2.
                        // Non-numeric text throws, and the line is skipped.
                        newAPN.Index = int.Parse(elements[0].Substring(3));
                        string[] apnElements = elements[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (apnElements.Length >= 1)
                        {
                            // The first token with its trailing comma removed first and then its
                            // surrounding quotes, so "internet", gives internet.
                            newAPN.Name = apnElements[0].TrimEnd(',').Trim('\"').Trim();
                            if (apnElements.Length >= 4)
                            {
                                newAPN.Type = apnElements[1].Trim();
                                // An unparseable address throws and drops the whole entry, the
                                // name included.
                                newAPN.Address = IPAddress.Parse(apnElements[3].Trim());
                            }
                            // Replaces the item at position Index when that position exists and
                            // appends otherwise. Into an empty list, a line "APN3" lands at
                            // position 0, and a repeated index overwrites the earlier entry.
                            if (newAPN.Index < APNs.Count)
                            {
                                APNs[newAPN.Index] = newAPN;
                            }
                            else
                            {
                                APNs.Add(newAPN);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.StartsWith("PDP Contexts Defined"))
                {
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// A null or empty value restores the factory default. The value is sent unquoted after
        /// "modem operator", so only CR and LF are refused.
        /// </summary>
        public CommandStatus SetOperatorSelect(string operatorSelect)
        {
            if(string.IsNullOrEmpty(operatorSelect))
            {
                return SetOperatorSelectFactoryDefault();
            }
            if (operatorSelect.IndexOfAny(new char[] { '\r', '\n' }) >= 0)
            {
                return CommandStatus.InvalidArgument;
            }
            return ranger.SendCommand(new Command("modem operator " + operatorSelect, timeout_ms: 5000, line_received: ModemOperatorParser));
        }
        public CommandStatus SetOperatorSelectFactoryDefault()
        {
            return ranger.SendCommand(new Command("modem operator factory_reset", timeout_ms: 5000, line_received: ModemOperatorParser));
        }
        /// <summary>
        /// The echoed "Modem Operator Select:" line updates OperatorSelect and completes the
        /// command. Any other reply line is ignored.
        /// </summary>
        private void ModemOperatorParser(object sender, CommandLineEventArgs args)
        {
            string[] elements = args.Line.Split(':');
            if (elements.Length >= 2)
            {
                if (args.Line.Contains("Modem Operator Select:"))
                {
                    OperatorSelect = elements[1].Trim();
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Accepts exactly the display strings from RadioModeString. Any other text, including
        /// null, returns InvalidArgument without contacting the device.
        /// </summary>
        public CommandStatus SetRadioMode(string radioMode_string)
        {
            RADIO_MODE radioMode;
            switch(radioMode_string)
            {
                case "LTE-M Only (default)":
                    radioMode = RADIO_MODE.LTE_M;
                    break;
                case "NB-IoT Only":
                    radioMode = RADIO_MODE.NB_IOT;
                    break;
                case "Dual Mode":
                    radioMode = RADIO_MODE.DUAL;
                    break;
                default:
                    return CommandStatus.InvalidArgument;
            }
            return SetRadioMode(radioMode);
        }
        /// <summary>
        /// The firmware check comes first, so an unsupported device returns NotSupported even for a
        /// valid mode. Enum values outside the three members, possible only through a cast, return
        /// InvalidArgument.
        /// </summary>
        public CommandStatus SetRadioMode(RADIO_MODE radioMode)
        {
            if (SupportsRadioMode)
            {
                string str_mode;
                switch (radioMode)
                {
                    case RADIO_MODE.LTE_M:
                        str_mode = "LTE-M";
                        break;
                    case RADIO_MODE.NB_IOT:
                        str_mode = "NB-IoT";
                        break;
                    case RADIO_MODE.DUAL:
                        str_mode = "Dual";
                        break;
                    default:
                        return CommandStatus.InvalidArgument;
                }
                return ranger.SendCommand(new Command("modem mode " + str_mode, timeout_ms: 5000, line_received: ModemModeParser));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }
        /// <summary>
        /// Sends the reset only when SupportsRadioMode is true. ModemModeParser then records
        /// whatever mode the device reports afterwards.
        /// </summary>
        public CommandStatus SetRadioModeFactoryDefault()
        {
            if (SupportsRadioMode)
            {
                return ranger.SendCommand(new Command("modem mode factory_reset", timeout_ms: 5000, line_received: ModemModeParser));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }
        /// <summary>
        /// Unrecognised mode text is stored as LTE_M, as in ModemShowParser. Reaching this line
        /// always flags success, whatever the mode text was.
        /// </summary>
        private void ModemModeParser(object sender, CommandLineEventArgs args)
        {
            string[] elements = args.Line.Split(':');
            if (elements.Length >= 2)
            {
                if (args.Line.Contains("Modem Radio Mode:"))
                {
                    switch (elements[1].Trim())
                    {
                        case "LTE-M":
                        default:
                            RadioMode = RADIO_MODE.LTE_M;
                            break;
                        case "NB-IoT":
                            RadioMode = RADIO_MODE.NB_IOT;
                            break;
                        case "Dual":
                            RadioMode = RADIO_MODE.DUAL;
                            break;
                    }
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetSecondaryDNS(string secondary_dns)
        {
            if(SupportsDNS)
            {
                IPAddress address;
                if (!string.IsNullOrEmpty(secondary_dns) && IPAddress.TryParse(secondary_dns, out address))
                {
                    return ranger.SendCommand(new Command("modem dns " + secondary_dns, timeout_ms: 5000, line_received: ModemDNSParser));
                }
                else
                {
                    return SetSecondaryDNSFactoryDefault();
                }
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }
        /// <summary>
        /// Shares ModemDNSParser with SetSecondaryDNS, so the provided DNS servers and MTU are
        /// refreshed as well.
        /// </summary>
        public CommandStatus SetSecondaryDNSFactoryDefault()
        {
            if(SupportsDNS)
            {
                return ranger.SendCommand(new Command("modem dns factory_reset", timeout_ms: 5000, line_received: ModemDNSParser));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }
        /// <summary>
        /// Updates the provided DNS servers and MTU as they appear. Completion is flagged on the
        /// Secondary DNS line, so lines after it are not read here.
        /// </summary>
        private void ModemDNSParser(object sender, CommandLineEventArgs args)
        {
            string[] elements = args.Line.Split(':');
            if (elements.Length >= 2)
            {
                if (args.Line.Contains("Modem Provided DNS1:"))
                {
                    ProvidedDNS1 = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem Provided DNS2:"))
                {
                    ProvidedDNS2 = elements[1].Trim();
                }
                else if (args.Line.Contains("Modem Provided MTU:"))
                {
                    try
                    {
                        ProvidedMTU = uint.Parse(
                            elements[1].Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                }
                else if (args.Line.Contains("Modem Secondary DNS:"))
                {
                    SecondaryDNS = elements[1].Trim();
                    args.Success = true;
                }
            }
        }
        /// <summary>
        /// Uses a 10 s timeout and succeeds when a transition line shows the modem CONNECTING or
        /// ONLINE again.
        /// </summary>
        public CommandStatus BounceConnection()
        {
            return ranger.SendCommand(new Command("modem bounce", timeout_ms: 10000, line_received: ModemBounceParser));
        }
        private void ModemBounceParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.Contains("tp_modem: Modem CONNECTING") || args.Line.Contains("tp_modem: Modem ONLINE"))
            {
                args.Success = true;
            }
        }
        /// <summary>
        /// Succeeds on the device's immediate "connecting" or "already online" reply, or on a later
        /// CONNECTING or ONLINE transition line, whichever arrives first.
        /// </summary>
        public CommandStatus GoOnline()
        {
            return ranger.SendCommand(new Command("modem online", timeout_ms: 10000, line_received: ModemOnlineParser));
        }
        private void ModemOnlineParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.Contains("Modem is connecting") || args.Line.Contains("Modem is already online"))
            {
                args.Success = true;
            }
            else if (args.Line.Contains("tp_modem: Modem CONNECTING") || args.Line.Contains("tp_modem: Modem ONLINE"))
            {
                args.Success = true;
            }
        }
        /// <summary>
        /// Succeeds on "already offline" or on the OFFLINE transition line.
        /// </summary>
        public CommandStatus GoOffline()
        {
            return ranger.SendCommand(new Command("modem offline", timeout_ms: 10000, line_received: ModemOfflineParser));
        }
        private void ModemOfflineParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.Contains("Modem is already offline"))
            {
                args.Success = true;
            }
            else if (args.Line.Contains("tp_modem: Modem OFFLINE"))
            {
                args.Success = true;
            }
        }
        /// <summary>
        /// Succeeds on "already powered down" or on the POWERED DOWN transition line.
        /// </summary>
        public CommandStatus Powerdown()
        {
            return ranger.SendCommand(new Command("modem powerdown", timeout_ms: 10000, line_received: ModemPowerdownParser));
        }
        private void ModemPowerdownParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.Contains("Modem is already powered down"))
            {
                args.Success = true;
            }
            else if (args.Line.Contains("tp_modem: Modem POWERED DOWN"))
            {
                args.Success = true;
            }
        }

        /// <summary>
        /// Refreshes the load flags of both security tags. Each flag assignment raises that
        /// Certificate's change event.
        /// </summary>
        public CommandStatus RefreshCertificates()
        {
            return ranger.SendCommand(new Command("modem cert show", timeout_ms: 10000, line_received: ModemCertShowParser));
        }
        /// <summary>
        /// Header lines, which have no colon, switch certificateShowing between the tags. Status
        /// lines set a flag true only when the value is exactly "Loaded". Success waits for the
        /// Private Key line of tag 2, so the factory block's Private Key line does not end the
        /// command.
        /// </summary>
        private void ModemCertShowParser(object sender, CommandLineEventArgs args)
        {
            string[] elements = args.Line.Split(':');
            if (elements.Length >= 2)
            {
                if (args.Line.Contains("CA Certificate:"))
                {
                    certificateShowing.CACertificateLoaded = elements[1].Trim() == "Loaded";
                }
                else if (args.Line.Contains("Public Certificate:"))
                {
                    certificateShowing.PublicCertificateLoaded = elements[1].Trim() == "Loaded";
                }
                else if (args.Line.Contains("Private Key:"))
                {
                    certificateShowing.PrivateKeyLoaded = elements[1].Trim() == "Loaded";
                    if (certificateShowing == UserCertificate)
                    {
                        args.Success = true;
                    }
                }
            }
            else
            {
                if (args.Line.Contains("Security Tag 1 - Factory Certificate"))
                {
                    certificateShowing = FactoryCertificate;
                }
                if (args.Line.Contains("Security Tag 2 - User Certificate"))
                {
                    certificateShowing = UserCertificate;
                }
            }
        }
        /// <summary>
        /// At least one of the three PEM strings must be non-empty. Each supplied part is staged
        /// and marked for sending. UserCertificate itself changes only when the device reports
        /// writing tag 2.
        /// </summary>
        public CommandStatus LoadUserCertificate(string privateKeyPEM, string publicCertPEM, string CACertPEM)
        {
            if(string.IsNullOrEmpty(privateKeyPEM) && string.IsNullOrEmpty(publicCertPEM) && string.IsNullOrEmpty(CACertPEM))
            {
                return CommandStatus.InvalidArgument;
            }
            userCertificateToLoad = new Certificate();
            if(!string.IsNullOrEmpty(privateKeyPEM))
            {
                userCertificateToLoad.PrivateKeyData = privateKeyPEM;
                userCertificateToLoad.PrivateKeyLoaded = true;
            }
            if (!string.IsNullOrEmpty(publicCertPEM))
            {
                userCertificateToLoad.PublicCertificateData = publicCertPEM;
                userCertificateToLoad.PublicCertificateLoaded = true;
            }
            if (!string.IsNullOrEmpty(CACertPEM))
            {
                userCertificateToLoad.CACertificateData = CACertPEM;
                userCertificateToLoad.CACertificateLoaded = true;
            }
            // The device then prompts for each part in turn, and ModemCertLoad2Parser answers
            // those prompts.
            return ranger.SendCommand(new Command("modem cert load 2", timeout_ms: 10000, line_received: ModemCertLoad2Parser));
        }
        /// <summary>
        /// Answers each prompt by setting ContinueText and Continue. A staged part is sent as its
        /// PEM text, and a missing part is skipped with "\x03", the ^C the prompt offers. The
        /// offline-required message sets Exception. Success comes with the power-down line or the
        /// skipped message.
        /// </summary>
        private void ModemCertLoad2Parser(object sender, CommandLineEventArgs args)
        {
            // "Failed to load certificates: Modem must be offline to clear certificates"
            if (args.Line.Contains("Modem must be offline to clear certificates"))
            {
                args.Exception = true;
            }
            // "Send private key (^C to skip, ^D to abort)"
            if (args.Line.Contains("Send private key (^C to skip, ^D to abort)"))
            {
                if (userCertificateToLoad.PrivateKeyLoaded)
                {
                    args.ContinueText = userCertificateToLoad.PrivateKeyData;
                }
                else
                {
                    args.ContinueText = "\x03";
                }
                args.Continue = true;
            }
            // "Send public certificate (^C to skip, ^D to abort)"
            if (args.Line.Contains("Send public certificate (^C to skip, ^D to abort)"))
            {
                if (userCertificateToLoad.PublicCertificateLoaded)
                {
                    args.ContinueText = userCertificateToLoad.PublicCertificateData;
                }
                else
                {
                    args.ContinueText = "\x03";
                }
                args.Continue = true;
            }
            // "Send CA certificate (^C to skip, ^D to abort)"
            if (args.Line.Contains("Send CA certificate (^C to skip, ^D to abort)"))
            {
                if (userCertificateToLoad.CACertificateLoaded)
                {
                    args.ContinueText = userCertificateToLoad.CACertificateData;
                }
                else
                {
                    args.ContinueText = "\x03";
                }
                args.Continue = true;
            }

            // "Writing Security Tag 2 - Private Key: Loaded"
            if (args.Line.Contains("Writing Security Tag 2") && args.Line.Contains("Private Key:"))
            {
                // Any "Writing Security Tag 2" line naming an item sets that flag to true, without
                // reading the status text after the colon.
                UserCertificate.PrivateKeyLoaded = true;
            }
            if (args.Line.Contains("Writing Security Tag 2") && args.Line.Contains("Public Certificate:"))
            {
                UserCertificate.PublicCertificateLoaded = true;
            }
            if (args.Line.Contains("Writing Security Tag 2") && args.Line.Contains("CA Certificate:"))
            {
                UserCertificate.CACertificateLoaded = true;
            }

            // "tp_modem: Modem POWERED DOWN"
            if (args.Line.Contains("tp_modem: Modem POWERED DOWN") || args.Line.Contains("Skipped loading certificates!"))
            {
                args.Success = true;
            }
        }

        /// <summary>
        /// Clears tag 2 on the device. ModemCertClear2Parser marks the command failed when the
        /// modem must be offline first.
        /// </summary>
        public CommandStatus ClearUserCertificate()
        {
            return ranger.SendCommand(new Command("modem cert clear 2", timeout_ms: 10000, line_received: ModemCertClear2Parser));
        }
        private void ModemCertClear2Parser(object sender, CommandLineEventArgs args)
        {
            // "Failed to open certificate table: Modem must be offline to clear certificates"
            if (args.Line.Contains("Modem must be offline to clear certificates"))
            {
                args.Exception = true;
            }

            // "Clearing Certificates for Security Tag 2 - User Certificate"
            if (args.Line.Contains("Clearing Certificates") && args.Line.Contains("Security Tag 2 - User Certificate"))
            {
                // All three flags are cleared once the device announces it is clearing tag 2,
                // before the command itself completes.
                UserCertificate.CACertificateLoaded = false;
                UserCertificate.PublicCertificateLoaded = false;
                UserCertificate.PrivateKeyLoaded = false;
            }

            // "tp_modem: Modem POWERED DOWN"
            if (args.Line.Contains("tp_modem: Modem POWERED DOWN"))
            {
                args.Success = true;
            }
        }

        /// <summary>
        /// Handles lines that arrive outside command replies and ignores lines with fewer than two
        /// words. The else-if chain means each line updates at most one group of properties.
        /// Transition lines reset the elapsed clock. Most branches raise StatusChanged even when
        /// their parse fails.
        /// </summary>
        internal void StateParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (arguments.Length >= 2)
            {
                if (args.Line.Contains("tp_modem: Modem POWERED DOWN"))
                {
                    State = STATE.POWERED_DOWN;
                    StateElapsed = new TimeSpan(0);
                    StateElapsedLastSynced = DateTime.Now;
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem OFFLINE"))
                {
                    State = STATE.OFFLINE;
                    StateElapsed = new TimeSpan(0);
                    StateElapsedLastSynced = DateTime.Now;
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem CONNECTING"))
                {
                    State = STATE.CONNECTING;
                    StateElapsed = new TimeSpan(0);
                    StateElapsedLastSynced = DateTime.Now;
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem ONLINE"))
                {
                    State = STATE.ONLINE;
                    StateElapsed = new TimeSpan(0);
                    StateElapsedLastSynced = DateTime.Now;
                    StatusChanged?.Invoke(this, new EventArgs());
                    // Going online clears the APN list and asks for "modem apn" again through the
                    // queue. The APN lines that come back are handled further down in this same
                    // parser; ModemAPNParser ends the command on its last line.
                    APNs = new List<APN>();
                    CustomAPNSet = false;
                    CustomAPN = string.Empty;
                    ranger.EnqueueCommand(new Command("modem apn", timeout_ms: 5000, line_received: ModemAPNParser));
                }
                else if (args.Line.Contains("tp_modem: CEREG:"))
                {
                    // The text after "CEREG:" is split on commas into status, TAC, CI and access
                    // technology. Each field is parsed on its own, so one bad field keeps only its
                    // own old value. For example 1,"00C8","0001A2B3",7 gives
                    // RegisteredHomeNetwork, TAC 200, CI 107187 and LTE-M.
                    string[] elements = args.Line.Substring(
                        args.Line.IndexOf("CEREG:")
                        ).Replace("CEREG:", "").Split(',');
                    if (elements.Length >= 1)
                    {
                        try
                        {
                            RegistrationStatus = (REGISTRATION_STATUS)byte.Parse(
                                elements[0].Trim()
                            );
                            // A status of 90 marks the SIM failed, and any other status except 0
                            // marks it OK. A status of 0 leaves SIMState unchanged.
                            if(RegistrationStatus == REGISTRATION_STATUS.SIMCardFailure)
                            {
                                SIMState = SIM_STATE.INITIALIZATION_FAILED;
                            }
                            else if(RegistrationStatus != REGISTRATION_STATUS.NotRegistered)
                            {
                                SIMState = SIM_STATE.INITIALIZATION_OK;
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    if (elements.Length >= 2)
                    {
                        try
                        {
                            // TAC and CI come as quoted hex strings, e.g. "\"1A2B\"" gives 6699.
                            // The reserved values UnknownTrackingAreaCode and
                            // UnknownCellIdentifier are stored like any other value.
                            TrackingAreaCode = ushort.Parse(
                                elements[1].Replace("\"", "").Trim(),
                                NumberStyles.HexNumber
                            );
                        }
                        catch (Exception)
                        {

                        }
                    }
                    if (elements.Length >= 3)
                    {
                        try
                        {
                            CellIdentifier = uint.Parse(
                                elements[2].Replace("\"", "").Trim(),
                                NumberStyles.HexNumber
                            );
                        }
                        catch (Exception)
                        {

                        }
                    }
                    if (elements.Length >= 4)
                    {
                        try
                        {
                            // Stored unquoted. AccessTechnologyString shows 7 as "LTE-M" and 9 as
                            // "NB-IoT".
                            AccessTechnology = byte.Parse(
                                elements[3].Trim()
                            );
                        }
                        catch (Exception)
                        {

                        }
                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Disabling eDRX"))
                {
                    eDRXEnabled = false;
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Requesting eDRX"))
                {
                    eDRXEnabled = true;
                    // The value is the text after the first '=', so a line ending "= 81.92 sec"
                    // gives 81.92. Receiving the request line marks eDRX enabled even if the
                    // number fails to parse.
                    string[] elements = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (elements.Length >= 2)
                    {
                        try
                        {
                            eDRXValueRequested_sec = float.Parse(
                                elements[1].Replace("sec", "").Trim(),
                                CultureInfo.InvariantCulture
                            );
                        }
                        catch (Exception)
                        {

                        }
                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Requesting PTW"))
                {
                    eDRXEnabled = true;
                    // Same '=' split as the eDRX request, storing the requested window in seconds.
                    string[] elements = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (elements.Length >= 2)
                    {
                        try
                        {
                            eDRXPTWRequested_sec = float.Parse(
                                elements[1].Replace("sec", "").Trim(),
                                CultureInfo.InvariantCulture
                            );
                        }
                        catch (Exception)
                        {

                        }
                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: CEDRXP:"))
                {
                    eDRXEnabled = true;
                    // Fields are the mode, requested, provided and PTW indexes, with the three
                    // indexes as quoted binary. For example 4,"0101","0101","0011" gives 81.92 s
                    // requested and provided, so eDRXValueProvided is true, and a 5.12 s window
                    // from the LTE-M table. Non-binary text throws and skips every later field.
                    string[] elements = args.Line.Substring(
                        args.Line.IndexOf("CEDRXP:")
                        ).Replace("CEDRXP:", "").Split(',');
                    // The LTE-M table is the default, so an unrecognised mode number still decodes
                    // the window with it.
                    float[] ptwIntervals = PTWIntervals_LTE_M;
                    if (elements.Length >= 1)
                    {
                        try
                        {
                            switch (byte.Parse(elements[0].Trim()))
                            {
                                case CEDRXP_MODE_LTE_M:
                                    ptwIntervals = PTWIntervals_LTE_M;
                                    break;
                                case CEDRXP_MODE_NB_IOT:
                                    ptwIntervals = PTWIntervals_NB_IoT;
                                    break;
                            }
                            if (elements.Length >= 2)
                            {
                                byte eDRXValueRequested = Convert.ToByte(
                                    elements[1].Replace("\"", "").Trim(),
                                    2 // binary
                                );
                                if (eDRXValueRequested < eDRXIntervals.Length)
                                {
                                    eDRXValueRequested_sec = eDRXIntervals[eDRXValueRequested];
                                }
                                // With only two fields, this comparison uses the provided value
                                // left from an earlier line. It is recomputed below when the third
                                // field is present.
                                eDRXValueProvided = (eDRXValueRequested_sec == eDRXValueProvided_sec);
                                if (elements.Length >= 3)
                                {
                                    byte eDRXValueProvidedIndex = Convert.ToByte(
                                        elements[2].Replace("\"", "").Trim(),
                                        2 // binary
                                    );
                                    if (eDRXValueProvidedIndex < eDRXIntervals.Length)
                                    {
                                        eDRXValueProvided_sec = eDRXIntervals[eDRXValueProvidedIndex];
                                    }
                                    eDRXValueProvided = (eDRXValueRequested_sec == eDRXValueProvided_sec);
                                    if (elements.Length >= 4)
                                    {
                                        byte eDRXPTWProvidedIndex = Convert.ToByte(
                                            elements[3].Replace("\"", "").Trim(),
                                            2 // binary
                                        );
                                        if (eDRXPTWProvidedIndex < ptwIntervals.Length)
                                        {
                                            eDRXPTWProvided_sec = ptwIntervals[eDRXPTWProvidedIndex];
                                        }
                                        // Exact float equality with the last requested window. For
                                        // example, a request of 5.12 compared with the LTE-M entry
                                        // 5.12 gives true.
                                        eDRXPTWProvided = (eDRXPTWRequested_sec == eDRXPTWProvided_sec);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem SIM Operator ID:"))
                {
                    // Seeing the SIM operator ID marks the SIM initialised, whatever SIMState was
                    // before.
                    SIMOperatorID = args.Line.Substring(args.Line.IndexOf("Modem SIM Operator ID:")).Replace("Modem SIM Operator ID:", "").Trim();
                    SIMState = SIM_STATE.INITIALIZATION_OK;
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem IMSI:"))
                {
                    IMSI = args.Line.Substring(args.Line.IndexOf("Modem IMSI:")).Replace("Modem IMSI:", "").Trim();
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: SIM IMSI:"))
                {
                    IMSI = args.Line.Substring(args.Line.IndexOf("SIM IMSI:")).Replace("SIM IMSI:", "").Trim();
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: SIM ICCID:"))
                {
                    ICCID = args.Line.Substring(args.Line.IndexOf("SIM ICCID:")).Replace("SIM ICCID:", "").Trim();
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: SIM MSISDN:"))
                {
                    MSISDN = args.Line.Substring(args.Line.IndexOf("SIM MSISDN:")).Replace("SIM MSISDN:", "").Trim();
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: XOPNAME:"))
                {
                    try
                    {
                        // The name is the text between "full_name=" and "short_name=", and MCCMNC
                        // is the number after "MCCMNC=" to the end of the line. If a marker is
                        // missing, the failed Substring skips the rest. The name is assigned
                        // first, so it can update even when the MCCMNC part fails.
                        OperatorName = args.Line.Substring(
                            args.Line.IndexOf("full_name="),
                            args.Line.IndexOf("short_name=") - args.Line.IndexOf("full_name=")
                            ).Replace("full_name=", "").Trim();
                        OperatorMCCMNC = uint.Parse(
                            args.Line.Substring(args.Line.IndexOf("MCCMNC=")).Replace("MCCMNC=", "").Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: XTIME set clock to"))
                {
                    try
                    {
                        // Same format as the "modem show" cell time, after removing the "(UTC)"
                        // suffix. TimeChanged fires even when parsing fails.
                        Time = DateTime.ParseExact(
                            args.Line.Substring(args.Line.IndexOf("XTIME set clock to")).Replace("XTIME set clock to", "").Replace("(UTC)", "").Trim(),
                            "MMM d HH:mm:ss yyyy",
                            CultureInfo.InvariantCulture,
                            DateTimeStyles.AllowWhiteSpaces
                        );
                        TimeLastSynced = DateTime.Now;
                        HasTime = true;
                    }
                    catch (Exception)
                    {

                    }
                    TimeChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Local TZ offset is"))
                {
                    try
                    {
                        // Text like "-300 minutes" gives -300. Like the time line, this sets
                        // HasTime on success and raises TimeChanged either way.
                        UTCOffsetMinutes = short.Parse(
                            args.Line.Substring(args.Line.IndexOf("Local TZ offset is")).Replace("Local TZ offset is", "").Replace("minutes", "").Trim()
                        );
                        HasTime = true;
                    }
                    catch (Exception)
                    {

                    }
                    TimeChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem Band:"))
                {
                    try
                    {
                        Band = byte.Parse(
                            args.Line.Substring(args.Line.IndexOf("Modem Band:")).Replace("Modem Band:", "").Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem RSRP:"))
                {
                    try
                    {
                        RSRP_dBm = short.Parse(
                            args.Line.Substring(args.Line.IndexOf("Modem RSRP:")).Replace("Modem RSRP:", "").Replace("dBm", "").Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem RSRQ:"))
                {
                    try
                    {
                        // Parsed with the invariant culture, like the eDRX values, so "-10.5"
                        // reads the same under any system locale.
                        RSRQ_dB = float.Parse(
                            args.Line.Substring(args.Line.IndexOf("Modem RSRQ:")).Replace("Modem RSRQ:", "").Replace("dB", "").Trim(),
                            CultureInfo.InvariantCulture
                        );
                    }
                    catch (Exception)
                    {

                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem Temperature:"))
                {
                    try
                    {
                        // Every 'C' is removed, as in "modem show", so "25 C" gives 25 and "130 C"
                        // fails the sbyte parse.
                        Temperature_degC = sbyte.Parse(
                            args.Line.Substring(args.Line.IndexOf("Modem Temperature:")).Replace("Modem Temperature:", "").Replace("C", "").Trim()
                        );
                    }
                    catch (Exception)
                    {

                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem Manufacturer:"))
                {
                    try
                    {
                        Manufacturer = args.Line.Substring(args.Line.IndexOf("Modem Manufacturer:")).Replace("Modem Manufacturer:", "").Trim();
                    }
                    catch (Exception)
                    {

                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem Model:"))
                {
                    try
                    {
                        Model = args.Line.Substring(args.Line.IndexOf("Modem Model:")).Replace("Modem Model:", "").Trim();
                    }
                    catch (Exception)
                    {

                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem Revision:"))
                {
                    try
                    {
                        Revision = args.Line.Substring(args.Line.IndexOf("Modem Revision:")).Replace("Modem Revision:", "").Trim();
                    }
                    catch (Exception)
                    {

                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem DFU ID:"))
                {
                    try
                    {
                        DFU_ID = args.Line.Substring(args.Line.IndexOf("Modem DFU ID:")).Replace("Modem DFU ID:", "").Trim();
                    }
                    catch (Exception)
                    {

                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_modem: Modem IMEI:"))
                {
                    try
                    {
                        IMEI = args.Line.Substring(args.Line.IndexOf("Modem IMEI:")).Replace("Modem IMEI:", "").Trim();
                    }
                    catch (Exception)
                    {

                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.StartsWith("Custom APN:"))
                {
                    // APN lines reaching this parser have no "tp_modem:" prefix. Unlike
                    // ModemAPNParser, each accepted line raises APNChanged.
                    string[] elements = args.Line.Split(':');
                    if (elements.Length >= 2)
                    {
                        CustomAPN = elements[1].Replace("\"", "").Trim();
                        CustomAPNSet = true;
                        APNChanged?.Invoke(this, new EventArgs());
                    }
                }
                else if (args.Line.StartsWith("APN"))
                {
                    string[] elements = args.Line.Split(':');
                    if (elements.Length >= 2)
                    {
                        try
                        {
                            APN newAPN = new APN();
                            // Index is parsed and placed by the same rules as ModemAPNParser:
                            // replace the item at that position when it exists, otherwise append.
                            newAPN.Index = int.Parse(elements[0].Substring(3));
                            string[] apnElements = elements[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (apnElements.Length >= 1)
                            {
                                newAPN.Name = apnElements[0].TrimEnd(',').Trim('\"').Trim();
                                if (apnElements.Length >= 4)
                                {
                                    newAPN.Type = apnElements[1].Trim();
                                    newAPN.Address = IPAddress.Parse(apnElements[3].Trim());
                                }
                                if (newAPN.Index < APNs.Count)
                                {
                                    APNs[newAPN.Index] = newAPN;
                                }
                                else
                                {
                                    APNs.Add(newAPN);
                                }
                                // Raised once per accepted entry. A line that throws, for example
                                // on a bad address, raises nothing.
                                APNChanged?.Invoke(this, new EventArgs());
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
        }

    }
}
