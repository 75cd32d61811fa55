/*
 * Keeps a local copy of a Ranger device's node settings and sends the node commands that read or
 * change them. Each setter checks its argument, then passes ranger.SendCommand the command text, a
 * 5000 timeout and a private parser. That parser reads the reply line by line, updates the
 * matching property and sets args.Success when it sees the expected line. Refresh fills this
 * object and also writes hardware, firmware, modem temperature and battery values into the shared
 * Ranger. Several derived properties read ranger.FirmwareVersion and hardware flags, so their
 * results depend on what the latest Refresh stored there.
 */
using System;
using System.Globalization;

namespace SFCore
{
    public class EdgeNode
    {
        public const int MAX_NODE_NAME_LENGTH = 32;
        public const uint DEFAULT_REPORT_INTERVAL_SEC = 300;
        public const uint MIN_REPORT_INTERVAL_SEC = 5;
        public const uint MAX_REPORT_INTERVAL_SEC = 43200;
        public const uint DEFAULT_MIN_REPORT_INTERVAL_SEC = 60;
        public const uint MIN_MIN_REPORT_INTERVAL_SEC = 5;
        public const uint MAX_MIN_REPORT_INTERVAL_SEC = 43200;

        /// <summary>
        /// Shared device object. It supplies the firmware version, hardware configuration and MQTT
        /// settings, and every command goes through it.
        /// </summary>
        private Ranger ranger;

        public string Name { get; protected set; } = string.Empty;
        public uint ReportInterval_sec { get; protected set; } = DEFAULT_REPORT_INTERVAL_SEC;
        /// <summary>
        /// Subscription text as sent by the device. SubscriptionMinReportInterval_sec and
        /// SubscriptionNumModbusMetrics search it for the "RPT" and "MB" tags.
        /// </summary>
        public string Subscription { get; protected set; } = string.Empty;

        /// <summary>
        /// Reads the number after the first "RPT" in Subscription. The whole rest of the string
        /// must parse and lie in 5..43200, otherwise 60 is returned. For example, "RPT30" gives 30,
        /// "RPT2" gives 60 because it is too small, and "RPT30MB64" gives 60 because "30MB64" does
        /// not parse. Firmware without subscription support always gets 60.
        /// </summary>
        public uint SubscriptionMinReportInterval_sec
        {
            get
            {
                uint value = DEFAULT_MIN_REPORT_INTERVAL_SEC;
                if(((SupportsSubscription) && (Subscription.Contains("RPT"))))
                {
                    int idx = Subscription.IndexOf("RPT") + "RPT".Length;
                    uint parsed;
                    if(((uint.TryParse(Subscription.Substring(idx), out parsed)) && ((parsed >= MIN_MIN_REPORT_INTERVAL_SEC) && (parsed <= MAX_MIN_REPORT_INTERVAL_SEC))))
                    {
                        value = parsed;
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// Lower bound used by SetReportInterval. It is 5 when either MQTT hostname is custom;
        /// otherwise it is the subscription minimum, which is 60 unless an RPT tag changes it.
        /// </summary>
        public uint MinReportInterval_sec
        {
            get
            {
                if(((ranger.MQTT.HostnameIsCustom) || (ranger.MQTT.Credentials.HostnameIsCustom)))
                {
                    return MIN_MIN_REPORT_INTERVAL_SEC;
                }
                else
                {
                    return SubscriptionMinReportInterval_sec;
                }
            }
        }

        /// <summary>
        /// Uses the same scheme as the RPT reading, applied to the "MB" tag. The rest of the string
        /// after the first "MB" must parse as a whole and be 1..96, otherwise 32 is returned. For
        /// example, "MB64" gives 64, while "MB0" and "MB100" both give 32.
        /// </summary>
        public uint SubscriptionNumModbusMetrics
        {
            get
            {
                uint value = 32;
                if(((SupportsSubscription) && (Subscription.Contains("MB"))))
                {
                    int idx = Subscription.IndexOf("MB") + "MB".Length;
                    uint parsed;
                    if(((uint.TryParse(Subscription.Substring(idx), out parsed)) && ((parsed >= 1) && (parsed <= 96))))
                    {
                        value = parsed;
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// True when the stored firmware version compares at or above 0.1.19.8. The result depends
        /// on the version Ranger held at the time of the call.
        /// </summary>
        public bool SupportsSubscription
        {
            get
            {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 19, 8)) >= 0;
            }
        }

        /// <summary>
        /// Bit set read from the "Node Features:" reply as hexadecimal. The constants below name
        /// single bits, and the DIN1, DIN2, AIN1 and power-saving properties each test one of them.
        /// </summary>
        public uint NodeFeatureFlags { get; protected set; }
        public const uint NODE_FEATURE_FLAG_DIN1_FLOW = 0x00000001;
        public const uint NODE_FEATURE_FLAG_DIN2_FLOW = 0x00000002;
        public const uint NODE_FEATURE_FLAG_AIN1_FLOW = 0x00000004;
        public const uint NODE_FEATURE_FLAG_DISABLE_POWER_SAVING = 0x00000008;
        public const uint NODE_FEATURE_FLAG_WRITE_PROTECTION = 0x00000010;
        public const uint NODE_FEATURE_FLAG_VALID_MASK = 0x0000000F;
        public const uint NODE_FEATURE_FLAG_INVALID_MASK = 0xFFFFFFF0;
        public bool DIN1FlowEnabled
        {
            get
            {
                return ((NodeFeatureFlags & NODE_FEATURE_FLAG_DIN1_FLOW) != 0);
            }
        }
        public bool DIN2FlowEnabled
        {
            get
            {
                return ((NodeFeatureFlags & NODE_FEATURE_FLAG_DIN2_FLOW) != 0);
            }
        }
        public bool AIN1FlowEnabled
        {
            get
            {
                return ((NodeFeatureFlags & NODE_FEATURE_FLAG_AIN1_FLOW) != 0);
            }
        }
        /// <summary>
        /// Only a version check, at 0.1.19.12. PowerSavingDisabled reports the flag bit whether or
        /// not this check passes.
        /// </summary>
        public bool SupportsDisablingPowerSaving
        {
            get
            {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 19, 12)) >= 0;
            }
        }
        public bool PowerSavingDisabled
        {
            get
            {
                return ((NodeFeatureFlags & NODE_FEATURE_FLAG_DISABLE_POWER_SAVING) != 0);
            }
        }


        /// <summary>
        /// Per-card flag sets, read as hexadecimal from the "DevA2 Features:" and "DevHART
        /// Features:" replies. The hardware configuration decides which set is consulted.
        /// </summary>
        public uint DevA2FeatureFlags { get; protected set; }
        public uint DevHARTFeatureFlags { get; protected set; }
        public const uint DEVICE_A2_FEATURE_FLAG_DIN3_FLOW = 0x00000001;
        public const uint DEVICE_A2_FEATURE_FLAG_AIN2_FLOW = 0x00000002;
        public const uint DEVICE_A2_FEATURE_FLAG_AIN3_FLOW = 0x00000004;
        public const uint DEVICE_A2_FEATURE_FLAG_VALID_MASK = 0x00000007;
        public const uint DEVICE_A2_FEATURE_FLAG_INVALID_MASK = 0xFFFFFFF8;
        public const uint DEVICE_HART_FEATURE_FLAG_DIN3_FLOW = 0x00000001;
        public const uint DEVICE_HART_FEATURE_FLAG_INVALID_MASK = 0xFFFFFFFE;
        /// <summary>
        /// An A2 card or a DIN mount takes precedence: in that case the A2 bit decides and the HART
        /// flags are ignored. With only a HART card, its bit 0 decides. With neither, the input
        /// reads as off.
        /// </summary>
        public bool DIN3FlowEnabled
        {
            get
            {
                if (((ranger.HWConfigHasA2Card) || (ranger.HWConfigHasDINMount)))
                {
                    return ((DevA2FeatureFlags & DEVICE_A2_FEATURE_FLAG_DIN3_FLOW) != 0);
                }
                if (ranger.HWConfigHasHARTCard)
                {
                    return ((DevHARTFeatureFlags & DEVICE_HART_FEATURE_FLAG_DIN3_FLOW) != 0);
                }
                return false;
            }
        }
        /// <summary>
        /// AIN2 and AIN3 exist only in the A2 flag set, so a HART-only or plain configuration
        /// always yields false.
        /// </summary>
        public bool AIN2FlowEnabled
        {
            get
            {
                return ((ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount) && ((DevA2FeatureFlags & DEVICE_A2_FEATURE_FLAG_AIN2_FLOW) != 0));
            }
        }
        public bool AIN3FlowEnabled
        {
            get
            {
                return ((ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount) && ((DevA2FeatureFlags & DEVICE_A2_FEATURE_FLAG_AIN3_FLOW) != 0));
            }
        }

        /// <summary>
        /// Takes a zero-based channel index: 0 maps to DIN1, 1 to DIN2 and 2 to DIN3. Any other
        /// index returns false rather than an error.
        /// </summary>
        public bool DINFlowEnabled(uint din_id)
        {
            switch (din_id)
            {
                case 0:
                    return DIN1FlowEnabled;
                case 1:
                    return DIN2FlowEnabled;
                case 2:
                    return DIN3FlowEnabled;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Uses the same zero-based mapping for the analog inputs; an out-of-range index returns
        /// false.
        /// </summary>
        public bool AINFlowEnabled(uint ain_id)
        {
            switch (ain_id)
            {
                case 0:
                    return AIN1FlowEnabled;
                case 1:
                    return AIN2FlowEnabled;
                case 2:
                    return AIN3FlowEnabled;
                default:
                    return false;
            }
        }
        public EdgeNode(Ranger ranger)
        {
            this.ranger = ranger;
        }

        #region Info
        /// <summary>
        /// Sends "node show" and lets NodeShowParser spread the reply over this object and the
        /// shared Ranger. In that parser only a parsable Battery line sets args.Success.
        /// </summary>
        public CommandStatus Refresh()
        {
            return ranger.SendCommand(new Command("node show", 5000, new EventHandler<CommandLineEventArgs>(NodeShowParser), null));
        }

        /// <summary>
        /// Each line is split on ':' and only the piece between the first and second colon is used,
        /// so a value that contains a colon is cut short. Labels are tested with Contains in this
        /// order. Parse errors are swallowed, so the previous value stays.
        /// </summary>
        void NodeShowParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(':');
            if (temp.Length >= 2)
            {
                if (args.Line.Contains("HW Rev:"))
                {
                    this.ranger.HWRevString = temp[1].Trim();
                }
                else if (args.Line.Contains("HW Config:"))
                {
                    this.ranger.HWConfig = temp[1].Trim();
                }
                else if (args.Line.Contains("SW Rev:"))
                {
                    // Storing a new firmware version changes the result of every version-gated
                    // property, SupportsSubscription among them.
                    this.ranger.FirmwareVersion = new Ranger.Version(temp[1].Trim());
                }
                else if (args.Line.Contains("Node Name:"))
                {
                    this.Name = temp[1].Trim();
                }
                else if (args.Line.Contains("Report Interval:"))
                {
                    // Strips the "sec" unit before parsing. A non-numeric value leaves
                    // ReportInterval_sec unchanged.
                    try { this.ReportInterval_sec = uint.Parse(temp[1].Replace("sec", "").Trim()); }
                    catch { }
                }
                else if (args.Line.Contains("Node Features:"))
                {
                    // The flags are printed in hexadecimal, so base 16 is used. For example, "0x5"
                    // and "5" both set DIN1 and AIN1.
                    try { this.NodeFeatureFlags = Convert.ToUInt32(temp[1].Trim(), 16); }
                    catch { }
                }
                else if (args.Line.Contains("Subscription:"))
                {
                    try { this.Subscription = temp[1].Trim(); }
                    catch { }
                }                
                else if (args.Line.Contains("DevA2 Features:"))
                {
                    try { this.DevA2FeatureFlags = Convert.ToUInt32(temp[1].Trim(), 16); }
                    catch { }
                }
                else if (args.Line.Contains("DevHART Features:"))
                {
                    try { this.DevHARTFeatureFlags = Convert.ToUInt32(temp[1].Trim(), 16); }
                    catch { }
                }
                else if (args.Line.Contains("Temperature:"))
                {
                    // After "C" is removed, the value must fit a signed byte (-128..127). Values
                    // outside that range are dropped like any other parse error.
                    try { this.ranger.Modem.Temperature_degC = sbyte.Parse(temp[1].Replace("C", "").Trim()); }
                    catch { }
                }
                else if (args.Line.Contains("Battery:"))
                {
                    // Invariant culture makes a '.' decimal point parse whatever the host locale
                    // is.
                    try { this.ranger.Sensor.ReportedBatteryVoltage_V = float.Parse(temp[1].Replace("V", "").Trim(), CultureInfo.InvariantCulture); args.Success  = true; }
                    catch { }
                }
            }
        }

        /// <summary>
        /// A null or empty name resets the node to its factory default instead of sending an empty
        /// string.
        /// </summary>
        public CommandStatus SetName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return SetNameFactoryDefault();
            }

            // The name goes inside double quotes on a single command line, so a quote, CR or LF
            // would break the command. Such names, and names longer than 32 characters, return
            // InvalidArgument without sending anything.
            if ((name.Length <= MAX_NODE_NAME_LENGTH) && (name.IndexOfAny(new char[] { '"', '\r', '\n' }) < 0))
            {
                return ranger.SendCommand(new Command($"node name \"{name}\"", 5000,
                        new EventHandler<CommandLineEventArgs>(NodeNameParser), null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetNameFactoryDefault()
        {
            return ranger.SendCommand(new Command("node name factory_reset", 5000, new EventHandler<CommandLineEventArgs>(NodeNameParser), null));
        }

        /// <summary>
        /// Shared by SetName and SetNameFactoryDefault. The echoed Node Name line becomes the new
        /// cached Name and also signals success.
        /// </summary>
        void NodeNameParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(':');
            if (temp.Length >= 2)
            {
                if (args.Line.Contains("Node Name:"))
                {
                    this.Name = temp[1].Trim();
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Zero means factory default, not a zero-second interval.
        /// </summary>
        public CommandStatus SetReportInterval(uint interval_sec)
        {
            if (interval_sec == 0)
            {
                return SetReportIntervalFactoryDefault();
            }

            // The allowed range depends on MinReportInterval_sec. With default settings, 30 is
            // rejected because it is below 60, while 300 is sent. With a custom MQTT host, 30 is
            // accepted.
            if ((interval_sec >= MinReportInterval_sec) && (interval_sec <= MAX_REPORT_INTERVAL_SEC))
            {
                return ranger.SendCommand(new Command($"node report interval {interval_sec}", 5000,
                        new EventHandler<CommandLineEventArgs>(NodeReportIntervalParser), null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetReportIntervalFactoryDefault()
        {
            return ranger.SendCommand(new Command("node report interval factory_reset", 5000,
                    new EventHandler<CommandLineEventArgs>(NodeReportIntervalParser), null));
        }

        /// <summary>
        /// Success requires a numeric interval once "sec" is stripped. A matching label followed by
        /// a non-number leaves the command unsuccessful.
        /// </summary>
        void NodeReportIntervalParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(':');
            if (temp.Length >= 2)
            {
                if (args.Line.Contains("Report Interval:"))
                {
                    try
                    {
                        this.ReportInterval_sec = uint.Parse(temp[1].Replace("sec","").Trim());
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// The interpolation writes the flags in decimal, while NodeFeatureFlagParser reads the
        /// device's echo as hexadecimal.
        /// </summary>
        public CommandStatus SetNodeFeaturesFlags(uint feature_flags)
        {
            return ranger.SendCommand(new Command($"node feature_flag {feature_flags}", 5000,
                        new EventHandler<CommandLineEventArgs>(NodeFeatureFlagParser), null));
        }

        public CommandStatus SetNodeFeaturesFlagsFactoryDefault()
        {
            return ranger.SendCommand(new Command($"node feature_flag factory_reset", 5000,
                        new EventHandler<CommandLineEventArgs>(NodeFeatureFlagParser), null));
        }

        /// <summary>
        /// Caches the echoed flags, and marks success only when they parse as hexadecimal.
        /// </summary>
        void NodeFeatureFlagParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(':');
            if (temp.Length >= 2)
            {
                if (args.Line.Contains("Node Features:"))
                {
                    try
                    {
                        this.NodeFeatureFlags = Convert.ToUInt32(temp[1].Trim(), 16);
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the node flags, decimal out and hexadecimal in, using the
        /// deva2 command.
        /// </summary>
        public CommandStatus SetDevA2FeaturesFlags(uint feature_flags)
        {
            return ranger.SendCommand(new Command($"deva2 feature_flag {feature_flags}", 5000,
                        new EventHandler<CommandLineEventArgs>(DevA2FeatureFlagParser), null));
        }

        public CommandStatus SetDevA2FeaturesFlagsFactoryDefault()
        {
            return ranger.SendCommand(new Command($"deva2 feature_flag factory_reset", 5000,
                        new EventHandler<CommandLineEventArgs>(DevA2FeatureFlagParser), null));
        }

        void DevA2FeatureFlagParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(':');
            if (temp.Length >= 2)
            {
                if (args.Line.Contains("DevA2 Features:"))
                {
                    try
                    {
                        this.DevA2FeatureFlags = Convert.ToUInt32(temp[1].Trim(), 16);
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// HART counterpart of the A2 flags. Its parser accepts only the "DevHART Features:" echo.
        /// </summary>
        public CommandStatus SetDevHARTFeaturesFlags(uint feature_flags)
        {
            return ranger.SendCommand(new Command($"devhart feature_flag {feature_flags}", 5000,
                        new EventHandler<CommandLineEventArgs>(DevHARTFeatureFlagParser), null));
        }

        public CommandStatus SetDevHARTFeaturesFlagsFactoryDefault()
        {
            return ranger.SendCommand(new Command($"devhart feature_flag factory_reset", 5000,
                        new EventHandler<CommandLineEventArgs>(DevHARTFeatureFlagParser), null));
        }

        void DevHARTFeatureFlagParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(':');
            if (temp.Length >= 2)
            {
                if (args.Line.Contains("DevHART Features:"))
                {
                    try
                    {
                        this.DevHARTFeatureFlags = Convert.ToUInt32(temp[1].Trim(), 16);
                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Only these four exact, case-sensitive names are sent. Anything else, including null or
        /// empty, returns InvalidArgument.
        /// </summary>
        public CommandStatus SetHWConfig(string hw_config)
        {
            if (!string.IsNullOrEmpty(hw_config))
            {
                if ((hw_config == "DCDC") || (hw_config == "DCDC-A2") || (hw_config == "DCDC-RS485") || (hw_config == "DCDC-RTD"))
                {
                    return ranger.SendCommand(new Command($"node hwconfig {hw_config}", 5000,
                            new EventHandler<CommandLineEventArgs>(NodeHWConfigParser), null));
                }
            }
            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Stores the echoed configuration on the shared Ranger and marks success.
        /// </summary>
        void NodeHWConfigParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(':');
            if (temp.Length >= 2)
            {
                if (args.Line.Contains("HW Config:"))
                {
                    this.ranger.HWConfig = temp[1].Trim();
                    args.Success = true;
                }
            }
        }
        #endregion
    }
}
