// Stand-in device (test tool, not product code): the set, zero, calibrate, count, flow, pressure
// and RTD commands of the device's own inputs and outputs. Each command answers with the lines
// "sensor show" (or "rtd show") gives for what it changed, and a later read shows the change:
// a DIN count or flow total set or reset counts on from its new value, a reset period starts
// again from zero, a zero offset or a calibration changes what the input reads from then on.
// Each analogue input's front end has a small gain and offset error of its own, which a two-point
// calibration (the technician feeds a known low and high signal) takes out. Zeroing and
// calibrating take a reading, so they answer in a log line once the sensor on time has passed.
using System;
using System.Collections.Generic;
using System.Text;

namespace RangerDevice
{
    public partial class Device
    {
        // what was set or reset on a counting input ("din1", "ain2"...)
        class Totalizer
        {
            public double CountOffset, FlowOffset;
            public DateTime ThisFrom = DateTime.MinValue, LastClearedFor = DateTime.MinValue;
        }

        readonly Dictionary<string, Totalizer> totals = new Dictionary<string, Totalizer>();
        readonly double[] calLowReference = new double[3];
        DateTime sensorPowerUntil = DateTime.MinValue;

        void AddIODefaults()
        {
            for (int n = 1; n <= 3; n++)
            {
                Defaults["ain" + n + ".zero"] = "0";
                Defaults["ain" + n + ".gain"] = "1";
                Defaults["ain" + n + ".offset"] = "0";
                Defaults["ain" + n + ".volume_units"] = "gal";
                Defaults["ain" + n + ".timebase_units"] = "min";
                Defaults["ain" + n + ".flowrate_units"] = "gal";
                Defaults["din" + n + ".volume_units"] = "gal";
                Defaults["din" + n + ".timebase_units"] = "min";
                Defaults["din" + n + ".flowrate_units"] = "gal";
            }
        }

        void AddIOCommands()
        {
            for (int i = 1; i <= 3; i++)
            {
                int n = i;
                string a = "sensor ain" + n + " ", ain = "ain" + n + ".", p = "AIN" + n + " ";
                shell.Commands["sensor ain" + n] = x => ShowAin(n);
                shell.Commands[a + "range"] = Setting(ain + "range", OneOf("1-5 V", "0-5 V", "0-10 V", "0-15 V", "0.5-2.5 V"), () => PrintSetting(p + "Voltage Range", ain + "range"));
                shell.Commands[a + "scale units"] = Setting(ain + "scale_units", Utf8(Text(1, 16, true)), () => PrintSetting(p + "Scale Units", ain + "scale_units"));
                shell.Commands[a + "scale low"] = Setting(ain + "scale_low", Real, () => PrintSetting(p + "Scale Low", ain + "scale_low"));
                shell.Commands[a + "scale high"] = Setting(ain + "scale_high", Real, () => PrintSetting(p + "Scale High", ain + "scale_high"));
                shell.Commands[a + "alarm low"] = x => Alarm(n, "low", x);
                shell.Commands[a + "alarm high"] = x => Alarm(n, "high", x);
                shell.Commands[a + "zero"] = x => Zero(n, x);
                shell.Commands[a + "calibrate"] = x => Calibrate(n, x);
                shell.Commands[a + "flow"] = x => Flow("ain" + n, x, () => PrintAinFlow(n, ": "));
                foreach (string units in new[] { "volume_units", "timebase_units", "flowrate_units" })
                {
                    shell.Commands[a + units] = Setting(ain + units, Utf8(Text(1, 16, true)), () => PrintAinUnits(n));
                }

                string d = "sensor din" + n + " ", din = "din" + n + ".", q = "DIN" + n + " ";
                shell.Commands["sensor din" + n] = x => ShowDin(n);
                shell.Commands[d + "report_on_change"] = Setting(din + "report_on_change", EnabledFlag, () => PrintSetting(q + "Report on Change", din + "report_on_change"));
                shell.Commands[d + "debounce"] = Setting(din + "debounce", Number(0, 5000), () => shell.Print(q + "Debounce Delay: " + Settings[din + "debounce"] + " msec"));
                shell.Commands[d + "set"] = x => SetCount(n, x.Length == 1 && ulong.TryParse(x[0], out ulong c) ? (double?)c : null);
                shell.Commands[d + "reset"] = x => SetCount(n, x.Length == 0 ? (double?)0 : null);
                shell.Commands[d + "kfactor_count"] = Setting(din + "kfactor", t => Real(t) != null && double.Parse(t, Invariant) > 0 ? Real(t) : null, () => PrintDinUnits(n));
                foreach (string units in new[] { "kfactor_units", "volume_units", "timebase_units", "flowrate_units" })
                {
                    shell.Commands[d + units] = Setting(din + (units == "kfactor_units" ? "units" : units), Utf8(Text(1, 16, true)), () => PrintDinUnits(n));
                }
                shell.Commands[d + "flow"] = x => Flow("din" + n, x, () => PrintDinFlow(n, ": "));
            }

            shell.Commands["sensor ain1 scale adjust"] = Setting("ain1.scale_adjust", Real, () => PrintSetting("AIN1 Scale Adjust", "ain1.scale_adjust"));
            shell.Commands["sensor ain1 spec_grav"] = Setting("ain1.specific_gravity", t => Real(t) != null && double.Parse(t, Invariant) > 0 ? Real(t) : null, () => PrintSetting("AIN1 Specific Gravity", "ain1.specific_gravity"));
            shell.Commands["sensor ain1 pressure units"] = Setting("ain1.pressure_units", Utf8(OneOf("psi", "bar", "kPa", "inH₂O", "ftH₂O", "oz/in²", "Custom")), () => PrintSetting("AIN1 Pressure Units", "ain1.pressure_units"));
            shell.Commands["sensor ain1 voltage"] = Setting("sensor.voltage", OneOf("13", "18"), () => shell.Print("AIN1 Sensor Voltage: " + Settings["sensor.voltage"] + " V"));
            shell.Commands["sensor ain1 on_time"] = Setting("sensor.on_time", t => t == "-1" ? t : Number(0, 120000)(t), PrintOnTime);
            shell.Commands["sensor ain1 power"] = SensorPower;
            shell.Commands["sensor sample"] = SensorSample;
            shell.Commands["sensor dout1 pulse"] = PulseDout1;
            shell.Commands["sensor dout1 failsafe"] = Setting("dout1.failsafe", Number(0, 3600), () => shell.Print("DOUT1 Failsafe Timer: " + Settings["dout1.failsafe"] + " sec"));
            shell.Commands["rtd zero"] = RtdZero;
        }

        static string Real(string text)
        {
            return double.TryParse(text, System.Globalization.NumberStyles.Float, Invariant, out double v) && !double.IsInfinity(v) ? text : null;
        }

        // the console brings bytes; text the library sends in UTF-8 (units such as inH₂O) is decoded
        static Func<string, string> Utf8(Func<string, string> parse)
        {
            return t => parse(Encoding.UTF8.GetString(Array.ConvertAll(t.ToCharArray(), c => (byte)c)));
        }

        double SettingReal(string key)
        {
            return double.Parse(Settings[key], Invariant);
        }

        Totalizer Total(string key)
        {
            if (!totals.TryGetValue(key, out Totalizer t))
            {
                totals[key] = t = new Totalizer();
            }
            return t;
        }

        /// <summary>
        /// DIN n as it counts now: count, flow total, this period and last period.
        /// </summary>
        double[] DinAmounts(int n)
        {
            Totalizer t = Total("din" + n);
            double[] pulses = PeriodAmounts(DinRate_Hz[n - 1], t);
            double k = SettingReal("din" + n + ".kfactor");
            return new[] { Math.Floor(pulses[0] + t.CountOffset), Math.Floor(pulses[0]) / k + t.FlowOffset, Math.Floor(pulses[1]) / k, Math.Floor(pulses[2]) / k };
        }

        /// <summary>
        /// AIN n as a flow input (its scaled value a rate per minute): total, this and last period.
        /// </summary>
        double[] AinFlowAmounts(int n)
        {
            Totalizer t = Total("ain" + n);
            double[] flow = PeriodAmounts(Scaled(n, 0.5) / 60, t);
            return new[] { flow[0] + t.FlowOffset, flow[1], flow[2] };
        }

        void PrintDinFlow(int n, string sep)
        {
            double[] amounts = DinAmounts(n);
            string p = "DIN" + n + " ", units = " " + Settings["din" + n + ".volume_units"];
            shell.Print(p + "Flow Total" + sep + Number3(amounts[1]) + units);
            shell.Print(p + "Flow This Period" + sep + Number3(amounts[2]) + units);
            shell.Print(p + "Flow Last Period" + sep + Number3(amounts[3]) + units);
        }

        void PrintAinFlow(int n, string sep)
        {
            double[] flow = AinFlowAmounts(n);
            string p = "AIN" + n + " ", units = " " + Settings["ain" + n + ".volume_units"];
            shell.Print(p + "Flow Total" + sep + Number3(flow[0]) + units);
            shell.Print(p + "Flow This Period" + sep + Number3(flow[1]) + units);
            shell.Print(p + "Flow Last Period" + sep + Number3(flow[2]) + units);
        }

        void PrintAinUnits(int n)
        {
            string p = "AIN" + n + " ", ain = "ain" + n + ".";
            PrintSetting(p + "Volume Units", ain + "volume_units");
            PrintSetting(p + "Timebase Units", ain + "timebase_units");
            PrintSetting(p + "Flowrate Units", ain + "flowrate_units");
        }

        void PrintDinUnits(int n)
        {
            string p = "DIN" + n + " ", din = "din" + n + ".";
            PrintSetting(p + "KFactor Count", din + "kfactor");
            PrintSetting(p + "KFactor Units", din + "units");
            PrintSetting(p + "Volume Units", din + "volume_units");
            PrintSetting(p + "Timebase Units", din + "timebase_units");
            PrintSetting(p + "Flowrate Units", din + "flowrate_units");
        }

        // seconds in DIN n's timebase unit
        double PerTimebase(int n)
        {
            switch (Settings["din" + n + ".timebase_units"])
            {
                case "sec": return 1;
                case "hour": return 3600;
                case "day": return 86400;
                default: return 60;
            }
        }

        void PrintOnTime()
        {
            string onTime = Settings["sensor.on_time"];
            shell.Print("AIN1 Sensor On Time: " + (onTime == "-1" ? "Always On" : onTime + " msec"));
        }

        // the sensor on time a reading waits for (none when always on)
        int OnTimeMs { get { return Math.Max(0, SettingNumber("sensor.on_time")); } }

        void PrintSensorPower()
        {
            int left = (int)Math.Ceiling((sensorPowerUntil - DateTime.UtcNow).TotalSeconds);
            shell.Print("AIN1 Sensor Power Manual Control: " + (left > 0 ? "On for " + left + " sec" : "Off"));
            shell.Print("AIN1 Sensor Power: " + (Settings["sensor.on_time"] == "-1" ? "Always On" : left > 0 ? "On" : "Off"));
        }

        // "sensor ain1 power on" powers the sensor for five minutes more (an hour at most), "off" ends it
        void SensorPower(string[] args)
        {
            if (args.Length != 1 || (args[0] != "on" && args[0] != "off"))
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            DateTime now = DateTime.UtcNow, until = (sensorPowerUntil > now ? sensorPowerUntil : now).AddMinutes(5);
            sensorPowerUntil = args[0] == "on" ? (until < now.AddHours(1) ? until : now.AddHours(1)) : DateTime.MinValue;
            PrintSensorPower();
        }

        void Alarm(int n, string which, string[] args)
        {
            string key = "ain" + n + ".alarm_" + which, label = "AIN" + n + " Alarm " + char.ToUpper(which[0]) + which.Substring(1);
            if (args.Length == 1 && args[0] == "factory_reset")
            {
                Settings[key] = Defaults[key];
                Settings[key + "_state"] = Defaults[key + "_state"];
            }
            else if (args.Length == 1 && (args[0] == "enable" || args[0] == "disable"))
            {
                Settings[key + "_state"] = args[0] == "enable" ? "Enabled" : "Disabled";
            }
            else if (args.Length == 1 && Real(args[0]) != null)
            {
                Settings[key] = args[0];
            }
            else if (args.Length != 0)
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            PrintSetting(label + " State", key + "_state");
            PrintSetting(label, key);
        }

        /// <summary>
        /// "zero X": the input reads X (in its scaled units) from now on; "zero reset" drops the
        /// offset. The offset comes from a reading, taken after the sensor on time.
        /// </summary>
        void Zero(int n, string[] args)
        {
            string key = "ain" + n + ".zero", p = "AIN" + n + " Zero Offset", units = " " + Settings["ain" + n + ".scale_units"];
            if (args.Length == 1 && args[0] == "reset")
            {
                Settings[key] = "0";
                shell.Print(p + ": " + Number3(0) + units);
                return;
            }
            if (args.Length != 1 || Real(args[0]) == null)
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            double target = double.Parse(args[0], Invariant);
            Later(OnTimeMs, () =>
            {
                double zero = Scaled(n, AinFraction(n)) + SettingReal(key) - target;
                Settings[key] = zero.ToString("R", Invariant);
                shell.Print(Log("tp_sensor: " + p + "=" + Number3(zero) + units));
            });
        }

        // the reading of AIN n's front end before calibration, in raw units, for a true signal
        double Uncalibrated(int n, double raw)
        {
            return raw * (1 + 0.01 * n) + 0.02 * n;
        }

        /// <summary>
        /// "calibrate low X" / "calibrate high X": the technician feeds X (raw units) and the
        /// input reads it uncalibrated; the high point then sets gain and offset. "calibrate
        /// reset" drops them.
        /// </summary>
        void Calibrate(int n, string[] args)
        {
            string ain = "ain" + n + ".", p = "AIN" + n + " ", units = Settings[ain + "mode"] == "Current" ? " mA" : " V";
            if (args.Length == 1 && args[0] == "reset")
            {
                Settings[ain + "gain"] = "1";
                Settings[ain + "offset"] = "0";
                shell.Print(p + "Gain: 1.000000");
                shell.Print(p + "Offset: " + Number3(0) + units);
                return;
            }
            if (args.Length != 2 || (args[0] != "low" && args[0] != "high") || Real(args[1]) == null)
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            double reference = double.Parse(args[1], Invariant), read = Uncalibrated(n, reference);
            Later(OnTimeMs, () =>
            {
                if (args[0] == "low")
                {
                    calLowReference[n - 1] = reference;
                    shell.Print(Log("tp_sensor: " + p + "UncalLow=" + Number3(read) + units));
                    return;
                }
                double low = calLowReference[n - 1], readLow = Uncalibrated(n, low);
                shell.Print(Log("tp_sensor: " + p + "UncalHigh=" + Number3(read) + units));
                if (Math.Abs(read - readLow) < 1e-6)
                {
                    shell.Print(Log("tp_sensor: " + p + "Calibration Failed: low and high are the same"));
                    return;
                }
                double gain = (reference - low) / (read - readLow);
                Settings[ain + "gain"] = gain.ToString("R", Invariant);
                Settings[ain + "offset"] = (low - gain * readLow).ToString("R", Invariant);
                shell.Print(Log("tp_sensor: " + p + "Gain=" + SettingReal(ain + "gain").ToString("0.000000", Invariant)));
                shell.Print(Log("tp_sensor: " + p + "Offset=" + Number3(SettingReal(ain + "offset")) + units));
            });
        }

        /// <summary>
        /// What AIN n reads for a fraction of its span, through its front end and calibration,
        /// as a fraction of its span again.
        /// </summary>
        double Calibrated(int n, double fraction)
        {
            string ain = "ain" + n + ".";
            double low = 4, high = 20;
            if (Settings[ain + "mode"] != "Current")
            {
                string[] range = Settings[ain + "range"].Replace(" V", "").Split('-');
                low = double.Parse(range[0], Invariant);
                high = double.Parse(range[1], Invariant);
            }
            double raw = SettingReal(ain + "gain") * Uncalibrated(n, low + fraction * (high - low)) + SettingReal(ain + "offset");
            return (raw - low) / (high - low);
        }

        void SetCount(int n, double? count)
        {
            if (count == null)
            {
                shell.Error("Invalid count");
                return;
            }
            Totalizer t = Total("din" + n);
            t.CountOffset += count.Value - DinAmounts(n)[0];
            shell.Print("DIN" + n + " Count: " + (ulong)DinAmounts(n)[0]);
        }

        /// <summary>
        /// "flow set X", "flow reset" (the total), "flow reset this", "flow reset last".
        /// </summary>
        void Flow(string key, string[] args, Action show)
        {
            Totalizer t = Total(key);
            int n = key[3] - '0';
            Func<double> total = () => key.StartsWith("din") ? DinAmounts(n)[1] : AinFlowAmounts(n)[0];
            if (args.Length == 2 && args[0] == "set" && Real(args[1]) != null)
            {
                t.FlowOffset += double.Parse(args[1], Invariant) - total();
            }
            else if (args.Length == 1 && args[0] == "reset")
            {
                t.FlowOffset -= total();
            }
            else if (args.Length == 2 && args[0] == "reset" && args[1] == "this")
            {
                t.ThisFrom = DateTime.Now;
            }
            else if (args.Length == 2 && args[0] == "reset" && args[1] == "last")
            {
                t.LastClearedFor = PeriodStart(DateTime.Now, out TimeSpan length);
            }
            else
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            show();
        }

        /// <summary>
        /// A pulse turns DOUT1 over for the given time and back, and logs its end.
        /// </summary>
        void PulseDout1(string[] args)
        {
            if (args.Length != 1 || !ushort.TryParse(args[0], out ushort ms) || ms == 0)
            {
                shell.Error("Invalid pulse duration (1 to 65535 msec)");
                return;
            }
            int before = Dout1;
            dout1 = 1 - before;
            dout1SetAt = DateTime.UtcNow;
            shell.Print("DOUT1 State: " + dout1);
            shell.Print("DOUT1 Pulse: " + ms + " msec");
            Later(ms, () =>
            {
                dout1 = before;
                dout1SetAt = DateTime.UtcNow;
                shell.Print(Log("tp_sensor: DOUT1=" + before));
            });
        }

        /// <summary>
        /// A sample reads the sensor (and an RTD probe) after its on time, without reporting.
        /// </summary>
        void SensorSample(string[] args)
        {
            shell.Print("Shell requested Sensor Sample");
            shell.Print(Log("tp_sensor: Sampling Sensor"));
            Later(OnTimeMs, () =>
            {
                shell.LinePrefix = Log("tp_sensor: ");
                ReportAin(1);
                if (hwConfig == "DCDC-RTD")
                {
                    shell.LinePrefix = Log("tp_rtd: ");
                    PrintRtd("=", "RTD=Detected", null, false);
                }
                shell.LinePrefix = string.Empty;
                shell.Print(Log("tp_sensor: Sample Finished"));
            });
        }

        /// <summary>
        /// "rtd zero degC X" / "rtd zero degF X": the probe reads X from now on; "rtd zero reset".
        /// </summary>
        void RtdZero(string[] args)
        {
            if (args.Length == 1 && args[0] == "reset")
            {
                Settings["rtd.zero"] = "0";
                shell.Print("RTD Zero Offset: 0.00 °C");
                shell.Print("RTD Zero Offset: 0.00 °F");
                return;
            }
            if (args.Length != 2 || (args[0] != "degC" && args[0] != "degF") || Real(args[1]) == null)
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            double target = double.Parse(args[1], Invariant);
            double degC = args[0] == "degC" ? target : (target - 32) / 1.8;
            Later(OnTimeMs, () =>
            {
                double zero = RtdDegC + SettingReal("rtd.zero") - degC;
                Settings["rtd.zero"] = zero.ToString("R", Invariant);
                shell.Print(Log("tp_rtd: RTD Zero Offset=" + zero.ToString("0.00", Invariant) + " °C"));
                shell.Print(Log("tp_rtd: RTD Zero Offset=" + (zero * 1.8).ToString("0.00", Invariant) + " °F"));
            });
        }
    }
}
