using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SFCore;
using Xunit;

namespace rucksack.Tests
{
    public sealed class RulesDevice : RunningProgram
    {
        public RulesDevice() : base("Standard") { }
    }

    // Fast Reporting, Relay Control, settings files and the daughtercard, on a standard unit.
    public class RulesAndTemplatesTests : IClassFixture<RulesDevice>
    {
        private readonly RunningProgram p;

        public RulesAndTemplatesTests(RulesDevice program)
        {
            p = program;
        }

        private T Field<T>(object form, string name) => (T)RunningProgram.Get(form, name);

        // Clicks a button whose handler shows the busy dialog, and waits until it is gone (the
        // empty call returns once the click has run or its dialog is up).
        private void Click(Button button)
        {
            p.Main.BeginInvoke(new Action(button.PerformClick));
            p.UI(() => { });
            p.WaitUntilIdle();
        }

        // Opens a window from the menu once no busy dialog is up (Mono leaves a window shown under
        // one disabled), and waits until its read of the device has filled the box.
        private void Open(string handler, TextBox filled)
        {
            WaitFor(() => true);
            p.UI(() => filled.Text = "");
            p.UI(p.Handler(handler));
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => filled.Text) != "", 20000));
            p.WaitUntilIdle();
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => filled.FindForm().Enabled), 5000));
        }

        // Answers the program's message box with one of its buttons.
        private string Answer(string button)
        {
            Form dialog = null;
            Assert.True(SpinWait.SpinUntil(() => (dialog = p.UI(() => Application.OpenForms["frmDialog"])) != null && p.UI(() => dialog.Visible), 20000));
            string text = p.UI(() => dialog.Controls.Find("lblText", true)[0].Text);
            p.UI(() => ((Button)dialog.Controls.Find("btn" + button, true)[0]).PerformClick());
            return text;
        }

        // Types a path into the file dialog that is up and presses its Open/Save button.
        private void PickFile(FileDialog fileDialog, string path)
        {
            // Mono's file dialog is a form of its own, held in private fields of FileDialog
            T Part<T>(string name) => (T)typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileDialog);
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => Part<Form>("form").Visible), 20000));
            p.UI(() =>
            {
                Part<ComboBox>("fileNameComboBox").Text = path;
                Part<Button>("openSaveButton").PerformClick();
            });
        }

        // Waits until a condition holds with no busy dialog, message box or settings form up.
        private void WaitFor(Func<bool> done, int timeout = 60000)
        {
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => Application.OpenForms.Cast<Form>().All(f => f == p.Main || !f.Modal)) && done(), timeout));
        }

        // File, Save Settings to File: the sections named are saved, the others are deselected.
        private void SaveSettings(string file, params string[] sections)
        {
            var form = p.OpenDialog("saveSettingsToFileMenuItem_Click", "frmSaveSettingsTemplate");
            var tree = Field<TreeView>(form, "settingsTree");
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => tree.Nodes.Count > 0 && Application.OpenForms["frmBusyWait"] == null), 60000));
            p.UI(() => { foreach (TreeNode node in tree.Nodes) if (!sections.Contains(node.Name)) node.Checked = false; });
            p.Main.BeginInvoke(new Action(Field<Button>(form, "btnSaveSettingsTemplateAs").PerformClick));
            PickFile(Field<FileDialog>(form, "saveAsDialog"), file);
            Assert.Contains(file, Answer("OK"));
            WaitFor(() => !p.UI(() => form.Visible));
        }

        // File, Load Settings from File: the file's sections named are written, the device reboots
        // and is read again.
        private void LoadSettings(string file, params string[] sections)
        {
            p.Main.BeginInvoke(p.Handler("loadSettingsFromFileMenuItem_Click"));
            Form form = null;
            Assert.True(SpinWait.SpinUntil(() => (form = p.UI(() => Application.OpenForms["frmLoadSettingsTemplate"])) != null, 10000));
            PickFile(Field<FileDialog>(form, "loadDialog"), file);
            var tree = Field<TreeView>(form, "settingsTree");
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => tree.Nodes.Count) > 0, 10000));
            p.UI(() => { foreach (TreeNode node in tree.Nodes) if (!sections.Contains(node.Name)) node.Checked = false; });
            p.Main.BeginInvoke(new Action(Field<Button>(form, "btnLoadSettingsTemplateAs").PerformClick));
            Answer("Yes");
            WaitFor(() => p.UI(() => Application.OpenForms["frmLoadSettingsTemplate"] == null));
        }

        // Triggers set in the grid, the mode and Enabled are written (an emptied sensor on-time is
        // not); a Refresh shows them and the device's state back.
        [Fact]
        public void FastReportingTriggersAreWrittenAndReadBack()
        {
            var ranger = p.Get<Ranger>("ranger");
            var form = p.Get<frmReportTriggers>("reportTriggers");
            Open("reportTriggersMenuItem_Click", Field<TextBox>(form, "tbTriggerDuration"));
            var grid = Field<DataGridView>(form, "triggerList");
            int onTime = ranger.ReportTriggers.SensorOnTime_ms;
            p.UI(() =>
            {
                Field<TextBox>(form, "tbTriggerSensorOnTime").Text = "";
                grid[0, 0].Value = "AIN1";
                grid[2, 0].Value = ">";
                grid[3, 0].Value = "-5";
                grid[0, 1].Value = "DIN2 Avg. Frequency";
                grid[2, 1].Value = "<";
                grid[3, 1].Value = "0.1";
                Field<ComboBox>(form, "cbTriggerMode").Text = "for Fast Reporting Duration.";
                Field<TextBox>(form, "tbTriggerDuration").Text = "00:20:00";
                Field<RadioButton>(form, "rbTriggersEnable").Checked = true;
            });
            Click(form.btnApplyTriggers);
            Click(form.btnRefreshTriggers);
            Assert.True(ranger.ReportTriggers.Enabled);
            Assert.Equal(new[] { "Dev1/AIN1", "Dev1/DIN2 Average Frequency" }, ranger.ReportTriggers.Triggers.Select(t => t.TagPath));
            Assert.Equal(1200u, ranger.ReportTriggers.Duration_sec);
            Assert.Equal(onTime, ranger.ReportTriggers.SensorOnTime_ms);
            Assert.Equal("AIN1", p.UI(() => grid[0, 0].Value));
            Assert.StartsWith("Active", p.UI(() => Field<Label>(form, "lblFastReportingState").Text));
        }

        // Relay rules set in the grid, the condition, minimum energize time (red above 12 hours),
        // latch and Enabled are written and read back; the relay drives DOUT1, and once it lets
        // go and latches, Unlatch turns DOUT1 on again.
        [Fact]
        public void RelayControlRulesAreWrittenAndDriveTheOutput()
        {
            var ranger = p.Get<Ranger>("ranger");
            var form = p.Get<frmRelayControl>("relayControl");
            Open("relayControlMenuItem_Click", Field<TextBox>(form, "tbMinEnergizeSeconds"));
            var grid = Field<DataGridView>(form, "triggersList");
            var state = Field<Label>(form, "lblRelayControlState");
            void Rule(int row, string source, string comparator, string energize, string deenergize)
            {
                grid[0, row].Value = source;
                grid[2, row].Value = comparator;
                grid[3, row].Value = energize;
                grid[5, row].Value = deenergize;
            }
            // the output as the next report reads it
            string Output()
            {
                p.UI(() => form.btnUpdateValues.PerformClick());
                Thread.Sleep(300);
                return p.UI(() => state.Text);
            }
            var minEnergize = Field<TextBox>(form, "tbMinEnergizeSeconds");
            p.UI(() => minEnergize.Text = "43201");
            Assert.Equal("Red", p.UI(() => minEnergize.BackColor.Name));
            p.UI(() =>
            {
                Rule(0, "AIN1", "<", "150", "160");
                Rule(1, "DIN1 State", "=", "1", "0");
                Field<ComboBox>(form, "cbTriggerCondition").Text = "ANY";
                Field<TextBox>(form, "tbMinEnergizeSeconds").Text = "1";
                Field<CheckBox>(form, "cbRelayControlLatch").Checked = true;
                Field<RadioButton>(form, "rbRelayControlEnable").Checked = true;
            });
            Click(form.btnApply);
            Click(form.btnRefresh);
            Assert.True(ranger.RelayControl.Enabled && ranger.RelayControl.Latch);
            Assert.Equal(new[] { "Dev1/AIN1", "Dev1/DIN1" }, ranger.RelayControl.Triggers.Select(t => t.TagPath));
            Assert.Equal(new[] { "150/160", "1/0" }, ranger.RelayControl.Triggers.Select(t => t.Threshold_energize + "/" + t.Threshold_deenergize));
            Assert.Equal("DIN1 State", p.UI(() => grid[0, 1].Value));
            Assert.True(SpinWait.SpinUntil(() => Output() == "Enabled, Energized", 10000));

            // AIN1 (0 to 100 %) never passes 150: the relay lets go and latches
            p.UI(() => { Rule(0, "AIN1", ">", "150", "140"); grid[0, 1].Value = "None"; });
            Click(form.btnApply);
            Assert.True(SpinWait.SpinUntil(() => Output() == "Enabled, Latched De-energized", 10000));
            p.UI(() => Field<Button>(form, "btnUnlatchRelay").PerformClick());
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => state.Text) == "Enabled, Energized", 10000));
        }

        // A connected device's settings are saved to a file that holds its values.
        [Fact]
        public void DeviceSettingsAreSavedToFile()
        {
            var ranger = p.Get<Ranger>("ranger");
            Assert.Equal(CommandStatus.Succeeded, ranger.EdgeNode.SetReportInterval(900));
            string file = Path.Combine(p.Folder, "saved.xml");
            SaveSettings(file, "Main", "MQTT", "FastReporting");
            var read = new TreeView();
            XMLSettings.ReadXMLToSettingsTree(file, read.Nodes);
            Assert.Equal(new[] { "Main", "MQTT", "FastReporting" }, read.Nodes.Cast<TreeNode>().Select(n => n.Name));
            Assert.Equal(XMLSettings.Main["ReportInterval"].Text + "15:00", read.Nodes["Main"].Nodes["ReportInterval"].Text);
        }

        // A file saved from the device is loaded after its settings changed, and brings
        // them back.
        [Fact]
        public void SettingsLoadedFromFileChangeTheDevice()
        {
            var ranger = p.Get<Ranger>("ranger");
            Assert.Equal(CommandStatus.Succeeded, ranger.EdgeNode.SetReportInterval(600));
            Assert.Equal(CommandStatus.Succeeded, ranger.MQTT.SetHostname(0, "broker-a.example"));
            p.UI(p.Handler("btnRefreshStatus_Click"));
            WaitFor(() => ranger.MQTT.Credentials.Hostname[0] == "broker-a.example");
            string file = Path.Combine(p.Folder, "reloaded.xml");
            SaveSettings(file, "Main", "MQTT");

            Assert.Equal(CommandStatus.Succeeded, ranger.EdgeNode.SetReportInterval(1800));
            Assert.Equal(CommandStatus.Succeeded, ranger.MQTT.SetHostname(0, "broker-b.example"));
            LoadSettings(file, "Main", "MQTT");
            WaitFor(() => p.UI(() => p.Get<TextBox>("tbReportInterval").Text) == "10:00");
            Assert.Equal(600u, ranger.EdgeNode.ReportInterval_sec);
            Assert.Equal("broker-a.example", ranger.MQTT.Credentials.Hostname[0]);
        }

        // Each daughtercard chosen is set on the device, which reboots with it, and the
        // tabs follow.
        [Fact]
        public void SelectedDaughtercardChangesTheTabs()
        {
            var ranger = p.Get<Ranger>("ranger");
            var tabs = p.Get<TabControl>("configurationTabControl");
            foreach (var card in new[] { ("A2D1 Sensor Card", "A2", "DCDC-A2"), ("RTD Interface", "RTD", "DCDC-RTD"), ("None (Default)", "I/O", "DCDC") })
            {
                var dialog = p.OpenDialog("selectDaughtercardToolStripMenuItem_Click", "frmSetHWConfig");
                p.UI(() => Field<ComboBox>(dialog, "cbDaughtercard").SelectedItem = card.Item1);
                p.Main.BeginInvoke(new Action(Field<Button>(dialog, "btnSetDaughtercard").PerformClick));
                Assert.Contains(card.Item1, Answer("Yes"));
                WaitFor(() => ranger.HWConfig == card.Item3 && p.UI(() => tabs.TabPages.Cast<TabPage>().Last(t => t.Text != "Flow").Text) == card.Item2);
            }
        }

        // A failsafe relay saved from the device was written as "True", which loading read as
        // off: the file brings the failsafe back on.
        [Fact]
        public void RelayFailsafeSavedFromTheDeviceLoadsBack()
        {
            var ranger = p.Get<Ranger>("ranger");
            Assert.Equal(CommandStatus.Succeeded, ranger.RelayControl.SetEnabled(true));
            Assert.Equal(CommandStatus.Succeeded, ranger.RelayControl.SetFailsafe(true));
            string file = Path.Combine(p.Folder, "failsafe.xml");
            SaveSettings(file, "RelayControl");
            Assert.Equal(CommandStatus.Succeeded, ranger.RelayControl.SetFailsafe(false));
            LoadSettings(file, "RelayControl");
            WaitFor(() => ranger.RelayControl.Failsafe);
        }
    }
}
