/*
 * Lets the user set or clear the zero offset of a connected Ranger's RTD sensor, in the unit
 * chosen at construction. The constructor fills the text box with the current reading and shows
 * the stored offset through FillRTDZeroing. Set starts SetRTDZeroTask on a worker thread, then
 * shows busyWait modally; the worker sends every control read and update through Invoke and
 * repeats until busyWait.Done returns true. Clear asks for confirmation, then runs
 * ResetRTDZeroTask in the background, which refreshes this form and the parent's RTD tab.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;


namespace rucksack
{
    public partial class frmRTDZeroing : Form
    {
        /// <summary>
        /// Fixed at construction; picks the unit for display and which SetZeroValue method is
        /// called.
        /// </summary>
        private bool isDegF;
        private frmMain parent;
        private Ranger ranger;
        /// <summary>
        /// A new one is made on each Set click, and it must exist before SetRTDZeroTask starts
        /// because the worker calls into it.
        /// </summary>
        private frmBusyWait busyWait;


        public frmRTDZeroing(Ranger ranger, frmMain parent, bool degF)
        {
            InitializeComponent();
            Skin.ApplySkin(this);
            this.ranger = ranger;
            this.parent = parent;
            this.isDegF = degF;
            // Moving the units label inside the text box lets it sit over the box's right edge.
            // With box width 209 and label width 80, x is 129 minus the label's right margin.
            this.lblRTDZeroUnits.Parent = tbRTDZeroValue;
            this.lblRTDZeroUnits.Location = new System.Drawing.Point(this.tbRTDZeroValue.Width - this.lblRTDZeroUnits.Width - this.lblRTDZeroUnits.Margin.Right, this.lblRTDZeroUnits.Margin.Top);

            if (isDegF)
            {
                this.Text = "Zero RTD Sensor in °F";
                // "0.###" rounds to at most three decimals, so 21.4567 shows as "21.457".
                tbRTDZeroValue.Text = ranger.RTD.Temperature_degF.ToString("0.###");
                lblRTDZeroUnits.Text = "°F";

            }
            else
            {
                this.Text = "Zero RTD Sensor in °C";
                tbRTDZeroValue.Text = ranger.RTD.Temperature_degC.ToString("0.###");
                lblRTDZeroUnits.Text = "°C";
            }
            FillRTDZeroing();
        }

        private void frmRTDZeroing_Shown(object sender, EventArgs e)
        {
            btnRTDZeroSet.Focus();
        }

        private void FillRTDZeroing() 
        {
            if (isDegF)
            {
                string val = "Not Set";
                // An offset of exactly zero is shown as "Not Set".
                if (ranger.RTD.ZeroOffset_degF != 0.0f)
                    val = ranger.RTD.ZeroOffset_degF.ToString("+0.######;-0.######;0") + " °F";
                RTDZeroOffset.Text = val;
            }
            else
            {
                string val = "Not Set";
                if (ranger.RTD.ZeroOffset_degC != 0.0f)
                    val = ranger.RTD.ZeroOffset_degC.ToString("+0.######;-0.######;0") + " °C";
                RTDZeroOffset.Text = val;
            }

        }

        // A pain, but needed.

        delegate string TextBoxDelegate(TextBox tb);

        /// <summary>
        /// Called through Invoke so the worker thread reads the text box on its owning UI thread.
        /// </summary>
        private string getTextBoxText(TextBox tb)
        {
            return tb.Text;
        }

        private void btnRTDZeroSet_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                float f;
                // Repeats the TextChanged check, because the Enter key handler calls this method
                // even when the button is disabled.
                if (!string.IsNullOrEmpty(tbRTDZeroValue.Text.Trim()) && float.TryParse(tbRTDZeroValue.Text.Trim(), out f))
                {
                    busyWait = new frmBusyWait(ranger);
                    // The task starts before ShowDialog blocks, and the modal dialog's message
                    // loop services the worker's Invoke calls. The returned task is not awaited.
                    SetRTDZeroTask();
                    busyWait.ShowDialog(this);
                }
            }
        }

        delegate void VoidDelegate();
        delegate void StringDelegate(string s);
        delegate bool TaskDoneDelegate(CommandStatus status);

        private Task<CommandStatus> SetRTDZeroTask()
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                // Default, in case there is a problem
                CommandStatus cs = CommandStatus.Exception;

                do
                {
                    this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Detecting " + Skin.device_name_capitalize });

                    // Runs on each pass, before each zeroing attempt.
                    ranger.WakeAndResetConsole();

                    float f;
                    string s = (string)this.Invoke(new TextBoxDelegate(this.getTextBoxText), new object[] { tbRTDZeroValue });
                    if (float.TryParse(s.Trim(), out f))
                    {
                        this.Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Zeroing RTD to " + f.ToString() + " °C" });
                        if (isDegF)
                        {
                            cs = ranger.RTD.SetZeroValueDegF(f);
                        }
                        else
                        {
                            cs = ranger.RTD.SetZeroValueDegC(f);
                        }
                        // Refreshes both displays after each attempt, whatever its status.
                        this.Invoke(new VoidDelegate(FillRTDZeroing));
                        this.Invoke(new VoidDelegate(parent.FillRTDTab));
                    }
                    else
                    {
                        // Unparseable text still reaches Done as InvalidArgument rather than ending
                        // the loop silently.
                        cs = CommandStatus.InvalidArgument;
                    }

                    // Do repeatedly until the user says they are done.
                    // Then return the last reading.
                } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { cs }));

                // This is the status of the final pass, the one that Done accepted.
                return cs;
            }
                                                        );
        }

        private void btnRTDZeroReset_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                // Button2 is the default, so pressing Enter answers No.
                frmDialog f = new frmDialog("Are you sure you want to clear the RTD Zero Offset?",
                    "Clear RTD Zero Offset?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                if (DialogResult.Yes == f.ShowDialog(this))
                {
                    // Nothing waits for this task, and no busy dialog is shown while it runs.
                    ResetRTDZeroTask();
                }
            }
        }

        private Task<CommandStatus> ResetRTDZeroTask()
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                ranger.WakeAndResetConsole();

                // The offset labels are refreshed after the reset, whatever status comes back.
                CommandStatus cs = ranger.RTD.ResetRTDZeroValue();
                this.Invoke(new VoidDelegate(FillRTDZeroing));
                this.Invoke(new VoidDelegate(parent.FillRTDTab));

                return cs;
            }
                                                        );
        }

        private void tbRTDZeroValue_TextChanged(object sender, EventArgs e)
        {
            float f;
            // Enables Set only for non-blank text that parses as a float.
            btnRTDZeroSet.Enabled = !string.IsNullOrEmpty(tbRTDZeroValue.Text.Trim()) && float.TryParse(tbRTDZeroValue.Text.Trim(), out f);
        }

        private void tbRTDZeroValue_KeyDown(object sender, KeyEventArgs e)
        {
            // A modified Enter, such as Ctrl+Enter, does not trigger Set.
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Enter)
            {
                this.btnRTDZeroSet_Click(this, new EventArgs());
            }
        }

    }
}
