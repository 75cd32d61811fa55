using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SFCore;
using Xunit;

namespace rucksack.Tests
{
    // Runs the main window on its own UI thread, as Program.Main does, in a scratch working
    // directory (where the WMI stand-in finds the COM7 link) with the options stored in it too.
    // Given device arguments, COM7 is the stand-in device (stubs/RangerDevice) behind a socat
    // pseudo-terminal, and the program opens it and waits until the connect has read the device.
    public class RunningProgram : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "rucksack-tests-" + Guid.NewGuid().ToString("N"));
        // Mono takes the settings folder once per process, so every program of a run shares it.
        public static readonly string SettingsFolder = Path.Combine(Path.GetTempPath(), "rucksack-tests-settings-" + Process.GetCurrentProcess().Id);
        public frmMain Main;
        private readonly Thread ui;
        private readonly Process device;

        public RunningProgram() : this(null) { }

        protected RunningProgram(string deviceArguments)
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SettingsFolder);
            Environment.CurrentDirectory = Folder;
            if (deviceArguments == null)
            {
                Process.Start("ln", "-s /dev/null COM7").WaitForExit();
            }
            else
            {
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RangerDevice.exe");
                device = Process.Start(new ProcessStartInfo("socat", $"PTY,link=COM7,rawer \"EXEC:mono {exe} {deviceArguments}\"") { UseShellExecute = false });
                Assert.True(SpinWait.SpinUntil(() => File.Exists("COM7"), 10000));
            }

            ui = new Thread(() => { Main = new frmMain(); Application.Run(Main); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(SpinWait.SpinUntil(() => Main != null && Main.IsHandleCreated, 30000));
            if (device != null)
            {
                UI(() => { Get<CheckBox>("cbShowAllCOMPorts").Checked = true; Get<ComboBox>("comList").SelectedValue = "COM7"; });
                UI(() => Get<Button>("btnOpen").PerformClick());
                WaitUntilIdle();
                Assert.True(Get<Ranger>("ranger").FirmwareVersionSynced);
            }
        }

        // Waits until the program's busy dialog has come and gone.
        public void WaitUntilIdle(int timeout = 60000)
        {
            Thread.Sleep(500);
            Assert.True(SpinWait.SpinUntil(() => UI(() => Application.OpenForms["frmBusyWait"] == null), timeout));
        }

        public static object Get(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public T Get<T>(string name) => (T)Get(Main, name);

        public T UI<T>(Func<T> f) => (T)Main.Invoke(f);

        public void UI(Action a) => Main.Invoke(a);

        // A menu item's or button's handler, run as its Click runs it.
        public Action Handler(string name) => () => typeof(frmMain).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { Main, EventArgs.Empty });

        // Starts a handler that shows a modal dialog and returns the dialog once it is up.
        public Form OpenDialog(string handler, string form)
        {
            Main.BeginInvoke(Handler(handler));
            Form dialog = null;
            Assert.True(SpinWait.SpinUntil(() => (dialog = UI(() => Application.OpenForms[form])) != null && UI(() => dialog.Visible), 10000));
            return dialog;
        }

        public void Offline(bool offline)
        {
            UI(() => { if ((Get<Button>("btnOffline").Text == "Online") != offline) Get<Button>("btnOffline").PerformClick(); });
        }

        public void Dispose()
        {
            UI(Handler("exitMenuItem_Click"));
            ui.Join(10000);
            if (device != null && !device.HasExited)
            {
                device.Kill();
                device.WaitForExit();
            }
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Folder, true);
        }
    }

    public class ConfigurationProgramTests : IClassFixture<RunningProgram>
    {
        private readonly RunningProgram p;

        public ConfigurationProgramTests(RunningProgram program)
        {
            p = program;
        }

        // With "Show all COM ports" the port list holds the COM7 link; Offline is offered.
        [Fact]
        public void StartListsThePortsAndOffersOffline()
        {
            p.Offline(false);
            p.UI(() => p.Get<CheckBox>("cbShowAllCOMPorts").Checked = true);
            var comList = p.Get<ComboBox>("comList");
            Assert.Equal("COM7", p.UI(() => comList.SelectedValue));
            Assert.True(p.UI(() => p.Get<Button>("btnOffline").Enabled));
        }

        // Each offline variant shows its own tabs; a field checks what is typed into it.
        [Fact]
        public void OfflineVariantsShowTheirTabs()
        {
            p.Offline(true);
            var comList = p.Get<ComboBox>("comList");
            var tabs = p.Get<TabControl>("configurationTabControl");
            // the tabs after GPS, in any order
            string Pick(int i) => p.UI(() => { comList.SelectedIndex = i; return comList.Text + ":" + string.Join(",", tabs.TabPages.Cast<TabPage>().Skip(5).Select(t => t.Text).OrderBy(t => t)); });
            Assert.Equal("Standard Ranger:A2,Flow,I/O,RTD", Pick(0));
            Assert.Equal("Modbus Ranger:Flow,I/O,Modbus", Pick(1));
            Assert.Equal("HART Ranger:Flow,HART,I/O", Pick(2));
            Assert.Equal("SDI-12 Ranger:Flow,I/O,SDI-12", Pick(3));
            Assert.Equal("Pressure Ranger:Pressure", Pick(4));
            Assert.Equal("DIN Ranger:A2,Flow,I/O,Modbus", Pick(5));

            var interval = p.Get<TextBox>("tbReportInterval");
            p.UI(() => interval.Text = "abc");
            Assert.Equal("Red", p.UI(() => interval.BackColor.Name));
            p.UI(() => interval.Text = "00:15:00");
            Assert.Equal("White", p.UI(() => interval.BackColor.Name));
        }

        // Offline, the save form lists the edited fields (the AIN1 timebase, a fast reporting
        // sensor on-time with no report interval); the file it writes reads back.
        [Fact]
        public void OfflineSettingsAreSavedToAFileThatReadsBack()
        {
            p.Offline(true);
            var triggers = p.Get<frmReportTriggers>("reportTriggers");
            p.UI(() =>
            {
                p.Get<ComboBox>("comList").SelectedIndex = 0;
                p.Get<TextBox>("tbNodeName").Text = "Pump <7>";
                p.Get<ComboBox>("cbAIN1TimebaseUnits").SelectedIndex = 0;
                ((CheckBox)RunningProgram.Get(triggers, "cbTriggerSensorAlwaysOn")).Checked = false;
                ((TextBox)RunningProgram.Get(triggers, "tbTriggerReportInterval")).Text = "";
                ((TextBox)RunningProgram.Get(triggers, "tbTriggerSensorOnTime")).Text = "3";
            });
            var save = p.UI(() => { var f = new frmSaveSettingsTemplate(p.Get<Ranger>("ranger"), p.Main); f.Show(p.Main); return f; });
            var tree = (TreeView)RunningProgram.Get(save, "settingsTree");
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => tree.Nodes.Count) > 0, 5000));
            string file = Path.Combine(p.Folder, "saved.xml");
            p.UI(() => XMLSettings.WriteSettingTreeToXML(tree.Nodes, file, "test"));
            p.UI(() => save.Close());

            var read = new TreeView();
            XMLSettings.ReadXMLToSettingsTree(file, read.Nodes);
            Assert.Equal(XMLSettings.Main["NodeName"].Text + "Pump <7>", read.Nodes["Main"].Nodes["NodeName"].Text);
            Assert.NotNull(read.Nodes["Flow"].Nodes["AIN1TimebaseUnits"]);
            Assert.Equal(XMLSettings.FastReporting["FastReportingAnalogSensorOnTime"].Text + "3", read.Nodes["FastReporting"].Nodes["FastReportingAnalogSensorOnTime"].Text);
        }

        // A file that cannot be written is reported, not announced as saved.
        [Fact]
        public void AFailedSaveIsReported()
        {
            Assert.ThrowsAny<Exception>(() => XMLSettings.WriteSettingTreeToXML(new TreeView().Nodes, Path.Combine(p.Folder, "missing", "x.xml"), null));
        }

        // The calculator estimates a battery life, longer for a longer report interval.
        [Fact]
        public void BatteryLifeCalculatorComputes()
        {
            p.UI(p.Handler("batteryLifeCalculatorToolStripMenuItem_Click"));
            var calc = p.Get<Form>("powerCalculator");
            var life = (Label)RunningProgram.Get(calc, "lblPowerConsumptionValue1");
            p.UI(() => ((ComboBox)RunningProgram.Get(calc, "cbRangerType")).SelectedIndex = (int)RunningProgram.Get(calc, "StandardRangerIndex"));
            var interval = (TextBox)RunningProgram.Get(calc, "tbReportInterval");
            decimal Years(string text) => p.UI(() => { interval.Text = text; return decimal.Parse(life.Text.Replace(" years", "")); });
            Assert.True(Years("1:00:00") > Years("5:00"));
            p.UI(() => calc.Close());
        }

        // A DIN mount's supply current carries the 3.3 V load through a converter of sane
        // efficiency (between 50 and 100 %), so it is lower at 12 VDC than at 3.3 V.
        [Fact]
        public void DINMountSupplyCurrentFollowsTheConverter()
        {
            p.UI(p.Handler("batteryLifeCalculatorToolStripMenuItem_Click"));
            var calc = p.Get<Form>("powerCalculator");
            var type = (ComboBox)RunningProgram.Get(calc, "cbRangerType");
            var at12V = (Label)RunningProgram.Get(calc, "lblPowerConsumptionValue1");
            decimal mA = p.UI(() => { type.SelectedIndex = (int)RunningProgram.Get(calc, "DINMountIndex"); return decimal.Parse(at12V.Text.Replace(" mA", "")); }) - 1.5m;
            p.UI(() => calc.Close());
            // the calculator's defaults: LTE-M, 4 mA sensor for 2 s, 5 minute reports, 13 V, no GPS
            decimal load = 3.3m * Ranger.AverageCurrentAt3V3_DCDC_mA(false, false, 4, 300, 300, false, 2, 0, 13, 0);
            Assert.InRange(12 * mA, load, 2 * load);
        }

        // Options confirmed in the Options dialog are what the next run reads.
        [Fact]
        public void OptionsPersistAcrossARestart()
        {
            var options = p.OpenDialog("optionsMenuItem_Click", "frmOptions");
            p.UI(() =>
            {
                ((TextBox)RunningProgram.Get(options, "logDirectory")).Text = p.Folder;
                ((TextBox)RunningProgram.Get(options, "logFilename")).Text = "Pump7";
                ((CheckBox)RunningProgram.Get(options, "logTimestampEachLine")).Checked = false;
                ((Button)RunningProgram.Get(options, "btnOK")).PerformClick();
            });
            Assert.True(SpinWait.SpinUntil(() => !p.UI(() => options.Visible), 5000));

            var settings = (ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("rucksack.Properties.Settings").GetProperty("Default").GetValue(null);
            settings.Reload();
            Assert.Equal("Pump7", settings["logFilename"]);
            Assert.Equal(false, settings["logTimestampEachLine"]);
            Assert.NotEmpty(Directory.GetFiles(RunningProgram.SettingsFolder, "user.config", SearchOption.AllDirectories));
        }

        // About names the program and its version.
        [Fact]
        public void AboutNamesTheProgram()
        {
            var about = p.OpenDialog("aboutMenuItem_Click", "frmAbout");
            string version = p.UI(() => ((Label)RunningProgram.Get(about, "lblToolkitVersion")).Text);
            p.UI(() => about.Close());
            Assert.Equal("Ranger Toolkit v" + typeof(frmMain).Assembly.GetName().Version, version);
        }

        // The child windows frmMain creates at start stay hidden until asked for, and keep the
        // window handle their Invoke calls need (Mono: Hide in Load, ShowInTaskbar in Load).
        [Fact]
        public void ChildWindowsStartHiddenAndReady()
        {
            foreach (string name in new[] { "reportTriggers", "relayControl", "modbusMap", "sdi12Map" })
            {
                var form = p.Get<Form>(name);
                Assert.True(SpinWait.SpinUntil(() => !p.UI(() => form.Visible), 5000), name);
                Assert.True(p.UI(() => form.IsHandleCreated), name);
            }
        }
    }
}
