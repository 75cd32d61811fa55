/*
 * Drives a sentinel node through a text console. Each public Read or Write method sends a command
 * string along with a parser. The parser is called with each reply line, copies values into
 * properties, and sets Success on the line that ends the reply. Write methods first check their
 * arguments with the Node rules and return InvalidArgument or NotSupported without sending
 * anything. ReadDeviceInfo should run first, because the AP firmware version it parses sets the
 * capability flags. Those flags choose between the seconds and preset forms of the checkin
 * command.
 */
using System;
using System.IO.Ports;

namespace SFCore
{
    public class Sentinel : Node
    {
        public enum SentinelType
        {
            UNKNOWN = 0,
            ANALOG_4_20mA = 1,
            ANALOG_1_5V = 2,
            HART = 3,
            DIGITAL = 4,
            TURBINE_METER = 5,
            MODBUS = 6,
            THERMOCOUPLE = 7,
            RTD = 8,
            FLOAT_STICK = 9,
            MODBUS_2DI = 10
        }

        public enum SentinelStrapCode
        {
            UNKNOWN = 0,
            ANALOG = 1,
            DIGITAL = 2,
            MODBUS = 3,
            MODBUS_2DI = 4,
            TURBINE = 6,
            MODBUS2 = 7,
            HART = 17,
        }

        /// <summary>
        /// These are bit masks within StatusRegister, so a register value of 3 makes both
        /// LowBattery and SensorError true.
        /// </summary>
        public const ushort STATUS_REGISTER_LOW_BATTERY = 1 << 0;
        public const ushort STATUS_REGISTER_SENSOR_ERROR = 1 << 1;

        #region Properties

        public SentinelType Type { get; protected set; }
        public SentinelStrapCode StrapCode { get; protected set; }
        public ushort CheckinInterval_sec { get; protected set; }
        
        public ushort StatusRegister { get; protected set; }
        public bool LowBattery
        {
            get
            {
                return (this.StatusRegister & STATUS_REGISTER_LOW_BATTERY) > 0;
            }
        }
        public bool SensorError
        {
            get
            {
                return (this.StatusRegister & STATUS_REGISTER_SENSOR_ERROR) > 0;
            }
        }

        #endregion

        #region Construction

        public Sentinel()
        {
            this.Radio = new RadioCC1121(this);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the radio exists before the console is
        /// attached.
        /// </summary>
        public Sentinel(Console console):this()
        {
            this.Console = console;
        }

        #endregion

        #region Methods

        #region Commands

        #region Info

        public CommandStatus ReadDeviceInfo()
        {
            // Cleared up front and set back to true only by InfoParser on the Radio Firmware line,
            // so a timed-out or partial reply leaves it false.
            this.DeviceInfoSynced = false;

            // An empty command with a zero timeout is sent before "info". Its status is ignored,
            // and only the info command's status is returned.
            this.SendCommand(new Command("", 0));
            return this.SendCommand(new Command("info", 5000, this.InfoParser));
        }

        private void InfoParser(object sender, CommandLineEventArgs args)
        {
            //Need to initialize this to something
            string[] parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Each reply line is handled by the first branch whose label it contains, in this
            // order, so a line holding two labels is handled only by the earlier branch.
            if (args.Line.Contains("Vendor"))
            {
                parts = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length >= 2)
                {
                    string vendor = parts[1].Trim();

                    // Any vendor text other than the two known names falls back to FenleTec.
                    if (vendor == "FenleTec")
                    {
                        this.DeviceVendor = Vendor.FenleTec;
                    }
                    else if (vendor == "LanteRia")
                    {
                        this.DeviceVendor = Vendor.LanteRia;
                    }
                    else
                    {
                        this.DeviceVendor = Vendor.FenleTec;
                    }
                }
            }

            else if (args.Line.Contains("Device Name"))
            {
                parts = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                if (parts.Length >= 2)
                {
                    this.DeviceName = parts[1].Trim();
                }
            }

            else if (args.Line.Contains("Strap Code"))
            {
                parts = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                byte x;
                if (parts.Length >= 2 && byte.TryParse(parts[1].Trim(), out x))
                {
                    this.StrapCode = (SentinelStrapCode)x;
                }
            }

            else if (args.Line.Contains("Device Type"))
            {
                parts = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                if (parts.Length >= 2)
                {
                    parts[1] = parts[1].Trim();

                    byte x;
                    // Reads the hex digits after "0x", so "0x2A" yields 42. If there is no "0x",
                    // IndexOf returns -1 and the substring starts at index 1.
                    if (byte.TryParse(parts[1].Substring(parts[1].IndexOf("0x") + 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out x))
                    {
                        this.DeviceType = (Device.Type)x;
                    }
                }
            }

            else if (args.Line.Contains("AP Firmware"))
            {
                parts = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                if (parts.Length >= 2)
                {
                    // A leading 'r' is stripped and the remaining text is passed to Version.
                    this.Version = new Version(parts[1].Trim().TrimStart('r'));

                    // Each capability needs a minimum firmware number. For example, version 0.28
                    // enables seconds intervals, adaptive reporting and expanded network groups,
                    // but not all network groups (0.34) or encryption (0.5).
                    this.CheckinIntervalSecondsSupported = this.Version.Number >= 0.03m;
                    this.AdaptiveReportingSupported = this.Version.Number >= 0.06m;
                    this.ExpandedNetworkGroupsSupported = this.Version.Number >= 0.28m;
                    this.AllNetworkGroupsSupported = this.Version.Number >= 0.34m;
                    this.EncryptionSupported = this.Version.Number >= 0.5m;
                }
            }

            else if (args.Line.Contains("Engr. Revision"))
            {
                parts = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                int x;
                if (parts.Length >= 2 && int.TryParse(parts[1].Trim(), out x))
                {
                    // Writes into the Version created on the AP Firmware line, so it depends on
                    // that line arriving earlier in the reply.
                    this.Version.Revision = x;
                }
            }

            else if (args.Line.Contains("Radio Firmware"))
            {
                parts = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                if (parts.Length >= 2)
                {
                    this.Radio.Version = new Version(parts[1].Trim().TrimStart('r'));
                }

                // The Radio Firmware line is the last one this parser waits for. Setting Success
                // here is what lets the info command complete.
                this.DeviceInfoSynced = true;
                args.Success = true;
            }
        }

        #endregion

        #region Program ID

        public CommandStatus ReadSlaveID()
        {
            return this.SendCommand(new Command("program id", 5000, this.ProgramIDParser));
        }

        public CommandStatus WriteSlaveID(byte slaveID)
        {
            if (SlaveIDIsValid(slaveID))
            {
                // For example, slave ID 17 sends "program id 17". IDs outside 1 to 240 are never
                // sent.
                return this.SendCommand(new Command("program id " + slaveID.ToString(), 5000, this.ProgramIDParser));
            }
            else
            {
                return CommandStatus.InvalidArgument;
            }
        }

        private void ProgramIDParser(object sender, CommandLineEventArgs args)
        {
            //Need to initialize this to something
            string[] parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            //Sentinel response
            if (args.Line.Contains("Modbus ID set to"))
            {
                //Response was OK
                byte x;
                // Expects "Modbus ID set to N", where the ID is the fifth space-separated word.
                // Success is set even if that word does not parse, in which case SlaveID is left
                // unchanged.
                if (parts.Length >= 5 && byte.TryParse(parts[4].Trim(), out x))
                {
                    this.SlaveID = x;
                }
                args.Success = true;
            }
        }

        #endregion

        #region Program Checkin

        public CommandStatus ReadCheckinInterval()
        {
            return this.SendCommand(new Command("program checkin", 5000, this.ProgramCheckinParser));
        }

        /// <summary>
        /// Maps a preset to the node's short token, such as "4.5" for four and a half minutes or
        /// "5S" for five seconds. When the firmware accepts seconds, it sends the plain seconds
        /// value instead.
        /// </summary>
        public CommandStatus WriteCheckinInterval(CheckinInterval checkinInterval)
        {
            string command;
            ushort interval_sec;
            //Convert the enumeration to be compatible with the node.
            switch (checkinInterval)
            {
                case CheckinInterval.ONE_MINUTE:
                    command = "1";
                    interval_sec = (ushort)checkinInterval;
                break;
                case CheckinInterval.TWO_MINUTES:
                    command = "2";
                    interval_sec = (ushort)checkinInterval;
                break;
                case CheckinInterval.FOUR_MINUTES_THIRTY_SECONDS:
                    command = "4.5";
                    interval_sec = (ushort)checkinInterval;
                break;
                case CheckinInterval.TEN_MINUTES:
                    command = "10";
                    interval_sec = (ushort)checkinInterval;
                break;
                case CheckinInterval.THIRTY_MINUTES:
                    command = "30";
                    interval_sec = (ushort)checkinInterval;
                break;
                case CheckinInterval.ONE_HOUR:
                    command = "60";
                    interval_sec = (ushort)checkinInterval;
                break;
                case CheckinInterval.FIVE_SECONDS:
                    command = "5S";
                    interval_sec = (ushort)checkinInterval;
                break;
                case CheckinInterval.FIFTEEN_SECONDS:
                    command = "15S";
                    interval_sec = (ushort)checkinInterval;
                break;
                // A value cast from a number outside the eight presets is rejected before anything
                // is sent.
                default:
                    return CommandStatus.InvalidArgument;
            }

            // With seconds support, the preset is sent as seconds, so TEN_MINUTES becomes "program
            // checkin 600" rather than "program checkin 10".
            if (this.CheckinIntervalSecondsSupported)
            {
                return this.SendCommand(new Command("program checkin " + interval_sec.ToString(), 5000, this.ProgramCheckinParser));
            }

            return this.SendCommand(new Command("program checkin " + command, 5000, this.ProgramCheckinParser));
        }

        /// <summary>
        /// Unlike WriteCheckinInterval, this method refuses firmware without seconds support
        /// instead of falling back to preset tokens.
        /// </summary>
        public CommandStatus WriteCheckinIntervalSeconds(ushort checkinInterval_sec)
        {
            if (this.CheckinIntervalSecondsSupported)
            {
                if (CheckinIntervalIsValid(checkinInterval_sec))
                {
                    return this.SendCommand(new Command("program checkin " + checkinInterval_sec.ToString(), 5000, this.ProgramCheckinParser));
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

        private void ProgramCheckinParser(object sender, CommandLineEventArgs args)
        {
            //Need to initialize this to something
            string[] parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            //Sentinel response
            if (args.Line.Contains("Checkin Interval set to"))
            {
                //Response was OK
                decimal x;
                // Reads the number from the fifth word and the unit from the sixth, using
                // invariant culture so "4.5" parses in any locale. Any unit other than "seconds"
                // is treated as minutes, so "4.5 minutes" stores 270.
                if (parts.Length >= 6 && decimal.TryParse(parts[4].Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out x))
                {
                    if (parts[5] == "seconds")
                    {
                        // The cast to ushort drops any fractional part of a seconds value.
                        this.CheckinInterval_sec = (ushort)x;
                    }
                    else
                    {
                        //parts[5] == "minutes"
                        this.CheckinInterval_sec = (ushort)(x * 60);
                    }
                }
                args.Success = true;
            }
        }

        /// <summary>
        /// Returns a label for the stored interval. The values 900 and 30 have labels even though
        /// they are not presets. Any other value falls back to its seconds count, so 45 gives "45
        /// seconds".
        /// </summary>
        public string CheckinIntervalString
        {
            get
            {
                switch (this.CheckinInterval_sec)
                {
                    case ((ushort)CheckinInterval.ONE_MINUTE):
                        return "1 minute";
                    case ((ushort)CheckinInterval.TWO_MINUTES):
                        return "2 minutes";
                    case ((ushort)CheckinInterval.FOUR_MINUTES_THIRTY_SECONDS):
                        return "4.5 minutes";
                    case ((ushort)CheckinInterval.TEN_MINUTES):
                        return "10 minutes";
                    case 900: //15 minutes
                        return "15 minutes";
                    case ((ushort)CheckinInterval.THIRTY_MINUTES):
                        return "30 minutes";
                    case ((ushort)CheckinInterval.ONE_HOUR):
                        return "1 hour";
                    case ((ushort)CheckinInterval.FIVE_SECONDS):
                        return "5 seconds";
                    case ((ushort)CheckinInterval.FIFTEEN_SECONDS):
                        return "15 seconds";
                    case 30: //30 seconds
                        return "30 seconds";
                    default:
                        return this.CheckinInterval_sec.ToString() + " seconds";
                }
            }
        }

        #endregion

        #region Program DevName

        public CommandStatus ReadNodeName()
        {
            return this.SendCommand(new Command("program devname", 5000, this.ProgramDevNameParser));
        }

        public CommandStatus WriteNodeName(string name)
        {
            // A null or empty name sends the devname command followed by two spaces and no name.
            if (string.IsNullOrEmpty(name))
            {
                return this.SendCommand(new Command("program devname  ", 5000, this.ProgramDevNameParser));
            }
            else
            {
                // Surrounding spaces are trimmed before validation, so " Tank1 " is sent as
                // "Tank1", while a space inside the name still fails.
                name = name.Trim();
                if (NodeNameIsValid(name))
                {
                    return this.SendCommand(new Command("program devname " + name, 5000, this.ProgramDevNameParser));
                }
                else
                {
                    return CommandStatus.InvalidArgument;
                }
            }
        }

        private void ProgramDevNameParser(object sender, CommandLineEventArgs args)
        {
            //Need to initialize this to something
            string[] parts = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            //Sentinel response
            if (args.Line.Contains("DEVICE NAME set to"))
            {
                //Response was OK
                if (parts.Length >= 5)
                {
                    // The name is the fifth word of "DEVICE NAME set to X". A shorter reply sets
                    // NodeName to an empty string.
                    this.NodeName = parts[4].Trim();
                }
                else
                {
                    this.NodeName = "";
                }
                

                args.Success = true;
            }
        }

        #endregion


        #endregion

        #endregion
    }
}
