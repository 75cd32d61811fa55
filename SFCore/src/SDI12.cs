/*
 * Runs a device's SDI-12 console commands through a Ranger and turns the text lines they print
 * into map entries, metrics, state flags and events. Each public command method builds a Command
 * from command text, a timeout and one of the private parsers, then returns the CommandStatus from
 * ranger.SendCommand. Each parser reads one line at a time and sets args.Success, Exception,
 * Continue or ContinueText to end or steer the command. RefreshMap, ReportShow and the report
 * parser replace their list before filling it, so the counts always show the latest fill.
 * SDI12ReportParser and SDI12AsyncParser take lines that arrive outside these commands and raise
 * MetricReported, TransparentModeChanged, TransparentCommandResponded and ReadResponded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace SFCore
{
    /// <summary>
    /// Carries one parsed Metric to MetricReported handlers.
    /// </summary>
    public class SDI12MetricEventArgs : EventArgs {
        public SDI12.Metric Metric { get; set; }
        
        public SDI12MetricEventArgs(SDI12.Metric metric) {
            Metric = metric;
        }
    }

    /// <summary>
    /// Carries response text to handlers: an SDI-12 reply, an empty string for a finished read, or
    /// a whole "Failed" line.
    /// </summary>
    public class SDI12AsyncResponseArgs : EventArgs {
        public string Response { get; }
        
        public SDI12AsyncResponseArgs(string response) {
            Response = response;
        }
    }

    public class SDI12 {
        /// <summary>
        /// Metric.quality maps each REQUEST_STATUS to one of these codes. The unchecked casts let
        /// values above int.MaxValue fit the int-based enum, so they are negative when cast to int.
        /// For example, ERROR_IO (0xC0000306) prints as -1073741050.
        /// </summary>
        public enum QUALITY
        {
            GOOD_UNSPECIFIED                    = 0x00,// Good, Unspecified, UINT32
            GOOD                                = 0xC0,// Good, INT32

            BAD                                 = unchecked((int)0x80000200),// Bad, INT32
            BAD_NOTCONNECTED                    = unchecked((int)0x8000020A),// Bad, SDI12 (Non-Connected Objects), INT32
            BAD_FAILURE                         = unchecked((int)0x8000020F),// Bad, SDI12 (Device Failure), INT32 

            ERROR                               = unchecked((int)0xC0000300),// Error, Unspecified, INT32
            ERROR_CONFIGURATION                 = unchecked((int)0xC0000301),// Error, Configuration (Measurement Unavailable), INT32 
            ERROR_TYPECONVERSION                = unchecked((int)0xC0000304),// Error, Data Type Conversion, INT32 
            ERROR_IO                            = unchecked((int)0xC0000306),// Error, Communication I/O, INT32 
            ERROR_TIMEOUEXPIRED                 = unchecked((int)0xC0000307),// Timeout Expired, INT32
            ERROR_EXCEPTION                     = unchecked((int)0xC0000308),// Error, Exception, INT32 
        };
        
        /// <summary>
        /// Per-metric status, cast from the decimal number after "error" or "exception" in report
        /// lines. A number not listed here still casts without error.
        /// </summary>
        public enum REQUEST_STATUS
        {
            SUCCESS                          = 0x00,//No error

            TIMEOUT                          = 0x80,//Request timed out
            
            SDI12_MSG_LEN_MAX_ERROR          = 0x82,//Request exceeds maximum message length
            
            SDI12_MSG_RSP_LEN_MAX_ERROR      = 0x83,//Response exceeds maximum message length

            SDI12_MSG_RSP_SENSOR_ADDR_ERROR  = 0x84,//Incorrect sensor address in response

            SDI12_MSG_RSP_NUM_MEAS_MAX_ERROR = 0x85,//Max 9 measurements per command

            SDI12_MEASUREMENT_UNAVAILABLE    = 0x86,//Result from Metadata lookup from board Real-Time Clock predicts Measurement is offline
            SDI12_DATA_NUM_CHARS_MAX_ERROR   = 0x87,//dataNum exceeds maximum acceptable characters

            SDI12_DATA_NUM_DIGITS_MAX_ERROR  = 0x88,//dataNum exceeds maximum allowed digits
            SDI12_DATA_NUM_DIGITS_MIN_ERROR  = 0x89,//dataNum must contain at least 1 digit

            SDI12_DATA_VALUES_CHARS_MAX_ERROR = 0x8A,//Response exceeds maximum number of valid data characters

            RECEIVING                        = 0xFE,//Receiving response
            IDLE                             = 0xFF //Available to accept new requests

        };

        public class MapEntry {
            public string Name = string.Empty;
            public ushort SensorAddress;
            public ushort Command;
            public ushort DataNumber;

            public string engUnit = string.Empty;

            /// <summary>
            /// Splits the entry on commas and needs at least four fields. Fields 1 to 3 must each
            /// parse as a ushort, and field 4 is an optional unit. Example: "Temp,0,1,2,C" gives
            /// Name "Temp", address 0, command 1, data number 2 and unit "C". On failure no field
            /// changes and false is returned. Fields after the fifth are ignored.
            /// </summary>
            public bool Parse(string entry) {
                bool parseSucceeded = false;
                string[] sdi12Entry = entry.Split(',');
                if (sdi12Entry.Length >= 4) {
                    ushort address, command, dataNum;
                    if (ushort.TryParse(sdi12Entry[1], out address) && ushort.TryParse(sdi12Entry[2], out command) && ushort.TryParse(sdi12Entry[3], out dataNum)) {
                        Name = sdi12Entry[0];
                        SensorAddress = address;
                        Command = command;
                        DataNumber = dataNum;
                        engUnit = sdi12Entry.Length > 4 ? sdi12Entry[4] : string.Empty;
                        parseSucceeded = true;
                    }
                }

                return parseSucceeded;
            }
        };
        /// <summary>
        /// One reported value. The parsers set name and value, and statusString, quality and
        /// qualityString are all worked out from status each time they are read.
        /// </summary>
        public class Metric {
            public string name { get; protected internal set; }
            public REQUEST_STATUS status;

            /// <summary>
            /// SUCCESS, RECEIVING, IDLE and any unlisted code all give "Unknown". When a report
            /// line carries an error, the parsers store this text as the metric's value.
            /// </summary>
            public string statusString {
                get {
                    switch (status) {
                        case REQUEST_STATUS.TIMEOUT:
                            return "Timed Out";
                        case REQUEST_STATUS.SDI12_MSG_LEN_MAX_ERROR:
                            return "Command Length Error";
                        case REQUEST_STATUS.SDI12_MSG_RSP_LEN_MAX_ERROR:
                            return "Response Length Error";
                        case REQUEST_STATUS.SDI12_MSG_RSP_SENSOR_ADDR_ERROR:
                            return "Response Address Error";
                        case REQUEST_STATUS.SDI12_MSG_RSP_NUM_MEAS_MAX_ERROR:
                            return "Too Many Measurements";
                        case REQUEST_STATUS.SDI12_MEASUREMENT_UNAVAILABLE:
                            return "Measurement Unavailable";
                        case REQUEST_STATUS.SDI12_DATA_NUM_CHARS_MAX_ERROR:
                            return "Too Many Characters";
                        case REQUEST_STATUS.SDI12_DATA_NUM_DIGITS_MAX_ERROR:
                            return "Too Many Digits";
                        case REQUEST_STATUS.SDI12_DATA_NUM_DIGITS_MIN_ERROR:
                            return "Too Few Digits";
                        case REQUEST_STATUS.SDI12_DATA_VALUES_CHARS_MAX_ERROR:
                            return "Data Value Length Error";
                    }
                    return "Unknown";
                }
            }

            public string value { get; protected internal set; }

            /// <summary>
            /// Groups the length, address, count and digit errors under ERROR_IO.
            /// SDI12_DATA_VALUES_CHARS_MAX_ERROR, RECEIVING, IDLE and unlisted codes fall through
            /// to ERROR.
            /// </summary>
            public QUALITY quality {
                get {
                    switch (status) {
                        case REQUEST_STATUS.SUCCESS:
                            return QUALITY.GOOD;
                        case REQUEST_STATUS.TIMEOUT:
                            return QUALITY.ERROR_TIMEOUEXPIRED;
                        case REQUEST_STATUS.SDI12_MSG_LEN_MAX_ERROR:
                        case REQUEST_STATUS.SDI12_MSG_RSP_LEN_MAX_ERROR:
                        case REQUEST_STATUS.SDI12_MSG_RSP_SENSOR_ADDR_ERROR:
                        case REQUEST_STATUS.SDI12_MSG_RSP_NUM_MEAS_MAX_ERROR:
                        case REQUEST_STATUS.SDI12_DATA_NUM_CHARS_MAX_ERROR:
                        case REQUEST_STATUS.SDI12_DATA_NUM_DIGITS_MAX_ERROR:
                        case REQUEST_STATUS.SDI12_DATA_NUM_DIGITS_MIN_ERROR:
                            return QUALITY.ERROR_IO;
                        case REQUEST_STATUS.SDI12_MEASUREMENT_UNAVAILABLE:
                            return QUALITY.ERROR_CONFIGURATION;
                    }
                    return QUALITY.ERROR;
                }
            }

            /// <summary>
            /// Prints the signed int code followed by a label. For example, GOOD gives "192 (Good,
            /// INT32)". The fallback covers QUALITY.ERROR, the only other value quality can return.
            /// </summary>
            public string qualityString {
                get {
                    switch (quality) {
                        case QUALITY.GOOD:
                            return ((int)quality).ToString() + " (Good, INT32)";
                        case QUALITY.ERROR_TIMEOUEXPIRED:
                            return ((int)quality).ToString() + " (Error, Timeout Expired, INT32)";
                        case QUALITY.ERROR_IO:
                            return ((int)quality).ToString() + " (Error, Communication I/O, INT32)";
                        case QUALITY.ERROR_CONFIGURATION:
                            return ((int)quality).ToString() + " (Error, Configuration (Measurement Unavailable), INT32)";
                    }
                    return ((int)QUALITY.ERROR).ToString() + " (Error, Unspecified, INT32)";
                }
            }
        }

        /// <summary>
        /// Each event is null while it has no handlers, so every raise is null-checked.
        /// </summary>
        public event EventHandler<SDI12MetricEventArgs> MetricReported = null;
        public event EventHandler<EventArgs> TransparentModeChanged = null;
        public event EventHandler<SDI12AsyncResponseArgs> TransparentCommandResponded = null;
        public event EventHandler<SDI12AsyncResponseArgs> ReadResponded = null;

        /// <summary>
        /// Of these constants, only MAX_NUM_SDI12_MAP_ENTRIES is used in this class, as the
        /// starting capacity of MapEntries. A List still grows past its starting capacity.
        /// </summary>
        public const int MAX_NUM_SDI12_MAP_ENTRIES = 16;
        public const int MAX_ADDRESS_NAME_LEN = 16;
        public const int MAX_ENG_UNITS_LEN = 16;
        public const ushort MAX_SDI12_SENSOR_ADDR = 9;
        public const ushort MAX_SDI12_COMMAND = 9;
        public const ushort MIN_SDI12_DATA_NUM = 1;
        public const ushort MAX_SDI12_DATA_NUM = 9;

        /// <summary>
        /// Every command goes out through this object, and Supported reads its firmware version.
        /// </summary>
        private Ranger ranger;
        public List<MapEntry> MapEntries { get; protected set; }
        public List<Metric> Metrics { get; protected set; }

        /// <summary>
        /// For each map entry, finds the first metric with the same name and counts it if its
        /// status is SUCCESS. Map entries with no matching metric add nothing. Example: map A, B, C
        /// with metrics A=SUCCESS and B=TIMEOUT gives 1.
        /// </summary>
        public int PassingMetrics {
            get {
                int PassingMetricsCnt = 0;
                foreach (MapEntry entry in MapEntries) {
                    foreach(Metric metric in Metrics) {
                        if(entry.Name == metric.name) {
                            if(metric.status == REQUEST_STATUS.SUCCESS) {
                                PassingMetricsCnt++;
                            }
                            break;
                        }
                    }
                }

                return PassingMetricsCnt;
            }
        }

        /// <summary>
        /// Counts map entries, not received metrics, so it stays the same after a report that is
        /// missing some names.
        /// </summary>
        public int TotalMetrics {
            get {
                return MapEntries.Count;
            }
        }

        /// <summary>
        /// Counts distinct sensor addresses. The ushort values are boxed in the ArrayList, and
        /// Contains compares them with Equals, so equal addresses match. Example: addresses 0, 0
        /// and 3 give 2.
        /// </summary>
        public int TotalDevices {
            get {
                ArrayList metricAddresses = new ArrayList();
                foreach (MapEntry entry in MapEntries) {
                    if (!metricAddresses.Contains(entry.SensorAddress)) {
                        metricAddresses.Add(entry.SensorAddress);
                    }
                }

                return metricAddresses.Count;
            }
        }

        /// <summary>
        /// True when the device's firmware version compares equal to or above the fixed version
        /// given here.
        /// </summary>
        public bool Supported {
            get {
                return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 11, 49)) >= 0;
            }
        }
        /// <summary>
        /// Set by the enable parser when a command replies and by SDI12AsyncParser when the device
        /// announces a change.
        /// </summary>
        public bool TransparentMode { get; protected set; }
        /// <summary>
        /// Holds the last address a Query parsed. A failed query leaves the previous value.
        /// </summary>
        public char AddressQueried { get; protected set; }

        /// <summary>
        /// Keeps the CSV from ImportMap until the import parser sees the device's prompt. It is not
        /// cleared afterwards.
        /// </summary>
        string sdi12MapToImport;

        /// <summary>
        /// Starts with empty lists, so the counting properties work before any refresh.
        /// </summary>
        public SDI12(Ranger ranger) {
            this.ranger = ranger;
            MapEntries = new List<MapEntry>(MAX_NUM_SDI12_MAP_ENTRIES);
            Metrics = new List<Metric>();
        }
        
        /// <summary>
        /// Replaces MapEntries before sending. If the command fails or times out, the list stays
        /// empty or holds only the entries received so far.
        /// </summary>
        public CommandStatus RefreshMap() {
            MapEntries = new List<MapEntry>(MAX_NUM_SDI12_MAP_ENTRIES);
            Command cmd = new Command("sdi12 map show", 5000, SDI12MapShowParser);
            return ranger.SendCommand(cmd);
        }

        /// <summary>
        /// Entry lines look like "Entry 1: Temp,0,1,2,C". Only the text between the first and
        /// second colon is parsed, with spaces trimmed. A line that fails Parse or throws is
        /// dropped. The end marker counts only when the line has no colon.
        /// </summary>
        void SDI12MapShowParser(object sender, CommandLineEventArgs args) {
            string[] items = args.Line.Split(new[] { ':' });

            if(items.Length >= 2) {
                if (args.Line.StartsWith("Entry")) {
                    try {
                        MapEntry newMapEntry = new MapEntry();
                        if (newMapEntry.Parse(items[1].Trim(new char[]{ ' ' }))) {
                            MapEntries.Add(newMapEntry);
                        }                       
                    }
                    catch {}
                }
            }
            else if (args.Line.StartsWith("End of SDI12 Map Entries")) {
                args.Success = true;
            }
        }

        /// <summary>
        /// An empty or null CSV returns InvalidArgument and sends nothing.
        /// </summary>
        public CommandStatus ImportMap(string map_csv) {
            if(!string.IsNullOrEmpty(map_csv)) {
                sdi12MapToImport = map_csv;
                Command cmd = new Command("sdi12 map import", 5000, SDI12MapImportParser);
                return ranger.SendCommand(cmd);
            }

            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// When the device prompts, the stored CSV is sent as continuation text, or "\x4" (Ctrl-D)
        /// if none is stored, which the prompt itself names as the abort key. Imported, aborted and
        /// failed lines all end the command. Exception is set unless the line starts with
        /// "Imported". Because &amp;&amp; binds tighter than ||, the "SDI12 Map entries from CSV"
        /// check applies only to the Imported case.
        /// </summary>
        void SDI12MapImportParser(object sender, CommandLineEventArgs args) {
            if (args.Line.StartsWith("Send SDI12 Map CSV file (^D to abort)")) {
                if (!string.IsNullOrEmpty(sdi12MapToImport)) {
                    args.ContinueText = sdi12MapToImport;
                }
                else {
                    args.ContinueText = "\x4";
                }
                args.Continue = true;
            }
            else if (args.Line.StartsWith("Imported") && args.Line.Contains("SDI12 Map entries from CSV") 
                     || args.Line.StartsWith("Aborted loading SDI12 Map CSV!") 
                     || args.Line.StartsWith("Failed importing SDI12 Map entries from CSV")) {
                args.Success = true;
                args.Exception = !args.Line.StartsWith("Imported");
            }
        }

        /// <summary>
        /// Only the device's map is cleared. MapEntries keeps its contents until RefreshMap runs.
        /// </summary>
        public CommandStatus ClearMap() {
            Command cmd = new Command("sdi12 map clear", 5000, SDI12MapClearParser);
            return ranger.SendCommand(cmd);
        }

        void SDI12MapClearParser(object sender, CommandLineEventArgs args) {
            if (args.Line.StartsWith("Cleared SDI12 Map")) {
                args.Success = true;
            }
        }

        /// <summary>
        /// Replaces Metrics before sending, so a failed report leaves the list empty or partial.
        /// </summary>
        public CommandStatus ReportShow() {
            Metrics = new List<Metric>();
            Command cmd = new Command("sdi12 report show", 5000, SDI12ReportShowParser);
            return ranger.SendCommand(cmd);
        }

        /// <summary>
        /// Only lines that split on '=' into exactly two non-empty pieces become metrics. Text
        /// containing "error" is checked before "exception". Example: "Temp = error 134" parses 134
        /// (0x86), giving status SDI12_MEASUREMENT_UNAVAILABLE and value "Measurement Unavailable".
        /// </summary>
        void SDI12ReportShowParser(object sender, CommandLineEventArgs args) {
         
            string[] items = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

            if (items.Length == 2) {
                Metric newMetric = new Metric();
                newMetric.name = items[0].Trim();

                if (items[1].Contains("error")) {
                    int status = 0;
                    int.TryParse(items[1].Replace("error", ""), out status);
                    newMetric.status = (REQUEST_STATUS)status;
                    newMetric.value = newMetric.statusString;
                }
                else if (items[1].Contains("exception")) {
                    int status = 0;
                    int.TryParse(items[1].Replace("exception", ""), out status);
                    newMetric.status = (REQUEST_STATUS)status;
                    newMetric.value = newMetric.statusString;
                }
                else {
                    // Success values are parsed with the invariant culture and written back with
                    // the current culture. For example, " 21.50" becomes "21.5". If parsing fails,
                    // the trimmed raw text is kept.
                    newMetric.status = REQUEST_STATUS.SUCCESS;
                    newMetric.value = items[1].Trim();
                    try {
                        newMetric.value = float.Parse(items[1].Trim(), CultureInfo.InvariantCulture).ToString();
                    }
                    catch{}
                }

                Metrics.Add(newMetric);
            }
            else if (args.Line.Contains("End of Reported SDI12 Metrics")) {
                args.Success = true;
                return;
            }
        }

        /// <summary>
        /// A line starting a device report or sensor sampling clears Metrics. Lines tagged
        /// "tp_sdi12:" that hold one '=' become metrics, and MetricReported is raised once for
        /// each.
        /// </summary>
        internal void SDI12ReportParser(object sender, CommandLineEventArgs args) {

            string[] items = args.Line.Split(new char[] {'='}, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("tp_sensor: Running Device1 Report...") || args.Line.Contains("tp_sensor: Sampling Sensor")) {
                Metrics = new List<Metric>();
            }
            else if (items.Length == 2 && args.Line.Contains("tp_sdi12:")) {
                Metric newMetric = new Metric();
                // Takes the text after the tag as the name. Example: "[12] tp_sdi12: Temp = 21.5"
                // gives the name "Temp".
                newMetric.name = items[0].Substring(items[0].IndexOf("tp_sdi12:")).Replace("tp_sdi12:", "").Trim();

                if (items[1].Contains("error")) {
                    int status = 0;
                    int.TryParse(items[1].Replace("error", ""), out status);
                    newMetric.status = (REQUEST_STATUS)status;
                    newMetric.value = newMetric.statusString;
                }
                else if (items[1].Contains("exception")) {
                    int status = 0;
                    int.TryParse(items[1].Replace("exception", ""), out status);
                    newMetric.status = (REQUEST_STATUS)status;
                    newMetric.value = newMetric.statusString;
                }
                else {
                    newMetric.status = REQUEST_STATUS.SUCCESS;
                    newMetric.value = items[1].Trim();
                    try {
                        newMetric.value = float.Parse(items[1].Trim(), CultureInfo.InvariantCulture).ToString();
                    }
                    catch{}
                }

                // A metric with the same name is replaced in its current position, so list order
                // stays as first seen. Otherwise the new metric is appended.
                Metric existingMetric = Metrics.Find(item => item.name == newMetric.name);
                if(existingMetric != null) {
                    Metrics[Metrics.IndexOf(existingMetric)] = newMetric;
                }
                else {
                    Metrics.Add(newMetric);
                }

                if (MetricReported != null)
                    MetricReported(this, new SDI12MetricEventArgs(newMetric));
            }
        }

        /// <summary>
        /// Accepts only ASCII digits and ASCII letters, 62 characters in all. Any other character,
        /// including letters outside ASCII, returns false.
        /// </summary>
        public bool addressIsValid(char address) {
            bool validity = false;
            if ((address >= '0' && address <= '9') || (address >= 'a' && address <= 'z') || (address >= 'A' && address <= 'Z'))
                validity = true;

            return validity;
        }

        public CommandStatus DetectSensor(char address) {
            // The address char is put straight into the command text, e.g. "sdi12 ack 0".
            Command cmd = new Command("sdi12 ack " + address, 5000, SDI12AckParser);
            return ranger.SendCommand(cmd);
        }

        /// <summary>
        /// Lines that match neither prefix are ignored, and the command waits for a later line or
        /// its timeout.
        /// </summary>
        void SDI12AckParser(object sender, CommandLineEventArgs args) {
            if (args.Line.StartsWith("SDI12 Acknowledge Active:")) {
                args.Success = true;
                return;
            }
            if (args.Line.StartsWith("Failed")) {
                args.Exception = true;
                return;
            }
        }

        public CommandStatus ChangeAddress(char fromAddress, char toAddress) {
            // Builds text such as "sdi12 address 0 1", giving the old address first and the new
            // one second.
            Command cmd = new Command("sdi12 address " + fromAddress + " " + toAddress, 5000, SDI12AddressParser);
            return ranger.SendCommand(cmd);
        }

        void SDI12AddressParser(object sender, CommandLineEventArgs args) {
            if (args.Line.StartsWith("SDI12 Change Address:")) {
                args.Success = true;
                return;
            }
            if (args.Line.StartsWith("Failed")) {
                args.Exception = true;
                return;
            }
        }

        public CommandStatus Query() {
            Command cmd = new Command("sdi12 query", 5000, SDI12QueryParser);
            return ranger.SendCommand(cmd);
        }

        /// <summary>
        /// Example: "SDI12 Address Query: 3" gives '3'. char.TryParse needs exactly one character
        /// after trimming, so a longer value does not set Success and the command waits.
        /// </summary>
        void SDI12QueryParser(object sender, CommandLineEventArgs args) {
            if(args.Line.StartsWith("SDI12 Address Query:")) {
                char address;
                if (char.TryParse(args.Line.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries)[1].Trim(), out address)) {
                    AddressQueried = address;
                    args.Success = true;
                    return;
                }
            }
            else if (args.Line.StartsWith("Failed")) {
                args.Exception = true;
                return;
            }
        }

        public CommandStatus ReadSensor(char address, int measureRequestIndex) {
            // Uses a 60000 timeout, longer than the 5000 of the other commands. The index is
            // appended as a decimal number.
            Command cmd = new Command("sdi12 read " + address + " " + measureRequestIndex, 60000, SDI12ReadParser);
            return ranger.SendCommand(cmd);
        }

        /// <summary>
        /// Both the done line and any line containing "Failed" end the command with Success. The
        /// failure reaches listeners only through ReadResponded, which carries the whole line; the
        /// done line sends an empty string.
        /// </summary>
        void SDI12ReadParser(object sender, CommandLineEventArgs args) {            
            if (args.Line.StartsWith("SDI12 Read Done")) {
                ReadResponded?.Invoke(this, new SDI12AsyncResponseArgs(string.Empty));
                args.Success = true;
                return;
            }
            if (args.Line.Contains("Failed")) {
                ReadResponded?.Invoke(this, new SDI12AsyncResponseArgs(args.Line));
                args.Success = true;
                return;
            }
        }

        public CommandStatus TransparentModeEnable(bool enable) {
            Command cmd = new Command("sdi12 transparent " + (enable ? "enable" : "disable"), 5000, SDI12TransparentModeEnableParser);
            return ranger.SendCommand(cmd);
        }

        /// <summary>
        /// Reads the first word after the colon. "Enabled" sets TransparentMode true, and any other
        /// word sets it false. A "Failed" line that contains a colon goes to the first branch and
        /// is ignored.
        /// </summary>
        void SDI12TransparentModeEnableParser(object sender, CommandLineEventArgs args) {
            string[] items = args.Line.Split(new[] { ':' });

            if (items.Length >= 2) {
                if (args.Line.StartsWith("SDI12 Transparent Mode:")) {
                    string[] transparentMode = items[1].Trim().Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
                    TransparentMode = transparentMode[0].Trim() == "Enabled";
                    args.Success = true;
                    return;
                }
            }
            else if (args.Line.StartsWith("Failed")) {
                TransparentMode = false;
                args.Exception = true;
                return;
            }
        }

        /// <summary>
        /// The command text is appended unchanged. An empty or null command returns
        /// InvalidArgument.
        /// </summary>
        public CommandStatus TransparentCommand(string command) {
            if (!string.IsNullOrEmpty(command)) {
                Command cmd = new Command("sdi12 transparent command " + command, 5000, SDI12TransparentCommandParser);
                return ranger.SendCommand(cmd);
            }

            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Success here means only that the device reported sending the command. The sensor's reply
        /// arrives later through SDI12AsyncParser as TransparentCommandResponded.
        /// </summary>
        void SDI12TransparentCommandParser(object sender, CommandLineEventArgs args) {
            if (args.Line.StartsWith("Sending SDI12 Transparent Command:")) {
                args.Success = true;
                return;
            }

            if (args.Line.StartsWith("Failed")) {
                args.Exception = true;
                return;
            }
        }

        /// <summary>
        /// Checks are tried in order: transparent response, mode enabled, mode disabled or timed
        /// out, then read lines. "SDI12 Read Started:" lines are skipped. For responses, only the
        /// piece between the first and second colon is passed on. Example: "Received SDI12
        /// Transparent Response: 0+1.2" passes "0+1.2".
        /// </summary>
        internal void SDI12AsyncParser(object sender, CommandLineEventArgs args) {
            if(args.Line.StartsWith("Received SDI12 Transparent Response:")) {
                string[] transpnt_rsp = args.Line.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);
                TransparentCommandResponded?.Invoke(this, new SDI12AsyncResponseArgs(transpnt_rsp[1].Trim()));
            }
            else if (args.Line.Contains("tp_sdi12: SDI12 Transparent Mode ENABLED")) {
                TransparentMode = true;
                TransparentModeChanged?.Invoke(this, new EventArgs());
            }
            else if(args.Line.Contains("tp_sdi12: SDI12 Transparent Mode DISABLED") || args.Line.Contains("tp_sdi12: SDI12 Transparent Mode TIMED OUT")) {
                TransparentMode = false;
                TransparentModeChanged?.Invoke(this, new EventArgs());
            }
            else if(!args.Line.StartsWith("SDI12 Read Started:")) {
                if (args.Line.StartsWith("SDI12 Read Response:")) {
                    string[] read_rsp = args.Line.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);
                    ReadResponded?.Invoke(this, new SDI12AsyncResponseArgs(read_rsp[1].Trim()));
                }
                else if (args.Line.StartsWith("Failed SDI12 Read")) {
                    ReadResponded?.Invoke(this, new SDI12AsyncResponseArgs(args.Line));
                    args.Success = true;
                }
            }
        }
    }
}
