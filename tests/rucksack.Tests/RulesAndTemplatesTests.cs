using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

        // Clicks a button whose handler shows the busy dialog, and waits until it is gone.
        private void Click(Button button)
        {
            p.Main.BeginInvoke(new Action(button.PerformClick));
            p.WaitUntilIdle();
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
            var form = Field<Form>(fileDialog, "form");
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => form.Visible), 20000));
            p.UI(() =>
            {
                Field<ComboBox>(fileDialog, "fileNameComboBox").Text = path;
                Field<Button>(fileDialog, "openSaveButton").PerformClick();
            });
        }

        public static void Shot(string name)
        {
            Directory.CreateDirectory("/tmp/rules_shots");
            Process.Start("import", "-window root /tmp/rules_shots/" + name + ".png").WaitForExit();
        }

        // R17: triggers set in the grid, the mode and Enabled are written; a Refresh shows them
        // and the device's state back.
        [Fact]
        public void FastReportingTriggersAreWrittenAndReadBack()
        {
            var ranger = p.Get<Ranger>("ranger");
            p.UI(p.Handler("reportTriggersMenuItem_Click"));
            var form = p.Get<frmReportTriggers>("reportTriggers");
            File.AppendAllText("/tmp/rules_dbg.txt", "A " + p.UI(() => form.Visible + " " + form.Location + " " + form.btnRefreshTriggers.Enabled) + "\n");
            Thread.Sleep(2000);
            File.AppendAllText("/tmp/rules_dbg.txt", "B " + p.UI(() => form.Visible + " " + form.Location + " " + form.btnRefreshTriggers.Enabled) + "\n");
            Click(form.btnRefreshTriggers);
            var grid = Field<DataGridView>(form, "triggerList");
            p.UI(() =>
            {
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
            Shot("r17-edit");
            Click(form.btnApplyTriggers);
            Click(form.btnRefreshTriggers);
            Shot("r17-applied");
            Assert.True(ranger.ReportTriggers.Enabled);
            Assert.Equal(new[] { "Dev1/AIN1", "Dev1/DIN2 Average Frequency" }, ranger.ReportTriggers.Triggers.Select(t => t.TagPath));
            Assert.Equal(1200u, ranger.ReportTriggers.Duration_sec);
            Assert.Equal("AIN1", p.UI(() => grid[0, 0].Value));
            Assert.StartsWith("Active", p.UI(() => Field<Label>(form, "lblFastReportingState").Text));
        }
    }
}
