using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SFCore;
using Xunit;

namespace rucksack.Tests
{
    // The USB password and the locked console, Reboot and Factory reset, and the
    // log, against the stand-in device, as a user runs them from the menus.
    public class LockAndLogTests : IClassFixture<StandardDevice>
    {
        private readonly RunningProgram p;
        private readonly Ranger ranger;

        public LockAndLogTests(StandardDevice program)
        {
            p = program;
            ranger = p.Get<Ranger>("ranger");
        }

        static T Field<T>(Form form, string name) => (T)RunningProgram.Get(form, name);

        // The first open form of that name that is shown and passes the check.
        Form Wait(string name, Func<Form, bool> check)
        {
            Form form = null;
            Assert.True(SpinWait.SpinUntil(() => (form = p.UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name && f.Visible && check(f)))) != null, 20000));
            return form;
        }

        // Answers the message box that says so with one of its buttons.
        void Answer(string text, string button)
        {
            Form dialog = Wait("frmDialog", f => f.Controls.Find("lblText", true)[0].Text.Contains(text));
            p.UI(() => dialog.Controls.Find("pnlButtons", true)[0].Controls.Cast<Button>().First(b => b.Text == button).PerformClick());
        }

        void Unlock(Form busy, string password) => p.UI(() => { Field<TextBox>(busy, "tbPassword").Text = password; Field<Button>(busy, "btnUnlock").PerformClick(); });

        // A password set in frmPasswordConfig locks the console at Close; Open then asks for
        // it, refuses a wrong one and unlocks with the right one; Remove USB Password disables it.
        [Fact]
        public void PasswordIsAskedForOnOpenAndRemoved()
        {
            Form config = p.OpenDialog("setUSBPasswordToolStripMenuItem_Click", "frmPasswordConfig");
            p.UI(() => { Field<TextBox>(config, "tbPassword1").Text = "secret2"; Field<TextBox>(config, "tbPassword2").Text = "secret2"; Field<Button>(config, "btnSubmit").PerformClick(); });
            Answer("USB Password has been", "OK");
            Assert.Equal("Change USB Password", p.UI(() => p.Get<ToolStripMenuItem>("setUSBPasswordToolStripMenuItem").Text));

            p.UI(() => p.Get<Button>("btnClose").PerformClick());
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => p.Get<Label>("comStatus").Text) == "USB Connection Closed", 10000));
            p.UI(() => p.Get<Button>("btnOpen").PerformClick());
            Form busy = Wait("frmBusyWait", f => Field<Panel>(f, "pnlUnlock").Visible);
            Unlock(busy, "secret1");
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => Field<Label>(busy, "lblUnlockStatus").Text) == "Incorrect password", 10000));
            Unlock(busy, "secret2");
            p.WaitUntilIdle();
            Assert.False(ranger.ConsoleIsLocked);
            Assert.True(ranger.FirmwareVersionSynced);

            p.Main.BeginInvoke(p.Handler("removeUSBPasswordToolStripMenuItem_Click"));
            Answer("USB Password has been removed", "OK");
            Assert.False(p.UI(() => p.Get<ToolStripMenuItem>("removeUSBPasswordToolStripMenuItem").Available));
            Assert.Equal(CommandStatus.Succeeded, ranger.RefreshConsolePassword());
            Assert.False(ranger.ConsolePasswordEnabled);
        }

        // After Reboot the program reads the device anew (an unapplied edit gives way to the
        // device's value); Factory reset asks twice, reports the reboot it causes, and restores
        // the factory node name.
        [Fact]
        public void RebootAndFactoryResetReachTheDevice()
        {
            p.UI(() => p.Get<TextBox>("tbNodeName").Text = "Pump 7");
            p.Main.BeginInvoke(p.Handler("btnApplyRanger_Click"));
            p.WaitUntilIdle();
            p.UI(() => p.Get<TextBox>("tbNodeName").Text = "edited");
            p.Main.BeginInvoke(p.Handler("rebootRangerMenuItem_Click"));
            p.WaitUntilIdle();
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => p.Get<TextBox>("tbNodeName").Text) == "Pump 7", 20000));
            Assert.Equal(Ranger.ResetHint_ShellRequest, ranger.SoftwareResetHint);

            p.Main.BeginInvoke(p.Handler("factoryResetRangerMenuItem_Click"));
            Answer("Are you sure", "Yes");
            Answer("Are you really sure", "Yes");
            Answer("Reboot Reason: Factory Reset was performed", "OK");
            p.WaitUntilIdle();
            p.Main.BeginInvoke(p.Handler("btnRefreshStatus_Click"));
            p.WaitUntilIdle();
            Assert.Equal("Ranger", p.UI(() => p.Get<TextBox>("tbNodeName").Text));
        }

        // The console's lines are in the log file in the logs folder; Email Log File writes an
        // unsent message to support with the log attached into the temp folder (no Outlook here).
        [Fact]
        public void ConsoleIsLoggedAndTheLogEmailed()
        {
            var logger = p.Get<Logger>("logger");
            p.Main.BeginInvoke(p.Handler("btnRefreshStatus_Click"));
            p.WaitUntilIdle();
            Assert.Contains(Path.Combine(logger.Path, logger.Filename), Directory.GetFiles(logger.Path));
            using (var reader = new StreamReader(new FileStream(logger.FullPathandFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains("Node Name: " + ranger.EdgeNode.Name, reader.ReadToEnd());
            }

            string temp = p.Get<string>("TempDirectory");
            string[] before = Directory.Exists(temp) ? Directory.GetFiles(temp, "*.eml") : new string[0];
            p.UI(p.Handler("emailLogFileToSupportMenuItem_Click"));
            string eml = Directory.GetFiles(temp, "*.eml").Except(before).Single();
            string message = File.ReadAllText(eml);
            File.Delete(eml);
            Assert.Contains("X-Unsent: 1", message);
            Assert.Contains("To: support@", message);
            Assert.Contains(logger.Filename, message);
        }
    }
}
