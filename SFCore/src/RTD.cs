/*
 * Keeps the last reported state of an RTD temperature probe attached to a Ranger: temperature,
 * probe quality, fault flag, fault status byte and zero offset, each in Celsius and Fahrenheit
 * where the device gives both. Public methods send a text command through ranger.SendCommand along
 * with a timeout and a private parser, and that parser is handed one reply line at a time in
 * args.Line. Replies come in two formats: "Key: value" for rtd show and zero reset, and
 * "Key=value" for report show, zeroing and the "tp_rtd:" report lines. Parsers mark a command
 * successful only on one specific line, and any value that fails to parse is dropped, so the
 * property keeps its earlier value.
 */
using System;
using System.Globalization;

namespace SFCore
{
    public class RTD
    {
        /// <summary>
        /// Values are fixed 32-bit integers. The parsers in this class only ever assign GOOD,
        /// BAD_NOTCONNECTED and BAD_FAILURE, and the string properties below name only those three.
        /// </summary>
        public enum QUALITY : int
        {
            /// <summary>
            /// Good
            /// </summary>
            GOOD_UNSPECIFIED = 0000000000,     //  0
            /// <summary>
            /// Good, Corrected
            /// </summary>
            GOOD            = 192,    // 192

            /// <summary>
            /// Value not valid
            /// </summary>
            BAD             = -2147483136,    // -2147483136
            /// <summary>
            /// Bad, Not Connected
            /// </summary>
            BAD_NOTCONNECTED = -2147483126,   // -2147483126
            /// <summary>
            /// Bad, "Sensor failure"
            /// </summary>
            BAD_FAILURE     = -2147483121,    // -2147483121
            
            /// <summary>
            /// Better avoid the subsequent codes as things may get confused with known BAD qualities above
            /// </summary>
            ERROR           = -1073741056,    // - 1073741056
            /// <summary>
            /// Client shouldn't be reading this combination at all. "Object is in an inappropriate state (like when same scan needed)" 
            /// </summary>
            ERROR_CONFIGURATION = -1073741055, // - 1073741055
            /// <summary>
            /// Conversion Failed. "batch read: Insufficient source data for conversion to VT_XXX"
            /// </summary>
            ERROR_TYPECONVERSION = -1073741052, // -1073741052
            /// <summary>
            /// bool errouneous (field out of bounds),IO Error, IO EXception, "Read source error: Connection problem from lower dll layer"
            /// </summary>
            ERROR_IO        = -1073741050, // -1073741050
            /// <summary>
            /// Forget about this category for now
            /// </summary>
            ERROR_TIMEOUEXPIRED = -1073741049, // -1073741049
            /// <summary>
            /// Ole Excepion occoured
            /// </summary>
            ERROR_EXCEPTION = -1073741048 // -1073741048

        }

        public float Temperature_degC { get; protected set; }
        /// <summary>
        /// Starts as BAD, so a reader sees a bad quality until some parser has seen a probe status
        /// line.
        /// </summary>
        public QUALITY TemperatureQuality_degC { get; protected set; } = QUALITY.BAD;

        public string TemperatureQualityString_degC
        {
            get
            {
                // Any value other than the three named cases prints the BAD code, not its own. For
                // example, GOOD_UNSPECIFIED (0) or ERROR_IO both produce "-2147483136 (Bad,
                // Unspecified, INT32)".
                switch (TemperatureQuality_degC)
                {
                    case QUALITY.GOOD:
                        return ((int)TemperatureQuality_degC).ToString() + " (Good, INT32)";
                    case QUALITY.BAD_NOTCONNECTED:
                        return ((int)TemperatureQuality_degC).ToString() + " (Bad, Not Connected, INT32)";
                    case QUALITY.BAD_FAILURE:
                        return ((int)TemperatureQuality_degC).ToString() + " (Bad, Failure, INT32)";
                    default:
                        return ((int)QUALITY.BAD).ToString() + " (Bad, Unspecified, INT32)";
                }
            }
        }
        public float Temperature_degF { get; protected set; }
        public QUALITY TemperatureQuality_degF { get; protected set; } = QUALITY.BAD;

        public string TemperatureQualityString_degF
        {
            get
            {
                // Same mapping as the Celsius string, applied to the Fahrenheit quality; the
                // parsers always set both qualities together.
                switch (TemperatureQuality_degF)
                {
                    case QUALITY.GOOD:
                        return ((int)TemperatureQuality_degF).ToString() + " (Good, INT32)";
                    case QUALITY.BAD_NOTCONNECTED:
                        return ((int)TemperatureQuality_degF).ToString() + " (Bad, Not Connected, INT32)";
                    case QUALITY.BAD_FAILURE:
                        return ((int)TemperatureQuality_degF).ToString() + " (Bad, Failure, INT32)";
                    default:
                        return ((int)QUALITY.BAD).ToString() + " (Bad, Unspecified, INT32)";
                }
            }
        }

        /// <summary>
        /// Set from an integer field through Convert.ToBoolean, so 0 gives false and any nonzero
        /// value, such as 2, gives true.
        /// </summary>
        public bool Fault { get; protected set; }
        
        /// <summary>
        /// Parsed as base-16 text, so "1F" gives 31. Text above FF overflows a byte, and that
        /// exception is caught, which leaves the old value.
        /// </summary>
        public byte FaultStatus { get; protected set; }
        
        public float ZeroOffset_degC { get; protected set; }
        public float ZeroOffset_degF { get; protected set; }
        
        private Ranger ranger;

        /// <summary>
        /// True when the connected firmware version compares equal to or greater than 0.1.24.11.
        /// </summary>
        public bool Supported { get { return ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 24, 11)) >= 0; } }

        public RTD(Ranger ranger)
        {
            this.ranger = ranger;
        }
        
        /// <summary>
        /// Sends "rtd show" with a 5000 ms allowance. RTDShowParser reads the "Key: value" reply
        /// lines.
        /// </summary>
        public CommandStatus Refresh()
        {
            return ranger.SendCommand(new Command("rtd show", 5000, RTDShowParser));
        }

        private void RTDShowParser(object sender, CommandLineEventArgs args)
        {
            // The value is taken from temp[1], so anything after a second colon in the line is
            // ignored. Lines with no colon fail the length check and are skipped entirely.
            string[] temp = args.Line.Split(':');

            if (temp.Length >= 2)
            {
                // These prefixes cannot shadow each other: "RTD Temperature:" does not start with
                // "RTD:" because of the space, and "RTD Fault Status:" does not start with "RTD
                // Fault:". The branch order is therefore not significant.
                if (args.Line.StartsWith("RTD:"))
                {
                    // A status text other than these three leaves both qualities unchanged.
                    switch (temp[1].Trim())
                    {
                        case "Not Detected":
                            TemperatureQuality_degC = QUALITY.BAD_NOTCONNECTED;
                            TemperatureQuality_degF = QUALITY.BAD_NOTCONNECTED;
                            break;

                        case "Fault Detected":
                            TemperatureQuality_degC = QUALITY.BAD_FAILURE;
                            TemperatureQuality_degF = QUALITY.BAD_FAILURE;
                            break;

                        case "Detected":
                            TemperatureQuality_degC = QUALITY.GOOD;
                            TemperatureQuality_degF = QUALITY.GOOD;
                            break;
                    }
                }
                else if (args.Line.StartsWith("RTD Temperature:"))
                {
                    // The unit decides which property is updated. For "RTD Temperature: 23.50 °C",
                    // temp[1] is " 23.50 °C", and stripping the unit and trimming gives "23.50".
                    // InvariantCulture keeps '.' as the decimal point whatever the machine's
                    // locale.
                    if (args.Line.Contains("°C"))
                    {
                        try
                        {
                            Temperature_degC = float.Parse(temp[1].Replace("°C", "").Trim(), CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    else if (args.Line.Contains("°F"))
                    {
                        try
                        {
                            Temperature_degF = float.Parse(temp[1].Replace("°F", "").Trim(), CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                }
                else if (args.Line.StartsWith("RTD Fault:"))
                {
                    try
                    {
                        // int.Parse rejects text such as "true", and the catch then leaves Fault
                        // unchanged.
                        Fault = Convert.ToBoolean(int.Parse(temp[1].Trim()));
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("RTD Fault Status:"))
                {
                    try
                    {
                        FaultStatus = Convert.ToByte(temp[1].Trim(), 16);
                    }
                    catch { }
                }
                else if (args.Line.StartsWith("RTD Zero Offset:"))
                {
                    if (args.Line.Contains("°C"))
                    {
                        try
                        {
                            ZeroOffset_degC = float.Parse(temp[1].Replace("°C", "").Trim(), CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    else if (args.Line.Contains("°F"))
                    {
                        try
                        {
                            // The whole command counts as successful only once the Fahrenheit
                            // zero-offset line parses. If that line is missing or malformed, this
                            // parser never sets Success.
                            ZeroOffset_degF = float.Parse(temp[1].Replace("°F", "").Trim(), CultureInfo.InvariantCulture);

                            args.Success = true;
                        }
                        catch { }
                    }
                }
            }
        }

        public CommandStatus SetZeroValueDegC(float zeroValue_degC)
        {
            // G9 writes enough digits for the float to read back to the same value, so 0.1f is
            // sent as "0.100000001". The timeout is 5000 ms plus the sensor's estimated report
            // duration.
            return ranger.SendCommand(new Command("rtd zero degC " + zeroValue_degC.ToString("G9", CultureInfo.InvariantCulture), 5000 + ranger.Sensor.EstimatedReportDuration_ms, SetZeroParser));
        }

        public CommandStatus SetZeroValueDegF(float zeroValue_degF)
        {
            // Same as the Celsius call apart from the unit keyword. Both calls share
            // SetZeroParser.
            return ranger.SendCommand(new Command("rtd zero degF " + zeroValue_degF.ToString("G9", CultureInfo.InvariantCulture), 5000 + ranger.Sensor.EstimatedReportDuration_ms, SetZeroParser));
        }

        private void SetZeroParser(object sender, CommandLineEventArgs args)
        {
            // RemoveEmptyEntries drops empty pieces. "tp_rtd: RTD Zero Offset=1.25 °C" splits into
            // "tp_rtd: RTD Zero Offset" and "1.25 °C".
            string[] temp = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

            if (temp.Length >= 2)
            {
                // Contains rather than StartsWith, so text may come before the "tp_rtd:" marker on
                // the line.
                if (args.Line.Contains("tp_rtd: RTD Zero Offset="))
                {
                    if (args.Line.Contains("°C"))
                    {
                        try
                        {
                            ZeroOffset_degC = float.Parse(temp[1].Replace("°C", "").Trim(), CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    else if (args.Line.Contains("°F"))
                    {
                        try
                        {
                            // As in RTDShowParser, success depends on the Fahrenheit offset line.
                            // A Celsius line alone only updates ZeroOffset_degC.
                            ZeroOffset_degF = float.Parse(temp[1].Replace("°F", "").Trim(), CultureInfo.InvariantCulture);

                            args.Success = true;
                        }
                        catch { }
                    }
                }
                else if (args.Line.Contains("tp_rtd: RTD Zeroing Failed"))
                {
                    // A zeroing failure is reported through args.Exception, and Success stays
                    // unset.
                    args.Exception = true;
                }
            }
        }
        
        public CommandStatus ResetRTDZeroValue()
        {
            // "rtd zero reset" replies in the colon format. Its parser only reads the zero-offset
            // lines.
            return ranger.SendCommand(new Command("rtd zero reset", 5000, RTDResetZeroParser));
        }

        private void RTDResetZeroParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(':');

            if (temp.Length >= 2)
            {
                if (args.Line.StartsWith("RTD Zero Offset:"))
                {
                    if (args.Line.Contains("°C"))
                    {
                        try
                        {
                            ZeroOffset_degC = float.Parse(temp[1].Replace("°C", "").Trim(), CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    else if (args.Line.Contains("°F"))
                    {
                        try
                        {
                            // The reset counts as successful only after the Fahrenheit offset
                            // parses, the same rule the zeroing parsers use.
                            ZeroOffset_degF = float.Parse(temp[1].Replace("°F", "").Trim(), CultureInfo.InvariantCulture);

                            args.Success = true;
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Shows RTD reporting parameters
        /// </summary>
        /// <returns></returns>
        public CommandStatus ReportShow()
        {
            return ranger.SendCommand(new Command("rtd report show", 5000, RTDReportShowParser));
        }

        /// <summary>
        /// Get RTD Report Parameters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void RTDReportShowParser(object sender, CommandLineEventArgs args)
        {
            // The split is computed up front, but the three status checks below return before it
            // is used.
            string[] temp = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.StartsWith("RTD=Not Detected")) // Check if RTD is currently connected
            {
                TemperatureQuality_degC = QUALITY.BAD_NOTCONNECTED;
                TemperatureQuality_degF = QUALITY.BAD_NOTCONNECTED;
                return;
            }

            if (args.Line.StartsWith("RTD=Fault Detected")) // Check if RTD has Faults
            {
                TemperatureQuality_degC = QUALITY.BAD_FAILURE;
                TemperatureQuality_degF = QUALITY.BAD_FAILURE;
                return;
            }

            if (args.Line.StartsWith("RTD=Detected")) // Check if RTD has no faults and is connected
            {
                TemperatureQuality_degC = QUALITY.GOOD;
                TemperatureQuality_degF = QUALITY.GOOD;
                return;
            }

            // Status lines have already returned above, so this block only sees temperature and
            // fault lines.
            if (temp.Length >= 2)
            {
                if (args.Line.StartsWith("RTD Temperature="))
                {
                    if (args.Line.Contains("°C"))
                    {
                        try
                        {
                            Temperature_degC = float.Parse(temp[1].Replace("°C", "").Trim(), CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    else if (args.Line.Contains("°F"))
                    {
                        try
                        {
                            Temperature_degF = float.Parse(temp[1].Replace("°F", "").Trim(), CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                }
                else if (args.Line.StartsWith("RTD Fault="))
                {
                    try
                    {
                        // Unlike the show and zeroing parsers, this reply is marked successful on
                        // the fault line, not on a zero-offset line.
                        Fault = Convert.ToBoolean(int.Parse(temp[1].Trim()));

                        args.Success = true;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Internal, so it is usable as a line handler elsewhere in the assembly. It matches the
        /// "tp_rtd:" marker anywhere in the line, uses the same '=' format as RTDReportShowParser,
        /// and never sets Success or Exception.
        /// </summary>
        internal void RTDReportParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("tp_rtd: RTD=Not Detected")) // Check if RTD is currently connected
            {
                TemperatureQuality_degC = QUALITY.BAD_NOTCONNECTED;
                TemperatureQuality_degF = QUALITY.BAD_NOTCONNECTED;
                return;
            }

            if (args.Line.Contains("tp_rtd: RTD=Fault Detected")) // Check if RTD has Faults
            {
                TemperatureQuality_degC = QUALITY.BAD_FAILURE;
                TemperatureQuality_degF = QUALITY.BAD_FAILURE;
                return;
            }

            if (args.Line.Contains("tp_rtd: RTD=Detected")) // Check if RTD has no faults and is connected
            {
                TemperatureQuality_degC = QUALITY.GOOD;
                TemperatureQuality_degF = QUALITY.GOOD;
                return;
            }

            if (temp.Length >= 2)
            {
                // Matched by Contains, so leading text on the line does not block the temperature
                // update.
                if (args.Line.Contains("tp_rtd: RTD Temperature="))
                {
                    if (args.Line.Contains("°C"))
                    {
                        try
                        {
                            Temperature_degC = float.Parse(temp[1].Replace("°C", "").Trim(), CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    else if (args.Line.Contains("°F"))
                    {
                        try
                        {
                            Temperature_degF = float.Parse(temp[1].Replace("°F", "").Trim(), CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                }
                else if (args.Line.Contains("tp_rtd: RTD Fault="))
                {
                    try
                    {
                        // Same integer-to-bool rule as the other fault parsers. An unparsable
                        // value leaves Fault unchanged.
                        Fault = Convert.ToBoolean(int.Parse(temp[1].Trim()));
                    }
                    catch { }
                }
            }
        }
    }
}
