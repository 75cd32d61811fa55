// Stand-in device (test tool, not product code): the daughtercards and what is wired to them, as
// the Modbus, HART and SDI-12 tabs, the map editors and the configure windows read and set them.
// The RS-485 card (and the DIN mount) has Modbus slaves on its bus (9600 baud, 8N1), the HART card
// has field devices on its loop, the SDI-12 card one sensor; each holds its own registers or
// readings, which follow the running clock. What a device answers depends on the logger's card
// settings: a baud rate or frame the slaves do not use, or a timeout shorter than a slave's reply,
// times its reads out; a register format other than the slaves' ABCD reorders the words.
// The maps and settings are the logger's (Settings, restored by a factory reset); the polling and
// SDI-12 addresses belong to the devices and survive it. "report show" gives the readings of the
// last report: one at every report interval since boot, or one asked for with ReportCards().
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace RangerDevice
{
    public partial class Device
    {
        const int MaxModbusEntries = 96, MaxSdi12Entries = 16;

        // a Modbus slave: 16-bit holding/input registers and coil/discrete bits, as functions of time
        class Slave
        {
            public int ResponseMs;
            public readonly Dictionary<int, Func<double, ushort>>[] Words = { new Dictionary<int, Func<double, ushort>>(), new Dictionary<int, Func<double, ushort>>() };
            public readonly Dictionary<int, Func<double, bool>>[] Bits = { new Dictionary<int, Func<double, bool>>(), new Dictionary<int, Func<double, bool>>() };

            // a value of 1, 2 or 4 registers, high word first (ABCD)
            public Slave Put(int table, int address, int words, Func<double, ulong> raw)
            {
                for (int i = 0; i < words; i++)
                {
                    int shift = 16 * (words - 1 - i);
                    Words[table][address + i] = t => (ushort)(raw(t) >> shift);
                }
                return this;
            }

            public Slave Float(int table, int address, Func<double, double> f)
            {
                return Put(table, address, 2, t => BitConverter.ToUInt32(BitConverter.GetBytes((float)f(t)), 0));
            }
        }

        class HartDevice
        {
            public int Address;
            public string Tag;
            public int Manufacturer, Type;
            public uint Id;
            public Func<double, double>[] Variables;    // PV, SV, TV, QV (null: not used)
            public int[] Units;
            public string[] UnitText;
            public double Lower, Upper;                 // PV range of the 4-20 mA loop
        }

        class Sdi12Sensor
        {
            public char Address;
            public string Identity;
            public Func<double, double[]>[] Measurements;   // by M, M1 ... M9
        }

        // tables: 0 holding/coils, 1 input/discrete
        readonly Dictionary<int, Slave> slaves = new Dictionary<int, Slave>();
        readonly List<HartDevice> hartDevices = new List<HartDevice>();
        readonly List<Sdi12Sensor> sdi12Sensors = new List<Sdi12Sensor>();
        double[] sdi12Last = new double[0];         // the last measurement, for D0! in transparent mode
        double cardReportAt = -1;                   // power-up seconds of the last asked-for report
        bool sdi12Transparent;
        int sdi12TransparentEpoch;

        void AddCardCommands()
        {
            CardDefault("modbus.baud", "9600");
            CardDefault("modbus.mode", "8N1");
            CardDefault("modbus.delay", "100");
            CardDefault("modbus.timeout", "1000");
            CardDefault("modbus.format", "ABCD");
            CardDefault("modbus.write_multiple", "Disabled");
            CardDefault("modbus.map", "");
            CardDefault("hart.multimaster", "Disabled");
            CardDefault("hart.devices", "0");
            CardDefault("sdi12.map", "");
            AddCardDevices();

            shell.Commands["modbus show"] = a =>
            {
                PrintSetting("Modbus Baud Rate", "modbus.baud");
                PrintSetting("Modbus Mode", "modbus.mode");
                PrintModbusDelay();
                PrintModbusTimeout();
                PrintSetting("Modbus Format", "modbus.format");
                PrintSetting("Modbus Write Multiple", "modbus.write_multiple");
            };
            shell.Commands["modbus baud"] = Setting("modbus.baud", OneOf("1200", "2400", "4800", "9600", "14400", "19200", "28800", "31250", "38400", "56000", "57600", "76800", "115200"),
                () => PrintSetting("Modbus Baud Rate", "modbus.baud"));
            shell.Commands["modbus mode"] = Setting("modbus.mode", OneOf("8N1", "8N2", "8E1", "8E2"), () => PrintSetting("Modbus Mode", "modbus.mode"));
            shell.Commands["modbus delay"] = Setting("modbus.delay", Number(0, 5000), PrintModbusDelay);
            shell.Commands["modbus timeout"] = Setting("modbus.timeout", Number(1, 5000), PrintModbusTimeout);
            shell.Commands["modbus format"] = Setting("modbus.format", OneOf("ABCD", "CDAB", "BADC", "DCBA"), () => PrintSetting("Modbus Format", "modbus.format"));
            shell.Commands["modbus write_multiple"] = Setting("modbus.write_multiple", t => t == "enable" ? "Enabled" : t == "disable" ? "Disabled" : null,
                () => PrintSetting("Modbus Write Multiple", "modbus.write_multiple"));
            shell.Commands["modbus map show"] = a => ShowList("modbus.map", "Entry", "End of Modbus Map Entries");
            shell.Commands["modbus map import"] = a => ImportMap("Modbus Map", "modbus.map", MaxModbusEntries, ValidModbusEntry);
            shell.Commands["modbus map clear"] = a => { Settings["modbus.map"] = ""; shell.Print("Cleared Modbus Map"); };
            shell.Commands["modbus report show"] = a =>
            {
                ModbusReport(CardReportSeconds(), line => shell.Print(line));
                shell.Print("End of Reported Modbus Metrics");
            };

            shell.Commands["hart show"] = a =>
            {
                shell.Print("HART Config Mode: Off");
                PrintSetting("HART Multimaster Support", "hart.multimaster");
                PrintHartBitmap();
            };
            shell.Commands["hart devices"] = Setting("hart.devices", Number(0, 65535), PrintHartBitmap);
            shell.Commands["hart multimaster"] = Setting("hart.multimaster", EnabledFlag, () => PrintSetting("HART Multimaster Support", "hart.multimaster"));
            shell.Commands["hart scan"] = HartScan;
            shell.Commands["hart address"] = HartAddress;
            shell.Commands["hart report show"] = a =>
            {
                HartReport(CardReportSeconds(), line => shell.Print(line));
                shell.Print("End of Reported HART Metrics");
            };

            shell.Commands["sdi12 map show"] = a => ShowList("sdi12.map", "Entry", "End of SDI12 Map Entries");
            shell.Commands["sdi12 map import"] = a => ImportMap("SDI12 Map", "sdi12.map", MaxSdi12Entries, ValidSdi12Entry);
            shell.Commands["sdi12 map clear"] = a => { Settings["sdi12.map"] = ""; shell.Print("Cleared SDI12 Map"); };
            shell.Commands["sdi12 report show"] = a =>
            {
                Sdi12Report(CardReportSeconds(), line => shell.Print(line));
                shell.Print("End of Reported SDI12 Metrics");
            };
            shell.Commands["sdi12 ack"] = a => Sdi12Answer(a, 1, "Acknowledge Active", s => shell.Print("SDI12 Acknowledge Active: " + s.Address));
            shell.Commands["sdi12 address"] = Sdi12ChangeAddress;
            shell.Commands["sdi12 query"] = Sdi12Query;
            shell.Commands["sdi12 read"] = Sdi12Read;
            shell.Commands["sdi12 transparent enable"] = a => Sdi12TransparentMode(true);
            shell.Commands["sdi12 transparent disable"] = a => Sdi12TransparentMode(false);
            shell.Commands["sdi12 transparent command"] = Sdi12TransparentCommand;
        }

        void CardDefault(string key, string value)
        {
            Defaults[key] = value;
            Settings[key] = value;
        }

        /// <summary>
        /// What is wired to the cards: a flow meter (slave 1), a level transmitter (slave 2) and a
        /// slow power meter (slave 3) on RS-485; a pressure transmitter (polling address 0, on the
        /// 4-20 mA loop), a temperature transmitter (2) and a flow meter (5) on HART; a soil probe
        /// (address 0) on SDI-12, measuring moisture, temperature and conductivity (M!), its battery
        /// and the soil's water potential, which is negative (M1!).
        /// </summary>
        void AddCardDevices()
        {
            Func<double, double> flow = t => 120 + 15 * Math.Sin(t / 180);
            Func<double, double> level = t => 2.5 + 0.8 * Math.Sin(t / 420);
            slaves[1] = new Slave { ResponseMs = 20 }
                .Float(0, 0, flow)
                .Put(0, 2, 2, t => (ulong)(2 * t))
                .Put(0, 4, 1, t => (ulong)(short)Math.Round(215 + 30 * Math.Sin(t / 600)))
                .Put(0, 5, 1, t => flow(t) > 130 ? 0x5u : 0x1u)
                .Put(0, 10, 4, t => (ulong)BitConverter.DoubleToInt64Bits(7.5708 * t));
            slaves[1].Bits[0][0] = t => true;
            slaves[1].Bits[0][1] = t => flow(t) > 125;
            slaves[2] = new Slave { ResponseMs = 40 }
                .Float(1, 0, level)
                .Put(1, 2, 1, t => Bcd((int)Math.Round(level(t) * 100)))
                .Put(1, 3, 1, t => (ulong)(short)Math.Round(10 * (4 + 9 * Math.Sin(t / 700))));
            slaves[2].Bits[1][0] = t => level(t) > 3.2;
            slaves[2].Bits[1][1] = t => level(t) < 1.8;
            slaves[3] = new Slave { ResponseMs = 250 }
                .Float(1, 0, t => 230 + 2 * Math.Sin(t / 90))
                .Float(1, 2, t => 11 + 3 * Math.Sin(t / 150))
                .Put(1, 100, 4, t => (ulong)(2500 * t / 3.6))
                .Put(0, 0, 1, t => 100);

            hartDevices.Add(new HartDevice
            {
                Address = 0, Tag = "PT-101", Manufacturer = 96, Type = 12, Id = 1048577, Lower = 0, Upper = 50,
                Variables = new Func<double, double>[] { t => 25 + 12 * Math.Sin(t / 300), t => 19 + 3 * Math.Sin(t / 900), null, null },
                Units = new[] { 6, 32, 250, 250 }, UnitText = new[] { "psi", "degC", "", "" },
            });
            hartDevices.Add(new HartDevice
            {
                Address = 2, Tag = "TT-205", Manufacturer = 96, Type = 31, Id = 2097411, Lower = -20, Upper = 80,
                Variables = new Func<double, double>[] { t => 42 + 6 * Math.Sin(t / 500), t => 21 + 2 * Math.Sin(t / 1200), null, null },
                Units = new[] { 32, 32, 250, 250 }, UnitText = new[] { "degC", "degC", "", "" },
            });
            hartDevices.Add(new HartDevice
            {
                Address = 5, Tag = "FT-310", Manufacturer = 96, Type = 77, Id = 3145985, Lower = 0, Upper = 200,
                Variables = new Func<double, double>[] { flow, t => 2 * t, t => 18 + 2 * Math.Sin(t / 800), t => 100 * flow(t) / 200 },
                Units = new[] { 16, 40, 32, 57 }, UnitText = new[] { "gal/min", "gal", "degC", "%" },
            });

            sdi12Sensors.Add(new Sdi12Sensor
            {
                Address = '0',
                Identity = "13STANDIN MP300 110S0042",
                Measurements = new Func<double, double[]>[]
                {
                    t => new[] { 27.5 + 6 * Math.Sin(t / 1500), 11 + 3 * Math.Sin(t / 2000), 0.45 + 0.1 * Math.Sin(t / 1700) },
                    t => new[] { 12.6 - 0.0001 * t % 0.5, -20 + 8 * Math.Sin(t / 2400) },   // battery V, water potential kPa
                },
            });
        }

        static ulong Bcd(int value)
        {
            ulong bcd = 0;
            for (int shift = 0; shift < 16; shift += 4, value /= 10)
            {
                bcd |= (ulong)(value % 10) << shift;
            }
            return bcd;
        }

        void PrintModbusDelay()
        {
            shell.Print("Modbus Request Delay: " + Settings["modbus.delay"] + " msec");
        }

        void PrintModbusTimeout()
        {
            shell.Print("Modbus Response Timeout: " + Settings["modbus.timeout"] + " msec");
        }

        void PrintHartBitmap()
        {
            shell.Print("HART Device Bitmap: " + SettingNumber("hart.devices").ToString("X4"));
        }

        /// <summary>
        /// The cards' clock (seconds since power-up, shifted by the device's jitter) at the last
        /// report: the latest report interval since boot, or a report asked for later.
        /// </summary>
        double CardReportSeconds()
        {
            double uptime = Uptime.TotalSeconds, interval = SettingNumber("node.report_interval");
            double scheduled = sincePowerUp.Elapsed.TotalSeconds - (uptime - Math.Floor(uptime / interval) * interval);
            return Math.Max(scheduled, cardReportAt) + jitter;
        }

        /// <summary>
        /// Runs the cards' part of a report now: their readings go out as the firmware logs them,
        /// and "report show" gives them until the next report.
        /// </summary>
        void ReportCards()
        {
            cardReportAt = sincePowerUp.Elapsed.TotalSeconds;
            ModbusReport(cardReportAt + jitter, line => shell.Print(Log("tp_modbus: " + line)));
            HartReport(cardReportAt + jitter, line => shell.Print(Log("tp_hart: " + line)));
            Sdi12Report(cardReportAt + jitter, line => shell.Print(Log("tp_sdi12: " + line)));
        }

        /// <summary>
        /// A CSV table as the map editors send it: header lines, "#ROWS,n", then n rows. The map
        /// is replaced only when every row is valid.
        /// </summary>
        void ImportMap(string what, string key, int max, Func<string, bool> valid)
        {
            var rows = new List<string>();
            int declared = -1;
            Action<string> next = null;
            next = line =>
            {
                if (line == null || line == "\x03")
                {
                    shell.Print("Aborted loading " + what + " CSV!");
                    return;
                }
                line = line.Trim();
                if (declared == -1 && line.StartsWith("#ROWS,", StringComparison.Ordinal))
                {
                    declared = int.TryParse(line.Substring(6), NumberStyles.None, Invariant, out int count) ? count : -2;
                }
                else if (declared >= 0 && line.Length != 0)
                {
                    rows.Add(line);
                }
                // the header lines, then as many rows as "#ROWS," counts; an empty line ends it early
                if (line.Length != 0 && (declared == -1 || (declared >= 0 && rows.Count < declared)))
                {
                    shell.Ask(null, next);
                    return;
                }
                lock (shell.Sync)
                {
                    if (declared >= 0 && rows.Count == declared && declared <= max && rows.TrueForAll(r => valid(r)))
                    {
                        Settings[key] = string.Join("\n", rows);
                        shell.Print("Imported " + rows.Count + " " + what + " entries from CSV");
                    }
                    else
                    {
                        shell.Error("Failed importing " + what + " entries from CSV");
                    }
                }
            };
            shell.Ask("Send " + what + " CSV file (^D to abort)", next);
        }

        // ---- Modbus ----

        /// <summary>
        /// "slave.TYPEaddress[.bit],name,unit,Read_Write|Read_Only" with the path's types: C, DI,
        /// HR, IR, and for registers US, I, UI, I_64, UI_64, F, D, BCD, BCD32.
        /// </summary>
        static bool ValidModbusEntry(string row)
        {
            string[] f = row.Split(',');
            return f.Length == 4 && ParseModbusPath(f[0], out _, out _, out _, out _, out _)
                && f[1].Length <= 16 && f[2].Length <= 16 && (f[3] == "Read_Write" || f[3] == "Read_Only");
        }

        static readonly string[] RegisterKinds = { "UI_64", "I_64", "BCD32", "BCD", "US", "UI", "I", "F", "D", "" };
        static readonly int[] RegisterWords = { 4, 4, 2, 1, 1, 2, 2, 2, 4, 1 };

        static bool ParseModbusPath(string path, out int slave, out int table, out string kind, out int address, out int bit)
        {
            slave = table = address = 0;
            bit = -1;
            kind = null;
            string[] parts = path.Trim().Split('.');
            if (parts.Length < 2 || parts.Length > 3 || !int.TryParse(parts[0], NumberStyles.None, Invariant, out slave) || slave < 1 || slave > 247)
            {
                return false;
            }
            string rest = parts[1];
            bool register = true;
            if (rest.StartsWith("DI", StringComparison.Ordinal)) { table = 1; register = false; rest = rest.Substring(2); }
            else if (rest.StartsWith("C", StringComparison.Ordinal)) { table = 0; register = false; rest = rest.Substring(1); }
            else if (rest.StartsWith("HR", StringComparison.Ordinal)) { table = 0; rest = rest.Substring(2); }
            else if (rest.StartsWith("IR", StringComparison.Ordinal)) { table = 1; rest = rest.Substring(2); }
            else return false;
            kind = "bit";
            if (register)
            {
                kind = RegisterKinds.First(k => rest.StartsWith(k, StringComparison.Ordinal));
                rest = rest.Substring(kind.Length);
            }
            if (!int.TryParse(rest, NumberStyles.None, Invariant, out address) || address > 65535)
            {
                return false;
            }
            if (parts.Length == 3)
            {
                return register && kind == "" && int.TryParse(parts[2], NumberStyles.None, Invariant, out bit) && bit <= 15;
            }
            return true;
        }

        IEnumerable<string> MapEntries(string key)
        {
            return Settings[key].Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        bool HasModbusBus { get { return hwConfig == "DCDC-RS485" || hwConfig == "DCDC-DIN"; } }

        /// <summary>
        /// One "path=value" line a map entry, read from the slaves as they were at time t:
        /// "error 128" when nothing answers in time, "error 132" for a frame of the wrong parity,
        /// "exception 2" for an address the slave lacks.
        /// </summary>
        void ModbusReport(double t, Action<string> print)
        {
            foreach (string entry in MapEntries("modbus.map"))
            {
                string path = entry.Split(',')[0];
                print(path + "=" + ModbusRead(path, t));
            }
        }

        string ModbusRead(string path, double t)
        {
            ParseModbusPath(path, out int id, out int table, out string kind, out int address, out int bit);
            if (!HasModbusBus || Settings["modbus.baud"] != "9600" || !slaves.TryGetValue(id, out Slave slave) || slave.ResponseMs > SettingNumber("modbus.timeout"))
            {
                return "error 128";
            }
            if (Settings["modbus.mode"] != "8N1")
            {
                return "error 132";
            }
            if (kind == "bit")
            {
                return slave.Bits[table].TryGetValue(address, out Func<double, bool> b) ? (b(t) ? "1" : "0") : "exception 2";
            }
            int words = RegisterWords[Array.IndexOf(RegisterKinds, kind)];
            var bytes = new byte[2 * words];
            for (int i = 0; i < words; i++)
            {
                if (!slave.Words[table].TryGetValue(address + i, out Func<double, ushort> w))
                {
                    return "exception 2";
                }
                ushort word = w(t);
                bytes[2 * i] = (byte)(word >> 8);
                bytes[2 * i + 1] = (byte)word;
            }
            // the logger puts the bytes in the order its register format names
            string format = Settings["modbus.format"];
            if (format == "CDAB" || format == "DCBA")
            {
                for (int i = 0; i < words / 2; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        byte swap = bytes[2 * i + j];
                        bytes[2 * i + j] = bytes[2 * (words - 1 - i) + j];
                        bytes[2 * (words - 1 - i) + j] = swap;
                    }
                }
            }
            if (format == "BADC" || format == "DCBA")
            {
                for (int i = 0; i < words; i++)
                {
                    byte swap = bytes[2 * i];
                    bytes[2 * i] = bytes[2 * i + 1];
                    bytes[2 * i + 1] = swap;
                }
            }
            ulong raw = 0;
            foreach (byte b in bytes)
            {
                raw = (raw << 8) | b;
            }
            switch (kind)
            {
                case "": return bit >= 0 ? ((raw >> bit) & 1).ToString(Invariant) : ((short)raw).ToString(Invariant);
                case "US": return ((ushort)raw).ToString(Invariant);
                case "I": return ((int)raw).ToString(Invariant);
                case "UI": return ((uint)raw).ToString(Invariant);
                case "I_64": return ((long)raw).ToString(Invariant);
                case "UI_64": return raw.ToString(Invariant);
                case "F": return BitConverter.ToSingle(BitConverter.GetBytes((uint)raw), 0).ToString("G7", Invariant);
                case "D": return BitConverter.Int64BitsToDouble((long)raw).ToString("G15", Invariant);
                default: return Convert.ToString((long)raw, 16);     // BCD: its digits read as decimal
            }
        }

        // ---- HART ----

        bool HasHartLoop { get { return hwConfig == "DCDC-HART"; } }

        List<HartDevice> HartAt(int address)
        {
            return HasHartLoop ? hartDevices.FindAll(d => d.Address == address) : new List<HartDevice>();
        }

        static bool HartRange(string[] args, int count, out int[] addresses)
        {
            addresses = new int[count];
            if (args.Length != count) return false;
            for (int i = 0; i < count; i++)
            {
                if (!int.TryParse(args[i], NumberStyles.None, Invariant, out addresses[i]) || addresses[i] > 15) return false;
            }
            return true;
        }

        /// <summary>
        /// Polls each address of the range in turn; an address that stays silent costs a timeout.
        /// </summary>
        void HartScan(string[] args)
        {
            if (!HartRange(args, 2, out int[] range) || range[0] > range[1])
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            for (int address = range[0]; address <= range[1]; address++)
            {
                bool found = HartAt(address).Count > 0;
                Thread.Sleep(found ? 60 : 150);
                shell.Print((found ? "Discovered" : "Failed Discovering") + " HART Polling Address " + address);
            }
            shell.Print("Scan Complete");
        }

        void HartAddress(string[] args)
        {
            if (!HartRange(args, 2, out int[] change))
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            List<HartDevice> found = HartAt(change[0]);
            Thread.Sleep(found.Count > 0 ? 60 : 150);
            if (found.Count == 0)
            {
                shell.Print("Failed Discovering HART Polling Address " + change[0]);
                return;
            }
            shell.Print("Discovered HART Polling Address " + change[0]);
            found[0].Address = change[1];
            shell.Print("Changed HART Polling Address " + change[0] + " to " + change[1]);
        }

        /// <summary>
        /// The fourteen readings of each device the bitmap polls, or "Discovery=error" when none
        /// (timeout) or more than one (garbled frames) answers at its address.
        /// </summary>
        void HartReport(double t, Action<string> print)
        {
            int bitmap = SettingNumber("hart.devices");
            for (int address = 0; address < 16; address++)
            {
                if ((bitmap & (1 << address)) == 0) continue;
                string p = "HART" + address.ToString("00", Invariant) + " ";
                List<HartDevice> found = HartAt(address);
                if (found.Count != 1)
                {
                    print(p + "Discovery=error " + (found.Count == 0 ? 128 : 137));
                    continue;
                }
                HartDevice d = found[0];
                double pv = d.Variables[0](t);
                double current = (address == 0) ? 4 + 16 * Math.Max(-0.0125, Math.Min(1.05, (pv - d.Lower) / (d.Upper - d.Lower))) : 4;
                print(p + "Tag=" + d.Tag);
                print(p + "Manufacturer ID=" + d.Manufacturer);
                print(p + "Device Type=" + d.Type);
                print(p + "Device ID=" + d.Id);
                print(p + "Device Status=" + (current > 20 ? "04" : "00"));     // 04: loop current saturated
                print(p + "Loop Current=" + current.ToString("0.000", Invariant) + " mA");
                string[] names = { "PV", "SV", "TV", "QV" };
                for (int v = 0; v < 4; v++)
                {
                    string value = d.Variables[v] == null ? "NaN" : d.Variables[v](t).ToString("0.000", Invariant) + " " + d.UnitText[v];
                    print(p + names[v] + " Value=" + value.Trim());
                    print(p + names[v] + " Units=" + d.Units[v]);
                }
            }
        }

        // ---- SDI-12 ----

        /// <summary>
        /// "name,address,command,value,unit": address and command 0 to 9, value 1 to 9.
        /// </summary>
        static bool ValidSdi12Entry(string row)
        {
            string[] f = row.Split(',');
            return f.Length >= 4 && f.Length <= 5 && f[0].Length <= 16
                && Number(0, 9)(f[1]) != null && Number(0, 9)(f[2]) != null && Number(1, 9)(f[3]) != null && (f.Length == 4 || f[4].Length <= 16);
        }

        bool HasSdi12Bus { get { return hwConfig == "DCDC-SDI12"; } }

        List<Sdi12Sensor> Sdi12At(char address)
        {
            return HasSdi12Bus ? sdi12Sensors.FindAll(s => s.Address == address) : new List<Sdi12Sensor>();
        }

        // what sensor s answers to its measurement command n at time t (none for a command it lacks)
        static double[] Sdi12Measure(Sdi12Sensor s, int n, double t)
        {
            return n < s.Measurements.Length ? s.Measurements[n](t) : new double[0];
        }

        static string Sdi12Values(IEnumerable<double> values)
        {
            return string.Concat(values.Select(v => (v < 0 ? "-" : "+") + Math.Abs(v).ToString("0.###", Invariant)));
        }

        /// <summary>
        /// One "name=value" line a map entry: "error 128" when the sensor does not answer, "error
        /// 134" for a value position the measurement does not have.
        /// </summary>
        void Sdi12Report(double t, Action<string> print)
        {
            foreach (string entry in MapEntries("sdi12.map"))
            {
                string[] f = entry.Split(',');
                List<Sdi12Sensor> found = Sdi12At(f[1][0]);
                double[] values = found.Count == 1 ? Sdi12Measure(found[0], f[2][0] - '0', t) : null;
                int position = f[3][0] - '0';
                print(f[0] + "=" + (values == null ? "error 128" : position > values.Length ? "error 134" : values[position - 1].ToString("0.###", Invariant)));
            }
        }

        /// <summary>
        /// Runs answer with the one sensor at the address of the command's first argument, or
        /// prints the command's failure line when none answers or the address is not one.
        /// </summary>
        void Sdi12Answer(string[] args, int count, string what, Action<Sdi12Sensor> answer)
        {
            if (args.Length != count || args[0].Length != 1 || !char.IsLetterOrDigit(args[0][0]) || args[0][0] > 'z')
            {
                shell.Print("Failed SDI12 " + what + ": Invalid Address");
                return;
            }
            List<Sdi12Sensor> found = Sdi12At(args[0][0]);
            Thread.Sleep(found.Count > 0 ? 30 : 100);
            if (found.Count != 1)
            {
                shell.Print("Failed SDI12 " + what + ": " + (found.Count == 0 ? "Timed Out" : "Response Error"));
                return;
            }
            answer(found[0]);
        }

        void Sdi12ChangeAddress(string[] args)
        {
            if (args.Length != 2 || args[1].Length != 1 || !char.IsLetterOrDigit(args[1][0]) || args[1][0] > 'z')
            {
                shell.Print("Failed SDI12 Change Address: Invalid Address");
                return;
            }
            Sdi12Answer(args, 2, "Change Address", s =>
            {
                s.Address = args[1][0];
                shell.Print("SDI12 Change Address: " + args[0] + " to " + s.Address);
            });
        }

        // ?! reaches every sensor on the bus: only a lone one answers readably
        void Sdi12Query(string[] args)
        {
            List<Sdi12Sensor> found = HasSdi12Bus ? sdi12Sensors : new List<Sdi12Sensor>();
            Thread.Sleep(found.Count > 0 ? 30 : 100);
            if (found.Count == 1)
            {
                shell.Print("SDI12 Address Query: " + found[0].Address);
            }
            else
            {
                shell.Print("Failed SDI12 Address Query: " + (found.Count == 0 ? "Timed Out" : "Response Error"));
            }
        }

        /// <summary>
        /// aMn! then aD0!...: the read starts at once, the data follow when the measurement is
        /// done, as the firmware logs them.
        /// </summary>
        void Sdi12Read(string[] args)
        {
            if (args.Length != 2 || Number(0, 9)(args[1]) == null)
            {
                shell.Print("Failed SDI12 Read: Invalid Argument");
                return;
            }
            Sdi12Answer(args, 2, "Read", s =>
            {
                int n = args[1][0] - '0';
                shell.Print("SDI12 Read Started: " + s.Address + "M" + (n == 0 ? "" : args[1]) + "!");
                Later(1000, () =>
                {
                    sdi12Last = Sdi12Measure(s, n, sincePowerUp.Elapsed.TotalSeconds + jitter);
                    if (sdi12Last.Length != 0)
                    {
                        shell.Print("SDI12 Read Response: " + s.Address + Sdi12Values(sdi12Last));
                    }
                    shell.Print("SDI12 Read Done");
                });
            });
        }

        void Sdi12TransparentMode(bool enable)
        {
            sdi12Transparent = enable;
            shell.Print("SDI12 Transparent Mode: " + (enable ? "Enabled" : "Disabled"));
            shell.Print(Log("tp_sdi12: SDI12 Transparent Mode " + (enable ? "ENABLED" : "DISABLED")));
            Sdi12TransparentTimer();
        }

        // transparent mode ends by itself after five idle minutes
        void Sdi12TransparentTimer()
        {
            int epoch = ++sdi12TransparentEpoch;
            if (sdi12Transparent)
            {
                Later(300000, () =>
                {
                    if (epoch != sdi12TransparentEpoch) return;
                    sdi12Transparent = false;
                    shell.Print(Log("tp_sdi12: SDI12 Transparent Mode TIMED OUT"));
                });
            }
        }

        /// <summary>
        /// Sends a command of the SDI-12 standard as typed; the addressed sensor answers it a
        /// moment later: a!, aI!, aAb!, ?!, aMn!, aCn!, aDn!, aV!.
        /// </summary>
        void Sdi12TransparentCommand(string[] args)
        {
            string command = string.Join(" ", args);
            if (!sdi12Transparent)
            {
                shell.Print("Failed SDI12 Transparent Command: Transparent Mode Disabled");
                return;
            }
            shell.Print("Sending SDI12 Transparent Command: " + command);
            Sdi12TransparentTimer();
            List<Sdi12Sensor> found = (command.StartsWith("?", StringComparison.Ordinal) || command.Length == 0) ? (HasSdi12Bus ? sdi12Sensors : new List<Sdi12Sensor>()) : Sdi12At(command[0]);
            if (found.Count != 1 || !command.EndsWith("!", StringComparison.Ordinal))
            {
                return;     // nothing readable comes back
            }
            Sdi12Sensor s = found[0];
            string body = command.Substring(1, command.Length - 2), response = null;
            double t = sincePowerUp.Elapsed.TotalSeconds + jitter;
            if (body.Length == 0 || body == "V") response = s.Address + (body == "V" ? "0001" : "");
            else if (body == "I") response = s.Address + s.Identity;
            else if (body.Length == 2 && body[0] == 'A' && char.IsLetterOrDigit(body[1]))
            {
                s.Address = body[1];
                response = s.Address.ToString();
            }
            else if ((body[0] == 'M' || body[0] == 'C') && (body.Length == 1 || (body.Length == 2 && char.IsDigit(body[1]))))
            {
                sdi12Last = Sdi12Measure(s, body.Length == 1 ? 0 : body[1] - '0', t);
                response = s.Address + "001" + (body[0] == 'C' ? sdi12Last.Length.ToString("00", Invariant) : sdi12Last.Length.ToString(Invariant));
            }
            else if (body.Length == 2 && body[0] == 'D' && char.IsDigit(body[1]))
            {
                // values in 35-character pieces, D0 the first
                var pieces = new List<string>();
                string piece = "";
                foreach (double v in sdi12Last)
                {
                    string one = Sdi12Values(new[] { v });
                    if (piece.Length + one.Length > 35) { pieces.Add(piece); piece = ""; }
                    piece += one;
                }
                pieces.Add(piece);
                int d = body[1] - '0';
                response = s.Address + (d < pieces.Count ? pieces[d] : "");
            }
            if (response != null)
            {
                string answer = response;
                Later(100, () => shell.Print("Received SDI12 Transparent Response: " + answer));
            }
        }
    }
}
