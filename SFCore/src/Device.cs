/*
 * Models one field device reached through a console. It mirrors the console's open and closed
 * state in DeviceStatus and sends commands through the console's queue, either blocking or not.
 * Detect clears the type and runs ReadDeviceInfo, which sends an info command whose reply lines
 * DefaultInfoParser matches to set DeviceName and DeviceType.
 */
namespace SFCore
{
    using System;

    public class Device
    {
        /// <summary>
        /// Members carry hex codes, with decimal equivalents in the comments; Unknown is the value
        /// set by the constructor and by Detect.
        /// </summary>
        public enum Type
        {
            Modbus = 0x00,
            Modbus_Stick = 0x10,
            Sentinel_HART = 0x2B, // 43
            ModbusGateway = 0xF7, // 247
            SDI12Gateway = 0xF8,
            HARTGateway = 0xF9,
            GatewayBootloader = 0xFE,
            Unknown = 0xFF // 255
        }

        public enum Vendor
        {
            Unknown = 0,
            FenleTec,
            LanteRia
        }

        public enum Status
        {
            Disconnected = 0, Connected = 1
        }

        public Type DeviceType { get; protected set; }
        public string DeviceName { get; protected set; }
        public Vendor DeviceVendor { get; protected set; }
        public Status DeviceStatus { get; protected set; }
        public bool DeviceInfoSynced { get; protected set; }
        public bool DeviceInfoValid { get; protected set; }
        public bool DeviceSettingsSynced { get; protected set; }
        public bool DeviceSettingsValid { get; protected set; }
        public Version Version { get; protected set; }

        public UInt16 BatteryVoltage_mV { get; protected set; }


        private Console _console;
        public Console Console
        {
            get { return _console; }
            // Assigning a console copies its current open state into DeviceStatus and subscribes
            // to its open and close events, so the status keeps tracking it; assigning null leaves
            // DeviceStatus unchanged.
            protected set
            {
                _console = value;
                if (_console != null)
                {
                    if (_console.IsOpen == true)
                    {
                        DeviceStatus = Status.Connected;
                    }
                    else
                    {
                        DeviceStatus = Status.Disconnected;
                    }
                    _console.ConsoleOpened += ConsoleOpened;
                    _console.ConsoleClosed += ConsoleClosed;
                }
            }
        }


        /// <summary>
        /// Starts with every flag false, type and vendor Unknown, and a default Version instance
        /// rather than null.
        /// </summary>
        public Device()
        {
            DeviceType = Type.Unknown;
            DeviceName = string.Empty;
            DeviceVendor = Vendor.Unknown;
            DeviceStatus = Status.Disconnected;
            DeviceInfoSynced = false;
            DeviceInfoValid = false;
            DeviceSettingsSynced = false;
            DeviceSettingsValid = false;

            Version = new Version();
        }
        public Device(Console console) : this()
        {
            Console = console;
        }

        public static Device SerialDevice(string portName)
        {
            return new Device(Console.SerialConsole(portName));
        }
        public static Device SerialDevice(string portName, int baudRate)
        {
            return new Device(Console.SerialConsole(portName, baudRate));
        }
        public static Device TCPDevice(string hostname)
        {
            return new Device(SFCore.Console.TCPConsole(hostname));
        }
        public static Device TCPDevice(string hostname, int port)
        {
            return new Device(SFCore.Console.TCPConsole(hostname, port));
        }

        private void ConsoleOpened(object sender, EventArgs args)
        {
            DeviceStatus = Status.Connected;
        }
        private void ConsoleClosed(object sender, EventArgs args)
        {
            DeviceStatus = Status.Disconnected;
        }

        /// <summary>
        /// Blocks until the console finishes the command and returns its final status; without an
        /// open console it returns NotConnected and queues nothing.
        /// </summary>
        public CommandStatus SendCommand(Command command)
        {
            if ((Console != null) && (Console.IsOpen == true))
            {
                return Console.EnqueueCommandWait(command);
            }
            return CommandStatus.NotConnected;
        }

        /// <summary>
        /// The non-blocking counterpart, which returns as soon as the console has queued the
        /// command.
        /// </summary>
        public CommandStatus EnqueueCommand(Command command)
        {
            if ((Console != null) && (Console.IsOpen == true))
            {
                return Console.EnqueueCommand(command);
            }
            return CommandStatus.NotConnected;
        }

        public CommandStatus Detect()
        {
            // Cleared first so the type stays Unknown unless a reply line matches the parser.
            DeviceType = Type.Unknown;

            return ReadDeviceInfo();
        }

        public CommandStatus ReadDeviceInfo()
        {
            // An empty command goes first and its status is ignored; only the result of the info
            // command, sent with DefaultInfoParser passed in, is returned.
            Command command = new Command("", 0);
            SendCommand(command);

            command = new Command("info", 5000, DefaultInfoParser, null);
            return SendCommand(command);
        }
        /// <summary>
        /// Checks each line in a fixed order, and the first match wins: the two gateway names set
        /// name, type and Success; the HART interface sets name and type but leaves Success
        /// unchanged; a Radio Firmware line only sets Success.
        /// </summary>
        private void DefaultInfoParser(object sender, CommandLineEventArgs args)
        {
            if (args.Line.Contains("MODBUS GATEWAY") == true)
            {
                DeviceName = "MODBUS GATEWAY";
                DeviceType = Type.ModbusGateway;
                args.Success = true;
                return;
            }
            else if (args.Line.Contains("SDI12 GATEWAY") == true)
            {
                DeviceName = "SDI12 GATEWAY";
                DeviceType = Type.SDI12Gateway;
                args.Success = true;
                return;
            }
            else if (args.Line.Contains("SENTINEL HART INTERFACE") == true)
            {
                DeviceName = "SENTINEL HART";
                DeviceType = Type.Sentinel_HART;
                return;
            }
            else if (args.Line.Contains("Radio Firmware") == true)
            {
                args.Success = true;
            }
        }
    }
}
