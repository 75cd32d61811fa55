/*
 * Wraps a device's MQTT console commands. The public methods send text commands through the Ranger
 * instance, and each command carries its own line parser that copies fields from the output into
 * this object. Two sets of values are kept. The top-level properties hold what the connection
 * reports, read from the "mqtt status" listing and from tp_sparkplug log lines passed to
 * StateParser. Credentials holds the configured settings, read by "mqtt credentials" and echoed
 * back by each setter. Setters check arguments against length, range and firmware-support limits
 * before sending, and return InvalidArgument or NotSupported without sending anything when a check
 * fails.
 */
using System;
using System.Net;

namespace SFCore
{
    /// <summary>
    /// Holds one device's MQTT view and depends entirely on the Ranger given to the constructor,
    /// which is used both for sending commands and for the firmware version. The Supports* flags
    /// read that version on each access instead of caching it.
    /// </summary>
    public class MQTT
    {
        #region Constants

        /// <summary>
        /// Factory broker hostname. Broker 1 in Credentials and the observed Hostname both start
        /// with it, and each HostnameIsSFCloud/HostnameIsCustom pair compares against it with
        /// exact, case-sensitive string equality.
        /// </summary>
        public const string DEFAULT_HOSTNAME = "dev-mqtt1.broker.example";

        /// <summary>
        /// Lowest port SetPort accepts when SupportsAnyPort is true; older firmware is held to
        /// LEGACY_MIN_PORT instead. For example, port 80 returns InvalidArgument on older firmware
        /// but is sent on newer firmware. Port 0 never reaches this check because SetPort treats it
        /// as a factory-default request.
        /// </summary>
        public const ushort MIN_PORT             = 1;
        public const ushort LEGACY_MIN_PORT      = 1024;
        public const ushort MAX_PORT             = 65535;
        /// <summary>
        /// Port given to all three broker slots at start, and restored to slots 2 and 3 by each
        /// RefreshCredentials call.
        /// </summary>
        public const ushort DEFAULT_PORT         = 8883;

        /// <summary>
        /// Hostname, username and password each have a short and a long limit, and the matching
        /// Supports* flag picks which one applies. For example, a 100-character hostname is sent
        /// only when SupportsLongHostname is true, because 100 &gt; 64 but 100 &lt;= 128.
        /// </summary>
        public const int MAX_HOSTNAME_LENGTH      = 64;
        public const int MAX_LONG_HOSTNAME_LENGTH = 128;
        public const int MAX_USERNAME_LENGTH      = 32;
        public const int MAX_LONG_USERNAME_LENGTH = 128;
        public const int MAX_PASSWORD_LENGTH      = 32;
        public const int MAX_LONG_PASSWORD_LENGTH = 128;

        public const string DEFAULT_PASSWORD  = "X";

        /// <summary>
        /// Client ID limits used by SetClientID; the short limit applies unless
        /// SupportsLongClientID is true, so a 30-character ID is refused on older firmware.
        /// </summary>
        public const int MAX_CLIENT_ID_LENGTH      = 23;
        public const int MAX_LONG_CLIENT_ID_LENGTH = 64;

        /// <summary>
        /// SetQoS accepts only 0 and 1, although the QoSString getters can also label level 2 when
        /// that value arrives from firmware output.
        /// </summary>
        public const byte MIN_QOS = 0;
        public const byte MAX_QOS = 1;

        /// <summary>
        /// Keepalive range in seconds for SetKeepalive. 0 is outside it but is handled separately
        /// as a factory-default request, while a value such as 20 returns InvalidArgument without
        /// sending.
        /// </summary>
        public const ushort MIN_KEEPALIVE_SEC = 30;
        public const ushort MAX_KEEPALIVE_SEC = 1500;

        #endregion  // Constants

        #region Data Types

        /// <summary>
        /// Connection state parsed from firmware text. These numbers are never sent to the device;
        /// only MQTTStatusParser, StateParser and InitState assign State.
        /// </summary>
        public enum STATE
        {
            DISCONNECTED = 0,
            CONNECTING   = 1,
            CONNECTED    = 2
        }

        /// <summary>
        /// Each member's integer value is sent as-is in "mqtt tls level N", and the parsers match
        /// output text that starts with the same number, as in "3 - Full Validation". Renumbering
        /// the members would therefore break both the commands and the parsing.
        /// </summary>
        public enum TLS_LEVEL
        {
            DISABLED            = 0,
            NO_VALIDATION       = 1,
            CA_VALIDATION       = 2,
            FULL_VALIDATION     = 3,
            HOSTNAME_VALIDATION = 4
        }

        /// <summary>
        /// Each member's integer value is sent as-is in "mqtt tls sec_tag N" and matches the number
        /// that starts the tag text in firmware output, so the values must stay as they are.
        /// </summary>
        public enum TLS_SEC_TAG
        {
            NO_CERT      = 0,
            FACTORY_CERT = 1,
            USER_CERT    = 2,
        }

        /// <summary>
        /// Configured broker settings, as last read from the device or echoed back by a setter,
        /// kept apart from the observed connection values on the outer class. The setters are
        /// protected internal, and in this class the command parsers are what fill them.
        /// </summary>
        public class MQTTCredentials
        {
            /// <summary>
            /// Indices into Hostname and Port, and the broker_index values the setters accept.
            /// Index 1 or 2 also adds the "2 " or "3 " word to commands and output labels.
            /// </summary>
            public const int BROKER_1 = 0;
            public const int BROKER_2 = 1;
            public const int BROKER_3 = 2;
            public const int NUM_BROKERS = 3;

            /// <summary>
            /// One slot per broker, indexed by the BROKER_ constants. Only slot 1 starts with a
            /// hostname; slots 2 and 3 start empty, and RefreshCredentials empties them again
            /// before each read.
            /// </summary>
            public string[] Hostname { get; protected internal set; } = new string[] { DEFAULT_HOSTNAME, string.Empty, string.Empty };
            public ushort[] Port     { get; protected internal set; } = new ushort[] { DEFAULT_PORT,     DEFAULT_PORT,   DEFAULT_PORT };

            /// <summary>
            /// Both flags look only at broker 1 and are always exact opposites, including when that
            /// slot holds null.
            /// </summary>
            public bool HostnameIsSFCloud       { get { return Hostname[BROKER_1] == DEFAULT_HOSTNAME; } }
            public bool HostnameIsCustom        { get { return Hostname[BROKER_1] != DEFAULT_HOSTNAME; } }

            public string ClientID              { get; protected internal set; }
            /// <summary>
            /// Starts at 1 until a listing or setter echo supplies a value. QoSString labels 0 to 2
            /// and returns "Unknown" for anything else.
            /// </summary>
            public byte   QoS                   { get; protected internal set; } = 1;
            public string QoSString
            {
                get
                {
                    switch (QoS)
                    {
                        case 0:
                            return "0 - At most once";
                        case 1:
                            return "1 - At least once";
                        case 2:
                            return "2 - Exactly once";
                        default:
                            return "Unknown";
                    }
                }
            }
            /// <summary>
            /// Filled together with ManualKeepalive from one output line. A trailing "(Manual)" or
            /// "(Custom)" token makes ManualKeepalive true; a line holding only the number leaves
            /// ManualKeepalive unchanged.
            /// </summary>
            public ushort Keepalive             { get; protected internal set; }
            public bool   ManualKeepalive       { get; protected internal set; }
            /// <summary>
            /// Username and Password are stored as the text between the first and second colon of
            /// the output line, trimmed, so any text after a second colon is dropped.
            /// </summary>
            public string Username              { get; protected internal set; }
            public string Password              { get; protected internal set; }
            /// <summary>
            /// Starts as FACTORY_CERT, but once a credentials listing or tag echo is parsed, tag
            /// text that isn't recognised maps to NO_CERT instead.
            /// </summary>
            public TLS_SEC_TAG TLSSecurityTag   { get; protected internal set; } = TLS_SEC_TAG.FACTORY_CERT;
            public string TLSSecurityTagString
            {
                get
                {
                    switch (TLSSecurityTag)
                    {
                        case TLS_SEC_TAG.NO_CERT:
                            return "No Certificate";
                        case TLS_SEC_TAG.FACTORY_CERT:
                            return "Factory Certificate";
                        case TLS_SEC_TAG.USER_CERT:
                            return "User Certificate";
                        default:
                            return "Unknown";
                    }
                }
            }
            /// <summary>
            /// Starts as FULL_VALIDATION, which is also the value any unrecognised level text from
            /// output maps to.
            /// </summary>
            public TLS_LEVEL TLSLevel                   { get; protected internal set; } = TLS_LEVEL.FULL_VALIDATION;
            /// <summary>
            /// Each label returned here is accepted by SetTLSLevel(string), so a displayed value
            /// can be passed back to the setter unchanged.
            /// </summary>
            public string TLSLevelString
            {
                get
                {
                    switch (TLSLevel)
                    {
                        case TLS_LEVEL.DISABLED:
                            return "Disabled";
                        case TLS_LEVEL.NO_VALIDATION:
                            return "Enabled";
                        case TLS_LEVEL.CA_VALIDATION:
                            return "Enabled, Verify CA";
                        case TLS_LEVEL.FULL_VALIDATION:
                            return "Enabled, Verify CA and Hostname";
                        case TLS_LEVEL.HOSTNAME_VALIDATION:
                            return "Enabled, Verify Hostname";
                        default:
                            return "Unknown";
                    }
                }
            }
        }  // MQTTCredentials class

        #endregion  // Data Types

        #region Private Fields 

        /// <summary>
        /// Assigned once in the constructor. Every command and every Supports* check goes through
        /// it, so a null ranger would make the first such call throw NullReferenceException.
        /// </summary>
        private Ranger ranger;

        #endregion  // Private Fields 

        #region Properties (public)

        // Status values retrieved from the registered firmware callback routine.
        public STATE   State                    { get; protected set; }
        /// <summary>
        /// Text for State; "Unknown" appears only for a value outside the three members, such as an
        /// integer cast to STATE.
        /// </summary>
        public string  StateString
        {
            get
            {
                switch (State)
                {
                    case STATE.DISCONNECTED:
                        return "Disconnected";
                    case STATE.CONNECTING:
                        return "Connecting";
                    case STATE.CONNECTED:
                        return "Connected";
                    default:
                        return "Unknown";
                }
            }
        }
        /// <summary>
        /// StateElapsed holds the elapsed time as last reported or reset, and
        /// StateElapsedLastSynced holds the local time when that happened. Every path writes both
        /// or neither, so adding DateTime.Now minus the sync time to StateElapsed gives the current
        /// elapsed time.
        /// </summary>
        public TimeSpan  StateElapsed           { get; protected set; }
        public DateTime  StateElapsedLastSynced { get; protected set; }
        /// <summary>
        /// Set only from a status listing. It stays DateTime.MinValue until a line parses, and a
        /// line that doesn't match the exact format keeps the earlier value.
        /// </summary>
        public DateTime  LastConnectTime        { get; protected set; }

        // The observed TLS level.
        public TLS_LEVEL TLSLevel               { get; protected set; }
        /// <summary>
        /// The observed TLSLevel above starts at the enum default DISABLED, unlike
        /// Credentials.TLSLevel. It changes only when a status listing or a StateParser log line
        /// reports it.
        /// </summary>
        public string TLSLevelString
        {
            get
            {
                switch (TLSLevel)
                {
                    case TLS_LEVEL.DISABLED:
                        return "Disabled";
                    case TLS_LEVEL.NO_VALIDATION:
                        return "Enabled";
                    case TLS_LEVEL.CA_VALIDATION:
                        return "Enabled, Verify CA";
                    case TLS_LEVEL.FULL_VALIDATION:
                        return "Enabled, Verify CA and Hostname";
                    case TLS_LEVEL.HOSTNAME_VALIDATION:
                        return "Enabled, Verify Hostname";
                    default:
                        return "Unknown";
                }
            }
        }

        // The observed credentials.
        public string    Hostname   { get; protected set; } = DEFAULT_HOSTNAME;
        public ushort    Port       { get; protected set; } = DEFAULT_PORT;
        public IPAddress IPAddress  { get; protected set; }
        public string    ClientID   { get; protected set; }
        /// <summary>
        /// Starts at 0, unlike Credentials.QoS which starts at 1, until a status listing or log
        /// line reports a value.
        /// </summary>
        public byte      QoS        { get; protected set; }
        public string    QoSString
        {
            get
            {
                switch (QoS)
                {
                    case 0:
                        return "0 - At most once";
                    case 1:
                        return "1 - At least once";
                    case 2:
                        return "2 - Exactly once";
                    default:
                        return "Unknown";
                }
            }
        }
        public ushort    Keepalive  { get; protected set; }
        public string    Username   { get; protected set; }
        public string    Password   { get; protected set; }
        /// <summary>
        /// These compare the observed Hostname, which StateParser updates from log lines; they can
        /// therefore differ from Credentials.HostnameIsSFCloud, which looks at the configured
        /// broker 1.
        /// </summary>
        public bool      HostnameIsSFCloud  { get { return Hostname == DEFAULT_HOSTNAME; } }
        public bool      HostnameIsCustom   { get { return Hostname != DEFAULT_HOSTNAME; } }
        /// <summary>
        /// Starts at NO_CERT, the enum default, until a status listing or log line reports the tag.
        /// </summary>
        public TLS_SEC_TAG TLSSecurityTag      { get; protected set; }
        public string TLSSecurityTagString
        {
            get
            {
                switch (TLSSecurityTag)
                {
                    case TLS_SEC_TAG.NO_CERT:
                        return "No Certificate";
                    case TLS_SEC_TAG.FACTORY_CERT:
                        return "Factory Certificate";
                    case TLS_SEC_TAG.USER_CERT:
                        return "User Certificate";
                    default:
                        return "Unknown";
                }
            }
        }

        // The observed backlog values.
        // Useful for monitoring for blocked state or resource constraints.
        public uint UnackedPublish   { get; protected set; }
        public uint UnackedSubscribe { get; protected set; }
        public uint UnackedPing      { get; protected set; }
        /// <summary>
        /// All four counters come from the status listing. A value that is negative or not a number
        /// keeps the previous count.
        /// </summary>
        public uint Backlog          { get; protected set; }

        // The observed broker credentials.
        // These may differ from the current firmware settings at any given time.
        // RefreshCredentials() may need to be called to synchronize them.
        public MQTTCredentials Credentials { get; protected set; }

        // Support flags
        public bool SupportsNoCertificate    { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0,1,3,12)) >= 0; } }
        /// <summary>
        /// Each flag compares the firmware version reported by ranger with a fixed threshold; a
        /// CompareTo result of 0 or more means the device is at or above it. The three long-name
        /// flags share one threshold, and SupportsMultipleBrokers compares against a version with
        /// only three parts.
        /// </summary>
        public bool SupportsHostnameValidation { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0,1,22,1)) >= 0; } }
        public bool SupportsForcedConnect    { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0,1,7,5)) >= 0; } }
        public bool SupportsAnyPort          { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0,1,16,24)) >= 0; } }
        public bool SupportsLongClientID     { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0,1,16,37)) >= 0; } }
        public bool SupportsLongHostname     { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0,1,22,2)) >= 0; } }
        public bool SupportsLongUsername     { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0,1,22,2)) >= 0; } }
        public bool SupportsLongPassword     { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0,1,22,2)) >= 0; } }
        public bool SupportsMultipleBrokers  { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0,1,17)) >= 0; } }

        #endregion  // Properties (public)

        #region Events (public)

        /// <summary>
        /// Handlers run synchronously inside StateParser or InitState(true), the only places in
        /// this class that raise the event; Refresh and the setters update properties without
        /// raising it.
        /// </summary>
        public event EventHandler<EventArgs> StatusChanged;  // fires whenever the status variables are updated

        #endregion  // Events (public)

        #region Constructor/Init (public & protected)

        /// <summary>
        /// Creates the default Credentials and resets state without raising StatusChanged, because
        /// no handler can be attached before the constructor returns.
        /// </summary>
        public MQTT(Ranger ranger)
        {
            this.ranger = ranger;
            IPAddress = new IPAddress(0);
            Credentials = new MQTTCredentials();

            InitState(false);
        }

        /// <summary>
        /// Puts State back to DISCONNECTED with zero elapsed time, synced at the current time.
        /// Hostname, the counters and Credentials are left as they are. Passing true notifies
        /// StatusChanged handlers.
        /// </summary>
        protected internal void InitState(bool sendEvents)
        {
            State               = STATE.DISCONNECTED;
            StateElapsed   = new TimeSpan(0);
            StateElapsedLastSynced = DateTime.Now;

            if (sendEvents)
                StatusChanged?.Invoke(this, new EventArgs());
        }

        #endregion  // Constructor/Init (public & protected)

        #region Methods (public)

        #region MQTT

        /// <summary>
        /// Get the current MQTT status.
        /// </summary>
        public CommandStatus Refresh()
        {
            // Sends the status command. MQTTStatusParser receives each output line and fills the
            // observed properties; StatusChanged is not raised for these updates.
            return ranger.SendCommand(new Command("mqtt status", 5000, MQTTStatusParser));
        }

        /// <summary>
        /// Matches each output line by the label it contains and splits it on ':'. The value is the
        /// second piece, so a line without a colon is ignored, and a value that contains a colon
        /// keeps only the text before it. For that reason the time values and the IP address are
        /// cut out with Replace or Substring instead. Parse failures are swallowed, and the
        /// property keeps its previous value.
        /// </summary>
        private void MQTTStatusParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT State:"))
                {
                    // State text that isn't recognised falls into the default label shared with
                    // DISCONNECTED, so an unexpected word reads as disconnected.
                    switch (sortedWords[1].Trim())
                    {
                        case "DISCONNECTED":
                        default:
                            State = STATE.DISCONNECTED;
                            break;
                        case "CONNECTING":
                            State = STATE.CONNECTING;
                            break;
                        case "CONNECTED":
                            State = STATE.CONNECTED;
                            break;
                    }
                }
                else if (args.Line.Contains("MQTT State Elapsed:"))
                {
                    try
                    {
                        // Replace removes the label so that the colons inside the time text
                        // survive, which the split pieces would not. If TimeSpan.Parse throws,
                        // neither StateElapsed nor the sync time changes.
                        StateElapsed = TimeSpan.Parse(args.Line.Replace("MQTT State Elapsed:", "").Trim());
                        StateElapsedLastSynced = DateTime.Now;
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Last Connect Time:"))
                {
                    try
                    {
                        // The format requires an abbreviated English month name, a day, a 24-hour
                        // time and a four-digit year, read with the invariant culture;
                        // AllowWhiteSpaces tolerates extra spaces between those parts.
                        LastConnectTime = DateTime.ParseExact(
                            args.Line.Replace("MQTT Last Connect Time:", "").Trim(),
                            "MMM d HH:mm:ss yyyy",
                            System.Globalization.CultureInfo.InvariantCulture,
                            System.Globalization.DateTimeStyles.AllowWhiteSpaces);
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Broker Hostname:"))
                    Hostname = sortedWords[1].Trim();
                else if (args.Line.Contains("MQTT Broker IP Address:"))
                {
                    try
                    {
                        // Substring after the label is used instead of the split pieces because an
                        // IPv6 address contains colons, and splitting on ':' would keep only its
                        // first group.
                        IPAddress = IPAddress.Parse(args.Line.Substring(args.Line.IndexOf("MQTT Broker IP Address:") + "MQTT Broker IP Address:".Length).Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Broker Port:"))
                {
                    try
                    {
                        // UInt16.Parse throws for digits above 65535 or for non-numeric text, and
                        // either case keeps the old Port.
                        Port = UInt16.Parse(sortedWords[1].Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Client ID:"))
                    ClientID = sortedWords[1].Trim();
                else if (args.Line.Contains("MQTT QoS:"))
                {
                    try
                    {
                        // Byte.Parse accepts 0 to 255, so a level outside 0 to 2 is stored and
                        // then shown as "Unknown" by QoSString.
                        QoS = Byte.Parse(sortedWords[1].Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Keepalive:"))
                {
                    try
                    {
                        // Only the "sec" unit is removed before parsing, so the value must be a
                        // bare number followed by that unit. Any other trailing text makes Parse
                        // throw and leaves Keepalive unchanged.
                        Keepalive = UInt16.Parse(sortedWords[1].Replace("sec", "").Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT TLS Level:"))
                {
                    // Matches the full "N - Name" text. Anything not listed, including an empty
                    // value, falls to the default shared with full validation.
                    switch (sortedWords[1].Trim())
                    {
                        case "0 - Disabled":
                            TLSLevel = TLS_LEVEL.DISABLED;
                            break;
                        case "1 - No Validation":
                            TLSLevel = TLS_LEVEL.NO_VALIDATION;
                            break;
                        case "2 - CA Validation":
                            TLSLevel = TLS_LEVEL.CA_VALIDATION;
                            break;
                        case "3 - Full Validation":
                        default:
                            TLSLevel = TLS_LEVEL.FULL_VALIDATION;
                            break;
                        case "4 - Hostname Validation":
                            TLSLevel = TLS_LEVEL.HOSTNAME_VALIDATION;
                            break;
                    }
                }
                else if (args.Line.Contains("MQTT TLS Security Tag:"))
                {
                    // Unrecognised tag text falls to the default shared with NO_CERT, not to the
                    // FACTORY_CERT value that Credentials starts with.
                    switch (sortedWords[1].Trim())
                    {
                        case "0 - No Certificate":
                        default:
                            TLSSecurityTag = TLS_SEC_TAG.NO_CERT;
                            break;
                        case "1 - Factory Certificate":
                            TLSSecurityTag = TLS_SEC_TAG.FACTORY_CERT;
                            break;
                        case "2 - User Certificate":
                            TLSSecurityTag = TLS_SEC_TAG.USER_CERT;
                            break;
                    }
                }
                else if (args.Line.Contains("MQTT Unacked PUBLISH:"))
                {
                    try
                    {
                        UnackedPublish = UInt32.Parse(sortedWords[1].Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Unacked SUBSCRIBE:"))
                {
                    try
                    {
                        UnackedSubscribe = UInt32.Parse(sortedWords[1].Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Unacked PING:"))
                {
                    try
                    {
                        UnackedPing = UInt32.Parse(sortedWords[1].Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Backlog:"))
                {
                    try
                    {
                        // Backlog is the only line in this listing whose parse sets Success, so if
                        // the Backlog value fails to parse, Success stays unset even when every
                        // other field was read.
                        Backlog = UInt32.Parse(sortedWords[1].Trim());
                        args.Success = true;  // last value displayed by output
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Broker 2 and 3 slots are cleared before the read, so firmware that prints no lines for
        /// them leaves them empty with the default port instead of keeping values from an earlier
        /// read. Broker 1 is not cleared, so if its lines are missing its old values remain.
        /// </summary>
        public CommandStatus RefreshCredentials()
        {
            Credentials.Hostname[MQTTCredentials.BROKER_2] = string.Empty;
            Credentials.Port[MQTTCredentials.BROKER_2]     = DEFAULT_PORT;
            Credentials.Hostname[MQTTCredentials.BROKER_3] = string.Empty;
            Credentials.Port[MQTTCredentials.BROKER_3]     = DEFAULT_PORT;
            return ranger.SendCommand(new Command("mqtt credentials", 5000, MQTTCredentialsParser));
        }

        /// <summary>
        /// Asks the device to restore all credentials and reuses MQTTCredentialsParser, so the
        /// listing it prints refreshes Credentials in the same way. Unlike RefreshCredentials,
        /// broker 2 and 3 slots are not cleared first.
        /// </summary>
        public CommandStatus SetFactoryDefaultCredentials()
        {
            return ranger.SendCommand(new Command("mqtt credentials factory_reset", 5000, MQTTCredentialsParser));
        }

        /// <summary>
        /// Uses the same label-then-split scheme as the status parser but writes into Credentials.
        /// The unnumbered labels can be tested first because "MQTT Broker Hostname 2:" does not
        /// contain "MQTT Broker Hostname:" (the 2 comes before the colon), so each numbered line
        /// still reaches its own branch.
        /// </summary>
        private void MQTTCredentialsParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT Broker Hostname:"))
                    Credentials.Hostname[MQTTCredentials.BROKER_1] = sortedWords[1].Trim();
                else if (args.Line.Contains("MQTT Broker Port:"))
                {
                    try
                    {
                        Credentials.Port[MQTTCredentials.BROKER_1] = UInt16.Parse(sortedWords[1].Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Broker Hostname 2:"))
                    Credentials.Hostname[MQTTCredentials.BROKER_2] = sortedWords[1].Trim();
                else if (args.Line.Contains("MQTT Broker Port 2:"))
                {
                    try
                    {
                        Credentials.Port[MQTTCredentials.BROKER_2] = UInt16.Parse(sortedWords[1].Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Broker Hostname 3:"))
                    Credentials.Hostname[MQTTCredentials.BROKER_3] = sortedWords[1].Trim();
                else if (args.Line.Contains("MQTT Broker Port 3:"))
                {
                    try
                    {
                        Credentials.Port[MQTTCredentials.BROKER_3] = UInt16.Parse(sortedWords[1].Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Client ID:"))
                    Credentials.ClientID = sortedWords[1].Trim();
                else if (args.Line.Contains("MQTT QoS:"))
                {
                    try
                    {
                        Credentials.QoS = Byte.Parse(sortedWords[1].Trim());
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Keepalive:"))
                {
                    // Example: " 60 sec (Manual)" loses "sec", is trimmed to "60  (Manual)", and
                    // splits on spaces with empty entries dropped into "60" and "(Manual)".
                    // Keepalive becomes 60 and ManualKeepalive becomes true.
                    string[] sortedWords2 = sortedWords[1].Replace("sec", "").Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sortedWords2.Length >= 1)
                    {
                        try
                        {
                            Credentials.Keepalive = UInt16.Parse(sortedWords2[0].Trim());
                        }
                        catch
                        { }
                        // ManualKeepalive is written only when a second token exists. Any token
                        // other than "(Manual)" or "(Custom)" sets it false.
                        if (sortedWords2.Length >= 2)
                            Credentials.ManualKeepalive = (sortedWords2[1].Trim() == "(Manual)" || sortedWords2[1].Trim() == "(Custom)");
                    }
                }
                else if (args.Line.Contains("MQTT Username:"))
                {
                    try
                    {
                        Credentials.Username = sortedWords[1].Trim();
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Password:"))
                {
                    try
                    {
                        Credentials.Password = sortedWords[1].Trim();
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT TLS Level:"))
                {
                    // Same mapping as the status parser, but into Credentials; unrecognised text
                    // becomes FULL_VALIDATION.
                    switch (sortedWords[1].Trim())
                    {
                        case "0 - Disabled":
                            Credentials.TLSLevel = TLS_LEVEL.DISABLED;
                            break;
                        case "1 - No Validation":
                            Credentials.TLSLevel = TLS_LEVEL.NO_VALIDATION;
                            break;
                        case "2 - CA Validation":
                            Credentials.TLSLevel = TLS_LEVEL.CA_VALIDATION;
                            break;
                        case "3 - Full Validation":
                        default:
                            Credentials.TLSLevel = TLS_LEVEL.FULL_VALIDATION;
                            break;
                        case "4 - Hostname Validation":
                            Credentials.TLSLevel = TLS_LEVEL.HOSTNAME_VALIDATION;
                            break;
                    }
                }
                else if (args.Line.Contains("MQTT TLS Security Tag:"))
                {
                    switch (sortedWords[1].Trim())
                    {
                        case "0 - No Certificate":
                        default:
                            Credentials.TLSSecurityTag = TLS_SEC_TAG.NO_CERT;
                            break;
                        case "1 - Factory Certificate":
                            Credentials.TLSSecurityTag = TLS_SEC_TAG.FACTORY_CERT;
                            break;
                        case "2 - User Certificate":
                            Credentials.TLSSecurityTag = TLS_SEC_TAG.USER_CERT;
                            break;
                    }
                    // Success is set whatever the tag text was, because the switch's default
                    // branch always assigns a value.
                    args.Success = true;  // last value displayed by output
                }
            }
        }

        /// <summary>
        /// Returns false at the first control character or double quote, and also at the first
        /// whitespace character when allowSpaces is false; an empty string passes. Username,
        /// password and client ID are sent inside double quotes, so they allow spaces but not
        /// quotes. Hostnames are sent unquoted, so they are checked with allowSpaces false. Callers
        /// must rule out null first, because foreach over null throws.
        /// </summary>
        private static bool IsSafeArgument(string value, bool allowSpaces)
        {
            foreach (char c in value)
                if (char.IsControl(c) || c == '"' || (!allowSpaces && char.IsWhiteSpace(c)))
                    return false;
            return true;
        }

        /// <summary>
        /// Validates the index, then the hostname, then sends the per-broker form of the command.
        /// MQTTHostnameParser copies the echoed value into the matching Credentials slot.
        /// </summary>
        public CommandStatus SetHostname(uint broker_index, string hostname)
        {
            // Broker 1 (index 0) is always allowed. Indices 1 and 2 need SupportsMultipleBrokers.
            // For example, index 2 on older firmware or index 3 on any firmware returns
            // InvalidArgument without sending.
            if ((broker_index == 0) || (SupportsMultipleBrokers && (broker_index < MQTTCredentials.NUM_BROKERS)))
            {
                // A null or empty hostname is a request to restore the factory hostname for that
                // broker, not an error.
                if (string.IsNullOrEmpty(hostname))
                    return SetHostnameFactoryDefault(broker_index);
                else if ((hostname.Length <= (SupportsLongHostname ? MAX_LONG_HOSTNAME_LENGTH : MAX_HOSTNAME_LENGTH)) && IsSafeArgument(hostname, false))
                {
                    // Produces commands such as "mqtt hostname 2 <name>"; broker 1 takes no index
                    // word.
                    switch (broker_index)
                    {
                        case MQTTCredentials.BROKER_1:
                            return ranger.SendCommand(new Command("mqtt hostname " + hostname, 5000, MQTTHostnameParser));
                        case MQTTCredentials.BROKER_2:
                            return ranger.SendCommand(new Command("mqtt hostname 2 " + hostname, 5000, MQTTHostnameParser));
                        case MQTTCredentials.BROKER_3:
                            return ranger.SendCommand(new Command("mqtt hostname 3 " + hostname, 5000, MQTTHostnameParser));
                        default:
                            return CommandStatus.InvalidArgument;
                    }
                }
                else
                    return CommandStatus.InvalidArgument;
            }
            else
                return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Uses the same broker-index rule as SetHostname and sends the per-broker factory_reset
        /// form, with the echo handled by the same parser.
        /// </summary>
        public CommandStatus SetHostnameFactoryDefault(uint broker_index)
        {
            if ((broker_index == 0) || (SupportsMultipleBrokers && (broker_index < MQTTCredentials.NUM_BROKERS)))
            {
                switch (broker_index)
                {
                    case MQTTCredentials.BROKER_1:
                        return ranger.SendCommand(new Command("mqtt hostname factory_reset", 5000, MQTTHostnameParser));
                    case MQTTCredentials.BROKER_2:
                        return ranger.SendCommand(new Command("mqtt hostname 2 factory_reset", 5000, MQTTHostnameParser));
                    case MQTTCredentials.BROKER_3:
                        return ranger.SendCommand(new Command("mqtt hostname 3 factory_reset", 5000, MQTTHostnameParser));
                    default:
                        return CommandStatus.InvalidArgument;
                }
            }
            else
                return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Updates only the slot named by the echoed label, so changing broker 2 leaves slots 1 and
        /// 3 of Credentials as they were.
        /// </summary>
        private void MQTTHostnameParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT Broker Hostname:"))
                {
                    Credentials.Hostname[MQTTCredentials.BROKER_1] = sortedWords[1].Trim();
                    args.Success = true;  // display in GUI
                }
                else if (args.Line.Contains("MQTT Broker Hostname 2:"))
                {
                    Credentials.Hostname[MQTTCredentials.BROKER_2] = sortedWords[1].Trim();
                    args.Success = true;  // display in GUI
                }
                else if (args.Line.Contains("MQTT Broker Hostname 3:"))
                {
                    Credentials.Hostname[MQTTCredentials.BROKER_3] = sortedWords[1].Trim();
                    args.Success = true;  // display in GUI
                }
            }
        }

        /// <summary>
        /// Validates the index the same way as SetHostname, then the port, then sends "mqtt port
        /// [2|3] N". MQTTPortParser stores the echoed port.
        /// </summary>
        public CommandStatus SetPort(uint broker_index, UInt16 port)
        {
            if ((broker_index == 0) || (SupportsMultipleBrokers && (broker_index < MQTTCredentials.NUM_BROKERS)))
            {
                // 0 is not a usable port and is treated as a request to restore the factory port
                // for this broker.
                if (port == 0)
                    return SetPortFactoryDefault(broker_index);
                else if ((port >= (SupportsAnyPort ? MIN_PORT : LEGACY_MIN_PORT)) && (port <= MAX_PORT))
                {
                    // Example: SetPort(1, 1883) on firmware with multiple-broker support sends
                    // "mqtt port 2 1883".
                    switch (broker_index)
                    {
                        case MQTTCredentials.BROKER_1:
                            return ranger.SendCommand(new Command("mqtt port " + port.ToString(), 5000, MQTTPortParser));
                        case MQTTCredentials.BROKER_2:
                            return ranger.SendCommand(new Command("mqtt port 2 " + port.ToString(), 5000, MQTTPortParser));
                        case MQTTCredentials.BROKER_3:
                            return ranger.SendCommand(new Command("mqtt port 3 " + port.ToString(), 5000, MQTTPortParser));
                        default:
                            return CommandStatus.InvalidArgument;
                    }
                }
                else
                    return CommandStatus.InvalidArgument;
            }
            else
                return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Uses the same broker-index rule as SetPort and sends the per-broker factory_reset form.
        /// </summary>
        public CommandStatus SetPortFactoryDefault(uint broker_index)
        {
            if ((broker_index == 0) || (SupportsMultipleBrokers && (broker_index < MQTTCredentials.NUM_BROKERS)))
            {
                switch (broker_index)
                {
                    case MQTTCredentials.BROKER_1:
                        return ranger.SendCommand(new Command("mqtt port factory_reset", 5000, MQTTPortParser));
                    case MQTTCredentials.BROKER_2:
                        return ranger.SendCommand(new Command("mqtt port 2 factory_reset", 5000, MQTTPortParser));
                    case MQTTCredentials.BROKER_3:
                        return ranger.SendCommand(new Command("mqtt port 3 factory_reset", 5000, MQTTPortParser));
                    default:
                        return CommandStatus.InvalidArgument;
                }
            }
            else
                return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Success is set only after the echoed port parses, so an echo that isn't a number leaves
        /// the command without Success and the slot unchanged.
        /// </summary>
        private void MQTTPortParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT Broker Port:"))
                {
                    try
                    {
                        Credentials.Port[MQTTCredentials.BROKER_1] = UInt16.Parse(sortedWords[1].Trim());
                        args.Success = true;  // display in GUI
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Broker Port 2:"))
                {
                    try
                    {
                        Credentials.Port[MQTTCredentials.BROKER_2] = UInt16.Parse(sortedWords[1].Trim());
                        args.Success = true;  // display in GUI
                    }
                    catch
                    { }
                }
                else if (args.Line.Contains("MQTT Broker Port 3:"))
                {
                    try
                    {
                        Credentials.Port[MQTTCredentials.BROKER_3] = UInt16.Parse(sortedWords[1].Trim());
                        args.Success = true;  // display in GUI
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// A null username makes the lifted comparison false, so null returns InvalidArgument. An
        /// empty string passes and is sent as a pair of empty quotes; unlike client ID, there is no
        /// shortcut to the factory default. For example, 40 characters is accepted only when
        /// SupportsLongUsername is true.
        /// </summary>
        public CommandStatus SetUsername(string username)
        {
            if ((username?.Length <= (SupportsLongUsername ? MAX_LONG_USERNAME_LENGTH : MAX_USERNAME_LENGTH)) && IsSafeArgument(username, true))
                return ranger.SendCommand(new Command("mqtt username \"" + username + "\"", 5000, MQTTUsernameParser));
            else
                return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Restores the device's default username; the echoed value refreshes Credentials.Username
        /// through the same parser.
        /// </summary>
        public CommandStatus SetUsernameFactoryDefault()
        {
            return ranger.SendCommand(new Command("mqtt username factory_reset", 5000, MQTTUsernameParser));
        }

        /// <summary>
        /// Stores the echoed username after the first colon; the try block only guards the
        /// assignment.
        /// </summary>
        private void MQTTUsernameParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT Username:"))
                {
                    try
                    {
                        Credentials.Username = sortedWords[1].Trim();
                        args.Success = true;  // display in GUI
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Follows the same rules as SetUsername. Null returns InvalidArgument, empty is sent as
        /// empty quotes, and the long limit applies only when SupportsLongPassword is true.
        /// </summary>
        public CommandStatus SetPassword(string password)
        {
            if ((password?.Length <= (SupportsLongPassword ? MAX_LONG_PASSWORD_LENGTH : MAX_PASSWORD_LENGTH)) && IsSafeArgument(password, true))
                return ranger.SendCommand(new Command("mqtt password \"" + password + "\"", 5000, MQTTPasswordParser));
            else
                return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Restores the device's default password; the echoed value refreshes Credentials.Password
        /// through the same parser.
        /// </summary>
        public CommandStatus SetPasswordFactoryDefault()
        {
            return ranger.SendCommand(new Command("mqtt password factory_reset", 5000, MQTTPasswordParser));
        }

        /// <summary>
        /// Stores the echoed password text after the first colon, up to any second colon.
        /// </summary>
        private void MQTTPasswordParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT Password:"))
                {
                    try
                    {
                        Credentials.Password = sortedWords[1].Trim();
                        args.Success = true;  // display in GUI
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Null or empty means restore the factory client ID. Otherwise the ID is sent in quotes,
        /// so spaces are allowed, within 23 characters, or 64 when SupportsLongClientID is true.
        /// </summary>
        public CommandStatus SetClientID(string clientID)
        {
            if (string.IsNullOrEmpty(clientID))
                return SetClientIDFactoryDefault();
            else if ((clientID.Length <= (SupportsLongClientID ? MAX_LONG_CLIENT_ID_LENGTH : MAX_CLIENT_ID_LENGTH)) && IsSafeArgument(clientID, true))
                return ranger.SendCommand(new Command("mqtt clientid \"" + clientID + "\"", 5000, MQTTClientIDParser));
            else
                return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Restores the device's default client ID; the echoed value refreshes Credentials.ClientID
        /// through the same parser.
        /// </summary>
        public CommandStatus SetClientIDFactoryDefault()
        {
            return ranger.SendCommand(new Command("mqtt clientid factory_reset", 5000, MQTTClientIDParser));
        }

        /// <summary>
        /// Stores the echoed client ID after the first colon and marks the command successful.
        /// </summary>
        private void MQTTClientIDParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT Client ID:"))
                {
                    try
                    {
                        Credentials.ClientID = sortedWords[1].Trim();
                        args.Success = true;  // display in GUI
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Accepts both the TLSLevelString labels and the plain level names, including the
        /// "(default)" form. For example, "Enabled, Verify CA" maps to CA_VALIDATION, and the
        /// command sent is "mqtt tls level 2". Any other text returns InvalidArgument without
        /// sending.
        /// </summary>
        public CommandStatus SetTLSLevel(string tlsLevel_string)
        {
            TLS_LEVEL tlsLevel;
            switch (tlsLevel_string)
            {
                case "Disabled":
                    tlsLevel = TLS_LEVEL.DISABLED;
                    break;
                case "Enabled":
                case "No Validation":
                    tlsLevel = TLS_LEVEL.NO_VALIDATION;
                    break;
                case "Enabled, Verify CA":
                case "CA Validation":
                    tlsLevel = TLS_LEVEL.CA_VALIDATION;
                    break;
                case "Enabled, Verify CA and Hostname":
                case "Full Validation":
                case "Full Validation (default)":
                    tlsLevel = TLS_LEVEL.FULL_VALIDATION;
                    break;
                case "Enabled, Verify Hostname":
                    tlsLevel = TLS_LEVEL.HOSTNAME_VALIDATION;
                    break;
                default:
                    return CommandStatus.InvalidArgument;
            }
            // Delegates to the enum overload, so the hostname-validation support check also
            // applies to text input.
            return SetTLSLevel(tlsLevel);
        }

        /// <summary>
        /// HOSTNAME_VALIDATION returns NotSupported on firmware older than the
        /// SupportsHostnameValidation threshold; other levels are sent as their number.
        /// </summary>
        public CommandStatus SetTLSLevel(TLS_LEVEL tlsLevel)
        {
            if (!SupportsHostnameValidation && (tlsLevel == TLS_LEVEL.HOSTNAME_VALIDATION))
                return CommandStatus.NotSupported;
            else
                return ranger.SendCommand(new Command("mqtt tls level " + ((int)tlsLevel).ToString(), 5000, MQTTTLSLevelParser));
        }

        /// <summary>
        /// Maps the echoed "N - Name" text into Credentials.TLSLevel, with unrecognised text
        /// becoming FULL_VALIDATION.
        /// </summary>
        private void MQTTTLSLevelParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT TLS Level:"))
                {
                    switch (sortedWords[1].Trim())
                    {
                        case "0 - Disabled":
                            Credentials.TLSLevel = TLS_LEVEL.DISABLED;
                            break;
                        case "1 - No Validation":
                            Credentials.TLSLevel = TLS_LEVEL.NO_VALIDATION;
                            break;
                        case "2 - CA Validation":
                            Credentials.TLSLevel = TLS_LEVEL.CA_VALIDATION;
                            break;
                        case "3 - Full Validation":
                        default:
                            Credentials.TLSLevel = TLS_LEVEL.FULL_VALIDATION;
                            break;
                        case "4 - Hostname Validation":
                            Credentials.TLSLevel = TLS_LEVEL.HOSTNAME_VALIDATION;
                            break;
                    }
                    // Success is set for any echoed level text, because the switch always assigns
                    // a value.
                    args.Success = true;  // display in GUI
                }
            }
        }

        /// <summary>
        /// Accepts the TLSSecurityTagString labels plus the "(default)" form of the factory label.
        /// For example, "User Certificate" maps to USER_CERT; anything else returns
        /// InvalidArgument.
        /// </summary>
        public CommandStatus SetTLSSecurityTag(string tlsSecurityTag_string)
        {
            TLS_SEC_TAG tlsSecurityTag;
            switch (tlsSecurityTag_string)
            {
                case "No Certificate":
                    tlsSecurityTag = TLS_SEC_TAG.NO_CERT;
                    break;
                case "Factory Certificate":
                case "Factory Certificate (default)":
                    tlsSecurityTag = TLS_SEC_TAG.FACTORY_CERT;
                    break;
                case "User Certificate":
                    tlsSecurityTag = TLS_SEC_TAG.USER_CERT;
                    break;
                default:
                    return CommandStatus.InvalidArgument;
            }
            return SetTLSSecurityTag(tlsSecurityTag);
        }

        /// <summary>
        /// Sends the tag's number; for example, USER_CERT becomes "mqtt tls sec_tag 2". The echo
        /// goes to MQTTTLSSecurityTagParser.
        /// </summary>
        public CommandStatus SetTLSSecurityTag(TLS_SEC_TAG tlsSecurityTag)
        {
            return ranger.SendCommand(new Command("mqtt tls sec_tag " + ((int)tlsSecurityTag).ToString(), 5000, MQTTTLSSecurityTagParser));
        }

        /// <summary>
        /// Maps the echoed tag text into Credentials, with unrecognised text becoming NO_CERT.
        /// </summary>
        private void MQTTTLSSecurityTagParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT TLS Security Tag:"))
                {
                    switch (sortedWords[1].Trim())
                    {
                        case "0 - No Certificate":
                        default:
                            Credentials.TLSSecurityTag = TLS_SEC_TAG.NO_CERT;
                            break;
                        case "1 - Factory Certificate":
                            Credentials.TLSSecurityTag = TLS_SEC_TAG.FACTORY_CERT;
                            break;
                        case "2 - User Certificate":
                            Credentials.TLSSecurityTag = TLS_SEC_TAG.USER_CERT;
                            break;
                    }
                    // Success is set for any echoed tag text, because the switch's default branch
                    // always assigns a value.
                    args.Success = true;  // display in GUI
                }
            }
        }

        /// <summary>
        /// Only 0 and 1 are sent, as "mqtt qos N"; 2 and above return InvalidArgument.
        /// </summary>
        public CommandStatus SetQoS(byte qos)
        {
            if ((qos >= MIN_QOS) && (qos <= MAX_QOS))
                return ranger.SendCommand(new Command("mqtt qos " + qos.ToString(), 5000, MQTTQoSParser));
            else
                return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Restores the device's default QoS; the echo refreshes Credentials.QoS.
        /// </summary>
        public CommandStatus SetQoSFactoryDefault()
        {
            return ranger.SendCommand(new Command("mqtt qos factory_reset", 5000, MQTTQoSParser));
        }

        /// <summary>
        /// Success is set only if the echoed QoS parses as a byte; otherwise both Credentials.QoS
        /// and Success stay as they were.
        /// </summary>
        private void MQTTQoSParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT QoS:"))
                {
                    try
                    {
                        Credentials.QoS = Byte.Parse(sortedWords[1].Trim());
                        args.Success = true;  // display in GUI
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// 0 means restore the factory keepalive. Values from 30 to 1500 are sent as "mqtt
        /// keepalive N", and values from 1 to 29 or above 1500 return InvalidArgument.
        /// </summary>
        public CommandStatus SetKeepalive(ushort keepalive)
        {
            if (keepalive == 0)
                return SetKeepaliveFactoryDefault();
            else if ((keepalive >= MIN_KEEPALIVE_SEC) && (keepalive <= MAX_KEEPALIVE_SEC))
                return ranger.SendCommand(new Command("mqtt keepalive " + keepalive.ToString(), 5000, MQTTKeepaliveParser));
            else
                return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Restores the device's default keepalive; the echo refreshes Credentials.Keepalive and
        /// possibly ManualKeepalive.
        /// </summary>
        public CommandStatus SetKeepaliveFactoryDefault()
        {
            return ranger.SendCommand(new Command("mqtt keepalive factory_reset", 5000, MQTTKeepaliveParser));
        }

        /// <summary>
        /// Splits the echoed value the same way as the credentials parser. For example, "60 sec
        /// (Custom)" gives Keepalive 60 and ManualKeepalive true.
        /// </summary>
        private void MQTTKeepaliveParser(object sender, CommandLineEventArgs args)
        {
            string[] sortedWords = args.Line.Split(':');
            if (sortedWords.Length >= 2)
            {
                if (args.Line.Contains("MQTT Keepalive:"))
                {
                    string[] sortedWords2 = sortedWords[1].Replace("sec", "").Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sortedWords2.Length >= 1)
                    {
                        try
                        {
                            Credentials.Keepalive = UInt16.Parse(sortedWords2[0].Trim());
                        }
                        catch
                        { }
                        if (sortedWords2.Length >= 2)
                            Credentials.ManualKeepalive = (sortedWords2[1].Trim() == "(Manual)" || sortedWords2[1].Trim() == "(Custom)");
                        // Success is set whenever at least one token is present, even if the
                        // number failed to parse and Keepalive kept its old value.
                        args.Success = true;  // display in GUI
                    }
                }
            }
        }

        /// <summary>
        /// Requests a connection only. State is not changed here; it changes when StateParser or a
        /// later status refresh sees the new state.
        /// </summary>
        public CommandStatus Connect()
        {
            return ranger.SendCommand(new Command("mqtt connect", 5000, MQTTConnectParser));
        }

        /// <summary>
        /// A fresh request and a connection already made or in progress all count as success, so
        /// calling Connect repeatedly is not an error.
        /// </summary>
        private void MQTTConnectParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.Contains("MQTT connect requested"))
                args.Success = true;
            else if (args.Line.Contains("MQTT is already connected") ||
                args.Line.Contains("MQTT is connecting"))
                args.Success = true;
        }

        /// <summary>
        /// Requests a disconnect only; State is updated later by StateParser or by a status
        /// refresh.
        /// </summary>
        public CommandStatus Disconnect()
        {
            return ranger.SendCommand(new Command("mqtt disconnect", 5000, MQTTDisconnectParser));
        }

        /// <summary>
        /// A fresh disconnect request and an already disconnected link both count as success.
        /// </summary>
        private void MQTTDisconnectParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.Contains("MQTT disconnect requested"))
                args.Success = true;
            else if (args.Line.Contains("MQTT is already disconnected"))
                args.Success = true;
        }

        /// <summary>
        /// Handles unsolicited log lines rather than command replies. Each recognised
        /// "tp_sparkplug:" message updates one observed value and raises StatusChanged. State
        /// transitions reset StateElapsed to zero and stamp the sync time, because the log line
        /// marks the moment the new state began.
        /// </summary>
        internal void StateParser(object sender, CommandLineEventArgs args)
        {
            // Requiring at least two space-separated tokens skips blank and one-word lines before
            // the substring tests. The array is then reused for the address and keepalive splits.
            string[] sortedWords = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (sortedWords.Length >= 2)
            {
                // Any of these four messages, whether a disconnect, an initialisation failure or a
                // connect error, puts State back to DISCONNECTED.
                if (args.Line.Contains("tp_sparkplug: MQTT client disconnected") ||
                    args.Line.Contains("tp_sparkplug: Disconnecting MQTT client connection") ||
                    args.Line.Contains("tp_sparkplug: client_init failed to initialize MQTT client") ||
                    args.Line.Contains("tp_sparkplug: ERROR: mqtt_connect error"))
                {
                    State = STATE.DISCONNECTED;
                    StateElapsed = new TimeSpan(0);
                    StateElapsedLastSynced = DateTime.Now;
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: Connecting MQTT client..."))
                {
                    State = STATE.CONNECTING;
                    StateElapsed = new TimeSpan(0);
                    StateElapsedLastSynced = DateTime.Now;
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: MQTT client connected!"))
                {
                    State = STATE.CONNECTED;
                    StateElapsed = new TimeSpan(0);
                    StateElapsedLastSynced = DateTime.Now;
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: Resolving broker hostname:"))
                {
                    // Takes everything after the label, so the hostname is kept whole even if it
                    // contains colons.
                    Hostname = args.Line.Substring(args.Line.IndexOf("Resolving broker hostname:")).Replace("Resolving broker hostname:", "").Trim();
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: Using IPv4 broker address"))
                {
                    // For a line ending "Using IPv4 broker address A, port 8883", removing the
                    // label and the word "port" leaves "A,  8883". Splitting on the comma then
                    // gives the address and the port. If there is no comma, Port stays as it was.
                    sortedWords = args.Line.Substring(args.Line.IndexOf("Using IPv4 broker address")).Replace("Using IPv4 broker address", "").Replace("port", "").Trim().Split(',');
                    if (sortedWords.Length >= 1)
                    {
                        try
                        {
                            IPAddress = IPAddress.Parse(sortedWords[0].Trim());
                        }
                        catch
                        { }
                    }
                    if (sortedWords.Length >= 2)
                    {
                        try
                        {
                            Port = UInt16.Parse(sortedWords[1].Trim());
                        }
                        catch
                        { }
                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: Using IPv6 broker address"))
                {
                    // Same steps as the IPv4 branch. The split is on the comma rather than ':'
                    // because the IPv6 address itself contains colons.
                    sortedWords = args.Line.Substring(args.Line.IndexOf("Using IPv6 broker address")).Replace("Using IPv6 broker address", "").Replace("port", "").Trim().Split(',');
                    if (sortedWords.Length >= 1)
                    {
                        try
                        {
                            IPAddress = IPAddress.Parse(sortedWords[0].Trim());
                        }
                        catch
                        { }
                    }
                    if (sortedWords.Length >= 2)
                    {
                        try
                        {
                            Port = UInt16.Parse(sortedWords[1].Trim());
                        }
                        catch
                        { }
                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: MQTT Client ID:"))
                {
                    // Takes the text after the label by Substring, so a client ID containing
                    // colons is kept whole, unlike in the split-based command parsers.
                    ClientID = args.Line.Substring(args.Line.IndexOf("MQTT Client ID:")).Replace("MQTT Client ID:", "").Trim();
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: MQTT QoS:"))
                {
                    try
                    {
                        // A QoS value that is missing or not a number keeps the old value, but
                        // StatusChanged is still raised below.
                        QoS = Byte.Parse(args.Line.Substring(args.Line.IndexOf("MQTT QoS:")).Replace("MQTT QoS:", "").Trim());
                    }
                    catch
                    { }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: MQTT Keepalive:"))
                {
                    // Only the number is read here; a "(Manual)" token is ignored because the
                    // observed values have no manual flag.
                    sortedWords = args.Line.Substring(args.Line.IndexOf("MQTT Keepalive:")).Replace("MQTT Keepalive:", "").Replace("sec", "").Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sortedWords.Length >= 1)
                    {
                        try
                        {
                            Keepalive = UInt16.Parse(sortedWords[0].Trim());
                        }
                        catch
                        { }
                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: MQTT Username:"))
                {
                    // Takes the username by Substring after the label, so colons in it survive;
                    // the observed Password is not set anywhere in this method.
                    Username = args.Line.Substring(args.Line.IndexOf("MQTT Username:")).Replace("MQTT Username:", "").Trim();
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: MQTT TLS Level:"))
                {
                    // Unrecognised level text becomes FULL_VALIDATION, as in the command parsers.
                    switch (args.Line.Substring(args.Line.IndexOf("MQTT TLS Level:")).Replace("MQTT TLS Level:", "").Trim())
                    {
                        case "0 - Disabled":
                            TLSLevel = TLS_LEVEL.DISABLED;
                            break;
                        case "1 - No Validation":
                            TLSLevel = TLS_LEVEL.NO_VALIDATION;
                            break;
                        case "2 - CA Validation":
                            TLSLevel = TLS_LEVEL.CA_VALIDATION;
                            break;
                        case "3 - Full Validation":
                        default:
                            TLSLevel = TLS_LEVEL.FULL_VALIDATION;
                            break;
                        case "4 - Hostname Validation":
                            TLSLevel = TLS_LEVEL.HOSTNAME_VALIDATION;
                            break;
                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_sparkplug: MQTT TLS Security Tag:"))
                {
                    // Unrecognised tag text becomes NO_CERT, as in the command parsers.
                    switch (args.Line.Substring(args.Line.IndexOf("MQTT TLS Security Tag:")).Replace("MQTT TLS Security Tag:", "").Trim())
                    {
                        case "0 - No Certificate":
                        default:
                            TLSSecurityTag = TLS_SEC_TAG.NO_CERT;
                            break;
                        case "1 - Factory Certificate":
                            TLSSecurityTag = TLS_SEC_TAG.FACTORY_CERT;
                            break;
                        case "2 - User Certificate":
                            TLSSecurityTag = TLS_SEC_TAG.USER_CERT;
                            break;
                    }
                    StatusChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        #endregion  // MQTT

        #endregion  // Methods (public)
    }
}
