using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SFCore;
using Xunit;

namespace rucksack.Tests
{
    public sealed class HARTDevice : RunningProgram
    {
        public HARTDevice() : base("HART") { }
    }

    public sealed class SDI12Device : RunningProgram
    {
        public SDI12Device() : base("SDI12") { }
    }

    // The Modbus, HART and SDI-12 tabs and their windows against the stand-in's cards, as a user
    // runs them.
    public abstract class CardTabs
    {
        protected readonly RunningProgram p;

        protected CardTabs(RunningProgram program)
        {
            p = program;
        }

        protected Ranger Ranger => p.Get<Ranger>("ranger");

        protected T Field<T>(object form, string name) => (T)RunningProgram.Get(form, name);

        protected string Text(object form, string control) => p.UI(() => Field<Control>(form, control).Text);

        // Starts a handler of frmMain or of one of its windows as its Click does.
        void Start(object form, string handler)
        {
            MethodInfo m = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            p.UI(() => p.Main.BeginInvoke((Action)(() => m.Invoke(form, new object[] { form, EventArgs.Empty }))));
        }

        protected void Click(object form, string handler)
        {
            Start(form, handler);
            p.WaitUntilIdle();
        }

        // Runs a handler that asks first, answers Yes, then waits until idle.
        protected void ClickYes(object form, string handler)
        {
            Start(form, handler);
            Form dialog = null;
            Assert.True(SpinWait.SpinUntil(() => (dialog = p.UI(() => Application.OpenForms["frmDialog"])) != null, 10000));
            p.UI(() => dialog.Controls.Find("pnlButtons", true)[0].Controls.Cast<Button>().First(b => b.Text == "Yes").PerformClick());
            p.WaitUntilIdle();
        }

        // Opens a window of frmMain's (a map or configure window) and returns it.
        protected Form Open(string handler, string field)
        {
            Click(p.Main, handler);
            Form form = null;
            Assert.True(SpinWait.SpinUntil(() => (form = p.UI(() => Field<Form>(p.Main, field))) != null && p.UI(() => form.Visible), 10000));
            return form;
        }

        protected static void Fill(DataGridView grid, int row, params string[] cells)
        {
            for (int c = 0; c < cells.Length; c++)
            {
                grid.Rows[row].Cells[c].Value = cells[c];
            }
        }
    }

    public class ModbusCardTests : CardTabs, IClassFixture<ModbusDevice>
    {
        public ModbusCardTests(ModbusDevice program) : base(program) { }

        // Serial settings applied are what a Refresh reads back; Defaults restores them.
        [Fact]
        public void ModbusTabAppliesRefreshesAndRestores()
        {
            p.UI(() =>
            {
                p.Get<ComboBox>("cbModbusBaudRate").Text = "19200";
                p.Get<ComboBox>("cbModbusRegisterFormat").SelectedIndex = 1;
                p.Get<TextBox>("tbModbusRequestDelay").Text = "250";
                p.Get<TextBox>("tbModbusResponseTimeout").Text = "2000";
                p.Get<CheckBox>("cbModbusForceWriteMultiple").Checked = true;
            });
            Click(p.Main, "btnApplyModbus_Click");
            p.UI(() => p.Get<TextBox>("tbModbusRequestDelay").Text = "9");
            Click(p.Main, "btnRefreshModbus_Click");
            Assert.Equal("19200", Text(p.Main, "cbModbusBaudRate"));
            Assert.Equal("Low Word/High Byte (CDAB)", Text(p.Main, "cbModbusRegisterFormat"));
            Assert.Equal("250", Text(p.Main, "tbModbusRequestDelay"));
            Assert.Equal("2000", Text(p.Main, "tbModbusResponseTimeout"));
            Assert.True(p.UI(() => p.Get<CheckBox>("cbModbusForceWriteMultiple").Checked));
            Assert.False(p.UI(() => p.Get<Button>("btnApplyModbus").Enabled));

            ClickYes(p.Main, "btnSetModbusToDefaults_Click");
            Assert.Equal("9600", Text(p.Main, "cbModbusBaudRate"));
            Assert.Equal("High Word/High Byte (ABCD)", Text(p.Main, "cbModbusRegisterFormat"));
            Assert.Equal("100", Text(p.Main, "tbModbusRequestDelay"));
            Assert.False(p.UI(() => p.Get<CheckBox>("cbModbusForceWriteMultiple").Checked));
        }

        // A map edited in the map window reaches the device and reads its slaves' values back.
        [Fact]
        public void ModbusMapIsAppliedAndReadBack()
        {
            Form map = Open("btnViewEditModbusAddressList_Click", "modbusMap");
            var grid = Field<DataGridView>(map, "addressList");
            p.UI(() =>
            {
                Fill(grid, 0, "Flow", "1", "0", "Holding Register (03)", "FLOAT", "gal/min", "Read Only");
                Fill(grid, 1, "Level", "2", "0", "Input Register (04)", "FLOAT", "m");
                Fill(grid, 2, "Missing", "1", "50", "Holding Register (03)", "UINT16");
            });
            Click(map, "btnApplyModbusMap_Click");
            Assert.Equal(new[] { "1.HRF0", "2.IRF0", "1.HRUS50" }, Ranger.Modbus.MapEntries.Select(e => e.opcItemPath));
            double flow = double.Parse(p.UI(() => grid.Rows[0].Cells[7].Value.ToString()));
            Assert.InRange(flow, 100, 140);
            Assert.Equal("Illegal Address", p.UI(() => grid.Rows[2].Cells[7].Value.ToString()));
            Assert.Equal("2 / 3", p.UI(() => p.Get<ListView>("modbusInfo").Items[0].SubItems[1].Text));

            ClickYes(map, "btnSetModbusMapToDefaults_Click");
            Assert.Empty(Ranger.Modbus.MapEntries);
            p.UI(() => map.Close());
        }
    }

    public class HARTCardTests : CardTabs, IClassFixture<HARTDevice>
    {
        public HARTCardTests(HARTDevice program) : base(program) { }

        // The polling bitmap and multimaster applied are what a Refresh reads back; Defaults
        // clears them.
        [Fact]
        public void HARTTabAppliesRefreshesAndRestores()
        {
            p.UI(() =>
            {
                p.Get<CheckBox>("cbHART0").Checked = true;
                p.Get<CheckBox>("cbHART5").Checked = true;
                p.Get<CheckBox>("cbHARTMultimasterSupport").Checked = true;
            });
            Click(p.Main, "btnApplyHART_Click");
            p.UI(() => p.Get<CheckBox>("cbHART5").Checked = false);
            Click(p.Main, "btnRefreshHART_Click");
            Assert.Equal(0x21, Ranger.HART.DeviceBitmap);
            Assert.True(p.UI(() => p.Get<CheckBox>("cbHART5").Checked && p.Get<CheckBox>("cbHARTMultimasterSupport").Checked));

            ClickYes(p.Main, "btnSetHARTToDefaults_Click");
            Assert.Equal(0, Ranger.HART.DeviceBitmap);
            Assert.False(p.UI(() => p.Get<CheckBox>("cbHART0").Checked || p.Get<CheckBox>("cbHARTMultimasterSupport").Checked));
        }

        // The configurator finds the loop's devices and moves one to another polling address.
        [Fact]
        public void HARTConfiguratorScansAndChangesAnAddress()
        {
            Form hc = Open("btnHARTConfigure_Click", "HARTConfigurator");
            var list = Field<ListView>(hc, "lviScannedDevices");
            Func<string> found = () => p.UI(() => string.Join(",", list.Items.Cast<ListViewItem>().Where(i => i.SubItems[1].Text == "Discovered").Select(i => i.Text)));
            p.UI(() => Field<CheckBox>(hc, "chkExternalPower").Checked = true);
            Click(hc, "btnScan_Click");
            Assert.Equal("0,2,5", found());
            Assert.Equal("3 Devices Discovered", Text(hc, "lblScanStatus"));

            p.UI(() => { Field<TextBox>(hc, "tbFromAddress").Text = "5"; Field<TextBox>(hc, "tbToAddress").Text = "7"; });
            Click(hc, "btnChangeAddress_Click");
            Assert.Equal("Address Changed", Text(hc, "lblChangeAddressStatus"));
            Assert.Equal("0,2,7", found());
            p.UI(() => hc.Close());
        }
    }

    public class SDI12CardTests : CardTabs, IClassFixture<SDI12Device>
    {
        public SDI12CardTests(SDI12Device program) : base(program) { }

        // A map edited in the SDI-12 map window reaches the device and reads the sensor back.
        [Fact]
        public void SDI12MapIsAppliedAndReadBack()
        {
            Form map = Open("btnSDI12Map_Click", "sdi12Map");
            var grid = Field<DataGridView>(map, "map");
            p.UI(() =>
            {
                Fill(grid, 0, "Moisture", "0", "M!", "1", "%");
                Fill(grid, 1, "Battery", "0", "M1!", "1", "V");
                Fill(grid, 2, "Absent", "4", "M!", "1", "");
            });
            Click(map, "btnApplySDI12Map_Click");
            Assert.Equal(new[] { "Moisture", "Battery", "Absent" }, Ranger.SDI12.MapEntries.Select(e => e.Name));
            Assert.InRange(double.Parse(p.UI(() => grid.Rows[1].Cells[5].Value.ToString())), 12, 13);
            Assert.Equal("Timed Out", p.UI(() => grid.Rows[2].Cells[5].Value.ToString()));
            Assert.Equal("2 / 3", p.UI(() => p.Get<ListView>("sdi12Info").Items[0].SubItems[1].Text));
            p.UI(() => map.Close());
        }

        // The configure window detects the sensor, moves it, finds it by query, reads it and
        // talks to it in transparent mode (which moves it back).
        [Fact]
        public void SDI12ConfigureDetectsChangesQueriesReadsAndTalks()
        {
            Form sc = Open("btnSDI12Configure_Click", "sdi12Configure");
            p.UI(() => Field<CheckBox>(sc, "chkExternalPower").Checked = true);
            Click(sc, "btnDetectSensor_Click");
            Assert.Equal("Sensor Address 0 Active", Text(sc, "lblAcknowledgeActiveStatus"));

            p.UI(() => { Field<TextBox>(sc, "tbFromAddress").Text = "0"; Field<TextBox>(sc, "tbToAddress").Text = "3"; });
            Click(sc, "btnChangeAddress_Click");
            Assert.Equal("Change Address Succeeded", Text(sc, "lblChangeAddressStatus"));
            Click(sc, "btnQuery_Click");
            Assert.Equal("Sensor Found at Address 3", Text(sc, "lblAddressQueryStatus"));

            // M1! reads the battery and the soil's water potential, which is negative
            p.UI(() => { Field<TextBox>(sc, "tbReadAddress").Text = "3"; Field<ComboBox>(sc, "cbMeasureRequest").SelectedIndex = 1; });
            Click(sc, "btnReadSensor_Click");
            Assert.Equal("Read Sensor Succeeded", Text(sc, "lblReadSensorStatus"));
            Func<int, double> data = row => double.Parse(p.UI(() => Field<ListView>(sc, "lviSensorData").Items[row].SubItems[1].Text));
            Assert.InRange(data(0), 12, 13);
            Assert.InRange(data(1), -30, -10);

            Click(sc, "btnTransparentMode_Click");
            Assert.True(SpinWait.SpinUntil(() => Ranger.SDI12.TransparentMode, 5000));
            var terminal = Field<RichTextBox>(sc, "terminalText");
            Action<string> send = command => p.UI(() => sc.GetType().GetMethod("transparentCommandSend", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sc, new object[] { command }));
            send("3I!");
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => terminal.Text).Contains("313STANDIN"), 5000));
            send("3A0!");
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => terminal.Text).Contains(">0"), 5000));
            p.UI(() => sc.Close());
        }
    }
}
