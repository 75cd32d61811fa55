/*
 * Runs an over-the-air modem firmware update on a connected Ranger from a small dialog. The
 * constructor subscribes to the update, reboot, console-lock and modem-status events, and
 * RefreshUI picks an update image from the modem's reported revision. The start button launches a
 * background task that wakes the device, starts the update and then blocks on two manual-reset
 * handles. waitCompleted is set by the completed or failed events, and waitReboot by the reboot or
 * console-lock events. Handlers act on the update only while that task is running and route every
 * control change through Invoke. Closing the form cancels a running task, waits for it and
 * detaches every handler.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;

namespace rucksack
{
    public class frmOTAFWUpdate : Form
    {
        /// <summary>
        /// These delegates wrap UI methods so the worker task and device event handlers can run
        /// them on the form's thread through Control.Invoke.
        /// </summary>
        private delegate void IntDelegate(int i);
        private delegate void StringDelegate(string s);
        private delegate void VoidDelegate();
        private delegate void DecimalDelegate(decimal d);
        private delegate bool TaskDoneDelegate(CommandStatus status);
        private delegate bool BoolDelegate();

        private frmMain parent;

        private Ranger ranger;

        /// <summary>
        /// Null until the first start. The handlers compare its Status with Running so that events
        /// arriving outside an update are ignored.
        /// </summary>
        private Task<CommandStatus> updateTask;
        /// <summary>
        /// Both handles are manual-reset and are reset at each start. Once set, a handle stays set,
        /// so any later WaitOne on it returns at once.
        /// </summary>
        private EventWaitHandle waitCompleted, waitReboot;

        /// <summary>
        /// Set by RangerRebooted during a running update. It is the only thing that makes
        /// FormClosing return DialogResult.OK.
        /// </summary>
        private bool updateSuccessful;
        /// <summary>
        /// UpdateFailed sets this before it releases waitCompleted, so the worker sees the flag
        /// when its wait ends.
        /// </summary>
        private bool updateFailed;
        /// <summary>
        /// Set only by FormClosing. The worker checks it to return early and to suppress timeout
        /// messages.
        /// </summary>
        private bool userCancelledUpdate;

        /// <summary>
        /// The relative image path passed to FWUpdate.Start. It is empty when the revision is
        /// unknown, and an empty value blocks a start.
        /// </summary>
        private string fileName;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblupdateProgressMessage;
        private System.Windows.Forms.ProgressBar updateProgress;
        private System.Windows.Forms.TextBox firmwareFilename;
        private System.Windows.Forms.Label lblFirmwareFile;
        private System.Windows.Forms.Label lblupdateProgressPercent;
        private System.Windows.Forms.Button btnStartFirmwareUpdate;

        public frmOTAFWUpdate(Ranger ranger, frmMain parent)
        {
            InitializeComponent();
            Skin.ApplySkin(this);
            this.ranger = ranger;
            this.parent = parent;
            // Each subscription here is removed in FormClosing.
            this.ranger.FWUpdate.ProgressChanged += UpdateProgressChanged;
            this.ranger.FWUpdate.StatusChanged += UpdateStatusChanged;
            this.ranger.FWUpdate.Completed += UpdateCompleted;
            this.ranger.FWUpdate.Failed += UpdateFailed;
            this.ranger.Rebooted += RangerRebooted;
            // A console lock is handled like a reboot, so either event ends the worker's reboot
            // wait and counts as success.
            this.ranger.ConsoleLocked += RangerRebooted;
            this.ranger.Modem.StatusChanged += ModemStatusChanged;
            // Both handles start unsignalled.
            waitCompleted = new EventWaitHandle(false, EventResetMode.ManualReset);
            waitReboot = new EventWaitHandle(false, EventResetMode.ManualReset);
            RefreshUI();
        }

        private void RefreshUI()
        {
            // The revision is matched as an exact string. Each of the three known revisions maps
            // to its own image path, and the text box shows the full download location ending in
            // .fwi. Any other revision, including null, falls to the else branch and disables the
            // button.
            if ("mfw_nrf9160_1.1.1" == ranger.Modem.Revision)
            {
                fileName = "mfw/mfw_111_113";
                firmwareFilename.Text = "http://firmware.example/downloads/S2C/" + fileName + ".fwi"; ;
                EnableUI();
            }
            else if ("mfw_nrf9160_1.1.2" == ranger.Modem.Revision)
            {
                fileName = "mfw/mfw_112_114";
                firmwareFilename.Text = "http://firmware.example/downloads/S2C/" + fileName + ".fwi"; ;
                EnableUI();
            }
            else if ("mfw_nrf9160_1.1.3" == ranger.Modem.Revision)
            {
                fileName = "mfw/mfw_113_114";
                firmwareFilename.Text = "http://firmware.example/downloads/S2C/" + fileName + ".fwi"; ;
                EnableUI();
            }
            else
            {
                fileName = string.Empty;
                firmwareFilename.Text = string.Empty;
                DisableUI();
            }
        }

        private void DisableUI()
        {
            btnStartFirmwareUpdate.Enabled = false;
        }

        private void EnableUI()
        {
            // The button needs a file name, a connected Ranger and a connected modem. The file name
            // is cleared when the reported revision has no update image.
            btnStartFirmwareUpdate.Enabled = (!string.IsNullOrEmpty(firmwareFilename.Text) &&
                ranger.IsConnected &&
                (ranger.Modem.State == Modem.STATE.ONLINE));
        }

        /// <summary>
        /// The connection is checked again because it can drop after the button was enabled. Flags
        /// and handles are reset before the task starts, so signals left from an earlier run cannot
        /// end the new waits early.
        /// </summary>
        private void btnStartFirmwareUpdate_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected && !string.IsNullOrEmpty(fileName))
            {
                updateSuccessful = false;
                updateFailed = false;
                userCancelledUpdate = false;
                waitCompleted.Reset();
                waitReboot.Reset();
                updateTask = UpdateFirmwareTask();
            }
        }

        private Task<CommandStatus> UpdateFirmwareTask()
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                // Disabling first stops a second click from starting another task. The button
                // comes back only through RefreshUI at the end, or through a modem status change
                // once the task has finished.
                this.Invoke(new VoidDelegate(DisableUI));
                CommandStatus status;
                // Each pass wakes the console, starts the update, waits up to 15 × 60 × 1000 =
                // 900000 ms for completion or failure, and then waits up to 120000 ms for the
                // reboot.
                do
                {
                    this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Detecting " + Skin.device_name_capitalize });
                    status = ranger.WakeAndResetConsole();
                    if (status == CommandStatus.Succeeded)
                    {
                        this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Starting Firmware Update" });
                        status = ranger.FWUpdate.Start(fileName);
                        if (status == CommandStatus.Succeeded)
                        {
                            this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Downloading Firmware Image" });
                            // A failure event also releases this wait. It leaves status at
                            // Succeeded with updateFailed true, so the loop ends and the event's
                            // failure message stays on screen.
                            if (!waitCompleted.WaitOne(15 * 60 * 1000))
                            {
                                if (!updateFailed && !userCancelledUpdate)
                                {
                                    this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Timed Out Downloading Firmware Image" });
                                }
                                status = CommandStatus.TimedOut;
                            }
                            // The reboot wait runs only after a download that finished without a
                            // failure or a cancel.
                            if (status == CommandStatus.Succeeded && !updateFailed && !userCancelledUpdate)
                            {
                                this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Rebooting " + Skin.device_name_capitalize + " to Update Firmware...Please Wait" });
                                if (!waitReboot.WaitOne(2 * 60 * 1000))
                                {
                                    if (!updateFailed && !userCancelledUpdate)
                                    {
                                        this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Timed Out Rebooting " + Skin.device_name_capitalize });
                                    }
                                    status = CommandStatus.TimedOut;
                                }
                            }
                            // A cancel returns at once and skips the final messages and RefreshUI,
                            // because FormClosing is blocked waiting for this task.
                            if (userCancelledUpdate)
                            {
                                return status;
                            }
                            if (ranger.ConsoleIsLocked)
                            {
                                ranger.UnlockConsole();
                            }
                        }
                    }
                    else
                    {
                        // The Ranger could not be detected, notify user and abort update
                        this.Invoke(new VoidDelegate(PromptNotFound));
                        status = CommandStatus.NotConnected;
                    }
                } while ((CommandStatus.TimedOut != status) && (CommandStatus.NotConnected != status) && (CommandStatus.Succeeded != status) &&
                         (bool)this.Invoke(new BoolDelegate(PromptRetry)));

                // update failed; general error
                if (CommandStatus.Succeeded != status)
                {
                    // Any result other than success resets the bar and the percent label.
                    this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Modem Firmware Update Failed" });
                    this.Invoke(new DecimalDelegate(SetProgressBarValue), new object[] { 0.0m });
                }
                // RefreshUI runs only while still connected, and it re-enables the button when the
                // revision maps to an image.
                if (ranger.IsConnected)
                {
                    this.Invoke(new VoidDelegate(RefreshUI));
                }
                return status;
            });
        }

        private void PromptNotFound()
        {
            frmDialog errNotFound = new frmDialog("Your " + Skin.device_name + " could not be detected!\nPlease make sure the " + Skin.device_name + " is powered on, and try again.",
                Skin.device_name_capitalize + " Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            errNotFound.ShowDialog(this);
        }

        private bool PromptRetry()
        {
            // The message is built from whatever the progress label shows at that moment. The
            // modal dialog blocks the worker's Invoke until it closes, and the method returns true
            // only for Retry.
            frmDialog errRetry = new frmDialog("Timed out " + lblupdateProgressMessage.Text + "" + "\n\nDo you want to retry?",
                "Firmware Update Timed Out",
                MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
            return (DialogResult.Retry == errRetry.ShowDialog(this));
        }

        private void UpdateProgressChanged(object sender, FWUpdate.ProgressEventArgs e)
        {
            // Progress is forwarded only while the update task is running.
            if ((updateTask != null) && (updateTask.Status == TaskStatus.Running))
            {
                this.Invoke(new DecimalDelegate(SetProgressBarValue), new object[] { e.Progress });
            }
        }

        private void SetProgressBarValue(decimal value)
        {
            // The value is treated as a percentage. Zero or below clears both the bar and the
            // label.
            if (value <= 0.0m)
            {
                updateProgress.Value = 0;
                lblupdateProgressPercent.Text = string.Empty;
                return;

            }
            // The cast truncates and the value is clamped to Maximum. For example, 42.37 gives a
            // bar value of 42 and the label "42.4 %", while 130 fills the bar but shows "130.0 %".
            updateProgress.Value = (int)Math.Min(value, updateProgress.Maximum);
            lblupdateProgressPercent.Text = value.ToString("0.0") + " %";
        }

        private void UpdateStatusChanged(object sender, FWUpdate.StatusMessageEventArgs e)
        {
            if ((updateTask != null) && (updateTask.Status == TaskStatus.Running) && !string.IsNullOrEmpty(e.Message))
            {
                this.Invoke(new StringDelegate(SetProgressMessage), new object[] { e.Message });
            }
        }

        private void SetProgressMessage(string msg)
        {
            lblupdateProgressMessage.Text = msg;
        }

        private void UpdateCompleted(object sender, EventArgs e)
        {
            // This releases the worker's download wait, and the worker then moves on to the reboot
            // wait.
            if ((updateTask != null) && (updateTask.Status == TaskStatus.Running))
            {
                waitCompleted.Set();
                this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Firmware Image Download Completed, Rebooting..." });
            }
        }

        private void UpdateFailed(object sender, FWUpdate.StatusMessageEventArgs e)
        {
            if ((updateTask != null) && (updateTask.Status == TaskStatus.Running))
            {
                updateFailed = true;
                waitCompleted.Set();
                if (!string.IsNullOrEmpty(e.Message))
                {
                    this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Modem Firmware Update Failed: " + e.Message });
                }
                else
                {
                    this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Modem Firmware Update Failed" });
                }
            }
        }

        private void RangerRebooted(object sender, EventArgs e)
        {
            // The success flag is set before the handle, so the form sees success if it closes
            // straight after. The message shows the revision as reported when the event arrives.
            if ((updateTask != null) && (updateTask.Status == TaskStatus.Running))
            {
                updateSuccessful = true;
                waitReboot.Set();
                this.Invoke(new StringDelegate(SetProgressMessage), new object[] { "Modem Firmware Updated Successfully to " + ranger.Modem.Revision });
            }
        }

        private void ModemStatusChanged(object sender, EventArgs e)
        {
            // This check is the reverse of the other handlers: the button tracks modem state only
            // when no update is running.
            if ((updateTask == null) || (updateTask.Status != TaskStatus.Running))
            {
                this.Invoke(new VoidDelegate(EnableUI));
            }
        }

        private void frmOTAFWUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((updateTask != null) && updateTask.Status == TaskStatus.Running)
            {
                // The cancel flag is set first. Then both handles are signalled so the worker
                // leaves whichever wait it is in, and the form waits until the task returns while
                // still processing the worker's UI calls.
                userCancelledUpdate = true;
                waitCompleted.Set();
                waitReboot.Set();
                // A plain blocking Wait would never return, because the worker would be stuck in
                // Invoke waiting for this thread. Polling every 10 ms with DoEvents lets those
                // calls finish.
                while (!updateTask.Wait(10))
                {
                    Application.DoEvents();
                }
            }
            if (updateSuccessful)
            {
                DialogResult = DialogResult.OK;
            }
            // Detaching matters because the Ranger object outlives this form, and its events would
            // otherwise still call into the closed dialog.
            ranger.FWUpdate.ProgressChanged -= UpdateProgressChanged;
            ranger.FWUpdate.StatusChanged -= UpdateStatusChanged;
            ranger.FWUpdate.Completed -= UpdateCompleted;
            ranger.FWUpdate.Failed -= UpdateFailed;
            ranger.Rebooted -= RangerRebooted;
            ranger.ConsoleLocked -= RangerRebooted;
            ranger.Modem.StatusChanged -= ModemStatusChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The start button begins disabled and the file-name box is read-only. RefreshUI and
        /// EnableUI alone decide when the button can be used.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOTAFWUpdate));
            this.lblupdateProgressMessage = new System.Windows.Forms.Label();
            this.updateProgress = new System.Windows.Forms.ProgressBar();
            this.firmwareFilename = new System.Windows.Forms.TextBox();
            this.lblFirmwareFile = new System.Windows.Forms.Label();
            this.lblupdateProgressPercent = new System.Windows.Forms.Label();
            this.btnStartFirmwareUpdate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblupdateProgressMessage
            // 
            this.lblupdateProgressMessage.AutoSize = true;
            this.lblupdateProgressMessage.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblupdateProgressMessage.ForeColor = System.Drawing.Color.Black;
            this.lblupdateProgressMessage.Location = new System.Drawing.Point(96, 61);
            this.lblupdateProgressMessage.Name = "lblupdateProgressMessage";
            this.lblupdateProgressMessage.Size = new System.Drawing.Size(0, 15);
            this.lblupdateProgressMessage.TabIndex = 13;
            // 
            // updateProgress
            // 
            this.updateProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.updateProgress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.updateProgress.Location = new System.Drawing.Point(95, 35);
            this.updateProgress.Name = "updateProgress";
            this.updateProgress.Size = new System.Drawing.Size(483, 23);
            this.updateProgress.TabIndex = 11;
            // 
            // firmwareFilename
            // 
            this.firmwareFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.firmwareFilename.BackColor = System.Drawing.Color.White;
            this.firmwareFilename.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firmwareFilename.ForeColor = System.Drawing.Color.Black;
            this.firmwareFilename.Location = new System.Drawing.Point(95, 9);
            this.firmwareFilename.Name = "firmwareFilename";
            this.firmwareFilename.ReadOnly = true;
            this.firmwareFilename.Size = new System.Drawing.Size(483, 23);
            this.firmwareFilename.TabIndex = 10;
            this.firmwareFilename.TabStop = false;
            // 
            // lblFirmwareFile
            // 
            this.lblFirmwareFile.AutoSize = true;
            this.lblFirmwareFile.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirmwareFile.ForeColor = System.Drawing.Color.Black;
            this.lblFirmwareFile.Location = new System.Drawing.Point(12, 13);
            this.lblFirmwareFile.Name = "lblFirmwareFile";
            this.lblFirmwareFile.Size = new System.Drawing.Size(77, 15);
            this.lblFirmwareFile.TabIndex = 9;
            this.lblFirmwareFile.Text = "Firmware File";
            // 
            // lblupdateProgressPercent
            // 
            this.lblupdateProgressPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblupdateProgressPercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblupdateProgressPercent.ForeColor = System.Drawing.Color.Black;
            this.lblupdateProgressPercent.Location = new System.Drawing.Point(15, 39);
            this.lblupdateProgressPercent.Name = "lblupdateProgressPercent";
            this.lblupdateProgressPercent.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblupdateProgressPercent.Size = new System.Drawing.Size(81, 15);
            this.lblupdateProgressPercent.TabIndex = 12;
            this.lblupdateProgressPercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnStartFirmwareUpdate
            // 
            this.btnStartFirmwareUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartFirmwareUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnStartFirmwareUpdate.Enabled = false;
            this.btnStartFirmwareUpdate.FlatAppearance.BorderSize = 0;
            this.btnStartFirmwareUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartFirmwareUpdate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnStartFirmwareUpdate.ForeColor = System.Drawing.Color.White;
            this.btnStartFirmwareUpdate.Location = new System.Drawing.Point(441, 101);
            this.btnStartFirmwareUpdate.Name = "btnStartFirmwareUpdate";
            this.btnStartFirmwareUpdate.Size = new System.Drawing.Size(137, 25);
            this.btnStartFirmwareUpdate.TabIndex = 14;
            this.btnStartFirmwareUpdate.Text = "Start Firmware Update";
            this.btnStartFirmwareUpdate.UseVisualStyleBackColor = false;
            this.btnStartFirmwareUpdate.Click += new System.EventHandler(this.btnStartFirmwareUpdate_Click);
            // 
            // frmOTAFWUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(590, 140);
            this.Controls.Add(this.btnStartFirmwareUpdate);
            this.Controls.Add(this.lblupdateProgressMessage);
            this.Controls.Add(this.updateProgress);
            this.Controls.Add(this.firmwareFilename);
            this.Controls.Add(this.lblFirmwareFile);
            this.Controls.Add(this.lblupdateProgressPercent);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOTAFWUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Modem Firmware";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOTAFWUpdate_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
