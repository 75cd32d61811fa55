/*
 * Manages a device's Modbus serial settings, register map and latest readings through a Ranger
 * object, by sending text commands and parsing the reply lines one at a time. Each setter checks
 * its argument, then hands ranger.SendCommand a Command built from a command string and one of the
 * private parsers. A parser matches reply lines by prefix, updates the cached property and sets
 * args.Success once the line it waits for arrives. RefreshMap and ReportShow put a new empty list
 * in place before sending, and their parsers append to it. ImportMap keeps the CSV in a field
 * until its parser sees the device prompt. Report lines that arrive without a request go through
 * ModbusReportParser, which updates Metrics in place and raises MetricReported.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Globalization;

namespace SFCore
{
    public class Modbus
    {
        /// <summary>
        /// Maximum device request delay (msec)
        /// </summary>
        public const int MAX_REQUEST_DELAY_MS = 5000;

        /// <summary>
        /// Maximum device response timeout (msec)
        /// </summary>
        public const int MAX_RESPONSE_TIMEOUT_MS = 5000;

        /// <summary>
        /// Default max number of Modbus map entries
        /// </summary>
        public const int DEFAULT_NUM_MODBUS_MAP_ENTRIES = 32;

        /// <summary>
        /// Min number of Modbus map entries
        /// </summary>
        public const int MIN_NUM_MODBUS_MAP_ENTRIES = 1;

        /// <summary>
        /// Max number of Modbus map entries
        /// </summary>
        public const int MAX_NUM_MODBUS_MAP_ENTRIES = 96;

        /// <summary>
        /// Maximum address name length
        /// </summary>
        public const int MAX_ADDRESS_NAME_LEN = 16;

        /// <summary>
        /// Maximum eng unit length
        /// </summary>
        public const int MAX_ENG_UNITS_LEN = 16;

        /// <summary>
        /// Inclusive bounds for a Modbus RTU slave address. MapEntry.Parse does not apply them: it
        /// accepts any ushort slave ID.
        /// </summary>
        public const ushort MIN_MODBUS_RTU_SLAVE_ID = 1;
        public const ushort MAX_MODBUS_RTU_SLAVE_ID = 247;

        /// <summary>
        /// The owning device. It carries every command through SendCommand, supplies the firmware
        /// version behind the Supports* checks, and supplies the hostname and subscription data
        /// used by MaxNumModbusMetrics. It is assigned only in the constructor.
        /// </summary>
        Ranger ranger;
        /// <summary>
        /// CSV text kept between ImportMap and the device prompt that ModbusMapImportParser
        /// answers. A later ImportMap call overwrites it, and it keeps its value after the import
        /// ends.
        /// </summary>
        string modbusMapToImport;

        /// <summary>
        /// Get mode (baud, parity, data, stop)
        /// </summary>
        public UART_MODE Mode { get; protected set; }

        /// <summary>
        /// Get mode (baud, parity, data, stop) as a string
        /// </summary>
        public string ModeString
        {
            get
            {
                // Goes through ModeToString, so a Mode value that is not defined in the enum reads
                // as "8N1".
                return ModeToString(Mode);
            }
        }

        /// <summary>
        /// Convert a mode to a string
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static string ModeToString(UART_MODE mode)
        {
            // Produces the same code the device uses in "modbus mode" commands and in "Modbus
            // Mode:" reply lines, so the result can go straight into a command. An undefined value
            // falls into the default case and gives "8N1".
            switch (mode)
            {
                case UART_MODE.MODE_8N1:
                default:
                    return "8N1";
                case UART_MODE.MODE_8N2:
                    return "8N2";
                case UART_MODE.MODE_8E1:
                    return "8E1";
                case UART_MODE.MODE_8E2:
                    return "8E2";
            }
        }

        /// <summary>
        /// Get device request delay (idle time between requests) (msec)
        /// </summary>
        public uint RequestDelay_ms { get; protected set; }

        /// <summary>
        /// Get register format (high/low word/byte ordering)
        /// </summary>
        public REGISTER_FORMAT RegisterFormat { get; protected set; }

        /// <summary>
        /// Get register format (high/low word/byte ordering) as a string
        /// </summary>
        public string RegisterFormatString
        {
            get
            {
                // Each long display name holds the short code in parentheses. SetFormat(string)
                // accepts this exact text as well as the bare code, so a displayed value can be
                // passed back unchanged. Undefined values display as ABCD.
                switch (RegisterFormat)
                {
                    case REGISTER_FORMAT.HIGHWORD_HIGHBYTE:
                    default:
                        return "High Word/High Byte (ABCD)";
                    case REGISTER_FORMAT.LOWWORD_HIGHBYTE:
                        return "Low Word/High Byte (CDAB)";
                    case REGISTER_FORMAT.HIGHWORD_LOWBYTE:
                        return "High Word/Low Byte (BADC)";
                    case REGISTER_FORMAT.LOWWORD_LOWBYTE:
                        return "Low Word/Low Byte (DCBA)";
                }
            }
        }

        /// <summary>
        /// Update register format name
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string RegisterFormatToString(REGISTER_FORMAT format)
        {
            // Short code used in the "modbus format" command and matched by ModbusFormatParser.
            // The letter order spells out the word and byte order that RegisterFormatString names;
            // undefined values give ABCD.
            switch (format)
            {
                case REGISTER_FORMAT.HIGHWORD_HIGHBYTE:
                default:
                    return "ABCD";
                case REGISTER_FORMAT.LOWWORD_HIGHBYTE:
                    return "CDAB";
                case REGISTER_FORMAT.HIGHWORD_LOWBYTE:
                    return "BADC";
                case REGISTER_FORMAT.LOWWORD_LOWBYTE:
                    return "DCBA";
            }
        }

        /// <summary>
        /// Get force write multiple setting
        /// </summary>
        public bool ForceWriteMultiple { get; protected set; }

        /// <summary>
        /// Get max number of Modbus metrics based on subscription.
        /// </summary>
        public uint MaxNumModbusMetrics
        {
            get
            {
                // If the MQTT object or its credentials use a custom hostname, the limit depends
                // only on the firmware: 96 entries with SupportsExpandedModbusMetrics, otherwise
                // 32. In every other case the edge node's subscription value is returned
                // unchanged, with no clamp to MAX_NUM_MODBUS_MAP_ENTRIES.
                if (ranger.MQTT.HostnameIsCustom || ranger.MQTT.Credentials.HostnameIsCustom)
                {
                    return (SupportsExpandedModbusMetrics) ? (uint)MAX_NUM_MODBUS_MAP_ENTRIES : (uint)DEFAULT_NUM_MODBUS_MAP_ENTRIES;
                }
                return ranger.EdgeNode.SubscriptionNumModbusMetrics;
            }
        }

        /// <summary>
        /// Get list of Modbus map entries
        /// </summary>
        public List<MapEntry> MapEntries { get; protected set; }

        /// <summary>
        /// Get list of Modbus metrics
        /// </summary>
        public List<Metric> Metrics { get; protected set; }

        /// <summary>
        /// Metric report event handler
        /// </summary>
        public event EventHandler<ModbusMetricEventArgs> MetricReported;

        /// <summary>
        /// Get passing map metric count (I.e. at least map entry Metric reads SUCCESS)
        /// </summary>
        public int PassingMetrics
        {
            get
            {
                // Counts map entries whose matching reading has status SUCCESS. For each entry
                // only the first Metric with the same OPC item path is checked, because of the
                // break, and an entry with no reading yet adds nothing. Example: entries 1.HR0 and
                // 1.HR1 with readings 1.HR0 SUCCESS and 1.HR1 TIMEOUT give 1. The cost is entries
                // × metrics comparisons, and opcItemPath is rebuilt as a string at every
                // comparison.
                int count = 0;
                foreach (MapEntry e in MapEntries)
                {
                    foreach (Metric m in Metrics)
                    {
                        if (e.opcItemPath == m.opcItemPath)
                        {
                            if (m.status == REQUEST_STATUS.SUCCESS)
                            {
                                count++;
                            }
                            break;
                        }
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Get total map metric count (I.e. min of MapEntry count, MaxNumModbusMetrics)
        /// </summary>
        public int TotalMetrics
        {
            get
            {
                // Entries above the metric limit are not counted. For example, 40 map entries with
                // a limit of 32 give 32.
                return Math.Min(MapEntries.Count, (int)MaxNumModbusMetrics);
            }
        }

        /// <summary>
        /// Get total map device count
        /// </summary>
        public int TotalDevices
        {
            get
            {
                // Counts each change of slave ID from one entry to the next, so the result depends
                // on entry order. IDs 1,1,2,2 give 2, while 1,2,1 give 3. A path whose first
                // segment is not a ushort is skipped and does not update prevDevice.
                int count = 0;
                ushort prevDevice = 0;
                foreach (MapEntry e in MapEntries)
                {
                    string[] splits = e.opcItemPath.Split('.');
                    ushort slaveId;
                    if ((splits.Length >= 2) && ushort.TryParse(splits[0], out slaveId))
                    {
                        if (slaveId != prevDevice)
                        {
                            count++;
                            prevDevice = slaveId;
                        }
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Is Modbus supported on device?
        /// </summary>
        public bool Supported
        {
            get
            {
                return (ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 7, 7)) >= 0);
            }
        }

        /// <summary>
        /// Does device firmware support bit position numbers?
        /// </summary>
        public bool SupportsBitPosition
        {
            get
            {
                return (ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 14, 59)) >= 0);
            }
        }

        /// <summary>
        /// Does device firmware support overlapping Modbus map entries?
        /// </summary>
        public bool SupportsOverlappingRegisters
        {
            get
            {
                return (ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 14, 60)) >= 0);
            }
        }

        /// <summary>
        /// Does device firmware support upto 96 Modbus map entries?
        /// </summary>
        public bool SupportsExpandedModbusMetrics
        {
            get
            {
                // A three-part version, 0.1.20. MaxNumModbusMetrics uses this check to choose 96
                // entries over 32 when the hostname is custom.
                return (ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 20)) >= 0);
            }
        }

        /// <summary>
        /// Does device firmware support force write multiple?
        /// </summary>
        public bool SupportsForceWriteMultiple
        {
            get
            {
                // Threshold 0.1.22.20. It controls SetForceWriteMultiple and its factory reset,
                // and it decides which reply line ModbusShowParser treats as the end of "modbus
                // show".
                return (ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 22, 20)) >= 0);
            }
        }

        /// <summary>
        /// Get baud rate
        /// </summary>
        public uint BaudRate { get; protected set; } = 9600;

        /// <summary>
        /// Get response timeout (msec)
        /// </summary>
        public uint ResponseTimeout_ms { get; protected set; } = 1000;

        /// <summary>
        /// Create a new Modbus object
        /// </summary>
        /// <param name="ranger"></param>
        public Modbus(Ranger ranger)
        {
            // The map list is created with capacity for the maximum entry count. Both lists start
            // empty, so the counting properties return 0 until RefreshMap, ReportShow or a report
            // notification fills them.
            this.ranger = ranger;
            MapEntries = new List<MapEntry>(MAX_NUM_MODBUS_MAP_ENTRIES);
            Metrics = new List<Metric>();
        }

        /// <summary>
        /// Request an update of Modbus settings.
        /// </summary>
        public CommandStatus Refresh()
        {
            // Sends "modbus show". ModbusShowParser sets BaudRate, Mode, RequestDelay_ms,
            // ResponseTimeout_ms, RegisterFormat and ForceWriteMultiple from the reply lines. The
            // CommandStatus returned is the one ranger.SendCommand gives back.
            Command command = new Command("modbus show", 5000, ModbusShowParser);
            return ranger.SendCommand(command);
        }

        void ModbusShowParser(object sender, CommandLineEventArgs args)
        {
            // Lines without a colon are ignored. Only the text between the first and second colon
            // is used as the value. Each branch picks its line by prefix. A number that fails to
            // parse is swallowed by the empty catch, so the earlier value stays in place. Unknown
            // mode or format text falls back to 8N1 or ABCD.
            string[] splits = args.Line.Split(':');
            if (splits.Length >= 2)
            {
                if (args.Line.StartsWith("Modbus Baud Rate:"))
                {
                    try
                    {
                        // Trim removes the space after the colon, so " 9600" parses as 9600. Text
                        // that is negative, non-numeric or above uint's range throws, and the
                        // exception is ignored.
                        BaudRate = uint.Parse(splits[1].Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("Modbus Mode:"))
                {
                    // Same mapping as ModbusModeParser. Any code other than the three explicit
                    // cases, including "8N1" itself, sets MODE_8N1.
                    switch (splits[1].Trim())
                    {
                        case "8N1":
                        default:
                            Mode = UART_MODE.MODE_8N1;
                            break;
                        case "8N2":
                            Mode = UART_MODE.MODE_8N2;
                            break;
                        case "8E1":
                            Mode = UART_MODE.MODE_8E1;
                            break;
                        case "8E2":
                            Mode = UART_MODE.MODE_8E2;
                            break;
                    }
                }
                else if (args.Line.StartsWith("Modbus Request Delay:"))
                {
                    try
                    {
                        // The "msec" unit is removed before parsing, so a value of " 50 msec"
                        // gives 50.
                        RequestDelay_ms = uint.Parse(splits[1].Replace("msec", "").Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("Modbus Response Timeout:"))
                {
                    try
                    {
                        ResponseTimeout_ms = uint.Parse(splits[1].Replace("msec", "").Trim());
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("Modbus Format:"))
                {
                    // Same mapping as ModbusFormatParser. Text other than CDAB, BADC or DCBA sets
                    // HIGHWORD_HIGHBYTE.
                    switch (splits[1].Trim())
                    {
                        case "ABCD":
                        default:
                            RegisterFormat = REGISTER_FORMAT.HIGHWORD_HIGHBYTE;
                            break;
                        case "CDAB":
                            RegisterFormat = REGISTER_FORMAT.LOWWORD_HIGHBYTE;
                            break;
                        case "BADC":
                            RegisterFormat = REGISTER_FORMAT.HIGHWORD_LOWBYTE;
                            break;
                        case "DCBA":
                            RegisterFormat = REGISTER_FORMAT.LOWWORD_LOWBYTE;
                            break;
                    }
                    // On firmware without the write-multiple setting, the Format line is the one
                    // that marks the show command complete. On newer firmware, Success is left for
                    // the "Modbus Write Multiple:" branch below.
                    if (!SupportsForceWriteMultiple)
                    {
                        args.Success = true;
                    }
                }
                else if (args.Line.StartsWith("Modbus Write Multiple:"))
                {
                    // Only the exact text "Enabled" after trimming gives true. Any other value,
                    // including "enabled" in lower case, counts as disabled.
                    ForceWriteMultiple = (splits[1].Trim() == "Enabled");
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Change Modbus UART baud
        /// </summary>
        /// <param name="baud_rate"></param>
        public CommandStatus SetBaudRate(uint baud_rate)
        {
            // Only this fixed list of rates is sent to the device. Any other value returns
            // InvalidArgument without a command being sent.
            switch (baud_rate)
            {
                case 1200:
                case 2400:
                case 4800:
                case 9600:
                case 14400:
                case 19200:
                case 28800:
                case 31250:
                case 38400:
                case 56000:
                case 57600:
                case 76800:
                case 115200:
                    // ModbusBaudParser stores the rate read from the "Modbus Baud Rate:" reply
                    // line rather than baud_rate. BaudRate therefore shows what the device
                    // reports.
                    return ranger.SendCommand(new Command("modbus baud " + baud_rate.ToString(), 5000, ModbusBaudParser));
                default:
                    return CommandStatus.InvalidArgument;
            }
        }

        /// <summary>
        /// Set factory defaults for this setting
        /// </summary>
        public CommandStatus SetBaudRateFactoryDefault()
        {
            // The factory reset uses the same parser, so BaudRate takes whatever rate the device
            // reports after the reset.
            return ranger.SendCommand(new Command("modbus baud factory_reset", 5000, ModbusBaudParser));
        }

        void ModbusBaudParser(object sender, CommandLineEventArgs args)
        {
            // Success is set only after the number parses. A malformed rate leaves both BaudRate
            // and Success unchanged.
            string[] splits = args.Line.Split(':');
            if ((splits.Length >= 2) && args.Line.StartsWith("Modbus Baud Rate:"))
            {
                try
                {
                    BaudRate = uint.Parse(splits[1].Trim());
                    args.Success = true;
                }
                catch { }
            }
        }

        /// <summary>
        /// Change Modbus UART mode
        /// </summary>
        /// <param name="mode_string"></param>
        public CommandStatus SetMode(string mode_string)
        {
            // Only the four exact upper-case codes are accepted; anything else returns
            // InvalidArgument before any command is sent. A valid code is turned into the enum and
            // back into text by ModeToString.
            UART_MODE mode;
            switch (mode_string)
            {
                case "8N1":
                    mode = UART_MODE.MODE_8N1;
                    break;
                case "8N2":
                    mode = UART_MODE.MODE_8N2;
                    break;
                case "8E1":
                    mode = UART_MODE.MODE_8E1;
                    break;
                case "8E2":
                    mode = UART_MODE.MODE_8E2;
                    break;
                default:
                    return CommandStatus.InvalidArgument;
            }
            return SetMode(mode);
        }

        /// <summary>
        /// Change Modbus UART mode
        /// </summary>
        /// <param name="mode"></param>
        public CommandStatus SetMode(UART_MODE mode)
        {
            
            // ModeToString maps any UART_MODE value, including an undefined cast, to one of the
            // four codes, so the command always carries a code the parsers recognise.
            return ranger.SendCommand(new Command("modbus mode " + ModeToString(mode), 5000, ModbusModeParser));
        }

        /// <summary>
        /// Set factory defaults for this setting
        /// </summary>
        public CommandStatus SetModeFactoryDefault()
        {
            return ranger.SendCommand(new Command("modbus mode factory_reset", 5000, ModbusModeParser));
        }

        void ModbusModeParser(object sender, CommandLineEventArgs args)
        {
            string[] splits = args.Line.Split(':');
            // Unlike the mode branch of ModbusShowParser, this parser sets Success for any "Modbus
            // Mode:" line. That includes a line with an unknown code, which leaves Mode at
            // MODE_8N1.
            if ((splits.Length >= 2) && args.Line.StartsWith("Modbus Mode:"))
            {
                switch (splits[1].Trim())
                {
                    case "8N1":
                    default:
                        Mode = UART_MODE.MODE_8N1;                        break;
                    case "8N2":
                        Mode = UART_MODE.MODE_8N2;
                        break;
                    case "8E1":
                        Mode = UART_MODE.MODE_8E1;
                        break;
                    case "8E2":
                        Mode = UART_MODE.MODE_8E2;
                        break;
                }
                args.Success = true;
            }
        }

        /// <summary>
        /// Change Modbus request delay
        /// </summary>
        /// <param name="request_delay_ms">Request delay (msec)</param>
        public CommandStatus SetRequestDelay(uint request_delay_ms)
        {
            // A uint cannot be negative, so the accepted range is 0 to MAX_REQUEST_DELAY_MS
            // inclusive. For example, 5000 is sent and 5001 returns InvalidArgument.
            if (request_delay_ms <= MAX_REQUEST_DELAY_MS)
            {
                return ranger.SendCommand(new Command("modbus delay " + request_delay_ms.ToString(), 5000, ModbusDelayParser));
            }
            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Set factory defaults for this setting
        /// </summary>
        public CommandStatus SetRequestDelayFactoryDefault()
        {
            return ranger.SendCommand(new Command("modbus delay factory_reset", 5000, ModbusDelayParser));
        }

        void ModbusDelayParser(object sender, CommandLineEventArgs args)
        {
            string[] splits = args.Line.Split(':');
            // Parses the same way as the request-delay branch of ModbusShowParser. Success is set
            // only once the number parses.
            if ((splits.Length >= 2) && args.Line.StartsWith("Modbus Request Delay:"))
            {
                try
                {
                    RequestDelay_ms = uint.Parse(splits[1].Replace("msec", "").Trim());
                    args.Success = true;
                }
                catch { }
            }
        }

        /// <summary>
        /// Change Modbus response timeout
        /// NOTE: 0 changes back to factory default (0 is not a valid value)
        /// </summary>
        /// <param name="response_timeout_ms">Response timeout (msec)</param>
        public CommandStatus SetResponseTimeout(uint response_timeout_ms)
        {
            // Zero is sent as the factory-reset command rather than as a value. Explicit timeouts
            // therefore run from 1 to MAX_RESPONSE_TIMEOUT_MS, and anything larger returns
            // InvalidArgument.
            if (response_timeout_ms == 0)
            {
                return SetResponseTimeoutFactoryDefault();
            }
            else if (response_timeout_ms <= MAX_RESPONSE_TIMEOUT_MS)
            {
                return ranger.SendCommand(new Command("modbus timeout " + response_timeout_ms.ToString(), 5000, ModbusTimeoutParser));
            }
            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Set factory defaults for this setting
        /// </summary>
        public CommandStatus SetResponseTimeoutFactoryDefault()
        {
            // Shares ModbusTimeoutParser with SetResponseTimeout, so ResponseTimeout_ms takes the
            // default value that the device reports.
            return ranger.SendCommand(new Command("modbus timeout factory_reset", 5000, ModbusTimeoutParser));
        }

        void ModbusTimeoutParser(object sender, CommandLineEventArgs args)
        {
            string[] splits = args.Line.Split(':');
            if ((splits.Length >= 2) && args.Line.StartsWith("Modbus Response Timeout:"))
            {
                try
                {
                    // The "msec" unit is removed before parsing, as it is for the request delay.
                    // Success is set only once the number parses.
                    ResponseTimeout_ms = uint.Parse(splits[1].Replace("msec", "").Trim());
                    args.Success = true;
                }
                catch { }
            }
        }

        /// <summary>
        /// Change Modbus register format
        /// </summary>
        /// <param name="format_string"></param>
        public CommandStatus SetFormat(string format_string)
        {
            REGISTER_FORMAT format;
            // Accepts either the short code or the exact long name from RegisterFormatString. Any
            // other text, including lower-case codes, returns InvalidArgument before any command
            // is sent.
            switch (format_string)
            {
                case "ABCD":
                case "High Word/High Byte (ABCD)":
                    format = REGISTER_FORMAT.HIGHWORD_HIGHBYTE;
                    break;
                case "CDAB":
                case "Low Word/High Byte (CDAB)":
                    format = REGISTER_FORMAT.LOWWORD_HIGHBYTE;
                    break;
                case "BADC":
                case "High Word/Low Byte (BADC)":
                    format = REGISTER_FORMAT.HIGHWORD_LOWBYTE;
                    break;
                case "DCBA":
                case "Low Word/Low Byte (DCBA)":
                    format = REGISTER_FORMAT.LOWWORD_LOWBYTE;
                    break;
                default:
                    return CommandStatus.InvalidArgument;
            }
            return SetFormat(format);
        }

        /// <summary>
        /// Change Modbus register format
        /// </summary>
        /// <param name="format"></param>
        public CommandStatus SetFormat(REGISTER_FORMAT format)
        {
            // Only the short code goes into the command. RegisterFormatToString turns an undefined
            // enum value into ABCD.
            return ranger.SendCommand(new Command("modbus format " + RegisterFormatToString(format), 5000, ModbusFormatParser));
        }

        /// <summary>
        /// Set factory defaults for this setting
        /// </summary>
        public CommandStatus SetFormatFactoryDefault()
        {
            return ranger.SendCommand(new Command("modbus format factory_reset", 5000, ModbusFormatParser));
        }

        void ModbusFormatParser(object sender, CommandLineEventArgs args)
        {
            string[] splits = args.Line.Split(':');
            // Success is set for any "Modbus Format:" line. An unknown code is stored as
            // HIGHWORD_HIGHBYTE.
            if ((splits.Length >= 2) && args.Line.StartsWith("Modbus Format:"))
            {
                switch (splits[1].Trim())
                {
                    case "ABCD":
                    default:
                        RegisterFormat = REGISTER_FORMAT.HIGHWORD_HIGHBYTE;
                        break;
                    case "CDAB":
                        RegisterFormat = REGISTER_FORMAT.LOWWORD_HIGHBYTE;
                        break;
                    case "BADC":
                        RegisterFormat = REGISTER_FORMAT.HIGHWORD_LOWBYTE;
                        break;
                    case "DCBA":
                        RegisterFormat = REGISTER_FORMAT.LOWWORD_LOWBYTE;
                        break;
                }
                args.Success = true;
            }
        }

        /// <summary>
        /// Change Modbus force write multiple setting
        /// </summary>
        /// <param name="enabled"></param>
        /// <returns>NotSupported, if not supported by firmware</returns>
        public CommandStatus SetForceWriteMultiple(bool enabled)
        {
            // Older firmware gets NotSupported without a command being sent, and
            // ForceWriteMultiple keeps its last value.
            if (SupportsForceWriteMultiple)
            {
                return ranger.SendCommand(new Command("modbus write_multiple " + (enabled ? "enable" : "disable"), 5000, ModbusWriteMultipleParser));
            }
            return CommandStatus.NotSupported;
        }

        /// <summary>
        /// Set factory defaults for this setting
        /// </summary>
        public CommandStatus SetForceWriteMultipleFactoryDefault()
        {
            // Uses the same firmware check as SetForceWriteMultiple, so the reset also returns
            // NotSupported on older firmware.
            if (SupportsForceWriteMultiple)
            {
                return ranger.SendCommand(new Command("modbus write_multiple factory_reset", 5000, ModbusWriteMultipleParser));
            }
            return CommandStatus.NotSupported;
        }

        void ModbusWriteMultipleParser(object sender, CommandLineEventArgs args)
        {
            string[] splits = args.Line.Split(':');
            if ((splits.Length >= 2) && args.Line.StartsWith("Modbus Write Multiple:"))
            {
                // Only the exact text "Enabled" after trimming gives true. The parser sets Success
                // on the first matching line.
                ForceWriteMultiple = (splits[1].Trim() == "Enabled");
                args.Success = true;
            }
        }

        /// <summary>
        /// Receive a list of Modbus Map entries
        /// </summary>
        public CommandStatus RefreshMap()
        {
            // The new list goes in place before sending, so ModbusMapShowParser appends to an
            // empty list. A reference to the old list held elsewhere keeps the old entries. If the
            // command ends early, MapEntries holds only the rows parsed up to that point.
            MapEntries = new List<MapEntry>(MAX_NUM_MODBUS_MAP_ENTRIES);
            return ranger.SendCommand(new Command("modbus map show", 5000, ModbusMapShowParser));
        }

        void ModbusMapShowParser(object sender, CommandLineEventArgs args)
        {
            // A line that has a colon and starts with "Entry" is a map row, and the text after its
            // first colon is the CSV given to MapEntry.Parse. The end-marker test sits in the else
            // branch, so it runs only on lines that have no colon.
            string[] splits = args.Line.Split(':');
            if (splits.Length >= 2)
            {
                if (args.Line.StartsWith("Entry"))
                {
                    try
                    {
                        MapEntry newEntry = new MapEntry();
                        // Parse fills in fields only when it succeeds, so a rejected row is
                        // dropped and never reaches the list. Exceptions are also swallowed. Rows
                        // are not checked for duplicates, and the entry count is not limited here.
                        if (newEntry.Parse(args.Line.Substring(args.Line.IndexOf(':') + 1)))
                        {
                            MapEntries.Add(newEntry);
                        }
                    }
                    catch { }
                }
            }
            else if (args.Line.StartsWith("End of Modbus Map Entries"))
            {
                // This end marker is the only line that sets Success for the map listing.
                args.Success = true;
            }
        }

        /// <summary>
        /// Send Modbus map entries csv file
        /// </summary>
        /// <param name="map_csv">CSV format Modbus Map file</param>
        public CommandStatus ImportMap(string map_csv)
        {
            // A null or empty CSV returns InvalidArgument. Otherwise the text is stored for
            // ModbusMapImportParser, which sends it once the device asks for the file.
            if (!string.IsNullOrEmpty(map_csv))
            {
                modbusMapToImport = map_csv;
                return ranger.SendCommand(new Command("modbus map import", 5000, ModbusMapImportParser));
            }
            return CommandStatus.InvalidArgument;
        }

        void ModbusMapImportParser(object sender, CommandLineEventArgs args)
        {
            // When the file prompt appears, the stored CSV is handed back through ContinueText
            // with Continue set. If nothing is stored, U+0004 is sent instead; this is the Ctrl-D
            // that the prompt names as abort.
            if (args.Line.StartsWith("Send Modbus Map CSV file (^D to abort)"))
            {
                if (!string.IsNullOrEmpty(modbusMapToImport))
                {
                    // Send pending import map
                    args.ContinueText = modbusMapToImport;
                }
                else
                {
                    // No input, abort import
                    args.ContinueText = "\u0004";
                }
                args.Continue = true;
            }
            else if ((args.Line.StartsWith("Imported") && args.Line.Contains("Modbus Map entries from CSV")) ||
                     (args.Line.StartsWith("Aborted loading Modbus Map CSV!") || (args.Line.StartsWith("Failed importing Modbus Map entries from CSV"))))
            {
                // Success here means the import has finished, not that it worked. Exception is
                // true for the aborted and failed replies and false only for an "Imported ...
                // Modbus Map entries from CSV" line. MapEntries is not updated, so RefreshMap is
                // needed to see the imported rows.
                args.Success = true;
                args.Exception = !args.Line.StartsWith("Imported");
            }
        }

        /// <summary>
        /// Clear Modbus map entries
        /// </summary>
        public CommandStatus ClearMap()
        {
            return ranger.SendCommand(new Command("modbus map clear", 5000, ModbusMapClearParser));
        }

        void ModbusMapClearParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.StartsWith("Cleared Modbus Map"))
            {
                // Only this line sets Success. The local MapEntries list keeps its old contents
                // until RefreshMap runs.
                args.Success = true;
            }
        }

        /// <summary>
        /// Receive a list of latest Modbus metrics
        /// </summary>
        public CommandStatus ReportShow()
        {
            // Starts a fresh list, and ModbusReportShowParser appends one Metric per "path=value"
            // line. A path that appears twice is kept twice here, unlike in ModbusReportParser.
            Metrics = new List<Metric>();
            return ranger.SendCommand(new Command("modbus report show", 5000, ModbusReportShowParser));
        }

        void ModbusReportShowParser(object sender, CommandLineEventArgs args)
        {
            // RemoveEmptyEntries drops empty pieces, so "1.HR0=" gives a single piece and is
            // skipped. A line with several '=' uses only the first two pieces. The end marker is
            // checked only on lines that do not split into two or more pieces.
            string[] splits = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
            if (splits.Length >= 2)
            {
                // Create new Metric
                Metric newMetric = new Metric();
                newMetric.opcItemPath = splits[0].Trim();
                // A value containing "error" or "exception" carries a status number. The word is
                // removed and the rest is parsed, so "error 128" gives status 128 (TIMEOUT) and
                // value "Timed Out". The number is cast straight to REQUEST_STATUS, so a code with
                // no enum member shows "Unknown".
                if (splits[1].Contains("error"))
                {
                    int temp;
                    int.TryParse(splits[1].Replace("error", ""), out temp);
                    newMetric.status = (REQUEST_STATUS)temp;
                    newMetric.value = newMetric.statusString;
                }
                else if (splits[1].Contains("exception"))
                {
                    int temp;
                    int.TryParse(splits[1].Replace("exception", ""), out temp);
                    newMetric.status = (REQUEST_STATUS)temp;
                    newMetric.value = newMetric.statusString;
                }
                else
                {
                    // Any other value is treated as a successful reading. The trimmed text is
                    // kept, then replaced by a double round-trip if it parses in the invariant
                    // culture. For example, "1.50" becomes "1.5". ToString() uses the current
                    // culture, so a comma-decimal culture gives "1,5". Non-numeric text is kept as
                    // sent.
                    newMetric.status = REQUEST_STATUS.SUCCESS;
                    newMetric.value = splits[1].Trim();
                    try
                    {
                        newMetric.value = double.Parse(splits[1].Trim(), CultureInfo.InvariantCulture).ToString();
                    }
                    catch { }
                }

                // Add metric
                Metrics.Add(newMetric);
            }
            else if (args.Line.Contains("End of Reported Modbus Metrics"))
            {
                // The end marker sets Success. Metrics then holds every reading from this response
                // in the order it arrived.
                args.Success = true;
            }
        }

        /// <summary>
        /// Parse metric data from notification
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        internal void ModbusReportParser(object sender, CommandLineEventArgs args)
        {
            string[] splits = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
            // Either start marker empties Metrics, so readings from the previous cycle are dropped
            // before the new ones arrive. Only lines that split into exactly two '='-separated
            // pieces and contain "tp_modbus:" become readings.
            if (args.Line.Contains("tp_sensor: Running Device1 Report...") || args.Line.Contains("tp_sensor: Sampling Sensor"))
            {
                // Start of Modbus check
                Metrics = new List<Metric>();
            }
            else if ((splits.Length == 2) && (args.Line.Contains("tp_modbus:")))
            {

                // Create new Metric
                Metric newMetric = new Metric();
                // The path is the text between "tp_modbus:" and the '=', trimmed. For example,
                // "tp_modbus: 1.HR0 = 42" gives path "1.HR0" and value "42".
                newMetric.opcItemPath = splits[0].Substring(splits[0].IndexOf("tp_modbus:")).Replace("tp_modbus:", "").Trim();
                // Error, exception and numeric values are decoded exactly as in
                // ModbusReportShowParser, including the current-culture formatting of the double.
                if (splits[1].Contains("error"))
                {
                    int temp;
                    int.TryParse(splits[1].Replace("error", ""), out temp);
                    newMetric.status = (REQUEST_STATUS)temp;
                    newMetric.value = newMetric.statusString;
                }
                else if (splits[1].Contains("exception"))
                {
                    int temp;
                    int.TryParse(splits[1].Replace("exception", ""), out temp);
                    newMetric.status = (REQUEST_STATUS)temp;
                    newMetric.value = newMetric.statusString;
                }
                else
                {
                    newMetric.status = REQUEST_STATUS.SUCCESS;
                    newMetric.value = splits[1].Trim();
                    try
                    {
                        newMetric.value = double.Parse(splits[1].Trim(), CultureInfo.InvariantCulture).ToString();
                    }
                    catch { }
                }

                // Remove older versions of Metric (for same OPC item path)
                Metric existing = Metrics.Find(i => i.opcItemPath == newMetric.opcItemPath);
                if (existing != null)
                {
                    Metrics[Metrics.IndexOf(existing)] = newMetric;
                }
                else
                {
                    Metrics.Add(newMetric);
                }

                // Notify event?
                MetricReported?.Invoke(this, new ModbusMetricEventArgs(newMetric));
            }
        }

        /// <summary>
        /// Modbus Map Entry
        /// </summary>
        public class MapEntry
        {
            /// <summary>
            /// Datatypes
            /// </summary>
            public enum DATATYPE : int
            {
                /// <summary>
                /// Members up to BCD32 describe how a register value is encoded. BITPOS0 to
                /// BITPOS15 are consecutive, so the bit number is Datatype minus BITPOS0. Parse,
                /// opcItemPath and Overlaps all rely on that arithmetic and on the BITPOS members
                /// coming last.
                /// </summary>
                SINT16 = 0,
                UINT16,
                SINT32,
                UINT32,
                SINT64,
                UINT64,
                FLOAT,
                DOUBLE,
                BCD16,
                BCD32,
                BITPOS0,
                BITPOS1,
                BITPOS2,
                BITPOS3,
                BITPOS4,
                BITPOS5,
                BITPOS6,
                BITPOS7,
                BITPOS8,
                BITPOS9,
                BITPOS10,
                BITPOS11,
                BITPOS12,
                BITPOS13,
                BITPOS14,
                BITPOS15,
            }

            /// <summary>
            /// Register types
            /// </summary>
            public enum REGISTER_TYPE : int
            {
                /// <summary>
                /// Coils and discrete inputs are single bits with no data type. Input and holding
                /// registers carry a DATATYPE, which Size, DatatypeString and opcItemPath each
                /// check.
                /// </summary>
                COIL = 0,
                DISCRETE,
                INPUT,
                HOLDING,
            }

            /// <summary>
            /// Modbus slave ID
            /// </summary>
            public ushort SlaveID;

            /// <summary>
            /// Modbus register type
            /// </summary>
            public REGISTER_TYPE RegisterType;

            /// <summary>
            /// Modbus data type
            /// </summary>
            public DATATYPE Datatype;

            /// <summary>
            /// Modbus address
            /// </summary>
            public ushort BaseAddress;

            /// <summary>
            /// Modbus address writeable?
            /// </summary>
            public bool writeable;

            /// <summary>
            /// Get the register type string
            /// </summary>
            public string RegisterTypeString
            {
                get
                {
                    // The numbers in parentheses are the standard Modbus read function codes. An
                    // undefined value displays as a holding register.
                    switch (RegisterType)
                    {
                        case REGISTER_TYPE.COIL:
                            return "Coil (01)";
                        case REGISTER_TYPE.DISCRETE:
                            return "Discrete Input (02)";
                        case REGISTER_TYPE.INPUT:
                            return "Input Register (04)";
                        case REGISTER_TYPE.HOLDING:
                        default:
                            return "Holding Register (03)";
                    }
                }
            }

            /// <summary>
            /// Get the data type string
            /// </summary>
            public string DatatypeString
            {
                get
                {
                    // Bit-sized register types have no data type, so an empty string is returned
                    // whatever Datatype holds.
                    if ((RegisterType == REGISTER_TYPE.COIL) || (RegisterType == REGISTER_TYPE.DISCRETE))
                    {
                        return "";
                    }
                    switch (Datatype)
                    {
                        case DATATYPE.SINT16:
                        default:
                            return "INT16";
                        case DATATYPE.UINT16:
                            return "UINT16";
                        case DATATYPE.SINT32:
                            return "INT32";
                        case DATATYPE.UINT32:
                            return "UINT32";
                        case DATATYPE.SINT64:
                            return "INT64";
                        case DATATYPE.UINT64:
                            return "UINT64";
                        case DATATYPE.FLOAT:
                            return "FLOAT";
                        case DATATYPE.DOUBLE:
                            return "DOUBLE";
                        case DATATYPE.BCD16:
                            return "BCD";
                        case DATATYPE.BCD32:
                            return "BCD32";
                        case DATATYPE.BITPOS0:
                            return "Bit Pos 0";
                        case DATATYPE.BITPOS1:
                            return "Bit Pos 1";
                        case DATATYPE.BITPOS2:
                            return "Bit Pos 2";
                        case DATATYPE.BITPOS3:
                            return "Bit Pos 3";
                        case DATATYPE.BITPOS4:
                            return "Bit Pos 4";
                        case DATATYPE.BITPOS5:
                            return "Bit Pos 5";
                        case DATATYPE.BITPOS6:
                            return "Bit Pos 6";
                        case DATATYPE.BITPOS7:
                            return "Bit Pos 7";
                        case DATATYPE.BITPOS8:
                            return "Bit Pos 8";
                        case DATATYPE.BITPOS9:
                            return "Bit Pos 9";
                        case DATATYPE.BITPOS10:
                            return "Bit Pos 10";
                        case DATATYPE.BITPOS11:
                            return "Bit Pos 11";
                        case DATATYPE.BITPOS12:
                            return "Bit Pos 12";
                        case DATATYPE.BITPOS13:
                            return "Bit Pos 13";
                        case DATATYPE.BITPOS14:
                            return "Bit Pos 14";
                        case DATATYPE.BITPOS15:
                            return "Bit Pos 15";
                    }
                }
            }

            /// <summary>
            /// Get the data type string
            /// </summary>
            public string SparkplugDatatypeString
            {
                get
                {
                    // Sparkplug type names. Coils, discrete inputs and bit positions are BOOLEAN,
                    // BCD values become unsigned integers of the same width, and undefined values
                    // fall back to INT16.
                    if ((RegisterType == REGISTER_TYPE.COIL) || (RegisterType == REGISTER_TYPE.DISCRETE))
                    {
                        return "BOOLEAN";
                    }
                    switch (Datatype)
                    {
                        case DATATYPE.SINT16:
                        default:
                            return "INT16";
                        case DATATYPE.UINT16:
                            return "UINT16";
                        case DATATYPE.SINT32:
                            return "INT32";
                        case DATATYPE.UINT32:
                            return "UINT32";
                        case DATATYPE.SINT64:
                            return "INT64";
                        case DATATYPE.UINT64:
                            return "UINT64";
                        case DATATYPE.FLOAT:
                            return "FLOAT";
                        case DATATYPE.DOUBLE:
                            return "DOUBLE";
                        case DATATYPE.BCD16:
                            return "UINT16";
                        case DATATYPE.BCD32:
                            return "UINT32";
                        case DATATYPE.BITPOS0:
                        case DATATYPE.BITPOS1:
                        case DATATYPE.BITPOS2:
                        case DATATYPE.BITPOS3:
                        case DATATYPE.BITPOS4:
                        case DATATYPE.BITPOS5:
                        case DATATYPE.BITPOS6:
                        case DATATYPE.BITPOS7:
                        case DATATYPE.BITPOS8:
                        case DATATYPE.BITPOS9:
                        case DATATYPE.BITPOS10:
                        case DATATYPE.BITPOS11:
                        case DATATYPE.BITPOS12:
                        case DATATYPE.BITPOS13:
                        case DATATYPE.BITPOS14:
                        case DATATYPE.BITPOS15:
                            return "BOOLEAN";
                    }
                }
            }

            /// <summary>
            /// Get the size of this datatype in terms of Modbus register read count
            /// </summary>
            public int Size {
                get {
                    // Gives the number of 16-bit registers an entry covers. Coils and discrete
                    // inputs count as 1, 32-bit types and FLOAT as 2, and 64-bit types and DOUBLE
                    // as 4. Bit positions reach the default case and count as 1. Overlaps uses
                    // this value as the length of an entry's address range.
                    if ((RegisterType == REGISTER_TYPE.COIL) || (RegisterType == REGISTER_TYPE.DISCRETE))
                    {
                        return 1;
                    }
                    switch (Datatype)
                    {
                        case DATATYPE.SINT16:
                        case DATATYPE.UINT16:
                        case DATATYPE.BCD16:
                        default:
                            return 1;
                        case DATATYPE.SINT32:
                        case DATATYPE.UINT32:
                        case DATATYPE.FLOAT:
                        case DATATYPE.BCD32:
                            return 2;
                        case DATATYPE.SINT64:
                        case DATATYPE.UINT64:
                        case DATATYPE.DOUBLE:
                            return 4;
                    }
                }
            }

            /// <summary>
            /// Address name string
            /// </summary>
            public string Name = string.Empty;

            /// <summary>
            /// Eng unit string
            /// </summary>
            public string engUnit = string.Empty;

            /// <summary>
            /// Get the OPC item path for this map entry
            /// </summary>
            public string opcItemPath
            {
                get
                {
                    // Builds the path text that Parse accepts: slave ID, '.', register code, a
                    // data type code for IR or HR, the address, then ".bit" for a bit position.
                    // Examples: slave 5, HOLDING, UINT32 at 200 gives "5.HRUI200"; slave 1, INPUT,
                    // BITPOS12 at 7 gives "1.IR7.12"; slave 3, coil 17 gives "3.C17". Metrics are
                    // matched to entries by comparing this string.
                    string item = SlaveID.ToString() + ".";
                    switch (RegisterType)
                    {
                        case REGISTER_TYPE.COIL:
                            item += "C";
                            break;
                        case REGISTER_TYPE.DISCRETE:
                            item += "DI";
                            break;
                        case REGISTER_TYPE.INPUT:
                            item += "IR";
                            break;
                        case REGISTER_TYPE.HOLDING:
                        default:
                            item += "HR";
                            break;
                    }
                    if ((RegisterType == REGISTER_TYPE.HOLDING) || (RegisterType == REGISTER_TYPE.INPUT))
                    {
                        // INT16 and bit positions add no code, which is also what Parse expects
                        // when it finds no code. Coils and discrete inputs never get a data type
                        // code, even if Datatype is set.
                        switch (Datatype)
                        {
                            default:
                                break;
                            case DATATYPE.UINT16:
                                item += "US";
                                break;
                            case DATATYPE.SINT32:
                                item += "I";
                                break;
                            case DATATYPE.UINT32:
                                item += "UI";
                                break;
                            case DATATYPE.SINT64:
                                item += "I_64";
                                break;
                            case DATATYPE.UINT64:
                                item += "UI_64";
                                break;
                            case DATATYPE.FLOAT:
                                item += "F";
                                break;
                            case DATATYPE.DOUBLE:
                                item += "D";
                                break;
                            case DATATYPE.BCD16:
                                item += "BCD";
                                break;
                            case DATATYPE.BCD32:
                                item += "BCD32";
                                break;
                        }
                    }
                    item += BaseAddress.ToString();
                    if ((Datatype >= DATATYPE.BITPOS0) && (Datatype <= DATATYPE.BITPOS15))
                    {
                        item += "." + ((int)Datatype - (int)DATATYPE.BITPOS0).ToString();
                    }
                    return item;
                }
            }

            /// <summary>
            /// Parse text for Modbus Map Entry
            /// </summary>
            /// <param name="entry">String of csv fields: Modbus address, description, eng unit, read write</param>
            public bool Parse(string entry)
            {
                ushort slave;
                REGISTER_TYPE type;
                DATATYPE format = DATATYPE.SINT16;
                ushort reg;
                byte bitpos;
                bool ok = false;

                // Splits on plain commas with no quoting and no trimming. The name and unit
                // therefore cannot contain commas, and they keep any surrounding spaces. Fields
                // after the fourth are ignored. Fields are assigned only at the end, so a false
                // return leaves the entry unchanged.
                string[] splits = entry.Split(',');
                if (splits.Length >= 4)
                {
                    // Parse OPC item path
                    string[] tags = splits[0].Split('.');
                    // The path needs at least a slave part and a register part. A slave part that
                    // is not a ushort returns false at once.
                    if (tags.Length >= 2)
                    {
                        if (!ushort.TryParse(tags[0], out slave))
                        {
                            return false;
                        }
                            
                        // Parse register type
                        if (tags[1].StartsWith("C"))
                        {
                            type = REGISTER_TYPE.COIL;
                            tags[1] = tags[1].Replace("C", "");
                        }
                        else if (tags[1].StartsWith("DI"))
                        {
                            type = REGISTER_TYPE.DISCRETE;
                            tags[1] = tags[1].Replace("DI", "");
                        }
                        else if (tags[1].StartsWith("HR"))
                        {
                            type = REGISTER_TYPE.HOLDING;
                            tags[1] = tags[1].Replace("HR", "");
                        }
                        else if (tags[1].StartsWith("IR"))
                        {
                            type = REGISTER_TYPE.INPUT;
                            tags[1] = tags[1].Replace("IR", "");
                        }
                        else
                        {
                            return false;
                        }

                        // Parse data type
                        if ((type == REGISTER_TYPE.HOLDING) || (type == REGISTER_TYPE.INPUT))
                        {
                            if (tags[1].StartsWith("BCD32"))
                            {
                                format = DATATYPE.BCD32;
                                tags[1] = tags[1].Replace("BCD32", "");
                            }
                            else if (tags[1].StartsWith("BCD"))
                            {
                                format = DATATYPE.BCD16;
                                tags[1] = tags[1].Replace("BCD", "");
                            }
                            else if (tags[1].StartsWith("D"))
                            {
                                format = DATATYPE.DOUBLE;
                                tags[1] = tags[1].Replace("D", "");
                            }
                            else if (tags[1].StartsWith("F"))
                            {
                                format = DATATYPE.FLOAT;
                                tags[1] = tags[1].Replace("F", "");
                            }
                            else if (tags[1].StartsWith("UI_64"))
                            {
                                format = DATATYPE.UINT64;
                                tags[1] = tags[1].Replace("UI_64", "");
                            }
                            else if (tags[1].StartsWith("I_64"))
                            {
                                format = DATATYPE.SINT64;
                                tags[1] = tags[1].Replace("I_64", "");
                            }
                            else if (tags[1].StartsWith("UI"))
                            {
                                format = DATATYPE.UINT32;
                                tags[1] = tags[1].Replace("UI", "");
                            }
                            else if (tags[1].StartsWith("I"))
                            {
                                format = DATATYPE.SINT32;
                                tags[1] = tags[1].Replace("I", "");
                            }
                            else if (tags[1].StartsWith("US"))
                            {
                                format = DATATYPE.UINT16;
                                tags[1] = tags[1].Replace("US", "");
                            }
                            else
                            {
                                format = DATATYPE.SINT16;
                            }
                        }


                        // Parse base address
                        if (!ushort.TryParse(tags[1], out reg))
                        {
                            return false;
                        }

                        // Parse bit position
                        if (tags.Length >= 3)
                        {
                            if ((type != REGISTER_TYPE.HOLDING && type != REGISTER_TYPE.INPUT) ||
                                (format != DATATYPE.SINT16) ||                     
                                (!byte.TryParse(tags[2], out bitpos)) ||
                                (bitpos > 15))
                                return false;
                            // Bit n maps to BITPOS0 + n, which works because the BITPOS members
                            // are consecutive.
                            format = (DATATYPE)bitpos + (int)DATATYPE.BITPOS0;
                        }
                        SlaveID = slave;
                        RegisterType = type;
                        Datatype = format;
                        BaseAddress = reg;
                        Name = splits[1];
                        engUnit = splits[2];
                        // Name and unit are stored exactly as given. The entry is writeable only
                        // when the fourth field is exactly "Read_Write".
                        writeable = splits[3] == "Read_Write";
                        ok = true;
                    }
                }
                return ok;
            }

            public override bool Equals(object obj)
            {
                // Two entries are equal when slave, register type, data type and base address
                // match. Name, engUnit and writeable are ignored, so a renamed row still equals
                // its earlier version. Objects of different runtime types are never equal.
                if (obj == null || GetType() != obj.GetType())
                {
                    return false;
                }
                else
                {
                    MapEntry entry = (MapEntry)obj;
                    return
                        SlaveID == entry.SlaveID &&
                        RegisterType == entry.RegisterType &&
                        Datatype == entry.Datatype &&
                        BaseAddress == entry.BaseAddress;
                }
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Does map entry overlap this entry?
            /// </summary>
            /// <param name="entry"></param>
            public bool Overlaps(MapEntry entry)
            {
                // Only whole-register entries on the same slave and register type can overlap, so
                // bit-position entries never do. The two tests cover this entry starting inside
                // the other, or starting before it and running into it. For example, FLOAT at 10
                // (registers 10 and 11) overlaps INT16 at 11 but not INT16 at 12. The sums are
                // computed as int, so addresses near 65535 do not wrap.
                if ((SlaveID == entry.SlaveID) &&
                    (RegisterType == entry.RegisterType) &&
                    (Datatype < DATATYPE.BITPOS0) &&
                    (entry.Datatype < DATATYPE.BITPOS0))
                {
                    return (((BaseAddress >= entry.BaseAddress) && (BaseAddress < entry.BaseAddress + entry.Size)) ||
                        ((BaseAddress < entry.BaseAddress) && (BaseAddress + Size > entry.BaseAddress)));
                }
                return false;
            }
        }

        /// <summary>
        /// Modbus Report of latest raw data
        /// </summary>
        public class Metric
        {
            /// <summary>
            /// Get the OPC item path for this data point (device.datasource.register)
            /// </summary>
            public string opcItemPath { get; protected internal set; }

            /// <summary>
            /// Get the Modbus status for this data point
            /// </summary>
            public REQUEST_STATUS status { get; protected internal set; }

            /// <summary>
            /// Get the Modbus status for this data point, as a string
            /// </summary>
            public string statusString
            {
                get
                {
                    // The parsers copy this text into value for failed readings, so value then
                    // reads, for example, "Timed Out" instead of a number. A status with no case
                    // here, including a number cast from report text that has no enum member,
                    // shows "Unknown".
                    switch (status)
                    {
                        case REQUEST_STATUS.SUCCESS:
                            return "Successful";
                        case REQUEST_STATUS.EXCEPTION_ILLEGAL_FUNCTION:
                            return "Illegal Function";
                        case REQUEST_STATUS.EXCEPTION_ILLEGAL_DATA_ADDRESS:
                            return "Illegal Address";
                        case REQUEST_STATUS.EXCEPTION_ILLEGAL_DATA_VALUE:
                            return "Illegal Data";
                        case REQUEST_STATUS.EXCEPTION_SERVER_DEVICE_FAILURE:
                            return "Server Device Failure";
                        case REQUEST_STATUS.EXCEPTION_ACKNOWLEDGE:
                            return "Acknowledge";
                        case REQUEST_STATUS.EXCEPTION_SERVER_DEVICE_BUSY:
                            return "Server Device Busy";
                        case REQUEST_STATUS.EXCEPTION_MEMORY_PARITY_ERROR:
                            return "Memory Parity Error";
                        case REQUEST_STATUS.EXCEPTION_GATEWAY_PATH_UNAVAILABLE:
                            return "Gateway Path Unavailable";
                        case REQUEST_STATUS.EXCEPTION_GATEWAY_TARGET_DEVICE_FAILED_TO_RESPOND:
                            return "Gateway Target Device Failed to Respond";
                        case REQUEST_STATUS.TIMEOUT:
                            return "Timed Out";
                        case REQUEST_STATUS.FRAME_LENGTH_ERROR:
                            return "Length Error";
                        case REQUEST_STATUS.FRAME_SLAVE_ID_ERROR:
                            return "Slave ID Error";
                        case REQUEST_STATUS.FRAME_FUNCTION_ERROR:
                            return "Function Error";
                        case REQUEST_STATUS.FRAME_CRC_ERROR:
                            return "CRC Error";
                        case REQUEST_STATUS.PDU_CONSISTENCY_ERROR:
                            return "Consistency Error";
                        case REQUEST_STATUS.INVALID_PDU_LENGTH:
                            return "Invalid Length";
                        case REQUEST_STATUS.INVALID_SLAVE_ID:
                            return "Invalid Slave ID";
                        case REQUEST_STATUS.INVALID_FUNCTION:
                            return "Invalid Function";
                        case REQUEST_STATUS.FUNCTION_NOT_SUPPORTED:
                            return "Function Not Supported";
                        case REQUEST_STATUS.INVALID_QUANTITY:
                            return "Invalid Quantity";
                        case REQUEST_STATUS.ENRON_REGISTERS_NOT_SUPPORTED:
                            return "Enron Register";
                        default:
                            return "Unknown";
                    }
                }
            }

            /// <summary>
            /// Get the value for this data point, as a string
            /// </summary>
            public string value { get; protected internal set; }

            /// <summary>
            /// Get the OPC quality code for this data point
            /// NOTE: see https://opcfoundation.org/wiki/Quality for details
            /// </summary>
            public QUALITY quality
            {
                get
                {
                    // Groups statuses into OPC quality codes: success, timeout, Modbus exception
                    // responses, frame and consistency errors, invalid requests, and unsupported
                    // Enron registers. Any other value gives ERROR.
                    switch (status)
                    {
                        case REQUEST_STATUS.SUCCESS:
                            return QUALITY.GOOD;
                        case REQUEST_STATUS.TIMEOUT:
                            return QUALITY.ERROR_TIMEOUEXPIRED;
                        case REQUEST_STATUS.EXCEPTION_ILLEGAL_FUNCTION:
                        case REQUEST_STATUS.EXCEPTION_ILLEGAL_DATA_ADDRESS:
                        case REQUEST_STATUS.EXCEPTION_ILLEGAL_DATA_VALUE:
                        case REQUEST_STATUS.EXCEPTION_SERVER_DEVICE_FAILURE:
                        case REQUEST_STATUS.EXCEPTION_ACKNOWLEDGE:
                        case REQUEST_STATUS.EXCEPTION_SERVER_DEVICE_BUSY:
                        case REQUEST_STATUS.EXCEPTION_MEMORY_PARITY_ERROR:
                        case REQUEST_STATUS.EXCEPTION_GATEWAY_PATH_UNAVAILABLE:
                        case REQUEST_STATUS.EXCEPTION_GATEWAY_TARGET_DEVICE_FAILED_TO_RESPOND:
                            return QUALITY.ERROR_EXCEPTION;
                        case REQUEST_STATUS.FRAME_LENGTH_ERROR:
                        case REQUEST_STATUS.FRAME_SLAVE_ID_ERROR:
                        case REQUEST_STATUS.FRAME_FUNCTION_ERROR:
                        case REQUEST_STATUS.FRAME_CRC_ERROR:
                        case REQUEST_STATUS.PDU_CONSISTENCY_ERROR:
                            return QUALITY.ERROR_IO;
                        case REQUEST_STATUS.INVALID_PDU_LENGTH:
                        case REQUEST_STATUS.INVALID_SLAVE_ID:
                        case REQUEST_STATUS.INVALID_FUNCTION:
                        case REQUEST_STATUS.FUNCTION_NOT_SUPPORTED:
                        case REQUEST_STATUS.INVALID_QUANTITY:
                            return QUALITY.ERROR_CONFIGURATION;
                        case REQUEST_STATUS.ENRON_REGISTERS_NOT_SUPPORTED:
                            return QUALITY.ERROR_TYPECONVERSION;
                        default:
                            return QUALITY.ERROR;
                    }
                }
            }

            /// <summary>
            /// Get the quality code (in text) for this data point
            /// NOTE: see https://opcfoundation.org/wiki/Quality for details
            /// </summary>
            public string qualityString
            {
                get
                {
                    // The text is the signed decimal code followed by a label. The default case is
                    // reached only by ERROR, since the quality getter returns no other member that
                    // lacks a case here, and it prints ERROR's code with "Unspecified".
                    switch (quality)
                    {
                        case QUALITY.GOOD:
                            return ((int)quality).ToString() + " (Good, INT32)";
                        case QUALITY.ERROR_TIMEOUEXPIRED:
                            return ((int)quality).ToString() + " (Error, Timeout Expired, INT32)";
                        case QUALITY.ERROR_EXCEPTION:
                            return ((int)quality).ToString() + " (Error, Exception Response, INT32)";
                        case QUALITY.ERROR_IO:
                            return ((int)quality).ToString() + " (Error, Communication I/O, INT32)";
                        case QUALITY.ERROR_CONFIGURATION:
                            return ((int)quality).ToString() + " (Error, Configuration, INT32)";
                        case QUALITY.ERROR_TYPECONVERSION:
                            return ((int)quality).ToString() + " (Error, Type Conversion (Enron register not supported), INT32)";
                        default:
                            return ((int)QUALITY.ERROR).ToString() + " (Error, Unspecified, INT32)";
                    }
                }
            }
        }

        /// <summary>
        /// UART mode (Baud, parity, data, stop)
        /// </summary>
        public enum UART_MODE : int
        {
            /// <summary>
            /// Data bits, parity (N for none, E for even) and stop bits. ModeToString and the mode
            /// parsers handle only these four.
            /// </summary>
            MODE_8N1 = 0,
            MODE_8N2,
            MODE_8E1,
            MODE_8E2
        }

        /// <summary>
        /// Regiser format
        /// </summary>
        public enum REGISTER_FORMAT : int
        {
            /// <summary>
            /// These numbers are never sent to the device. Commands use the letter codes from
            /// RegisterFormatToString.
            /// </summary>
            HIGHWORD_HIGHBYTE = 0,
            LOWWORD_HIGHBYTE = 1,
            HIGHWORD_LOWBYTE = 2,
            LOWWORD_LOWBYTE = 3,
        }

        /// <summary>
        /// Request status
        /// </summary>
        public enum REQUEST_STATUS : int
        {
            /// <summary>
            /// The numbers matter because the report parsers cast the number after "error" or
            /// "exception" straight to this type. Values 1 to 11 follow the Modbus exception codes,
            /// with no members for 7 and 9. From TIMEOUT at 128 the values count up by one.
            /// </summary>
            SUCCESS = 0,
            EXCEPTION_ILLEGAL_FUNCTION,
            EXCEPTION_ILLEGAL_DATA_ADDRESS,
            EXCEPTION_ILLEGAL_DATA_VALUE,
            EXCEPTION_SERVER_DEVICE_FAILURE,
            EXCEPTION_ACKNOWLEDGE,
            EXCEPTION_SERVER_DEVICE_BUSY,
            EXCEPTION_MEMORY_PARITY_ERROR = 8,
            EXCEPTION_GATEWAY_PATH_UNAVAILABLE = 10,
            EXCEPTION_GATEWAY_TARGET_DEVICE_FAILED_TO_RESPOND,
            TIMEOUT = 128,
            FRAME_LENGTH_ERROR,
            FRAME_SLAVE_ID_ERROR,
            FRAME_FUNCTION_ERROR,
            FRAME_CRC_ERROR,
            PDU_CONSISTENCY_ERROR,
            INVALID_PDU_LENGTH,
            INVALID_SLAVE_ID,
            INVALID_FUNCTION,
            FUNCTION_NOT_SUPPORTED,
            INVALID_QUANTITY,
            ENRON_REGISTERS_NOT_SUPPORTED
        }

        /// <summary>
        /// OPC Quality codes
        /// </summary>
        public enum QUALITY : int
        {
            /// <summary>
            /// The quality getter returns GOOD or one of the ERROR members. The values are signed
            /// 32-bit codes, which qualityString prints in decimal.
            /// </summary>
            GOOD_UNSPECIFIED = 0,
            GOOD = 0xC0,
            BAD = -2147483136,
            BAD_NOTCONNECTED = -2147483126,
            BAD_FAILURE = -2147483121,
            ERROR = -1073741056,
            ERROR_CONFIGURATION = -1073741055,
            ERROR_TYPECONVERSION = -1073741052,
            ERROR_IO = -1073741050,
            ERROR_TIMEOUEXPIRED = -1073741049,
            ERROR_EXCEPTION = -1073741048
        }
    }
}
