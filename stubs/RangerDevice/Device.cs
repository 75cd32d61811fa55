// Stand-in device (test tool, not product code): plays a field device on its serial console for
// SFCore and rucksack where no device is at hand. It keeps its settings in memory, answers
// each command in the form the library's parser of that command reads, from that state, and takes
// measured values (uptime, time, battery, temperature) from its own running clock.
//
//   mono RangerDevice.exe [Standard|Modbus|HART|SDI12|Pressure|DIN] [--card A2|RS485|HART|SDI12|DIN|RTD]
//        [--password X] [--firmware v0.1.24-15-g3f9a2c1] [--hwrev v1|v2] [--key K]
//        [--modem mfw_nrf9160_1.1.1]
//   mono RangerDevice.exe --role gateway|sentinel|sentinelhart    (a wireless node: Device.Node.cs)
//
// Commands answered: "" (wake), info, info key, uptime, time, node show, node name,
// node report interval, node feature_flag, password, password set, password disable, lock,
// unlock, reboot, factory_reset erase everything; the network side (ntp, modem, mqtt, sparkplug,
// gnss) in Device.Network.cs; the reads of sensors and the daughtercards in Device.Sensors.cs;
// fast reporting triggers, relay control, DOUT1 and the daughtercard choice in Device.Rules.cs.
// Anything else gets the shell's "command not found".
// Each part adds its commands to the Commands table in the constructor, and its settings with
// their factory values to Defaults, so that factory reset restores them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace RangerDevice
{
    public partial class Device
    {
        readonly Shell shell = new Shell();

        string firmware;              // full version string, e.g. v0.1.24-15-g3f9a2c1-v2-modbus
        readonly string hwRev;
        readonly string key;
        string hwConfig;

        // settings by name; factory reset copies Defaults back
        public readonly Dictionary<string, string> Defaults = new Dictionary<string, string>
        {
            { "node.name", "Ranger" },
            { "node.report_interval", "300" },
            { "node.features", "0" },
            { "deva2.features", "0" },
            { "devhart.features", "0" },
            { "ntp.server", "pool.ntp.org" },
            { "modem.apn", "" },
            { "modem.mode", "LTE-M" },
            { "modem.operator", "Automatic" },
            { "modem.dns", "Not Set" },
            { "modem.cert2.0", "" },    // the user certificate (security tag 2): key, public, CA
            { "modem.cert2.1", "" },
            { "modem.cert2.2", "" },
            { "mqtt.hostname", "dev-mqtt1.broker.example" },
            { "mqtt.port", "8883" },
            { "mqtt.hostname2", "" },
            { "mqtt.port2", "8883" },
            { "mqtt.hostname3", "" },
            { "mqtt.port3", "8883" },
            { "mqtt.clientid", Imei },
            { "mqtt.qos", "1" },
            { "mqtt.keepalive", "Auto" },
            { "mqtt.username", Imei },
            { "mqtt.password", "X" },
            { "mqtt.tls_level", "3" },
            { "mqtt.sec_tag", "1" },
            { "sparkplug.groupid", "" },
            { "sparkplug.nodeid", Imei },
            { "sparkplug.req_state", "Enabled" },
            { "sparkplug.write_protect", "Disabled" },
            { "sparkplug.hostid_list", "" },
            { "gnss.interval", "0" },
        };
        public readonly Dictionary<string, string> Settings = new Dictionary<string, string>();

        string password = string.Empty;     // empty: shell password disabled
        bool locked;

        Stopwatch sinceBoot = Stopwatch.StartNew();
        readonly Stopwatch sincePowerUp = Stopwatch.StartNew();
        readonly int jitter = new Random().Next(1000);

        public static int Main(string[] args)
        {
            Device device;
            try
            {
                device = new Device(args);
            }
            catch (ArgumentException e)
            {
                System.Console.Error.WriteLine(e.Message);
                return 2;
            }
            device.shell.ShowPrompt();
            device.shell.Run();
            return 0;
        }

        public Device(string[] args)
        {
            string variant = "Standard", card = null, firmwareBase = "v0.1.24-15-g3f9a2c1", role = null;
            hwRev = "v2";
            key = "fl";
            for (int i = 0; i < args.Length; i++)
            {
                string value = (i + 1 < args.Length) ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--card": card = value; i++; break;
                    case "--password": password = value ?? string.Empty; i++; break;
                    case "--firmware": firmwareBase = value; i++; break;
                    case "--hwrev": hwRev = value; i++; break;
                    case "--key": key = value; i++; break;
                    case "--modem": modemRevision = value; i++; break;
                    case "--role": role = value; i++; break;
                    default: variant = args[i]; break;
                }
            }
            if (role != null)
            {
                AddNodeCommands(role);
                return;
            }

            string suffix;
            switch (variant)
            {
                case "Standard": suffix = ""; hwConfig = "DCDC"; break;
                case "Modbus": suffix = "-modbus"; hwConfig = "DCDC-RS485"; break;
                case "HART": suffix = "-hart"; hwConfig = "DCDC-HART"; break;
                case "SDI12": suffix = "-sdi12"; hwConfig = "DCDC-SDI12"; break;
                case "Pressure": suffix = "-3v"; hwConfig = "3V"; break;
                case "DIN": suffix = "-din"; hwConfig = "DCDC-DIN"; break;
                default: throw new ArgumentException("unknown variant " + variant + " (Standard, Modbus, HART, SDI12, Pressure, DIN)");
            }
            if (card != null)
            {
                if (Array.IndexOf(new[] { "A2", "RS485", "HART", "SDI12", "DIN", "RTD" }, card) < 0)
                {
                    throw new ArgumentException("unknown daughtercard " + card + " (A2, RS485, HART, SDI12, DIN, RTD)");
                }
                hwConfig = "DCDC-" + card;
            }
            if (password.Length != 0 && !ValidPassword(password))
            {
                throw new ArgumentException("a password has 6 to 16 characters");
            }
            firmware = firmwareBase + "-" + hwRev + suffix;
            locked = password.Length != 0;
            AddSensorDefaults();
            AddIODefaults();
            foreach (var pair in Defaults)
            {
                Settings[pair.Key] = pair.Value;
            }

            shell.Commands["info"] = Info;
            shell.Commands["info key"] = a => shell.Print("Firmware key: " + key);
            shell.Commands["uptime"] = a => shell.Print("Uptime: " + Uptime.ToString(@"d\.hh\:mm\:ss", CultureInfo.InvariantCulture));
            shell.Commands["time"] = a => shell.Print(DateTime.UtcNow.ToString("MMM d HH:mm:ss yyyy", CultureInfo.InvariantCulture));
            shell.Commands["node show"] = NodeShow;
            shell.Commands["node name"] = NodeName;
            shell.Commands["node report interval"] = NodeReportInterval;
            shell.Commands["node feature_flag"] = Setting("node.features", Flags, () => PrintFlags("Node Features", "node.features"));
            shell.Commands["deva2 feature_flag"] = Setting("deva2.features", Flags, () => PrintFlags("DevA2 Features", "deva2.features"));
            shell.Commands["devhart feature_flag"] = Setting("devhart.features", Flags, () => PrintFlags("DevHART Features", "devhart.features"));
            shell.Commands["password"] = a => shell.Print(password.Length != 0 ? "Shell password enabled" : "Shell password disabled");
            shell.Commands["password set"] = PasswordSet;
            shell.Commands["password disable"] = PasswordDisable;
            shell.Commands["lock"] = Lock;
            shell.Commands["unlock"] = Unlock;
            shell.Commands["reboot"] = a => Reboot(Hint_ShellRequest);
            shell.Commands["factory_reset"] = FactoryReset;
            AddNetworkCommands();
            AddSensorCommands();
            AddIOCommands();
            AddCardCommands();
            AddFirmwareCommands();
            AddRulesCommands();

            // a locked shell runs only lock and unlock, and answers anything else with its lock message
            shell.Gate = name =>
            {
                if (locked && name != "lock" && name != "unlock")
                {
                    shell.Print("Shell is locked. Use 'unlock' to enter shell password");
                    return false;
                }
                return true;
            };
            Boot();
        }

        TimeSpan Uptime { get { return sinceBoot.Elapsed; } }

        // the battery drains slowly with time powered
        double Battery { get { return 3.62 - 0.002 * sincePowerUp.Elapsed.TotalHours - (jitter % 7) * 0.001; } }

        // the board warms a little after boot
        int Temperature
        {
            get
            {
                double seconds = sinceBoot.Elapsed.TotalSeconds;
                return 21 + (int)Math.Round(3 * (1 - Math.Exp(-seconds / 600)) + Math.Sin((seconds + jitter) / 300));
            }
        }

        /// <summary>
        /// The handler of a setting's command: no argument shows it, "factory_reset" restores its
        /// factory value, anything else goes through parse (null refuses it) and is stored; then
        /// show prints what it holds.
        /// </summary>
        Action<string[]> Setting(string key, Func<string, string> parse, Action show)
        {
            return args =>
            {
                if (args.Length == 1 && args[0] == "factory_reset")
                {
                    Settings[key] = Defaults[key];
                }
                else if (args.Length != 0)
                {
                    string value = (args.Length == 1) ? parse(args[0]) : null;
                    if (value == null)
                    {
                        shell.Error("Invalid argument: " + string.Join(" ", args));
                        return;
                    }
                    Settings[key] = value;
                }
                show();
            };
        }

        /// <summary>
        /// A whole number within min..max, as the setting keeps it; null otherwise.
        /// </summary>
        static Func<string, string> Number(long min, long max)
        {
            return text => (long.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out long n) && n >= min && n <= max) ? n.ToString(CultureInfo.InvariantCulture) : null;
        }

        static string Flags(string text)
        {
            return uint.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out uint flags) ? flags.ToString(CultureInfo.InvariantCulture) : null;
        }

        uint SettingFlags(string key)
        {
            return uint.Parse(Settings[key], CultureInfo.InvariantCulture);
        }

        void PrintFlags(string label, string key)
        {
            shell.Print(label + ": 0x" + SettingFlags(key).ToString("X8"));
        }

        static bool ValidPassword(string p)
        {
            return p != null && p.Length >= 6 && p.Length <= 16;
        }

        void Info(string[] args)
        {
            shell.Print("FenleTec Ranger " + firmware);
        }

        void NodeShow(string[] args)
        {
            shell.Print("HW Rev: " + hwRev);
            shell.Print("HW Config: " + hwConfig);
            shell.Print("SW Rev: " + firmware);
            shell.Print("Node Name: " + Settings["node.name"]);
            shell.Print("Report Interval: " + Settings["node.report_interval"] + " sec");
            PrintFlags("Node Features", "node.features");
            shell.Print("Subscription: RPT60");
            if (hwConfig == "DCDC-A2" || hwConfig == "DCDC-DIN")
            {
                PrintFlags("DevA2 Features", "deva2.features");
            }
            if (hwConfig == "DCDC-HART")
            {
                PrintFlags("DevHART Features", "devhart.features");
            }
            shell.Print("Temperature: " + Temperature + " C");
            shell.Print("Battery: " + Battery.ToString("0.000", CultureInfo.InvariantCulture) + " V");
        }

        void NodeName(string[] args)
        {
            if (args.Length == 1 && args[0] == "factory_reset")
            {
                Settings["node.name"] = Defaults["node.name"];
            }
            else if (args.Length == 1 && args[0].Length > 0 && args[0].Length <= 32)
            {
                Settings["node.name"] = args[0];
            }
            else if (args.Length != 0)
            {
                shell.Error("Invalid node name");
                return;
            }
            shell.Print("Node Name: " + Settings["node.name"]);
        }

        void NodeReportInterval(string[] args)
        {
            if (args.Length == 1 && args[0] == "factory_reset")
            {
                Settings["node.report_interval"] = Defaults["node.report_interval"];
            }
            else if (args.Length == 1 && uint.TryParse(args[0], out uint sec) && sec >= 5 && sec <= 43200)
            {
                Settings["node.report_interval"] = sec.ToString(CultureInfo.InvariantCulture);
            }
            else if (args.Length != 0)
            {
                shell.Error("Invalid report interval (5 to 43200 sec)");
                return;
            }
            shell.Print("Report Interval: " + Settings["node.report_interval"] + " sec");
        }

        void PasswordSet(string[] args)
        {
            shell.Ask("Enter new password (^D to abort)", first =>
            {
                if (first == null)
                {
                    shell.Print("Shell password unchanged");
                    return;
                }
                shell.Ask("Retype new password (^D to abort)", second =>
                {
                    if (second == first && ValidPassword(first))
                    {
                        password = first;
                        shell.Print("Shell password has changed");
                    }
                    else
                    {
                        shell.Print("Shell password unchanged");
                    }
                });
            });
        }

        void PasswordDisable(string[] args)
        {
            password = string.Empty;
            shell.Print("Shell password disabled");
        }

        void Lock(string[] args)
        {
            if (password.Length == 0)
            {
                shell.Print("Shell password disabled");
                return;
            }
            locked = true;
            shell.Print("Shell is locked");
        }

        void Unlock(string[] args)
        {
            if (password.Length == 0)
            {
                locked = false;
                shell.Print("Shell password disabled");
                return;
            }
            if (!locked)
            {
                shell.Print("Shell is unlocked");
                return;
            }
            shell.Ask("Enter password (^D to abort)", typed =>
            {
                if (typed == null)
                {
                    shell.Print("Shell is locked. Use 'unlock' to enter shell password");
                }
                else if (!ValidPassword(typed))
                {
                    shell.Print("Shell unlock failed - invalid password");
                }
                else if (typed != password)
                {
                    shell.Print("Shell unlock failed - incorrect password");
                }
                else
                {
                    locked = false;
                    shell.Print("Shell is unlocked");
                }
            });
        }

        const int ResetReason_SREQ = 0x00010000;
        const int Hint_ShellRequest = 1;
        const int Hint_FactoryReset = 9;

        void FactoryReset(string[] args)
        {
            if (string.Join(" ", args) != "erase everything")
            {
                shell.Error("Type 'factory_reset erase everything' to erase all user configuration");
                return;
            }
            shell.Print("Erasing all user configuration...");
            foreach (var pair in Defaults)
            {
                Settings[pair.Key] = pair.Value;
            }
            password = string.Empty;
            Reboot(Hint_FactoryReset);
        }

        /// <summary>
        /// Restarts the firmware: what arrives meanwhile is lost, the uptime starts again, the
        /// settings stay, and a device with a password comes back locked.
        /// </summary>
        void Reboot(int hint)
        {
            shell.Print(Log("tp_main: Rebooting..."));
            Thread.Sleep(1000);
            shell.DiscardInput();
            sinceBoot = Stopwatch.StartNew();
            locked = password.Length != 0;
            Thread.Sleep(20);
            shell.Print(Log("tp_main: tennplugg " + firmware + " started..."));
            shell.Print(Log("tp_main: Reset reason = " + ResetReason_SREQ.ToString("X8")));
            shell.Print(Log("tp_main: Soft reset hint=" + hint));
            if (locked)
            {
                shell.Print("Shell is locked");
            }
            Thread.Sleep(20);
            shell.Print(Log("tp_modem: Modem Revision: " + modemRevision));
            shell.Print(Log("tp_main: Entering main loop..."));
            Boot();
        }

        string Log(string text)
        {
            TimeSpan t = Uptime;
            return string.Format(CultureInfo.InvariantCulture, "[{0:00}:{1:00}:{2:00}.{3:000},000] <inf> {4}",
                (int)t.TotalHours, t.Minutes, t.Seconds, t.Milliseconds, text);
        }
    }
}
