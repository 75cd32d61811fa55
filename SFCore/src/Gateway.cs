/*
 * Gateway models a Modbus gateway: ReadDeviceInfo and ReadDeviceStatus each build a Command around
 * one text command and pass it to SendCommand. The reply comes back line by line through
 * InfoParser or StatusParser, which write the parsed values into this object's properties. Each
 * parser sets args.Success only on its final line: the banner line for info and the "Last Reboot"
 * line for status.
 */
namespace SFCore
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Gateway device. Its defaults (slave ID 247, 9600 baud, 8N1, radio power 5) stand until they
    /// are read from the device.
    /// </summary>
    public class Gateway : Device
    {
        /// <summary>
        /// StatusParser casts the parsed "HW Version" integer straight to this enum, so a number
        /// with no matching member becomes an unnamed value rather than an error.
        /// </summary>
        public enum HWVersion
        {
            GatewayStick = 00,
            DINGateway = 02,
            DINGatewayV2 = 04
        }

        /// <summary>
        /// Each member equals its baud rate, so a status value of "9600" casts directly to
        /// BAUD_9600.
        /// </summary>
        public enum BaudRate
        {
            BAUD_1200 = 1200,
            BAUD_2400 = 2400,
            BAUD_4800 = 4800,
            BAUD_9600 = 9600,
            BAUD_19200 = 19200,
            BAUD_38400 = 38400,
            BAUD_57600 = 57600,
            BAUD_115200 = 115200
        }

        /// <summary>
        /// StatusParser reads these codes as hexadecimal text; for example, "23" gives 0x23, which
        /// is UART_8N1.
        /// </summary>
        public enum UARTMode
        {
            UART_8N1 = 0x23,
            UART_8E1 = 0x03,
            UART_8O1 = 0x0B,
            UART_8N2 = 0xA3,
            UART_8E2 = 0x83,
            UART_8O2 = 0x8B
        }

        public DateTime VersionDate { get; protected set; }

        public float SupplyVoltage { get; protected set; }
        public HWVersion HardwareVersion { get; protected set; }

        public DateTime LastReboot { get; protected set; }
        public DateTime LastPowerOn { get; protected set; }

        public int PacketsPerMinute { get; protected set; }

        public byte SlaveID { get; protected set; }
        public UInt16 ExtendedSlaveID { get; protected set; }

        public RadioCC1110 Radio { get; protected set; }

        public BaudRate RS485_BaudRate { get; protected set; }

        public UARTMode RS485_UARTMode { get; protected set; }

        public Gateway() : base()
        {
            VersionDate = new DateTime();
            SupplyVoltage = 0.0f;
            LastPowerOn = new DateTime();
            LastReboot = new DateTime();
            SlaveID = 247;
            ExtendedSlaveID = 0;

            // The radio is built with a reference to this gateway, and its power default is set
            // only after it exists.
            Radio = new RadioCC1110(this);
            Radio.Power = 5;

            RS485_BaudRate = BaudRate.BAUD_9600;
            RS485_UARTMode = UARTMode.UART_8N1;
        }
        /// <summary>
        /// Chaining to the parameterless constructor sets every default before the console is
        /// assigned.
        /// </summary>
        public Gateway(Console console) : this()
        {
            Console = console;
        }

        /// <summary>
        /// This hides Device.ReadDeviceInfo rather than overriding it, so a Gateway called through
        /// a Device reference uses the base parser. It also skips the leading empty command.
        /// </summary>
        public new CommandStatus ReadDeviceInfo()
        {
            Command command = new Command("info", 5000, InfoParser, null);
            return SendCommand(command);
        }
        /// <summary>
        /// The checks run in order (Vendor, Engr Rev, banner, bootloader) and match by substring,
        /// so a line is handled by the first branch it contains. Lines that match none are ignored.
        /// </summary>
        private void InfoParser(Object sender, CommandLineEventArgs args)
        {
            // Only the banner branches use this space split; the Vendor and Engr Rev branches
            // split the line again on ':'.
            string[] items = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // An unrecognised vendor string falls back to FenleTec.
            if (args.Line.Contains("Vendor") == true)
            {
                // The value is the text between the first and second colons, so "Vendor: LanteRia"
                // gives "LanteRia" once trimmed.
                items = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (items.Length >= 2)
                {
                    string vendor = items[1].Trim();
                    if (vendor == "FenleTec")
                    {
                        DeviceVendor = Vendor.FenleTec;
                    }
                    else if (vendor == "LanteRia")
                    {
                        DeviceVendor = Vendor.LanteRia;
                    }
                    else
                    {
                        DeviceVendor = Vendor.FenleTec;
                    }
                }
            }
            else if (args.Line.Contains("Engr Rev") == true)
            {
                items = args.Line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (items.Length >= 2)
                {
                    // int.Parse throws on non-numeric text; the exception is raised in the line
                    // callback.
                    Version.Revision = int.Parse(items[1].Trim());
                }
            }
            else if (args.Line.Contains("MODBUS GATEWAY") == true)
            {
                DeviceName = "MODBUS GATEWAY";
                DeviceType = Type.ModbusGateway;
                DeviceStatus = Status.Connected;
                // With fewer than four tokens, the name, type and status are still set, but
                // Version and VersionDate keep their earlier values.
                if (items.Length >= 4)
                {
                    // The banner is split on spaces: token 2 has leading 'X', '0' and '.'
                    // characters stripped before version parsing, and token 3 is a date parsed
                    // with the invariant culture, so the host locale does not affect it.
                    Version.Parse(items[2].TrimStart(new char[] { 'X', '0', '.' }).Trim());
                    VersionDate = DateTime.Parse(items[3], CultureInfo.InvariantCulture);
                }
                args.Success = true;
                return;
            }
            else if (args.Line.Contains("mbLoader") == true)
            {
                // The bootloader banner is parsed the same way as the gateway banner, but the
                // device is marked as the bootloader type.
                DeviceName = "GATEWAY BOOTLOADER";
                DeviceType = Type.GatewayBootloader;
                DeviceStatus = Status.Connected;
                if (items.Length >= 4)
                {
                    Version.Parse(items[2].TrimStart(new char[] { 'X', '0', '.' }).Trim());
                    VersionDate = DateTime.Parse(items[3], CultureInfo.InvariantCulture);
                }
                args.Success = true;
                return;
            }
        }

        public CommandStatus ReadDeviceStatus()
        {
            Command command = new Command("status", 5000, StatusParser, null);
            return SendCommand(command);
        }
        /// <summary>
        /// Reads "Name: value" lines into the status properties; "Last Reboot" is the last line.
        /// </summary>
        private void StatusParser(Object sender, CommandLineEventArgs args)
        {
            // A limit of 2 keeps any further colons in the value, so a time of day survives whole
            // for DateTime.Parse.
            string[] items = args.Line.Split(new char[] { ':' }, 2);
            if (items.Length < 2)
            {
                return;
            }
            string value = items[1].Trim();
            // Only the first space-separated token is kept, so a unit is dropped; "12.1 V" gives
            // "12.1".
            string number = value.Split(' ')[0];
            switch (items[0].Trim())
            {
                // Only the float and date parses use the invariant culture; the integer parses use
                // the current culture. Any parse failure throws from inside the line callback.
                case "Supply Voltage": SupplyVoltage = float.Parse(number, CultureInfo.InvariantCulture); break;
                case "HW Version": HardwareVersion = (HWVersion)int.Parse(number); break;
                case "Slave ID": SlaveID = byte.Parse(number); break;
                case "Extended Slave ID": ExtendedSlaveID = UInt16.Parse(number); break;
                case "RS485 Baud Rate": RS485_BaudRate = (BaudRate)int.Parse(number); break;
                // Convert.ToByte with base 16 reads the value as hexadecimal, so "A3" gives 0xA3,
                // which is UART_8N2.
                case "RS485 UART Mode": RS485_UARTMode = (UARTMode)Convert.ToByte(number, 16); break;
                // sbyte allows negative power values from -128 to 127; anything outside that range
                // throws.
                case "Radio Power": Radio.Power = sbyte.Parse(number); break;
                case "Packets Per Minute": PacketsPerMinute = int.Parse(number); break;
                case "Last Power On": LastPowerOn = DateTime.Parse(value, CultureInfo.InvariantCulture); break;
                // Success is set here and nowhere else in this parser, so the command finishes
                // only once this line arrives.
                case "Last Reboot":
                    LastReboot = DateTime.Parse(value, CultureInfo.InvariantCulture);
                    args.Success = true;
                    break;
            }
        }

    }
}
