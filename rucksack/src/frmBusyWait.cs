using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;

namespace rucksack
{
    /// <summary>
    /// Modal progress dialog for a task that talks to the Ranger. The caller starts its task and
    /// then calls ShowDialog on the UI thread; the task reports through Invoke with DisplayMessage,
    /// DisplayMarquee and DisplayProgress, and ends each attempt with Done, repeating the attempt
    /// for as long as Done returns false.
    /// </summary>
    public partial class frmBusyWait : Form
    {
        private Ranger ranger;
        /// <summary>
        /// Set by Cancel, so a task blocked on it (a report in progress) stops waiting at once.
        /// </summary>
        private EventWaitHandle waitHandle;

        private bool cancelled = false;
        private bool finished = false;

        private enum UnlockChoice { None, Unlock, Cancel }
        private UnlockChoice unlockChoice = UnlockChoice.None;

        public frmBusyWait(Ranger ranger) : this(ranger, null)
        {
        }

        public frmBusyWait(Ranger ranger, EventWaitHandle waitHandle)
        {
            InitializeComponent();
            Skin.ApplySkin(this);

            this.ranger = ranger;
            this.waitHandle = waitHandle;
        }

        public void DisplayMessage(string message)
        {
            lblMessage.Text = message;
        }

        public void DisplayMarquee()
        {
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Switches the bar from the marquee to a percentage; values outside 0 to 100 are clamped.
        /// </summary>
        public void DisplayProgress(int percent)
        {
            progressBar.Style = ProgressBarStyle.Blocks;
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percent));
        }

        /// <summary>
        /// Shows or hides the Cancel button; the progress bar gives up the room the button takes.
        /// </summary>
        public void AllowCancellation(bool allow)
        {
            btnCancel.Visible = allow;
            btnCancel.Enabled = allow && !cancelled;
            progressBar.Width = allow ? btnCancel.Left - progressBar.Left - 6 : btnCancel.Right - progressBar.Left;
        }

        /// <summary>
        /// Judges the status of one attempt. Returns true and closes the dialog when the caller is
        /// finished: on success, after Cancel, and when retrying cannot help (the console is not
        /// connected, the firmware does not support the command). A locked console asks for the
        /// USB password and returns false once it is unlocked, so the caller runs the attempt
        /// again. Any other failure asks whether to retry; Retry returns false.
        /// </summary>
        public bool Done(CommandStatus status)
        {
            bool done;

            // A late report after the dialog has closed (an asynchronous reply) changes nothing.
            if (finished)
            {
                return true;
            }

            if (cancelled || (status == CommandStatus.Succeeded) || (status == CommandStatus.Cancelled) ||
                (status == CommandStatus.NotConnected) || (status == CommandStatus.NotSupported) || !ranger.IsConnected)
            {
                done = true;
            }
            else if (status == CommandStatus.AuthenticationRequired)
            {
                done = !UnlockConsole();
            }
            else
            {
                done = !PromptRetry(status);
            }

            if (done)
            {
                Finish((status == CommandStatus.Succeeded && !cancelled) ? DialogResult.OK : DialogResult.Cancel);
            }
            else
            {
                // A new attempt starts without the Cancel button; the caller offers it again when
                // the attempt reaches a point where it can be cancelled.
                AllowCancellation(false);
            }
            return done;
        }

        private void Finish(DialogResult result)
        {
            finished = true;
            DialogResult = result;
            // A modal dialog closes when DialogResult is set; one not shown yet closes in Shown.
            if (Visible)
            {
                Close();
            }
        }

        private bool PromptRetry(CommandStatus status)
        {
            string message;
            string caption;

            if (status == CommandStatus.TimedOut)
            {
                message = "Timed out " + lblMessage.Text + ".";
                caption = Skin.device_name_capitalize + " Not Responding";
            }
            else
            {
                message = "Failed " + lblMessage.Text + " (" + ((status == CommandStatus.InvalidArgument) ? "invalid value" : status.ToString()) + ").";
                caption = "Operation Failed";
            }

            frmDialog retry = new frmDialog(message + "\n\nDo you want to retry?", caption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
            return (DialogResult.Retry == retry.ShowDialog(this));
        }

        /// <summary>
        /// Unlocks the console with the password already given in this session, or else asks the
        /// user for it. Returns true when the console is unlocked and false when the user cancels
        /// or the console goes away.
        /// </summary>
        private bool UnlockConsole()
        {
            string message = lblMessage.Text;

            DisplayMessage("Unlocking " + Skin.device_name_capitalize);
            if (RunUnlock(null) == CommandStatus.Succeeded)
            {
                DisplayMessage(message);
                return true;
            }

            DisplayMessage("Enter the USB Password to unlock the " + Skin.device_name_capitalize);
            lblUnlockStatus.Text = string.Empty;
            ShowUnlockPanel(true);

            bool unlocked = false;
            while (true)
            {
                tbPassword.Focus();
                tbPassword.SelectAll();

                // The caller's task waits in Invoke until Done returns, so the dialog keeps
                // handling input here until Unlock or Cancel is pressed.
                unlockChoice = UnlockChoice.None;
                while (unlockChoice == UnlockChoice.None && !IsDisposed)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                if (unlockChoice != UnlockChoice.Unlock)
                {
                    break;
                }

                tbPassword.Enabled = false;
                btnUnlock.Enabled = false;
                lblUnlockStatus.Text = "Unlocking...";
                CommandStatus status = RunUnlock(tbPassword.Text);
                tbPassword.Enabled = true;

                if (status == CommandStatus.Succeeded)
                {
                    unlocked = true;
                    break;
                }
                else if (!ranger.IsConnected)
                {
                    break;
                }
                lblUnlockStatus.Text = (status == CommandStatus.AuthenticationRequired) ? "Incorrect password" : "Unlock failed (" + status.ToString() + ")";
                tbPassword_TextChanged(this, new EventArgs());
            }

            ShowUnlockPanel(false);
            DisplayMessage(message);
            return unlocked;
        }

        /// <summary>
        /// Sends the unlock command from a worker thread while this thread keeps handling messages,
        /// so console handlers that Invoke onto the UI thread are not blocked. A null password
        /// uses the one the Ranger already holds.
        /// </summary>
        private CommandStatus RunUnlock(string password)
        {
            Task<CommandStatus> unlock = Task.Factory.StartNew<CommandStatus>(() =>
            {
                return (password == null) ? ranger.UnlockConsole() : ranger.UnlockConsole(password);
            });
            while (!unlock.IsCompleted)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return unlock.Result;
        }

        private void ShowUnlockPanel(bool show)
        {
            pnlUnlock.Visible = show;
            btnCancel.Visible = show;
            btnCancel.Enabled = show;
            progressBar.Visible = !show;
            ClientSize = new System.Drawing.Size(ClientSize.Width, show ? pnlUnlock.Bottom + 12 : progressBar.Bottom + 16);
            AcceptButton = show ? btnUnlock : null;
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            if (btnUnlock.Enabled)
            {
                unlockChoice = UnlockChoice.Unlock;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (pnlUnlock.Visible)
            {
                unlockChoice = UnlockChoice.Cancel;
            }
            else
            {
                // The attempt ends at its next Done call; a task blocked on the wait handle is
                // released now instead of at its timeout.
                cancelled = true;
                btnCancel.Enabled = false;
                DisplayMessage("Cancelling");
                if (waitHandle != null)
                {
                    waitHandle.Set();
                }
            }
        }

        private void tbPassword_TextChanged(object sender, EventArgs e)
        {
            // The Ranger takes passwords of 6 to 16 characters.
            btnUnlock.Enabled = tbPassword.Enabled && tbPassword.Text.Length >= Ranger.MIN_PASSWORD_LENGTH && tbPassword.Text.Length <= Ranger.MAX_PASSWORD_LENGTH;
        }

        private void tbPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is handled here as well as by AcceptButton, which a DoEvents loop does not
            // reach on every platform.
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Return)
            {
                btnUnlock_Click(this, new EventArgs());
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void frmBusyWait_Shown(object sender, EventArgs e)
        {
            // Done may have been called before the dialog was up.
            if (finished)
            {
                Close();
            }
        }

        private void frmBusyWait_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only Done ends the dialog while the caller's task is running.
            if (!finished && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
    }
}
