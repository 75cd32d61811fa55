// Stand-in device (test tool, not product code): the wireless family of SFCore (Gateway,
// Sentinel, SentinelHART and their radio) on its console, started with --role gateway, sentinel or
// sentinelhart. That console (SFCore.Console) cuts lines at NL and takes a leading "> " prompt and
// eight characters per VT102 code off them, so a node prints plain lines after a "> " prompt. It
// does not echo what is typed: RadioCC1121's parsers would end "radio network 35" or "radio mode 3"
// on their own echo.
//
// gateway:       info, status
// sentinel:      info, program id|checkin|devname, radio, radio show|network|group|mode|corpid|cal|key
// sentinelhart:  the sentinel's, program list|wait|alarminterval, checkin, hart show|id|addr|find|
//                alarmsource, sensor [on|off|mode|alarm1|alarm2], monitor [off|REG MIN THRESHOLD]
using System;
using System.Threading;

namespace RangerDevice
{
    public partial class Device
    {
        bool hartNode;
        decimal apFirmware;
        decimal radioFirmware;
        readonly DateTime poweredOn = DateTime.Now;

        byte slaveId = 1;
        ushort checkin_sec = 600;
        string devName = "Node1";

        ushort network = 16;
        int radioMode;
        ushort corporateId;
        string radioKey = "";
        bool radioKeyReadable = true;

        byte hartId;                // the polling address the node asks for at checkin
        byte hartAddress;           // the polling address the HART instrument answers at
        ushort wait_50ms = 10;
        bool sensorOn;
        string sensorMode = "LOW";
        float alarm1, alarm2;       // 0: disabled
        int alarmSource, alarmInterval;
        bool monitorOn;
        ushort monitorRegister;
        byte monitorDuration;
        float monitorThreshold;
        float[] atCheckin = new float[4];

        void AddNodeCommands(string role)
        {
            shell.Prompt = "> ";
            shell.Red = shell.Reset = "";
            shell.Echo = false;
            switch (role)
            {
                case "gateway":
                    slaveId = 247;
                    shell.Commands["info"] = a => Say("Vendor: FenleTec", "Engr Rev: 3", "MODBUS GATEWAY X02.05 2019-05-14");
                    shell.Commands["status"] = GatewayStatus;
                    return;
                case "sentinel":
                    apFirmware = 0.28m;
                    radioFirmware = 2.48m;
                    break;
                case "sentinelhart":
                    hartNode = true;
                    apFirmware = 0.62m;
                    radioFirmware = 2.51m;
                    break;
                default:
                    throw new ArgumentException("unknown role " + role + " (gateway, sentinel, sentinelhart)");
            }
            shell.Commands["info"] = NodeInfo;
            shell.Commands["program id"] = ProgramId;
            shell.Commands["program checkin"] = ProgramCheckin;
            shell.Commands["program devname"] = ProgramDevname;
            shell.Commands["radio"] = a => Say("RSSI = " + (-70 + (int)(6 * Math.Sin(Uptime.TotalSeconds / 20))), "CONNECTED");
            shell.Commands["radio show"] = a => Say("Radio SW = " + radioFirmware.ToString("0.00", Invariant), "key = 221B",
                "radio_mode = " + radioMode, "radio_power = 14", "node_address = 1234567", "network = " + network,
                "corporate ID = " + corporateId, "uart1_baud = 115200");
            shell.Commands["radio network"] = RadioNetwork;
            shell.Commands["radio group"] = RadioGroup;
            shell.Commands["radio mode"] = a => NodeSet(a, 0, 3, v => v == 0 || v == 3, v => radioMode = v, () => Say("Radio mode = " + radioMode));
            shell.Commands["radio corpid"] = a => NodeSet(a, 0, 4095, null, v => corporateId = (ushort)v, () => Say("Radio corporate ID = " + corporateId));
            shell.Commands["radio cal"] = a => Say("key = 0x2001", "freq offset = -3", "checksum = 0x5A3C");
            shell.Commands["radio key"] = RadioKey;
            if (!hartNode)
            {
                return;
            }
            shell.Commands["program list"] = a => Say("current device type is 0x2B", "current wait time is " + wait_50ms + " x50ms", "current node ID " + slaveId);
            shell.Commands["program wait"] = a => NodeSet(a, 0, 65535, v => v <= 2400 || v == 65535, v => wait_50ms = (ushort)v, () => Say("Wait time set to " + wait_50ms));
            shell.Commands["program alarminterval"] = a => NodeSet(a, 0, 15, v => v == 0 || v == 5 || v == 15, v => alarmInterval = v, () => Say("Alarm Interval = " + alarmInterval));
            shell.Commands["hart alarmsource"] = a => NodeSet(a, 0, 3, null, v => alarmSource = v, () => Say("Alarm Source = " + alarmSource));
            shell.Commands["hart id"] = a => NodeSet(a, 0, 15, null, v => hartId = (byte)v, () => Say("HART ID set to " + hartId));
            shell.Commands["hart addr"] = HartAddr;
            shell.Commands["hart find"] = a =>
            {
                Thread.Sleep(300);
                Say(HartFound(hartAddress) ? "Found HART " + hartAddress : "No HART Devices Found");
            };
            shell.Commands["hart show"] = HartShow;
            shell.Commands["checkin"] = NodeCheckin;
            shell.Commands["sensor"] = a => Say(sensorOn ? "SENSOR IS POWERED ON" : "SENSOR IS POWERED OFF");
            shell.Commands["sensor on"] = a => { sensorOn = true; Say("SENSOR POWER ON", "CHECKINS HAVE BEEN DISABLED"); };
            shell.Commands["sensor off"] = a => { sensorOn = false; Say("SENSOR POWER OFF", "CHECKINS HAVE BEEN ENABLED"); };
            shell.Commands["sensor mode"] = NodeSensorMode;
            shell.Commands["sensor alarm1"] = a => NodeAlarm(a, "Alarm1", ref alarm1);
            shell.Commands["sensor alarm2"] = a => NodeAlarm(a, "Alarm2", ref alarm2);
            shell.Commands["monitor"] = NodeMonitor;
        }

        void Say(params string[] lines)
        {
            foreach (string line in lines)
            {
                shell.Print(line);
            }
        }

        /// <summary>
        /// No argument shows the value; one whole number within min..max that valid takes (null:
        /// all) is stored first; anything else is refused.
        /// </summary>
        void NodeSet(string[] args, int min, int max, Func<int, bool> valid, Action<int> store, Action show)
        {
            if (args.Length != 0)
            {
                if (args.Length != 1 || !int.TryParse(args[0], out int v) || v < min || v > max || (valid != null && !valid(v)))
                {
                    shell.Error("Invalid argument: " + string.Join(" ", args));
                    return;
                }
                store(v);
            }
            show();
        }

        void GatewayStatus(string[] args)
        {
            double t = (DateTime.Now - poweredOn).TotalSeconds;
            Say("Supply Voltage: " + (12.1 - 0.05 * Math.Sin(t / 90)).ToString("0.00", Invariant) + " V",
                "HW Version: 4",
                "Slave ID: " + slaveId,
                "Extended Slave ID: 0",
                "RS485 Baud Rate: 9600",
                "RS485 UART Mode: 0x23",
                "Radio Power: 5 dBm",
                "Packets Per Minute: " + (6 + (int)(3 * Math.Sin(t / 60))),
                "Last Power On: " + poweredOn.ToString("yyyy-MM-dd HH:mm:ss", Invariant),
                "Last Reboot: " + poweredOn.ToString("yyyy-MM-dd HH:mm:ss", Invariant));
        }

        void NodeInfo(string[] args)
        {
            Say("Vendor: FenleTec",
                "Device Name: " + (hartNode ? "SENTINEL HART INTERFACE" : "SENTINEL ANALOG"),
                "Strap Code: " + (hartNode ? 17 : 1),
                "Device Type: 0x" + (hartNode ? "2B" : "00"),
                "AP Firmware: r" + apFirmware.ToString("0.00", Invariant),
                "Engr. Revision: 2",
                "Radio Firmware: r" + radioFirmware.ToString("0.00", Invariant));
        }

        void ProgramId(string[] args)
        {
            if (args.Length != 0)
            {
                if (args.Length != 1 || !byte.TryParse(args[0], out byte id) || id < 1 || id > 240)
                {
                    shell.Error("Invalid slave address needs to be in the range of 1-240");
                    return;
                }
                slaveId = id;
            }
            Say("Modbus ID set to " + slaveId);
        }

        /// <summary>
        /// Seconds (5 to 7200), or the older words 5S and 15S; the reply is in minutes where they
        /// are whole or half.
        /// </summary>
        void ProgramCheckin(string[] args)
        {
            if (args.Length != 0)
            {
                string text = args[0].EndsWith("S") ? args[0].Substring(0, args[0].Length - 1) : args[0];
                if (args.Length != 1 || !ushort.TryParse(text, out ushort sec) || sec < 5 || sec > 7200)
                {
                    shell.Error("Invalid checkin interval (5-7200 seconds)");
                    return;
                }
                checkin_sec = sec;
            }
            if (checkin_sec >= 60 && checkin_sec % 30 == 0)
            {
                Say("Checkin Interval set to " + (checkin_sec / 60m).ToString("0.#", Invariant) + " minutes");
            }
            else
            {
                Say("Checkin Interval set to " + checkin_sec + " seconds");
            }
        }

        void ProgramDevname(string[] args)
        {
            if (args.Length != 0)
            {
                if (args.Length != 1 || args[0].Length > 10)
                {
                    shell.Error("Invalid name (1-10 characters, no spaces)");
                    return;
                }
                devName = args[0];
            }
            Say("DEVICE NAME set to " + devName);
        }

        ushort MaxGroup
        {
            get { return (ushort)(apFirmware >= 0.34m ? 8189 : apFirmware >= 0.28m ? 29 : 7); }
        }

        void RadioNetwork(string[] args)
        {
            if (args.Length != 0)
            {
                if (args.Length != 1 || !ushort.TryParse(args[0], out ushort n) || n < 16 || (n - 16) / 8 > MaxGroup)
                {
                    shell.Error("Invalid network");
                    return;
                }
                network = n;
            }
            Say("Radio network = " + network);
        }

        void RadioGroup(string[] args)
        {
            if (args.Length != 0)
            {
                if (args.Length != 1 || !ushort.TryParse(args[0], out ushort g) || g > MaxGroup)
                {
                    shell.Error("Invalid network group (0-" + MaxGroup + ")");
                    return;
                }
                network = (ushort)(16 + 8 * g + (network - 16) % 8);
            }
            Say("Radio network group = " + (network - 16) / 8, "Radio network = " + network);
        }

        /// <summary>
        /// "e" clears the passphrase, "w" + passphrase sets one that cannot be read back, "r" +
        /// passphrase one that can.
        /// </summary>
        void RadioKey(string[] args)
        {
            if (radioFirmware < 2.5m || apFirmware < 0.5m)
            {
                shell.Error("radio key: not supported");
                return;
            }
            if (args.Length == 1 && args[0] == "e")
            {
                radioKey = "";
                radioKeyReadable = true;
            }
            else if (args.Length == 1 && args[0].Length >= 7 && args[0].Length <= 17 && (args[0][0] == 'w' || args[0][0] == 'r'))
            {
                radioKey = args[0].Substring(1);
                radioKeyReadable = args[0][0] == 'r';
            }
            else if (args.Length != 0)
            {
                shell.Error("Invalid passphrase (6-16 characters)");
                return;
            }
            Say("Key: " + (radioKey.Length == 0 ? "Not Set" : radioKeyReadable ? radioKey : "Not Readable"));
        }

        bool HartFound(byte address)
        {
            return address == hartAddress;
        }

        void HartAddr(string[] args)
        {
            if (args.Length != 2 || !byte.TryParse(args[0], out byte from) || !byte.TryParse(args[1], out byte to) || to > 15)
            {
                shell.Error("Usage: hart addr <address> <new address>");
                return;
            }
            if (HartFound(from))
            {
                hartAddress = to;
                Say("Success");
            }
            else
            {
                Say("Failed");
            }
        }

        // the instrument's dynamic variables: a level in kPa, its temperature, loop current, supply
        float HartVariable(int i)
        {
            double t = Uptime.TotalSeconds;
            switch (i)
            {
                case 0: return (float)(42 + 5 * Math.Sin(t / 30));
                case 1: return (float)(21.5 + Math.Sin(t / 300));
                case 2: return (float)(4 + 16 * (42 + 5 * Math.Sin(t / 30)) / 100);
                default: return 23.9f;
            }
        }

        static readonly string[] HartVariableNames = { "PV", "SV", "TV", "QV" };
        static readonly int[] HartVariableUnits = { 12, 32, 39, 58 };

        void HartShow(string[] args)
        {
            if (!HartFound(hartId))
            {
                Say("No HART devices found");
                return;
            }
            Say("HART DEVICE " + hartAddress + "  (MfrID:38  Type:12  DevID:00.7B.93)", "|DevID 00.7B.93 DEV_STS:0x00");
            for (int i = 0; i < 4; i++)
            {
                Say("|" + HartVariableNames[i] + " " + HartVariable(i).ToString("0.000000", Invariant) + " " + HartVariableNames[i].ToLowerInvariant() + "_unit=" + HartVariableUnits[i]);
            }
            float value = HartVariable(alarmSource);
            Say("|Sensor Power Mode=" + (sensorMode == "HIGH" ? 1 : 0),
                "|Alarm High Alert=" + (alarm1 != 0 && value > alarm1 ? 1 : 0),
                "|Alarm Low Alert=" + (alarm2 != 0 && value < alarm2 ? 1 : 0),
                "|Alarm Interval=" + alarmInterval,
                "|Alarm Source=" + alarmSource);
        }

        /// <summary>
        /// The node powers the sensor for its wait time (not when it is always on or off), polls
        /// the instrument at its HART id and reports to the gateway.
        /// </summary>
        void NodeCheckin(string[] args)
        {
            if (wait_50ms != 0 && wait_50ms != 65535 && !sensorOn)
            {
                Thread.Sleep(Math.Min(wait_50ms * 50, 5000));
            }
            Say(HartFound(hartId) ? "HART device found at " + hartId : "NO HART DEVICE FOUND");
            for (int i = 0; i < 4; i++)
            {
                atCheckin[i] = HartVariable(i);
            }
            Say("Using ID = " + slaveId, "low batt = " + (Battery < 3.3 ? 1 : 0),
                "battery = " + Battery.ToString("0.000", Invariant) + "V (" + (int)Math.Round(Battery * 1000) + "mV)");
        }

        void NodeSensorMode(string[] args)
        {
            if (args.Length == 1 && (args[0] == "low" || args[0] == "high"))
            {
                sensorMode = args[0].ToUpperInvariant();
            }
            else if (args.Length != 0)
            {
                shell.Error("Invalid sensor mode (low, high)");
                return;
            }
            Say("Sensor Mode: " + sensorMode);
        }

        void NodeAlarm(string[] args, string name, ref float threshold)
        {
            if (args.Length != 0)
            {
                if (args.Length != 1 || !float.TryParse(args[0], System.Globalization.NumberStyles.Float, Invariant, out float v))
                {
                    shell.Error("Invalid threshold");
                    return;
                }
                threshold = v;
            }
            Say(name + ": " + (threshold == 0 ? "Disabled" : threshold.ToString("0.###", Invariant)));
        }

        /// <summary>
        /// Fast reporting watches one of the variables' registers (4005 PV ... 4011 QV): it is on
        /// while the value has moved by the threshold since the last checkin, up for a positive
        /// threshold, down for a negative one, either way with the BOTH bit (0x80) of the duration.
        /// </summary>
        void NodeMonitor(string[] args)
        {
            if (args.Length == 1 && args[0] == "off")
            {
                monitorOn = false;
            }
            else if (args.Length == 3 && ushort.TryParse(args[0], out ushort register) && byte.TryParse(args[1], out byte duration)
                && (duration & 0x7F) != 0 && float.TryParse(args[2], System.Globalization.NumberStyles.Float, Invariant, out float threshold) && threshold != 0)
            {
                monitorOn = true;
                monitorRegister = register;
                monitorDuration = duration;
                monitorThreshold = threshold;
            }
            else if (args.Length != 0)
            {
                shell.Error("Usage: monitor off | monitor <register> <minutes> <threshold>");
                return;
            }
            bool active = false;
            int i = (monitorRegister - 4005) / 2;
            if (monitorOn && monitorRegister >= 4005 && monitorRegister <= 4011 && monitorRegister % 2 == 1)
            {
                float change = HartVariable(i) - atCheckin[i];
                active = (monitorDuration & 0x80) != 0 ? Math.Abs(change) >= Math.Abs(monitorThreshold)
                    : monitorThreshold > 0 ? change >= monitorThreshold : change <= monitorThreshold;
            }
            Say(monitorOn ? "Monitor " + monitorRegister + " " + monitorDuration + " " + monitorThreshold.ToString(Invariant) : "Monitor OFF",
                "Fast Reporting " + (active ? "ON" : "OFF"));
        }
    }
}
