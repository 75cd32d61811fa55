// Stand-in device (test tool, not product code): the device's own inputs and outputs (AIN, DIN,
// DOUT, the contract period), fast reporting triggers, relay control and the daughtercards'
// settings, as the program reads them on connect. The inputs read a slowly varying process:
// each analogue input swings across its span over some minutes, each digital input counts pulses
// at its own steady rate from power-up. Triggers, relay rules and the Modbus and SDI-12 maps are
// empty lists until set; the Modbus, HART and SDI-12 cards are in Device.Cards.cs.
using System;
using System.Globalization;

namespace RangerDevice
{
    public partial class Device
    {
        static readonly double[] DinRate_Hz = { 0.5, 0.25, 0.2 };

        void AddSensorDefaults()
        {
            Defaults["contract.mode"] = "Daily";
            Defaults["contract.hour"] = "0";
            Defaults["contract.minute"] = "0";
            Defaults["sensor.on_time"] = "2000";
            Defaults["sensor.sample_interval"] = "0";
            Defaults["sensor.voltage"] = "13";
            Defaults["ain1.pressure_span"] = "100";
            Defaults["ain1.pressure_units"] = "psi";
            Defaults["ain1.scale_adjust"] = "1";
            Defaults["ain1.specific_gravity"] = "1";
            for (int n = 1; n <= 3; n++)
            {
                Defaults["ain" + n + ".mode"] = "Current";
                Defaults["ain" + n + ".range"] = "1-5 V";
                Defaults["ain" + n + ".scale_low"] = "0";
                Defaults["ain" + n + ".scale_high"] = "100";
                Defaults["ain" + n + ".scale_units"] = "%";
                Defaults["ain" + n + ".alarm_low_state"] = "Disabled";
                Defaults["ain" + n + ".alarm_low"] = "0";
                Defaults["ain" + n + ".alarm_high_state"] = "Disabled";
                Defaults["ain" + n + ".alarm_high"] = "100";
                Defaults["din" + n + ".debounce"] = "10";
                Defaults["din" + n + ".report_on_change"] = "Disabled";
                Defaults["din" + n + ".kfactor"] = "1";
                Defaults["din" + n + ".units"] = "gal";
            }
            Defaults["ain1.mode"] = (hwConfig == "DCDC-HART") ? "Current" : "Voltage";
            Defaults["ain3.mode"] = "Voltage";
            Defaults["dout1.failsafe"] = "0";
            Defaults["trigger.enabled"] = "Disabled";
            Defaults["trigger.report_interval"] = "60";
            Defaults["trigger.sensor_on_time"] = "2000";
            Defaults["trigger.mode"] = "Until Cleared";
            Defaults["trigger.duration"] = "3600";
            Defaults["trigger.condition"] = "Any Triggers Active";
            Defaults["trigger.list"] = "";
            Defaults["relay.enabled"] = "Disabled";
            Defaults["relay.failsafe"] = "Disabled";
            Defaults["relay.latch"] = "Disabled";
            Defaults["relay.min_energize"] = "1";
            Defaults["relay.condition"] = "Any Triggers Active";
            Defaults["relay.list"] = "";
            Defaults["rtd.zero"] = "0";
        }

        void AddSensorCommands()
        {
            shell.Commands["sensor show"] = SensorShow;
            shell.Commands["sensor report show"] = SensorReportShow;
            shell.Commands["sensor ain1 sample interval"] = Setting("sensor.sample_interval", t => (t == "0" || Number(1000, 3600000)(t) != null) ? t : null, PrintSampleInterval);
            shell.Commands["sensor contract mode"] = Setting("contract.mode", OneOf("Daily", "Hourly"), () => PrintSetting("Contract Mode", "contract.mode"));
            shell.Commands["sensor contract hour"] = Setting("contract.hour", Number(0, 23), () => PrintSetting("Contract Hour", "contract.hour"));
            shell.Commands["sensor contract minute"] = Setting("contract.minute", Number(0, 59), () => PrintSetting("Contract Minute", "contract.minute"));

            // "trigger show" and "relay_control show" are in Device.Rules.cs

            // the Modbus, HART and SDI-12 commands are in Device.Cards.cs
            shell.Commands["rtd show"] = a => PrintRtd(": ", "RTD: Detected", "RTD Fault Status: 00", true);
            shell.Commands["rtd report show"] = a => PrintRtd("=", "RTD=Detected", null, false);
        }

        /// <summary>
        /// A stored list (one entry a line) as "label N: entry" lines, then its end line.
        /// </summary>
        void ShowList(string key, string label, string end)
        {
            string[] entries = Settings[key].Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < entries.Length; i++)
            {
                shell.Print(label + " " + (i + 1) + ": " + entries[i]);
            }
            shell.Print(end);
        }

        void PrintSampleInterval()
        {
            string interval = Settings["sensor.sample_interval"];
            shell.Print("AIN1 Sample Interval: " + (interval == "0" ? "Disabled" : interval + " msec"));
        }

        /// <summary>
        /// The RTD probe follows the room slowly; rtd show and rtd report show differ in their
        /// separator and lines, and each ends on the line its parser waits for.
        /// </summary>
        void PrintRtd(string separator, string status, string faultStatus, bool zeroLines)
        {
            double zero = double.Parse(Settings["rtd.zero"], Invariant);
            double degC = RtdDegC;
            shell.Print(status);
            shell.Print("RTD Temperature" + separator + degC.ToString("0.00", Invariant) + " °C");
            shell.Print("RTD Temperature" + separator + (degC * 1.8 + 32).ToString("0.00", Invariant) + " °F");
            if (faultStatus != null) shell.Print(faultStatus);
            shell.Print("RTD Fault" + separator + "0");
            if (zeroLines)
            {
                shell.Print("RTD Zero Offset: " + zero.ToString("0.00", Invariant) + " °C");
                shell.Print("RTD Zero Offset: " + (zero * 1.8).ToString("0.00", Invariant) + " °F");
            }
        }

        // the probe's temperature now, less its zero offset
        double RtdDegC
        {
            get { return 18 + 3 * Math.Sin((sincePowerUp.Elapsed.TotalSeconds + jitter) / 900) - double.Parse(Settings["rtd.zero"], Invariant); }
        }

        bool HasA2Inputs { get { return hwConfig == "DCDC-A2" || hwConfig == "DCDC-DIN"; } }

        // the flow flags of the node and of the A2/HART card, as EdgeNode reads them
        bool AinFlow(int n)
        {
            return (n == 1) ? (SettingFlags("node.features") & 0x4) != 0 : HasA2Inputs && (SettingFlags("deva2.features") & (n == 2 ? 0x2u : 0x4u)) != 0;
        }

        bool DinFlow(int n)
        {
            if (n < 3) return (SettingFlags("node.features") & (uint)n) != 0;
            return ((HasA2Inputs ? SettingFlags("deva2.features") : SettingFlags("devhart.features")) & 0x1) != 0;
        }

        // fraction of its span an analogue input reads now
        double AinFraction(int n)
        {
            return 0.5 + 0.35 * Math.Sin((sincePowerUp.Elapsed.TotalSeconds + jitter) / 240 + n * 2.1);
        }

        double Scaled(int n, double fraction)
        {
            double low = double.Parse(Settings["ain" + n + ".scale_low"], Invariant);
            return low + Calibrated(n, fraction) * (double.Parse(Settings["ain" + n + ".scale_high"], Invariant) - low) - SettingReal("ain" + n + ".zero");
        }

        string Raw(int n)
        {
            double f = Calibrated(n, AinFraction(n));
            if (Settings["ain" + n + ".mode"] == "Current")
            {
                return (4 + 16 * f).ToString("0.000", Invariant) + " mA";
            }
            string[] range = Settings["ain" + n + ".range"].Replace(" V", "").Split('-');
            double low = double.Parse(range[0], Invariant);
            return (low + f * (double.Parse(range[1], Invariant) - low)).ToString("0.000", Invariant) + " V";
        }

        /// <summary>
        /// What a steady rate (per second) adds up to since power-up: in all, in this contract
        /// period and in the one before it; the periods count from a reset (Device.IO.cs).
        /// </summary>
        double[] PeriodAmounts(double perSecond, Totalizer reset = null)
        {
            reset = reset ?? new Totalizer();
            DateTime now = DateTime.Now;
            DateTime powerUp = now - sincePowerUp.Elapsed;
            DateTime start = PeriodStart(now, out TimeSpan length);
            Func<DateTime, DateTime, DateTime, double> between = (from, a, b) => perSecond * Math.Max(0, ((b < now ? b : now) - (a > from ? a : from)).TotalSeconds);
            DateTime periodFrom = reset.ThisFrom > powerUp ? reset.ThisFrom : powerUp;
            return new[] { between(powerUp, powerUp, now), between(periodFrom, start, now), reset.LastClearedFor == start ? 0 : between(periodFrom, start - length, start) };
        }

        DateTime PeriodStart(DateTime now, out TimeSpan length)
        {
            length = Settings["contract.mode"] == "Hourly" ? TimeSpan.FromHours(1) : TimeSpan.FromDays(1);
            DateTime start = (length.TotalHours == 1) ? now.Date.AddHours(now.Hour) : now.Date.AddHours(SettingNumber("contract.hour"));
            start = start.AddMinutes(SettingNumber("contract.minute"));
            while (start > now) start -= length;
            return start;
        }

        string Number3(double value)
        {
            return value.ToString("0.000", Invariant);
        }

        void SensorShow(string[] args)
        {
            PrintSetting("Contract Mode", "contract.mode");
            PrintSetting("Contract Hour", "contract.hour");
            PrintSetting("Contract Minute", "contract.minute");
            ShowAin(1);
            if (hwConfig == "3V")
            {
                return;     // the pressure variant has no digital I/O
            }
            ShowDin(1);
            ShowDin(2);
            shell.Print("DOUT1 State: " + Dout1);
            shell.Print("DOUT1 Failsafe Timer: " + Settings["dout1.failsafe"] + " sec");
            if (HasA2Inputs || hwConfig == "DCDC-HART")
            {
                ShowDin(3);
            }
            if (HasA2Inputs)
            {
                ShowAin(2);
                ShowAin(3);
            }
        }

        void ShowAin(int n)
        {
            string p = "AIN" + n + " ";
            string units = Settings["ain" + n + ".scale_units"];
            double f = AinFraction(n);
            PrintSetting(p + "Mode", "ain" + n + ".mode");
            PrintSetting(p + "Voltage Range", "ain" + n + ".range");
            if (hwConfig == "3V")
            {
                shell.Print(p + "Pressure Span: " + Settings["ain1.pressure_span"] + " psi");
                PrintSetting(p + "Pressure Units", "ain1.pressure_units");
                PrintSetting(p + "Scale Adjust", "ain1.scale_adjust");
                PrintSetting(p + "Specific Gravity", "ain1.specific_gravity");
            }
            PrintSetting(p + "Scale Low", "ain" + n + ".scale_low");
            PrintSetting(p + "Scale High", "ain" + n + ".scale_high");
            PrintSetting(p + "Scale Units", "ain" + n + ".scale_units");
            string rawUnits = Settings["ain" + n + ".mode"] == "Current" ? " mA" : " V";
            shell.Print(p + "Zero Offset: " + Number3(SettingReal("ain" + n + ".zero")) + " " + units);
            shell.Print(p + "Gain: " + SettingReal("ain" + n + ".gain").ToString("0.000000", Invariant));
            shell.Print(p + "Offset: " + Number3(SettingReal("ain" + n + ".offset")) + rawUnits);
            PrintSetting(p + "Alarm Low State", "ain" + n + ".alarm_low_state");
            PrintSetting(p + "Alarm Low", "ain" + n + ".alarm_low");
            PrintSetting(p + "Alarm High State", "ain" + n + ".alarm_high_state");
            PrintSetting(p + "Alarm High", "ain" + n + ".alarm_high");
            shell.Print(p + "Raw: " + Raw(n));
            shell.Print(p + "Scaled: " + Number3(Scaled(n, f)) + " " + units);
            shell.Print(p + "Minimum: " + Number3(Scaled(n, f - 0.02)) + " " + units);
            shell.Print(p + "Maximum: " + Number3(Scaled(n, f + 0.02)) + " " + units);
            shell.Print(p + "Average: " + Number3(Scaled(n, f)) + " " + units);
            if (hwConfig != "3V")
            {
                // as a flow input, the scaled value is a rate per minute
                PrintAinFlow(n, ": ");
                PrintAinUnits(n);
            }
            if (n == 1)
            {
                PrintOnTime();
                PrintSampleInterval();
                shell.Print(p + "Sensor Voltage: " + Settings["sensor.voltage"] + " V");
                PrintSensorPower();
            }
        }

        void ShowDin(int n)
        {
            string p = "DIN" + n + " ";
            double rate = DinRate_Hz[n - 1], k = double.Parse(Settings["din" + n + ".kfactor"], Invariant) / PerTimebase(n);
            string units = Settings["din" + n + ".flowrate_units"] + "/" + Settings["din" + n + ".timebase_units"];
            double[] counts = DinAmounts(n);
            shell.Print(p + "State: " + ((ulong)counts[0] % 2));
            shell.Print(p + "Count: " + (ulong)counts[0]);
            shell.Print(p + "Avg Freq: " + rate.ToString("0.000", Invariant) + " Hz");
            shell.Print(p + "Inst Freq: " + InstantRate(n).ToString("0.000", Invariant) + " Hz");
            shell.Print(p + "Debounce Delay: " + Settings["din" + n + ".debounce"] + " msec");
            PrintSetting(p + "Report on Change", "din" + n + ".report_on_change");
            PrintDinFlow(n, ": ");
            shell.Print(p + "Avg Flow Rate: " + Number3(rate / k) + " " + units);
            shell.Print(p + "Inst Flow Rate: " + Number3(InstantRate(n) / k) + " " + units);
            PrintDinUnits(n);
        }

        double InstantRate(int n)
        {
            return DinRate_Hz[n - 1] * (1 + 0.05 * Math.Sin(sincePowerUp.Elapsed.TotalSeconds / 30 + n));
        }

        /// <summary>
        /// The values of the last report, each block ending on the line the library's parser
        /// waits for on this hardware.
        /// </summary>
        void SensorReportShow(string[] args)
        {
            shell.Print("BATT=" + Battery.ToString("0.000", Invariant) + " V");
            shell.Print("TEMP=" + Temperature + " C");
            double t = (DateTime.UtcNow - modemSince).TotalSeconds + jitter;
            shell.Print("RSRP=" + (int)Math.Round(-97 + 8 * Math.Sin(t / 120)) + " dBm");
            shell.Print("RSRQ=" + (-10.5 + 2 * Math.Sin(t / 75)).ToString("0.0", Invariant) + " dB");
            shell.Print("DEV1 Report Count=" + (int)(sincePowerUp.Elapsed.TotalSeconds / SettingNumber("node.report_interval")));
            if (hwConfig == "3V")
            {
                ReportAin(1);
                return;
            }
            if (hwConfig == "DCDC-HART")
            {
                ReportAin(1);
            }
            ReportDin(1);
            ReportDin(2);
            shell.Print("DOUT1=" + Dout1);
            if (HasA2Inputs || hwConfig == "DCDC-HART")
            {
                ReportDin(3);
            }
            if (hwConfig != "DCDC-HART")
            {
                ReportAin(1);
            }
            if (HasA2Inputs)
            {
                ReportAin(2);
                ReportAin(3);
            }
        }

        void ReportAin(int n)
        {
            string p = "AIN" + n + " ", units = " " + Settings["ain" + n + ".scale_units"];
            double f = AinFraction(n);
            string scaled = p + "Scaled=" + Number3(Scaled(n, f)) + units, average = p + "Average=" + Number3(Scaled(n, f)) + units;
            shell.Print(p + "Raw=" + Raw(n));
            if (hwConfig == "3V") shell.Print(scaled);
            shell.Print(p + "Minimum=" + Number3(Scaled(n, f - 0.02)) + units);
            shell.Print(p + "Maximum=" + Number3(Scaled(n, f + 0.02)) + units);
            shell.Print(average);
            if (hwConfig != "3V") shell.Print(scaled);
            if (AinFlow(n))
            {
                double[] flow = AinFlowAmounts(n);
                string volume = " " + Settings["ain" + n + ".volume_units"];
                shell.Print(p + "Flow This Period=" + Number3(flow[1]) + volume);
                shell.Print(p + "Flow Last Period=" + Number3(flow[2]) + volume);
                shell.Print(p + "Flow Total=" + Number3(flow[0]) + volume);
            }
        }

        void ReportDin(int n)
        {
            string p = "DIN" + n;
            double rate = DinRate_Hz[n - 1], k = double.Parse(Settings["din" + n + ".kfactor"], Invariant) / PerTimebase(n);
            string units = " " + Settings["din" + n + ".volume_units"], rateUnits = " " + Settings["din" + n + ".flowrate_units"] + "/" + Settings["din" + n + ".timebase_units"];
            double[] counts = DinAmounts(n);
            shell.Print(p + "=" + ((ulong)counts[0] % 2));
            shell.Print(p + " Count=" + (ulong)counts[0]);
            shell.Print(p + " Avg Freq=" + rate.ToString("0.000", Invariant) + " Hz");
            shell.Print(p + " Inst Freq=" + InstantRate(n).ToString("0.000", Invariant) + " Hz");
            if (DinFlow(n))
            {
                shell.Print(p + " Flow Total=" + Number3(counts[1]) + units);
                shell.Print(p + " Flow This Period=" + Number3(counts[2]) + units);
                shell.Print(p + " Flow Last Period=" + Number3(counts[3]) + units);
                shell.Print(p + " Avg Flow Rate=" + Number3(rate / k) + rateUnits);
                shell.Print(p + " Inst Flow Rate=" + Number3(InstantRate(n) / k) + rateUnits);
            }
        }
    }
}
