/*
 * Collects a new USB console password from two masked boxes and sends it to the Ranger on a worker
 * task. Typing in either box enables Submit once both lengths fit, and Submit, or Enter in the
 * second box, checks that the entries match before starting the task. The task wakes the console,
 * calls SetConsolePassword and passes the status back to the UI thread through Invoke.
 * SetConsolePasswordTaskDone closes the dialog with OK on success, and Cancel closes it with
 * Cancel.
 */
using System;
using System.Windows.Forms;
using SFCore;
using System.Threading.Tasks;

namespace rucksack
{
    /// <summary>
    /// Dialog that sets the Ranger's USB console password. The password must be 6 to 16 characters
    /// and entered identically twice.
    /// </summary>
    public class frmPasswordConfig : Form
    {
        /// <summary>
        /// Lets the worker task hand its CommandStatus to SetConsolePasswordTaskDone through
        /// Invoke.
        /// </summary>
        private delegate bool TaskDoneDelegate(CommandStatus status);

        /// <summary>
        /// Used by both the submit checks on the UI thread and the worker task.
        /// </summary>
        private Ranger ranger;

        private System.ComponentModel.IContainer components = null;
        protected internal System.Windows.Forms.Label lblSetUSBPassword;
        protected internal System.Windows.Forms.Label lblReenterPassword;
        private System.Windows.Forms.TextBox tbPassword1;
        private System.Windows.Forms.TextBox tbPassword2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Label lblPasswordChars;
        private System.Windows.Forms.Label lblPasswordStatus;

        public frmPasswordConfig(Ranger ranger, frmMain parent) 
        {
            InitializeComponent();
            Skin.ApplySkin(this);
            this.ranger = ranger;
        }

        /// <summary>
        /// Focus is set here because a control cannot take focus before the form is visible.
        /// </summary>
        private void frmPasswordConfig_Shown(object sender, EventArgs e)
        {
            tbPassword1.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the caller of ShowDialog sees Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // The checks are repeated because Enter in the second box calls this handler directly,
            // regardless of whether the button is enabled. A disconnected Ranger or a bad length
            // does nothing and shows no message.
            if (ranger.IsConnected)
            {
                if (tbPassword1.Text.Length >= 6 && tbPassword1.Text.Length <= 16 && tbPassword2.Text.Length >= 6 && tbPassword2.Text.Length <= 16)
                {
                    if (tbPassword1.Text == tbPassword2.Text)
                    {
                        lblPasswordStatus.Text = string.Empty;
                        // The returned task is not kept, and its result reaches the form only
                        // through SetConsolePasswordTaskDone.
                        SetConsolePasswordTask(tbPassword1.Text);
                    }
                    else
                    {
                        lblPasswordStatus.Text = "Passwords do not match";
                    }
                }
            }
        }

        private Task<CommandStatus> SetConsolePasswordTask(string password)
        {
            // The result of the wake call is ignored. Only the SetConsolePassword status is
            // reported.
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                CommandStatus status = CommandStatus.Succeeded;
                ranger.WakeAndResetConsole();
                status = ranger.SetConsolePassword(password);

                // Invoke is skipped once the form is hidden, for example after Cancel closed it.
                if (this.Visible)
                {
                    // Invoke blocks the worker until the UI thread has run the handler, so the
                    // task returns only after the dialog has reacted.
                    this.Invoke(new TaskDoneDelegate(SetConsolePasswordTaskDone), new object[] { status });
                }

                return status;
            });
        }

        /// <summary>
        /// This returns bool only to fit TaskDoneDelegate. Failures other than
        /// Exception leave the status label unchanged.
        /// </summary>
        private bool SetConsolePasswordTaskDone(CommandStatus status)
        {
            if (status == CommandStatus.Succeeded)
            {
                lblPasswordStatus.Text = string.Empty;
                // OK tells the caller that the Ranger accepted the new password.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                if (status == CommandStatus.Exception)
                {
                    lblPasswordStatus.Text = "Failed setting password";
                }
            }
            return true;
        }

        private void tbPassword_TextChanged(object sender, EventArgs e)
        {
            // Only the length is checked here. Whether the two entries match is checked on submit.
            if (tbPassword1.Text.Length >= 6 && tbPassword1.Text.Length <= 16 && tbPassword2.Text.Length >= 6 && tbPassword2.Text.Length <= 16)
            {
                // For example, "abcde" in one box keeps the button disabled, while "abcdef" in
                // both boxes enables it, whether or not they match.
                btnSubmit.Enabled = true;
            }
            else
            {
                btnSubmit.Enabled = false;
            }
        }

        private void tbPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Plain Enter moves from the first box to the second, and submits from the second box.
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Return)
            {
                if (sender == tbPassword1)
                {
                    tbPassword2.Focus();
                }
                else if (sender == tbPassword2)
                {
                    btnSubmit_Click(this, new EventArgs());
                }
            }
        }

        private void tbPassword1_Enter(object sender, EventArgs e)
        {
            // Selecting all means retyping replaces the old entry instead of appending to it.
            tbPassword1.SelectAll();
        }

        private void tbPassword2_Enter(object sender, EventArgs e)
        {
            // Does the same for the second box.
            tbPassword2.SelectAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Frees components that the designer registered in the container, if any were
                // created.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both boxes have MaxLength 16, so typing cannot exceed the upper bound that the length
        /// checks enforce. Submit starts disabled and is enabled only by tbPassword_TextChanged.
        /// Both boxes share the same TextChanged and KeyDown handlers, which use the sender to tell
        /// them apart.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPasswordConfig));
            this.lblSetUSBPassword = new System.Windows.Forms.Label();
            this.lblReenterPassword = new System.Windows.Forms.Label();
            this.tbPassword1 = new System.Windows.Forms.TextBox();
            this.tbPassword2 = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.lblPasswordChars = new System.Windows.Forms.Label();
            this.lblPasswordStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSetUSBPassword
            // 
            this.lblSetUSBPassword.AutoSize = true;
            this.lblSetUSBPassword.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetUSBPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblSetUSBPassword.Location = new System.Drawing.Point(3, 3);
            this.lblSetUSBPassword.Margin = new System.Windows.Forms.Padding(3);
            this.lblSetUSBPassword.Name = "lblSetUSBPassword";
            this.lblSetUSBPassword.Size = new System.Drawing.Size(125, 17);
            this.lblSetUSBPassword.TabIndex = 106;
            this.lblSetUSBPassword.Text = "New USB Password";
            // 
            // lblReenterPassword
            // 
            this.lblReenterPassword.AutoSize = true;
            this.lblReenterPassword.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReenterPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblReenterPassword.Location = new System.Drawing.Point(3, 25);
            this.lblReenterPassword.Margin = new System.Windows.Forms.Padding(3);
            this.lblReenterPassword.Name = "lblReenterPassword";
            this.lblReenterPassword.Size = new System.Drawing.Size(122, 17);
            this.lblReenterPassword.TabIndex = 107;
            this.lblReenterPassword.Text = "Re-enter Password";
            // 
            // tbPassword1
            // 
            this.tbPassword1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPassword1.Location = new System.Drawing.Point(126, 2);
            this.tbPassword1.MaxLength = 16;
            this.tbPassword1.Name = "tbPassword1";
            this.tbPassword1.Size = new System.Drawing.Size(167, 23);
            this.tbPassword1.TabIndex = 0;
            this.tbPassword1.UseSystemPasswordChar = true;
            this.tbPassword1.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            this.tbPassword1.Enter += new System.EventHandler(this.tbPassword1_Enter);
            this.tbPassword1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPassword_KeyDown);
            // 
            // tbPassword2
            // 
            this.tbPassword2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPassword2.Location = new System.Drawing.Point(126, 24);
            this.tbPassword2.MaxLength = 16;
            this.tbPassword2.Name = "tbPassword2";
            this.tbPassword2.Size = new System.Drawing.Size(167, 23);
            this.tbPassword2.TabIndex = 1;
            this.tbPassword2.UseSystemPasswordChar = true;
            this.tbPassword2.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            this.tbPassword2.Enter += new System.EventHandler(this.tbPassword2_Enter);
            this.tbPassword2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbPassword_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(212, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSubmit.Enabled = false;
            this.btnSubmit.FlatAppearance.BorderSize = 0;
            this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubmit.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.Location = new System.Drawing.Point(126, 50);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(81, 25);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // lblPasswordChars
            // 
            this.lblPasswordChars.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPasswordChars.ForeColor = System.Drawing.Color.Black;
            this.lblPasswordChars.Location = new System.Drawing.Point(6, 45);
            this.lblPasswordChars.Name = "lblPasswordChars";
            this.lblPasswordChars.Size = new System.Drawing.Size(118, 13);
            this.lblPasswordChars.TabIndex = 112;
            this.lblPasswordChars.Text = "(6 to 16 characters)";
            this.lblPasswordChars.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPasswordStatus
            // 
            this.lblPasswordStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPasswordStatus.ForeColor = System.Drawing.Color.Red;
            this.lblPasswordStatus.Location = new System.Drawing.Point(126, 76);
            this.lblPasswordStatus.Name = "lblPasswordStatus";
            this.lblPasswordStatus.Size = new System.Drawing.Size(167, 15);
            this.lblPasswordStatus.TabIndex = 113;
            this.lblPasswordStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmPasswordConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(299, 93);
            this.Controls.Add(this.lblPasswordStatus);
            this.Controls.Add(this.lblPasswordChars);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.tbPassword2);
            this.Controls.Add(this.tbPassword1);
            this.Controls.Add(this.lblReenterPassword);
            this.Controls.Add(this.lblSetUSBPassword);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPasswordConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set USB Password";
            this.Shown += new System.EventHandler(this.frmPasswordConfig_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
