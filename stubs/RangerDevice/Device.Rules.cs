// Stand-in device (test tool, not product code): fast reporting triggers, relay control rules and
// the daughtercard selection. Triggers and rules are kept as lists in Settings (one
// "tag,comparator,threshold[,threshold]" entry a line) and arrive as CSV tables on the console;
// each read compares them with the inputs as they read now, so the state it shows follows the
// running clock. A relay rule energizes past its first threshold and lets go past its second;
// DOUT1 follows whichever moved last, the enabled relay control or "sensor dout1 set". A latching
// relay that lets go stays off until DOUT1 is set on by hand.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RangerDevice
{
    public partial class Device
    {
        const int MaxReportTriggers = 4, MaxRelayTriggers = 8;

        bool triggersActive, relayActive, relayLatched;
        int dout1;
        DateTime dout1SetAt = DateTime.MinValue;
        DateTime triggersSince = DateTime.UtcNow, relaySince = DateTime.UtcNow;
        readonly HashSet<int> relayRulesOn = new HashSet<int>();

        void AddRulesCommands()
        {
            shell.Commands["trigger show"] = TriggerShow;
            shell.Commands["trigger enable"] = a => Enable("trigger.enabled", "Enabled", a, () => PrintSetting("Triggers", "trigger.enabled"));
            shell.Commands["trigger disable"] = a => Enable("trigger.enabled", "Disabled", a, () => PrintSetting("Triggers", "trigger.enabled"));
            shell.Commands["trigger report interval"] = Setting("trigger.report_interval", Number(5, 43200), () => shell.Print("Triggers Report Interval: " + Settings["trigger.report_interval"] + " sec"));
            shell.Commands["trigger sensor on_time"] = Setting("trigger.sensor_on_time", t => t == "-1" ? t : Number(0, 120000)(t), PrintTriggerOnTime);
            shell.Commands["trigger mode"] = Setting("trigger.mode", OneOf("Until Cleared", "Duration"), () => PrintSetting("Triggers Mode", "trigger.mode"));
            shell.Commands["trigger duration"] = Setting("trigger.duration", Number(5, 43200), () => shell.Print("Triggers Duration: " + Settings["trigger.duration"] + " sec"));
            shell.Commands["trigger condition"] = Setting("trigger.condition", Condition, () => PrintSetting("Triggers Condition", "trigger.condition"));
            shell.Commands["trigger import"] = a => Import("Report Triggers", "trigger.list", 3, MaxReportTriggers);
            shell.Commands["trigger clear"] = a => { Settings["trigger.list"] = ""; shell.Print("Cleared Report Triggers"); };

            shell.Commands["relay_control show"] = RelayControlShow;
            shell.Commands["relay_control enable"] = a => Enable("relay.enabled", "Enabled", a, () => PrintSetting("Relay Control", "relay.enabled"));
            shell.Commands["relay_control disable"] = a => Enable("relay.enabled", "Disabled", a, () => PrintSetting("Relay Control", "relay.enabled"));
            foreach (string name in new[] { "failsafe", "latch" })
            {
                string key = "relay." + name, label = "Relay Control " + char.ToUpper(name[0]) + name.Substring(1);
                shell.Commands["relay_control " + name + " enable"] = a => Enable(key, "Enabled", a, () => PrintSetting(label, key));
                shell.Commands["relay_control " + name + " disable"] = a => Enable(key, "Disabled", a, () => PrintSetting(label, key));
                shell.Commands["relay_control " + name] = Setting(key, t => null, () => PrintSetting(label, key));
            }
            shell.Commands["relay_control min_energize"] = Setting("relay.min_energize", Number(1, 43200), () => shell.Print("Relay Control Min Energize: " + Settings["relay.min_energize"] + " sec"));
            shell.Commands["relay_control condition"] = Setting("relay.condition", Condition, () => PrintSetting("Relay Control Condition", "relay.condition"));
            shell.Commands["relay_control import"] = a => Import("Relay Control Triggers", "relay.list", 4, MaxRelayTriggers);
            shell.Commands["relay_control clear"] = a => { Settings["relay.list"] = ""; relayRulesOn.Clear(); shell.Print("Relay Control Triggers Cleared"); };

            shell.Commands["node hwconfig"] = NodeHwConfig;
            shell.Commands["sensor dout1 set"] = a =>
            {
                if (a.Length != 1 || (a[0] != "0" && a[0] != "1"))
                {
                    shell.Error("Invalid argument: " + string.Join(" ", a));
                    return;
                }
                dout1 = int.Parse(a[0], Invariant);
                dout1SetAt = DateTime.UtcNow;
                relayLatched &= dout1 == 0;
                shell.Print("DOUT1 State: " + Dout1);
            };
        }

        static string Condition(string text)
        {
            return (text == "Any" || text == "All") ? text + " Triggers Active" : null;
        }

        /// <summary>
        /// "X enable" / "X disable" set the flag, "X enable factory_reset" restores it.
        /// </summary>
        void Enable(string key, string value, string[] args, Action show)
        {
            if (args.Length == 1 && args[0] == "factory_reset")
            {
                Settings[key] = Defaults[key];
            }
            else if (args.Length != 0)
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            else
            {
                Settings[key] = value;
            }
            show();
        }

        void PrintTriggerOnTime()
        {
            string onTime = Settings["trigger.sensor_on_time"];
            shell.Print("Triggers Sensor On Time: " + (onTime == "-1" ? "Always On" : onTime + " msec"));
        }

        string[] Entries(string key)
        {
            return Settings[key].Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        void TriggerShow(string[] args)
        {
            string[] entries = Entries("trigger.list");
            var on = new bool[entries.Length];
            for (int i = 0; i < entries.Length; i++)
            {
                string[] f = entries[i].Split(',');
                on[i] = Holds(f[0], f[1], f[2]);
            }
            bool met = Settings["trigger.enabled"] == "Enabled" && Met(on, "trigger.condition");
            bool active = met || (triggersActive && Settings["trigger.mode"] == "Duration"
                && (DateTime.UtcNow - triggersSince).TotalSeconds < SettingNumber("trigger.duration") && Settings["trigger.enabled"] == "Enabled");
            if (active != triggersActive)
            {
                triggersActive = active;
                triggersSince = DateTime.UtcNow;
            }
            PrintSetting("Triggers", "trigger.enabled");
            shell.Print("Triggers State: " + (triggersActive ? "Active" : "Inactive"));
            shell.Print("Triggers State Elapsed: " + Elapsed(triggersSince));
            shell.Print("Triggers Report Interval: " + Settings["trigger.report_interval"] + " sec");
            PrintTriggerOnTime();
            PrintSetting("Triggers Mode", "trigger.mode");
            shell.Print("Triggers Duration: " + Settings["trigger.duration"] + " sec");
            PrintSetting("Triggers Condition", "trigger.condition");
            for (int i = 0; i < entries.Length; i++)
            {
                shell.Print("Trigger " + (i + 1) + ": " + (on[i] ? "*" : "") + entries[i]);
            }
            shell.Print("End of Report Triggers");
        }

        int Dout1
        {
            get
            {
                RelayRules();
                return DoutLevel;
            }
        }

        int DoutLevel
        {
            get { return (Settings["relay.enabled"] == "Enabled" && relaySince > dout1SetAt) ? (relayActive ? 1 : 0) : dout1; }
        }

        void RelayControlShow(string[] args)
        {
            bool[] on = RelayRules();
            PrintSetting("Relay Control", "relay.enabled");
            PrintSetting("Relay Control Failsafe", "relay.failsafe");
            PrintSetting("Relay Control Latch", "relay.latch");
            shell.Print("Relay Control State: " + (relayActive ? "Active" : "Inactive"));
            shell.Print("Relay Control Min Energize: " + Settings["relay.min_energize"] + " sec");
            PrintSetting("Relay Control Condition", "relay.condition");
            string[] entries = Entries("relay.list");
            for (int i = 0; i < entries.Length; i++)
            {
                shell.Print("Trigger " + (i + 1) + ": " + (on[i] ? "*" : "") + entries[i]);
            }
            shell.Print("End of Relay Control Triggers");
        }

        /// <summary>
        /// Brings each rule and the relay up to the inputs as they read now; gives which rules are on.
        /// </summary>
        bool[] RelayRules()
        {
            string[] entries = Entries("relay.list");
            var on = new bool[entries.Length];
            for (int i = 0; i < entries.Length; i++)
            {
                string[] f = entries[i].Split(',');
                // a rule that is on stays on until its input passes the second threshold, or with
                // failsafe, until its input is missing
                bool off = Holds(f[0], Opposite(f[1]), f[3]) || (Settings["relay.failsafe"] == "Enabled" && Measured(f[0]) == null);
                if (relayRulesOn.Contains(i) ? off : Holds(f[0], f[1], f[2]))
                {
                    relayRulesOn.SymmetricExceptWith(new[] { i });
                }
                on[i] = relayRulesOn.Contains(i);
            }
            bool active = Settings["relay.enabled"] == "Enabled" && !relayLatched && Met(on, "relay.condition");
            if (active != relayActive && (active || (DateTime.UtcNow - relaySince).TotalSeconds >= SettingNumber("relay.min_energize")))
            {
                relayActive = active;
                relaySince = DateTime.UtcNow;
                relayLatched = !active && Settings["relay.latch"] == "Enabled";
            }
            return on;
        }

        static string Opposite(string comparator)
        {
            return comparator == ">" ? "<=" : comparator == "<" ? ">=" : comparator;
        }

        bool Met(bool[] on, string conditionKey)
        {
            if (on.Length == 0) return false;
            bool all = Settings[conditionKey] == "All Triggers Active";
            return all ? Array.TrueForAll(on, x => x) : Array.Exists(on, x => x);
        }

        bool Holds(string tag, string comparator, string threshold)
        {
            double? value = Measured(tag);
            double limit = double.Parse(threshold, Invariant);
            switch (comparator)
            {
                case ">": return value > limit;
                case "<": return value < limit;
                case ">=": return value >= limit;
                case "<=": return value <= limit;
                default: return value == limit;
            }
        }

        /// <summary>
        /// What an input reads now under its tag path; null for one this hardware lacks or that
        /// no device on the daughtercard answers.
        /// </summary>
        double? Measured(string tag)
        {
            switch (tag)
            {
                case "Temperature": return Temperature;
                case "Battery": return Battery;
                case "Dev1/DOUT1": return hwConfig == "3V" ? (double?)null : DoutLevel;
                case "Dev1/AIN1": return hwConfig == "3V" ? (double?)null : Scaled(1, AinFraction(1));
                case "DevA2/AIN2": return HasA2Inputs ? Scaled(2, AinFraction(2)) : (double?)null;
                case "DevA2/AIN3": return HasA2Inputs ? Scaled(3, AinFraction(3)) : (double?)null;
                case "Dev1/PRESS1": case "Dev1/PRESS1 Average": return hwConfig == "3V" ? Scaled(1, AinFraction(1)) : (double?)null;
                case "Dev1/PRESS1 Minimum": return hwConfig == "3V" ? Scaled(1, AinFraction(1) - 0.02) : (double?)null;
                case "Dev1/PRESS1 Maximum": return hwConfig == "3V" ? Scaled(1, AinFraction(1) + 0.02) : (double?)null;
            }
            string[] parts = tag.Split('/');
            if (parts.Length != 2 || !parts[1].StartsWith("DIN") || parts[1].Length < 4 || hwConfig == "3V")
            {
                return null;
            }
            int n = parts[1][3] - '0';
            bool present = (n == 1 || n == 2) ? parts[0] == "Dev1"
                : n == 3 && ((parts[0] == "DevA2" && HasA2Inputs) || (parts[0] == "DevHART" && hwConfig == "DCDC-HART"));
            if (!present)
            {
                return null;
            }
            double k = double.Parse(Settings["din" + n + ".kfactor"], Invariant);
            switch (parts[1].Substring(4))
            {
                case "": return Math.Floor(PeriodAmounts(DinRate_Hz[n - 1])[0]) % 2;
                case " Instantaneous Frequency": return InstantRate(n);
                case " Average Frequency": return DinRate_Hz[n - 1];
                case " Instantaneous Flow Rate": return InstantRate(n) * 60 / k;
                case " Average Flow Rate": return DinRate_Hz[n - 1] * 60 / k;
                default: return null;
            }
        }

        /// <summary>
        /// Asks for a CSV table (#NAMES, #TYPES, #ROWS,n and n rows of the given number of fields)
        /// line by line; a complete, valid table replaces the list, anything else leaves it.
        /// </summary>
        void Import(string what, string key, int fields, int max)
        {
            var rows = new List<string>();
            int declared = -1;
            Action<string> next = null;
            Action finish = () =>
            {
                lock (shell.Sync)
                {
                    if (rows.Count == declared && declared <= max && rows.TrueForAll(r => ValidRule(r, fields)))
                    {
                        Settings[key] = string.Join("\n", rows);
                        relayRulesOn.Clear();
                        shell.Print("Imported " + rows.Count + " " + what + " from CSV");
                    }
                    else
                    {
                        shell.Error("Failed importing " + what + " from CSV");
                    }
                }
            };
            next = line =>
            {
                if (line == null || line == "\x03")
                {
                    shell.Print("Aborted loading " + what + " CSV!");
                    return;
                }
                line = line.Trim();
                if (line.StartsWith("#ROWS,"))
                {
                    if (!int.TryParse(line.Substring(6), NumberStyles.None, Invariant, out declared)) { finish(); return; }
                }
                else if (line.Length == 0)
                {
                    finish();
                    return;
                }
                else if (declared >= 0)
                {
                    rows.Add(line);
                }
                if (declared >= 0 && rows.Count >= declared)
                {
                    finish();
                    return;
                }
                shell.Ask(null, next);
            };
            shell.Ask("Send " + what + " CSV file (^D to abort)", next);
        }

        static bool ValidRule(string row, int fields)
        {
            string[] f = row.Split(',');
            if (f.Length != fields || f[0].Trim().Length == 0 || Array.IndexOf(new[] { ">", "<", "=" }, f[1]) < 0)
            {
                return false;
            }
            var limits = new double[fields - 2];
            for (int i = 2; i < fields; i++)
            {
                if (!double.TryParse(f[i], NumberStyles.Float, Invariant, out limits[i - 2])) return false;
            }
            // a relay rule lets go on the far side of where it energizes
            return fields == 3 || f[1] == "=" || (f[1] == ">" ? limits[0] >= limits[1] : limits[0] <= limits[1]);
        }

        /// <summary>
        /// The daughtercard a standard unit uses; the choice stays over reboots and factory resets.
        /// </summary>
        void NodeHwConfig(string[] args)
        {
            if (args.Length == 1)
            {
                if (!firmware.EndsWith("-" + hwRev) || Array.IndexOf(new[] { "DCDC", "DCDC-A2", "DCDC-RS485", "DCDC-RTD" }, args[0]) < 0)
                {
                    shell.Error("Invalid hardware configuration: " + args[0]);
                    return;
                }
                hwConfig = args[0];
            }
            else if (args.Length != 0)
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            shell.Print("HW Config: " + hwConfig);
        }
    }
}
