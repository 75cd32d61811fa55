/*
 * Controls power to a node's sensor: how long it stays powered per reading, whether it is on now,
 * and whether it runs in low or high power mode. On-time is kept in 50 ms units, with 0 meaning
 * disabled and 65535 meaning always on. The seconds and milliseconds properties are derived from
 * that value. Each Read or Write method sends a text command through the parent node together with
 * a parser that updates the matching property from reply lines.
 */
using System;

namespace SFCore
{
    public class SensorPower
    {
        public const ushort DISABLED = 0;
        public const ushort ALWAYS_ON = 65535;
        /// <summary>
        /// 2400 × 50 ms = 120 s, the same limit as MAX_ON_TIME_SEC.
        /// </summary>
        public const ushort MAX_ON_TIME_50MS = 2400;
        public const decimal MAX_ON_TIME_SEC = 120;

        public enum PowerMode
        {
            LOW = 0,
            HIGH = 1
        }

        Node node;

        public bool On { get; protected internal set; }
        public UInt16 OnTime_50ms { get; protected internal set; }
        /// <summary>
        /// Example: OnTime_50ms of 40 gives 2.00 seconds and 2000 ms. The ALWAYS_ON code 65535
        /// would give 3276.75 s and 3276750 ms, so check AlwaysOn before using these values.
        /// </summary>
        public decimal OnTime_sec { get { return OnTime_50ms * 0.05M; } }
        public int OnTime_ms { get { return (OnTime_50ms * 50); } }
        public bool Disabled { get { return (OnTime_50ms == DISABLED); } }
        public bool AlwaysOn { get { return (OnTime_50ms == ALWAYS_ON); } }
        public PowerMode Mode { get; protected internal set; }

        #region Initializers
        public SensorPower(Node parentNode)
        {
            node = parentNode;
        }
        #endregion

        #region Commands

        public CommandStatus ReadSensorOnTime()
        {
            return node.SendCommand(new Command("program wait", 5000, ProgramWaitParser, null));
        }

        /// <summary>
        /// A value that fails SensorOnTimeIsValid returns InvalidArgument without sending anything.
        /// </summary>
        public CommandStatus WriteSensorOnTime(UInt16 SensorOnTime_50ms)
        {
            if (SensorOnTimeIsValid(SensorOnTime_50ms))
            {
                return node.SendCommand(new Command("program wait " + SensorOnTime_50ms.ToString(), 5000, ProgramWaitParser, null));
            }
            else
            {
                return CommandStatus.InvalidArgument;
            }
        }

        public bool SensorOnTimeIsValid(UInt16 SensorOnTime_50ms)
        {
            // Accepts 0 (disabled) up to 2400, plus exactly 65535; values from 2401 to 65534 are
            // refused.
            return ((SensorOnTime_50ms <= MAX_ON_TIME_50MS) || (SensorOnTime_50ms == ALWAYS_ON));
        }

        public bool SensorOnTimeIsValid(decimal SensorOnTime_sec)
        {
            // Checks only the 120 s upper bound. For example, 2.5 s passes and corresponds to 50
            // units of 50 ms.
            return (SensorOnTime_sec <= MAX_ON_TIME_SEC);
        }


        private void ProgramWaitParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("Wait time set to"))
            {
                UInt16 onTime_50ms;

                // Takes the fifth word, so "Wait time set to 40" stores 40, i.e. 2 s. An
                // unparsable value keeps the old on-time but still sets args.Success.
                if ((arguments.Length >= 5) && (UInt16.TryParse(arguments[4].Trim(), out onTime_50ms)))
                {
                    this.OnTime_50ms = onTime_50ms;
                }

                args.Success = true;
            }
        }

        #endregion

        #region Commands
        public CommandStatus ReadSensorPowerState()
        {
            return node.SendCommand(new Command("sensor", 5000, SensorParser, null));
        }

        public CommandStatus WriteSensorPowerOn()
        {
            return node.SendCommand(new Command("sensor on", 5000, SensorOnOffParser, null));
        }

        public CommandStatus WriteSensorPowerOff()
        {
            return node.SendCommand(new Command("sensor off", 5000, SensorOnOffParser, null));
        }

        #endregion

        #region Command-Line Parsers

        private void SensorParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Matching is case-sensitive, and only these two lines set args.Success.
            if (args.Line.Contains("SENSOR IS POWERED OFF"))
            {
                this.On = false;
                args.Success = true;
            }
            else if (args.Line.Contains("SENSOR IS POWERED ON"))
            {
                this.On = true;
                args.Success = true;
            }
        }

        private void SensorOnOffParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // The power on and off lines update On without setting args.Success; only the checkins
            // lines below set it.
            if (args.Line.Contains("SENSOR POWER OFF"))
            {
                this.On = false;
            }
            else if (args.Line.Contains("SENSOR POWER ON"))
            {
                this.On = true;
            }
            else if (args.Line.Contains("CHECKINS HAVE BEEN DISABLED") || args.Line.Contains("CHECKINS HAVE BEEN ENABLED"))
            {
                args.Success = true;
            }
        }

        #endregion

        #region Commands

        public CommandStatus ReadSensorPowerMode()
        {
            return node.SendCommand(new Command("sensor mode", 5000, SensorModeParser, null));
        }

        public CommandStatus WriteSensorPowerMode(PowerMode mode)
        {
            // A PowerMode cast from an undefined number falls to the default and returns
            // InvalidArgument without sending.
            switch (mode)
            {
                case PowerMode.LOW:
                    return node.SendCommand(new Command("sensor mode low", 5000, SensorModeParser, null));
                case PowerMode.HIGH:
                    return node.SendCommand(new Command("sensor mode high", 5000, SensorModeParser, null));
                default:
                    return CommandStatus.InvalidArgument;
            }
        }

        #endregion

        #region Command-Line Parsers

        private void SensorModeParser(object sender, CommandLineEventArgs args)
        {
            string[] arguments = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (args.Line.Contains("Sensor Mode"))
            {
                // Splits on ':' so "Sensor Mode: HIGH" yields HIGH. Any other text, including
                // lower case, leaves Mode unchanged while args.Success is still set.
                arguments = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                if (arguments.Length >= 2)
                {
                    switch (arguments[1].Trim())
                    {
                        case "LOW":
                            this.Mode = PowerMode.LOW;
                            break;
                        case "HIGH":
                            this.Mode = PowerMode.HIGH;
                            break;
                    }
                }

                args.Success = true;
            }
        }

        #endregion
    }
}
