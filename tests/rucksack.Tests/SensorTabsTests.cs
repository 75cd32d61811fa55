using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SFCore;
using Xunit;

namespace rucksack.Tests
{
    public sealed class A2Device : RunningProgram
    {
        public A2Device() : base("Standard --card A2") { }
    }

    public sealed class PressureDevice : RunningProgram
    {
        public PressureDevice() : base("Pressure") { }
    }

    public sealed class RTDDevice : RunningProgram
    {
        public RTDDevice() : base("Standard --card RTD") { }
    }

    // What the sensor tabs' tests share: typing, clicking as a user does, answering dialogs.
    public abstract class SensorTabs
    {
        protected readonly RunningProgram p;
        protected readonly Ranger ranger;

        protected SensorTabs(RunningProgram program)
        {
            p = program;
            ranger = p.Get<Ranger>("ranger");
        }

        protected string Text(string control) => p.UI(() => p.Get<Control>(control).Text);

        protected void Type(string control, string text) => p.UI(() => p.Get<Control>(control).Text = text);

        protected void Click(string handler)
        {
            p.Main.BeginInvoke(p.Handler(handler));
            p.WaitUntilIdle();
        }

        protected void Answer(string button)
        {
            Form dialog = null;
            Assert.True(SpinWait.SpinUntil(() => (dialog = p.UI(() => Application.OpenForms["frmDialog"])) != null && p.UI(() => dialog.Visible), 20000));
            p.UI(() => dialog.Controls.Find("pnlButtons", true)[0].Controls.Cast<Button>().First(b => b.Text == button).PerformClick());
        }

        // Types a value into an open dialog's box and clicks its button.
        // (once the dialog has read the device; the click may open a modal dialog, so it is posted)
        protected void Enter(Form dialog, string box, string button, string value)
        {
            Until(() => p.UI(() => dialog.Controls.Find(box, true)[0].Enabled));
            Thread.Sleep(200);
            p.UI(() => dialog.Controls.Find(box, true)[0].Text = value);
            Until(() => p.UI(() => dialog.Controls.Find(button, true)[0].Enabled));
            p.Main.BeginInvoke(new Action(() => ((Button)dialog.Controls.Find(button, true)[0]).PerformClick()));
        }

        protected void Close(Form dialog) => p.UI(() => dialog.Close());

        protected static void Until(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, 20000));
    }

    // The I/O, A2 and Flow tabs against the stand-in device with its A2 card.
    public class SensorTabsTests : SensorTabs, IClassFixture<A2Device>
    {
        public SensorTabsTests(A2Device program) : base(program) { }

        // Edits applied read back (a debounce out of range and an emptied sensor on-time stay red
        // and are not sent); AIN1 zero changes what it reads; DIN1 count set; DOUT1 pulses and
        // toggles; Defaults restores.
        [Fact]
        public void IOTabAppliesZeroesCountsAndRestores()
        {
            Type("tbDIN2DebounceDelay", "9000");
            Assert.Equal(System.Drawing.Color.Red, p.UI(() => p.Get<TextBox>("tbDIN2DebounceDelay").BackColor));
            Type("tbAIN1ScaleHigh", "250");
            Type("tbDIN1DebounceDelay", "40");
            Type("tbSensorOnTime", "");
            p.UI(() => p.Get<ComboBox>("cbDOUT1FailsafeTimer").Text = "5 Minutes");
            Click("btnApplySensor_Click");
            Assert.Equal(2000, ranger.Sensor.SensorOnTime_ms);
            Assert.Equal(10u, ranger.Sensor.DIN[1].DebounceDelay_msec);
            Assert.Equal(250f, ranger.Sensor.AIN[0].ScaleHigh);
            Assert.Equal(40u, ranger.Sensor.DIN[0].DebounceDelay_msec);
            Assert.Equal(300u, ranger.Sensor.DOUT[0].FailsafeTimer_sec);
            Assert.Equal("250", Text("tbAIN1ScaleHigh"));

            Form zero = p.OpenDialog("btnZeroAIN1_Click", "frmAINZeroing");
            Enter(zero, "tbAINZeroValue", "btnAINZeroSet", "10");
            p.WaitUntilIdle();
            Close(zero);
            Assert.NotEqual(0f, ranger.Sensor.AIN[0].ZeroOffset);
            Assert.Equal(CommandStatus.Succeeded, ranger.Sensor.RefreshAIN(0));
            Assert.InRange(ranger.Sensor.AIN[0].Scaled, 8f, 12f);

            Form count = p.OpenDialog("btnSetDIN1Count_Click", "frmDINSetCount");
            Enter(count, "tbDINCount", "btnDINCountSet", "1000");
            Answer("Yes");
            Until(() => ranger.Sensor.DIN[0].Count >= 1000 && ranger.Sensor.DIN[0].Count < 1010);
            Close(count);

            // a pulse energizes DOUT1 and lets go when it ends; the toggle then energizes it
            Type("tbDOUT1Pulse", "1500");
            p.UI(p.Handler("btnDOUT1Pulse_Click"));
            Until(() => ranger.Sensor.DOUT[0].State);
            Until(() => !ranger.Sensor.DOUT[0].State && Text("DOUT1State") == "De-energized");
            p.Main.Invoke(new Action(() => p.Main.ToggleDOUT1Task()));
            Until(() => Text("DOUT1State") == "Energized");

            p.Main.BeginInvoke(p.Handler("btnSetSensorToDefaults_Click"));
            Answer("Yes");
            p.WaitUntilIdle();
            Assert.Equal(100f, ranger.Sensor.AIN[0].ScaleHigh);
            Assert.Equal(0f, ranger.Sensor.AIN[0].ZeroOffset);
            Assert.Equal("Disabled", p.UI(() => p.Get<ComboBox>("cbDOUT1FailsafeTimer").Text));
        }

        // The A2 tab's AIN2 units and DIN3 debounce applied read back; AIN3 calibrates; DIN3
        // count resets.
        [Fact]
        public void A2TabAppliesAndResetsDIN3Count()
        {
            Type("tbAIN2ScaleUnits", "psi");
            Type("tbDIN3DebounceDelay", "25");
            Click("btnApplyA2_Click");
            Assert.Equal("psi", ranger.Sensor.AIN[1].ScaleUnits);
            Assert.Equal(25u, ranger.Sensor.DIN[2].DebounceDelay_msec);

            // AIN3 calibrated at 1 V and 5 V (its front end reads 3% high and 0.06 V over)
            Form calibrate = p.OpenDialog("btnCalibrateAIN3_Click", "frmAINCalibrate");
            p.Main.BeginInvoke(new Action(() => ((Button)calibrate.Controls.Find("btnOverrideSensorPowerControl", true)[0]).PerformClick()));
            Until(() => p.UI(() => calibrate.Controls.Find("calibratePanel", true)[0].Enabled));
            Enter(calibrate, "tbCalInputLow", "btnSetCalLow", "1");
            p.WaitUntilIdle();
            Enter(calibrate, "tbCalInputHigh", "btnSetCalHigh", "5");
            p.WaitUntilIdle();
            Close(calibrate);
            Assert.InRange(ranger.Sensor.AIN[2].CalibrationGain, 0.97f, 0.971f);
            Assert.InRange(ranger.Sensor.AIN[2].CalibrationOffset, -0.059f, -0.057f);

            p.Main.BeginInvoke(p.Handler("btnResetDIN3Count_Click"));
            Answer("Yes");
            Until(() => ranger.Sensor.DIN[2].Count < 5 && Text("DIN3Count").EndsWith("cycles"));
        }

        // Flow switched on for DIN2 with a K-factor; a flow total set counts on from it; This
        // Period resets.
        [Fact]
        public void FlowTabAppliesSetsAndResetsTotals()
        {
            p.UI(() => p.Get<CheckBox>("cbDIN2FlowMeasurement").Checked = true);
            Type("tbDIN2Kfactor", "2.5");
            Click("btnApplyFlow_Click");
            Assert.True(ranger.EdgeNode.DIN2FlowEnabled);
            Assert.Equal(2.5f, ranger.Sensor.DIN[1].KFactor);

            Form total = p.OpenDialog("btnSetDIN2Flow_Click", "frmDINSetFlowTotal");
            Enter(total, "tbDINFlowTotal", "btnDINFlowTotalSet", "500");
            Answer("Yes");
            Until(() => ranger.Sensor.DIN[1].FlowTotal >= 500 && ranger.Sensor.DIN[1].FlowTotal < 520);
            Close(total);

            p.Main.BeginInvoke(p.Handler("btnResetDIN2FlowThis_Click"));
            Answer("Yes");
            Until(() => ranger.Sensor.DIN[1].FlowThisPeriod < 5);
        }
    }

    // The Pressure variant's tab.
    public class PressureTabTests : SensorTabs, IClassFixture<PressureDevice>
    {
        public PressureTabTests(PressureDevice program) : base(program) { }

        [Fact]
        public void PressureTabAppliesSamplesAndZeroes()
        {
            p.UI(() => p.Get<ComboBox>("cbPressureUnits").SelectedItem = "inH₂O");
            p.UI(() => p.Get<ComboBox>("cbPressureSampleInterval").SelectedItem = "10 seconds");
            Type("tbPressureHighAlarmThreshold", "30");
            Click("btnApplyPressure_Click");
            Assert.Equal(Sensor.PRESSURE_UNITS.InchesH2O, ranger.Sensor.AIN[0].PressureUnits);
            Assert.Equal(10000u, ranger.Sensor.SampleInterval_ms);
            Assert.Equal(30f, ranger.Sensor.AIN[0].AlarmHighThreshold);

            Click("btnSamplePressure_Click");
            Assert.NotEqual(0f, ranger.Sensor.AIN[0].ScaledAverage);

            Form zero = p.OpenDialog("btnZeroPressureSensor_Click", "frmAINZeroing");
            Enter(zero, "tbAINZeroValue", "btnAINZeroSet", "0");
            p.WaitUntilIdle();
            Close(zero);
            Assert.NotEqual(0f, ranger.Sensor.AIN[0].ZeroOffset);
        }
    }

    // The RTD card's tab.
    public class RTDTabTests : SensorTabs, IClassFixture<RTDDevice>
    {
        public RTDTabTests(RTDDevice program) : base(program) { }

        [Fact]
        public void RTDTabReadsAndZeroes()
        {
            Form zero = p.OpenDialog("btnZeroRTD_degC_Click", "frmRTDZeroing");
            Enter(zero, "tbRTDZeroValue", "btnRTDZeroSet", "20");
            p.WaitUntilIdle();
            Close(zero);
            Assert.NotEqual(0f, ranger.RTD.ZeroOffset_degC);
            Click("btnReadRTD_Click");
            Assert.InRange(ranger.RTD.Temperature_degC, 19.8f, 20.2f);
        }
    }
}
