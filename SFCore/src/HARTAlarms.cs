/*
 * Holds the alarm settings of a HART sensor attached to a SentinelHART device: high and low
 * thresholds, which HART variable feeds the alarms, and how often they are checked. Each Read or
 * Write method sends one text command through the parent device, passing the parser for that
 * setting. That parser then updates the matching property from reply lines. A threshold of 0
 * stands for a disabled alarm, both in the Enabled properties and in the parsers, which turn a
 * "Disabled" reply into 0. ReadSettings chains the four reads, and every command returns
 * NotSupported unsent while Supported is false, its default.
 */
using System;
using System.Globalization;

namespace SFCore
{
    public class HARTAlarms
    {
        /// <summary>
        /// These numeric values are sent as-is by WriteAlarmSource and parsed back the same way.
        /// </summary>
        public enum AlarmSource
        {
            HART_PV = 0,
            HART_SV = 1,
            HART_TV = 2,
            HART_QV = 3
        }

        /// <summary>
        /// Each value is the interval in seconds and is sent as that number. 0 means the alarms
        /// follow the check-in interval.
        /// </summary>
        public enum AlarmInterval
        {
            CHECKIN_INTERVAL = 0,
            FIVE_SECONDS = 5,
            FIFTEEN_SECONDS = 15
        }

        SentinelHART sentinelHART;

        public bool Supported { get; protected internal set; }
        public float HighAlarmThreshold { get; protected internal set; }
        /// <summary>
        /// Because 0 means disabled, an alarm cannot be shown as enabled with a threshold of
        /// exactly 0.
        /// </summary>
        public bool HighAlarmEnabled { get { return (HighAlarmThreshold != 0); } }
        public bool HighAlarmActive { get; protected internal set; }
        public float LowAlarmThreshold { get; protected internal set; }
        public bool LowAlarmEnabled { get { return (LowAlarmThreshold != 0); } }
        public bool LowAlarmActive { get; protected internal set; }
        public AlarmSource Source { get; protected internal set; }
        public AlarmInterval Interval { get; protected internal set; }

        #region Initializers
        public HARTAlarms(SentinelHART parentSentinelHART)
        {
            this.sentinelHART = parentSentinelHART;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Reads the high threshold, low threshold, source and interval in that order. It stops at
        /// the first status other than Succeeded and returns it, so settings later in the chain
        /// keep their previous values.
        /// </summary>
        public CommandStatus ReadSettings()
        {
            if (Supported)
            {
                CommandStatus status;
                if ((status = ReadHighAlarmThreshold()) != CommandStatus.Succeeded)
                {
                    return status;
                }

                if ((status = ReadLowAlarmThreshold()) != CommandStatus.Succeeded)
                {
                    return status;
                }

                if ((status = ReadAlarmSource()) != CommandStatus.Succeeded)
                {
                    return status;
                }

                if ((status = ReadAlarmInterval()) != CommandStatus.Succeeded)
                {
                    return status;
                }

                // Reaching this point means all four reads returned Succeeded.
                return status;
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }
        #endregion

        #region Sensor Alarm 1 Settings (High Alarm)

        public CommandStatus ReadHighAlarmThreshold()
        {
            if (Supported)
            {
                return sentinelHART.SendCommand(new Command("sensor alarm1", 5000, SensorAlarm1Parser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }

        public CommandStatus WriteHighAlarmThreshold(float alarmHighThreshold)
        {
            if (Supported)
            {
                // Invariant culture writes the decimal point as a period whatever the host
                // culture, matching the invariant parsing in SensorAlarm1Parser.
                return sentinelHART.SendCommand(new Command("sensor alarm1 " + alarmHighThreshold.ToString(CultureInfo.InvariantCulture), 5000, SensorAlarm1Parser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }


        #endregion
        #region Command-Line Parsers

        private void SensorAlarm1Parser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Lines without "Alarm1" are ignored and leave args.Success unset.
            if (args.Line.Contains("Alarm1"))
            {
                // Re-splits on ':' so the second piece holds the value. For example, "Alarm1:
                // 12.5" yields " 12.5", which is trimmed to 12.5.
                arguments = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (arguments.Length >= 2)
                {
                    if (arguments[1].Trim() == "Disabled")
                    {
                        this.HighAlarmThreshold = 0;
                    }
                    else
                    {
                        float alarmHighThreshold;

                        // An unparsable value leaves HighAlarmThreshold unchanged, yet the line
                        // still sets args.Success below.
                        if (float.TryParse(arguments[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out alarmHighThreshold))
                        {
                            this.HighAlarmThreshold = alarmHighThreshold;
                        }
                    }
                }

                args.Success = true;
            }
        }

        public String HighAlarmThresholdString
        {
            get
            {
                if (HighAlarmEnabled)
                {
                    // "0.###" keeps at most three decimals and drops trailing zeros: 12.34567
                    // shows as "12.346" and 5 as "5". No culture is given, so the current culture
                    // picks the decimal separator.
                    return HighAlarmThreshold.ToString("0.###");
                }
                else
                {
                    return "Disabled";
                }
            }
        }

        #endregion

        #region Sensor Alarm 2 Settings (Low Alarm)

        public CommandStatus ReadLowAlarmThreshold()
        {
            if (Supported)
            {
                return sentinelHART.SendCommand(new Command("sensor alarm2", 5000, SensorAlarm2Parser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }

        /// <summary>
        /// Mirrors WriteHighAlarmThreshold for the low alarm. Passing 0 writes the value that
        /// LowAlarmEnabled reads as disabled.
        /// </summary>
        public CommandStatus WriteLowAlarmThreshold(float alarmLowThreshold)
        {
            if (Supported)
            {
                return sentinelHART.SendCommand(new Command("sensor alarm2 " + alarmLowThreshold.ToString(CultureInfo.InvariantCulture), 5000, SensorAlarm2Parser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }


        #endregion
        #region Command-Line Parsers

        /// <summary>
        /// Same parsing as SensorAlarm1Parser, but it matches "Alarm2" lines and sets
        /// LowAlarmThreshold, with "Disabled" stored as 0.
        /// </summary>
        private void SensorAlarm2Parser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("Alarm2"))
            {
                arguments = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (arguments.Length >= 2)
                {
                    if (arguments[1].Trim() == "Disabled")
                    {
                        this.LowAlarmThreshold = 0;
                    }
                    else
                    {
                        float alarmLowThreshold;

                        if (float.TryParse(arguments[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out alarmLowThreshold))
                        {
                            this.LowAlarmThreshold = alarmLowThreshold;
                        }
                    }
                }

                args.Success = true;
            }
        }

        public String LowAlarmThresholdString
        {
            get
            {
                if (LowAlarmEnabled)
                {
                    // Same "0.###" formatting and current-culture separator as
                    // HighAlarmThresholdString.
                    return LowAlarmThreshold.ToString("0.###");
                }
                else
                {
                    return "Disabled";
                }
            }
        }

        #endregion

        #region Alarm Source

        public CommandStatus ReadAlarmSource()
        {
            if (Supported)
            {
                return sentinelHART.SendCommand(new Command("hart alarmsource", 5000, HARTAlarmSourceParser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }
        public CommandStatus WriteAlarmSource(AlarmSource alarmSource)
        {
            if (Supported)
            {
                // Sends the enum's numeric value, so HART_TV goes out as "hart alarmsource 2".
                return sentinelHART.SendCommand(new Command("hart alarmsource " + ((byte)(alarmSource)).ToString(), 5000, HARTAlarmSourceParser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }

        #endregion

        #region Command-Line Parsers

        private void HARTAlarmSourceParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("Alarm Source"))
            {
                // Splits on '=' so "Alarm Source = 2" yields " 2", which is trimmed and parsed as
                // a byte.
                arguments = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                byte alarmSourceByte;

                if ((arguments.Length >= 2) && (byte.TryParse(arguments[1].Trim(), out alarmSourceByte)))
                {
                    // The cast accepts any byte, so a value outside 0 to 3 is stored as an unnamed
                    // AlarmSource that SourceString shows as "HART PV".
                    this.Source = (AlarmSource)alarmSourceByte;
                }

                args.Success = true;
            }
        }

        public String SourceString
        {
            get
            {
                // The default case also covers values outside the enum, showing them as "HART PV".
                switch (Source)
                {
                    case AlarmSource.HART_PV:
                        {
                            return "HART PV";
                        }
                    case AlarmSource.HART_SV:
                        {
                            return "HART SV";
                        }
                    case AlarmSource.HART_TV:
                        {
                            return "HART TV";
                        }
                    case AlarmSource.HART_QV:
                        {
                            return "HART QV";
                        }
                    default:
                        {
                            return "HART PV";
                        }
                }
            }
        }
        #endregion

        #region Alarm Interval Setting
        public CommandStatus ReadAlarmInterval()
        {
            if (Supported)
            {
                return sentinelHART.SendCommand(new Command("program alarminterval", 5000, ProgramAlarmIntervalParser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }

        public CommandStatus WriteAlarmInterval(AlarmInterval alarmInterval)
        {
            if (Supported)
            {
                // FIFTEEN_SECONDS goes out as "program alarminterval 15", since the enum value is
                // the seconds count.
                return sentinelHART.SendCommand(new Command("program alarminterval " + ((byte)(alarmInterval)).ToString(), 5000, ProgramAlarmIntervalParser, null));
            }
            else
            {
                return CommandStatus.NotSupported;
            }
        }
        #endregion

        #region Command-Line Parsers

        private void ProgramAlarmIntervalParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("Alarm Interval"))
            {
                // Uses the same '=' split as the alarm source parser; "Alarm Interval = 5" gives
                // FIVE_SECONDS.
                arguments = args.Line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                byte alarmIntervalByte;

                if ((arguments.Length >= 2) && (byte.TryParse(arguments[1].Trim(), out alarmIntervalByte)))
                {
                    // The cast is unchecked, so a byte other than 0, 5 or 15 is stored as-is, and
                    // IntervalString shows it as "Checkin Interval".
                    this.Interval = (AlarmInterval)alarmIntervalByte;
                }

                args.Success = true;
            }
        }

        public String IntervalString
        {
            get
            {
                switch (Interval)
                {
                    case AlarmInterval.CHECKIN_INTERVAL:
                        {
                            return "Checkin Interval";
                        }
                    case AlarmInterval.FIVE_SECONDS:
                        {
                            return "5 seconds";
                        }
                    case AlarmInterval.FIFTEEN_SECONDS:
                        {
                            return "15 seconds";
                        }
                    default:
                        {
                            return "Checkin Interval";
                        }
                }
            }
        }

        #endregion
    }
}
