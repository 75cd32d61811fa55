/*
 * Runs a two-point calibration dialog for one analog input. The user types a known low value and
 * sends it, then a known high value, and the form shows the device's resulting gain and offset.
 * Each device command runs on a pool task that wakes the console, sends one command and posts
 * results back to the controls through Invoke, while a modal busy dialog keeps the UI responsive.
 * All steps share ranger, ain_id and the busyWait field, and a one-second timer keeps the parent's
 * sensor power view current. The high step is locked until a low reading is shown, and the
 * scaled-units checkbox converts typed values, readings and unit labels between raw and scaled
 * units.
 */
using SFCore;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace rucksack
{
    /// <summary>
    /// Dialog for one analog input. The Set Low and Set High steps run as worker tasks that reach
    /// controls only through Invoke. The power panel is driven only when the hardware is not 3V.
    /// </summary>
    public class frmAINCalibrate : Form
    {
        /// <summary>
        /// Owning form, used for its power refresh and for Invoke calls from pool tasks.
        /// </summary>
        private frmMain parent;
        /// <summary>
        /// Device link that every read and command in this form goes through.
        /// </summary>
        private Ranger ranger = null;
        /// <summary>
        /// Index into Sensor.AIN, shared by every fill method and task in the form.
        /// </summary>
        private uint ain_id;
        /// <summary>
        /// Replaced on each Set click and read by the running task through this field, not through
        /// a captured copy.
        /// </summary>
        private frmBusyWait busyWait;
        /// <summary>
        /// Created in the constructor and stopped and disposed in FormClosing.
        /// </summary>
        private Timer timeoutTimer;

        /// <summary>
        /// ranger and parent must be non-null. Sensor.AIN is indexed by the stored id for the life
        /// of the form.
        /// </summary>
        public frmAINCalibrate(Ranger ranger, frmMain parent, uint ain_id )
        {
            // Must run first, because every line below touches controls that it creates.
            this.InitializeComponent();
            // Runs once the controls exist, so it receives the fully built form.
            Skin.ApplySkin(this);
            this.ranger = ranger;
            this.parent = parent;
            // Only ids 0 to 2 are stored. Any other value leaves the field at its default of 0.
            if( ( ain_id >= 0 ) && ( ain_id < 3 ) )
                this.ain_id = ain_id;

            // The unit labels are moved inside their text boxes and pinned to the right edge. For
            // a 160 px box, a 30 px label and a margin of 3, the label sits at x = 160 - 30 - 3 =
            // 127, y = 3.
            lblLowInputUnits.Parent = tbCalInputLow;
            lblLowInputUnits.Location = new System.Drawing.Point(tbCalInputLow.Width - lblLowInputUnits.Width - lblLowInputUnits.Margin.Right, lblLowInputUnits.Margin.Top);
            lblHighInputUnits.Parent = tbCalInputHigh;
            lblHighInputUnits.Location = new System.Drawing.Point(tbCalInputHigh.Width - lblHighInputUnits.Width - lblHighInputUnits.Margin.Right, lblHighInputUnits.Margin.Top);

            // On 3V hardware the power panel is hidden and scaled units are forced on. Setting
            // Checked here raises chkbxScaledUnits_CheckedChanged before the timer and the Fill
            // calls below run.
            if (this.ranger.HWConfigIs3V)
            {
                this.Text = "Calibrate Pressure Sensor";
                lblWarning.Visible = false;
                sensorPowerPanel.Visible = false;
                chkbxScaledUnits.Checked = true;
            }
            else
            {
                // The title and warning number the input from one, so id 0 shows as AIN1.
                this.Text = string.Format("Calibrate AIN{0}", ain_id + 1);
                lblWarning.Text = string.Format("Warning: AIN{0} must be recalibrated if Analog Mode is changed (4-20mA or 1-5V/0-15V).", ain_id + 1);
                // On non-3V hardware the checkbox is offered only when the input has scaling
                // enabled. Otherwise it stays hidden and unchecked, and raw units are used
                // throughout.
                chkbxScaledUnits.Visible = this.ranger.Sensor.AIN[(int)ain_id].ScalingEnabled;
            }

            // Start timer to update the sensor power state
            timeoutTimer = new System.Windows.Forms.Timer();
            // A Windows Forms timer ticks on the UI thread, so the tick handler can touch controls
            // directly.
            timeoutTimer.Interval = 1000;
            // Tick handler, wired before Start so the first tick is handled.
            timeoutTimer.Tick += new EventHandler(timeoutTimer_Tick);
            timeoutTimer.Start();

            // Sets the power panel and the calibratePanel enabled state before any values are
            // shown.
            FillSensorPower();
            // Shows the stored gain and offset, or "Unknown" when the gain is zero.
            FillAINCalibrate();

            // Runs last so the unit labels take the final checkbox state. Their SizeChanged
            // handlers then re-pin them.
            FillUnits();
        }

        #region UI Updates
        /// <summary>
        /// Refreshes only the parent. This form's own power panel is not refreshed from this tick.
        /// </summary>
        private void timeoutTimer_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread, so no Invoke is needed.
            parent.FillSensorPower();
        }

        /// <summary>
        /// Formats the cached uncalibrated low reading in the units the checkbox selects. "0.####"
        /// keeps at most four decimals, so 4.00012 shows as "4.0001" and 4 shows as "4". It runs
        /// through Invoke from the low task and directly from a unit toggle.
        /// </summary>
        private void FillUnCalLow()
        {
            // Reads the value already held by Sensor, with no device command.
            float value = ranger.Sensor.AIN[(int)ain_id].UncalibratedLowReading;

            string txt;
            // The device returns raw readings. They are only converted for display.
            if (chkbxScaledUnits.Checked)
                txt = string.Format("{0} {1}", ranger.Sensor.ScaleRawValueToScaledUnits(ain_id, value).ToString("0.####"), ranger.Sensor.AIN[(int)ain_id].ScaledUnits);
            else
                txt = string.Format("{0} {1}", value.ToString("0.####"), ranger.Sensor.AIN[(int)ain_id].RawUnits);

            updateLabel(lblReadingUncalLow, Color.Black, txt);


            // The high step opens only after a low reading has been shown.
            tbCalInputHigh.Enabled = true;
            // Focus moves so the user can type the high value next.
            tbCalInputHigh.Focus();
        }


        /// <summary>
        /// Same formatting as FillUnCalLow. It leaves the input boxes alone, because the high step
        /// ends the sequence.
        /// </summary>
        private void FillUnCalHigh()
        {

            float value = ranger.Sensor.AIN[(int)ain_id].UncalibratedHighReading;
            string txt;
            if (chkbxScaledUnits.Checked)
                txt = string.Format("{0} {1}", ranger.Sensor.ScaleRawValueToScaledUnits(ain_id, value).ToString("0.####"), ranger.Sensor.AIN[(int)ain_id].ScaledUnits);
            else
                txt = string.Format("{0} {1}", value.ToString("0.####"), ranger.Sensor.AIN[(int)ain_id].RawUnits);

            

            updateLabel(lblReadingUncalHigh, Color.Black, txt);
        }


        /// <summary>
        /// Resets both steps to the start state. Setting Text raises the TextChanged handlers,
        /// which also disable Set Low and re-evaluate Set High.
        /// </summary>
        private void ClearSettings()
        {
            tbCalInputLow.Text = string.Empty;
            updateLabel(lblReadingUncalLow, Color.Black, string.Empty);

            tbCalInputHigh.Text = string.Empty;
            // Locks the high step until a new low reading is shown.
            tbCalInputHigh.Enabled = false;
            updateLabel(lblReadingUncalHigh, Color.Black, string.Empty);

            // Returns the user to the first step.
            tbCalInputLow.Focus();
        }


        /// <summary>
        /// Shows the gain and offset held by Sensor for this input. The offset is converted with
        /// ConvertToScaledUnits, which differs from the conversion used for the readings.
        /// </summary>
        private void FillAINCalibrate()
        {
            // A zero gain is shown as an invalid calibration. The gain label then reads "Unknown",
            // which chkbxScaledUnits_CheckedChanged cannot parse, so a unit toggle skips the
            // refresh.
            if( 0.0f == ranger.Sensor.AIN[(int)ain_id].CalibrationGain )
            {
                updateLabel(this.lblStatus, Color.Red, "Failed: Invalid gain factor");
                updateLabel(this.lblGainFactorValue, Color.Red, "Unknown");
                updateLabel(this.lblOffsetValue, Color.Red, "Unknown");
            }
            else
            {
                // A valid gain clears any earlier red status, such as a failed reset.
                updateLabel(this.lblStatus, Color.Black, string.Empty);
                // "0.0###" keeps at least one decimal and at most four, so 1 shows as "1.0" and
                // 1.23456 as "1.2346".
                updateLabel(this.lblGainFactorValue, Color.Black, ranger.Sensor.AIN[(int)ain_id].CalibrationGain.ToString( "0.0###" ) );
                float offset = ranger.Sensor.AIN[(int)ain_id].CalibrationOffset;
                
                string txt;
                if (chkbxScaledUnits.Checked)
                    txt = string.Format("{0} {1}", ranger.Sensor.ConvertToScaledUnits(ain_id, offset).ToString("0.####"), ranger.Sensor.AIN[(int)ain_id].ScaledUnits);
                else
                    txt = string.Format("{0} {1}", offset.ToString("0.####"), ranger.Sensor.AIN[(int)ain_id].RawUnits);

                updateLabel(this.lblOffsetValue, Color.Black, txt);
            }
        }
        #endregion

        #region Threading Helpers
        /// <summary>
        /// Delegate types whose signatures match the methods that pool tasks pass to Invoke.
        /// </summary>
        private delegate void LabelColorStringDelegate(Label l, Color c, string s);
        private delegate bool TaskDoneDelegate(CommandStatus status);
        private delegate void StringDelegate(string s);
        private delegate void VoidDelegate();
        private delegate string TextBoxDelegate(TextBox tb);

        /// <summary>
        /// Touches controls, so it must run on the UI thread. Worker tasks reach it through Invoke
        /// with LabelColorStringDelegate.
        /// </summary>
        private void updateLabel(Label statusLabel, Color color, string msg)
        {
            statusLabel.ForeColor = color;
            statusLabel.Text = msg;
        }
        #endregion

        #region Clear Calibration Task
        /// <summary>
        /// Clears this input's calibration after a Yes in the confirmation dialog.
        /// </summary>
        private void btnSetToDefaults_Click(object sender, EventArgs e)
        {
            // When not connected the click does nothing and shows no message.
            if ((true == ranger.IsConnected))
            {
                frmDialog _dialog;

                // Only the wording differs by hardware. Both dialogs ask the same question.
                if (ranger.HWConfigIs3V)
                    _dialog = new frmDialog(string.Format("Are you sure you want to clear the Pressure Sensor Calibration Values?", ain_id + 1), string.Format("Clear Pressure Sensor Calibration Values?", ain_id + 1),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                else
                    _dialog = new frmDialog(string.Format("Are you sure you want to clear the AIN{0} Calibration Values?", ain_id + 1), string.Format("Clear AIN{0} Calibration Values?", ain_id + 1),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                // Button2 (No) is the default, so pressing Enter does not clear the calibration.
                if (DialogResult.Yes == _dialog.ShowDialog(this))
                {
                    // The inputs are cleared on the UI thread before the reset task starts. Stale
                    // readings are gone even if the reset fails.
                    this.ClearSettings();
                    // The returned task is not awaited and no busy dialog is shown, so the handler
                    // returns while the reset runs.
                    this.ClearCalTask();
                }
            }
        }

        /// <summary>
        /// Returns the task's status. A caller that keeps the task can check the reset's result.
        /// </summary>
        private Task<CommandStatus> ClearCalTask()
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
                {
                    // The console is woken before every device command in this form.
                    ranger.WakeAndResetConsole();

                    // On success, FillAINCalibrate then shows whatever gain and offset Sensor now
                    // holds.
                    CommandStatus status = ranger.Sensor.ResetAINCalibration(ain_id);

                    // Runs on a pool thread, so results are sent back through Invoke, which blocks
                    // until the UI thread has run the delegate.
                    if (CommandStatus.Succeeded == status)
                        this.Invoke(new VoidDelegate(this.FillAINCalibrate));
                    else
                        this.Invoke(new LabelColorStringDelegate(this.updateLabel), this.lblStatus, Color.Red, "Failed: Set Default");

                    return status;
                }
            );
        }

        #endregion

        #region Calibration - Set Low
        /// <summary>
        /// Starts the low step after the typed value is validated and converted to raw units.
        /// </summary>
        private void btnLowCalSet_Click(object sender, EventArgs e)
        {
            if ((ranger.IsConnected))
            {
                // clear the high cal input
                tbCalInputHigh.Text = string.Empty;
                tbCalInputHigh.Enabled = false;
                // Assigned directly, so the label keeps its current color.
                lblReadingUncalHigh.Text = string.Empty;

                float cal;
                // make sure we can parse
                if( string.IsNullOrEmpty( tbCalInputLow.Text.Trim() ) ||  false == float.TryParse( tbCalInputLow.Text.Trim(), out cal ) )
                {
                    // A red failure replaces the low reading, and no command is sent.
                    updateLabel( lblReadingUncalLow, Color.Red, "Failed: Invalid low input" );
                    return;
                }

                // The device is given raw units. Scaled input is converted back first.
                if(chkbxScaledUnits.Checked)
                    cal = ranger.Sensor.ScaleScaledValueToRawUnits(ain_id, cal);

                // busyWait must exist before the task starts because the task calls into it.
                // ShowDialog blocks here but pumps messages, so the task's Invoke calls still run.
                this.busyWait = new frmBusyWait(this.ranger);
                // The task is started but not kept. Its result reaches the user only through the
                // labels and busyWait.
                SetLowCalTask(cal);
                this.busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Sends the low point, retrying the whole sequence on each pass where busyWait.Done
        /// returns false. Every control access inside goes through Invoke.
        /// </summary>
        private Task<CommandStatus> SetLowCalTask(float lowcal_value)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
                {
                    CommandStatus status = CommandStatus.Succeeded;

                    // The whole wake-and-set sequence repeats for as long as busyWait.Done returns
                    // false for the last status.
                    do
                    {
                        // The marquee shows progress while WakeAndResetConsole blocks this pool
                        // thread.
                        this.Invoke(new VoidDelegate(this.busyWait.DisplayMarquee));
                        this.Invoke(new StringDelegate(this.busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);

                        // Wakes the console before the command, as in every command task in this
                        // form.
                        ranger.WakeAndResetConsole();

                        // The message shows the text as typed, with its unit label.
                        if( ranger.HWConfigIs3V )
                            this.Invoke(new StringDelegate(this.busyWait.DisplayMessage), string.Format("Calibrate Pressure Sensor to ", ain_id + 1) + this.tbCalInputLow.Text + " " + this.lblLowInputUnits.Text);
                        else
                            this.Invoke(new StringDelegate(this.busyWait.DisplayMessage), string.Format("Setting Calibration AIN{0} Low Value to ", ain_id + 1 ) + this.tbCalInputLow.Text + " " + this.lblLowInputUnits.Text);

                        // Sends the converted raw value, not the text as typed.
                        status = ranger.Sensor.SetAINCalLow(ain_id, lowcal_value);

                        // On success FillUnCalLow shows the reading and unlocks the high input.
                        if (CommandStatus.Succeeded == status)
                            this.Invoke(new VoidDelegate(this.FillUnCalLow));
                        else
                            this.Invoke(new LabelColorStringDelegate(this.updateLabel), this.lblReadingUncalLow, Color.Red, "Failed: Set Command");

                    } while ((bool)this.Invoke(new TaskDoneDelegate(this.busyWait.Done), status) != true);

                    // Status of the last attempt only. Earlier failed passes are not reported
                    // separately.
                    return status;
                }
            );
        }

        /// <summary>
        /// Keeps Set Low in step with the text. For example, "3.5" enables it, while "abc" or
        /// blanks disable it.
        /// </summary>
        private void tbLowInput_TextChanged(object sender, EventArgs e)
        {
            float tmp;

            // Set Low is enabled only for non-blank text that parses as a float.
            btnSetCalLow.Enabled = !string.IsNullOrEmpty(tbCalInputLow.Text.Trim()) && float.TryParse(tbCalInputLow.Text.Trim(), out tmp);
            // Editing the value drops any reading shown for the previous value.
            updateLabel(this.lblReadingUncalLow, Color.Black, string.Empty);
        }

        /// <summary>
        /// Lets Enter in the low box start the low step.
        /// </summary>
        private void tbLowInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with no modifiers acts as a click. It bypasses the button's Enabled state, so
            // the click handler checks the input again.
            if ((Keys.None == e.Modifiers) && (Keys.Return == e.KeyCode))
            {
                // The form is passed as sender, and the handler ignores the sender.
                this.btnLowCalSet_Click(this, new EventArgs());
            }
        }

        #endregion

        #region Calibration - Set High
        /// <summary>
        /// Starts the high step. Unlike the low step, it clears nothing first.
        /// </summary>
        private void btnHighCalSet_Click(object sender, EventArgs e)
        {
            if ((ranger.IsConnected))
            {
                float cal;
                // Blank or unparsable text fails here, even when Enter bypasses the disabled
                // button.
                if (string.IsNullOrEmpty(tbCalInputHigh.Text.Trim()) || 
                        (false == Single.TryParse(tbCalInputHigh.Text.Trim(), out cal)))
                {
                    updateLabel(this.lblReadingUncalHigh, Color.Red, "Failed: Invalid high input");
                    return;
                }

                // Same raw-unit rule as the low step.
                if (chkbxScaledUnits.Checked)
                    cal = ranger.Sensor.ScaleScaledValueToRawUnits(ain_id, cal);

                // Same order as the low step: busyWait exists, then the task starts, then the
                // modal dialog is shown.
                this.busyWait = new frmBusyWait(this.ranger);
                SetHighCalTask(cal);
                this.busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same retry loop as SetLowCalTask, sending the high point instead.
        /// </summary>
        private Task<CommandStatus> SetHighCalTask(float highcal_value)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
                {
                    CommandStatus status = CommandStatus.Succeeded;

                    do
                    {
                        this.Invoke(new VoidDelegate(this.busyWait.DisplayMarquee));
                        this.Invoke(new StringDelegate(this.busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);

                        ranger.WakeAndResetConsole();

                        if (ranger.HWConfigIs3V)
                            this.Invoke(new StringDelegate(this.busyWait.DisplayMessage), string.Format("Calibrate Pressure Sensor to ", ain_id + 1) + this.tbCalInputHigh.Text + " " + this.lblHighInputUnits.Text);
                        else
                            this.Invoke(new StringDelegate(this.busyWait.DisplayMessage), string.Format("Setting Calibration AIN{0} High Value to ", ain_id + 1) + this.tbCalInputHigh.Text + " " + this.lblHighInputUnits.Text);

                        // Sends the converted raw value for the high point.
                        status = ranger.Sensor.SetAINCalHigh(ain_id, highcal_value);

                        // A successful high step completes the calibration, so the high reading
                        // and the gain and offset are all refreshed.
                        if (CommandStatus.Succeeded == status)
                        {
                            // The high reading is shown before the gain and offset are refreshed.
                            this.Invoke(new VoidDelegate(this.FillUnCalHigh));
                            this.Invoke(new VoidDelegate(this.FillAINCalibrate));
                        }
                        else
                            this.Invoke(new LabelColorStringDelegate(this.updateLabel), this.lblReadingUncalHigh, Color.Red, "Failed: Set High Value/Calibrate");

                    } while ((bool)this.Invoke(new TaskDoneDelegate(this.busyWait.Done), status) != true);

                    return status;
                }
            );
        }

        /// <summary>
        /// Decides Set High from both the low reading label and the high text. It runs only when
        /// the high text changes.
        /// </summary>
        private void tbHighInput_TextChanged(object sender, EventArgs e)
        {
            // Set High stays disabled while no low reading is shown.
            if( string.IsNullOrEmpty( lblReadingUncalLow.Text.Trim() ) || lblReadingUncalLow.Text.Contains( "fail" ) )
            {
                btnSetCalHigh.Enabled = false;
            }
            else
            {
                float tmp;
                // The parse rule matches the low box.
                btnSetCalHigh.Enabled = !string.IsNullOrEmpty(tbCalInputHigh.Text.Trim()) && float.TryParse(tbCalInputHigh.Text.Trim(), out tmp);
            }

            // Editing the high value drops the reading shown for the previous one.
            updateLabel(this.lblReadingUncalHigh, Color.Black, string.Empty);
        }

        /// <summary>
        /// Lets Enter in the high box start the high step.
        /// </summary>
        private void tbHighInput_KeyDown(object sender, KeyEventArgs e)
        {
            if ((Keys.None == e.Modifiers) && (Keys.Return == e.KeyCode))
            {
                // The click handler repeats the connection and parse checks.
                this.btnHighCalSet_Click(this, new EventArgs());
            }
        }
        #endregion


        #region Sensor Power
        /// <summary>
        /// Public and also called from the constructor. It reads only cached Sensor state and sends
        /// no command.
        /// </summary>
        public void FillSensorPower()
        {
            // On 3V hardware nothing here changes, and calibratePanel keeps its designer state
            // (enabled).
            if( false == ranger.HWConfigIs3V )
            {
                // Priority is external power, then an active override, then normal sensor power,
                // then off. Calibration is enabled in every state but off.
                if (chkExternalPower.Checked)
                {
                    // External power counts as on whatever the device reports, so override
                    // controls are disabled.
                    this.SensorPowerLED.BackColor = Color.LimeGreen;
                    SensorPowerStatus.Text = "ON - External Power";
                    lblSensorPowerWarning.Visible = false;
                    this.btnOverrideSensorPowerControl.Enabled = false;
                    this.btnCancelSensorPowerOverride.Enabled = false;
                    calibratePanel.Enabled = true;
                }
                else if (ranger.Sensor.SensorPowerOverrideOn)
                {
                    this.SensorPowerLED.BackColor = Color.LimeGreen;
                    // Cached remaining time as of the last sync with the device.
                    TimeSpan cacheTS = ranger.Sensor.SensorPowerOverrideTimeout;
                    // Elapsed time since the last sync, cut to whole seconds. With a cached
                    // timeout of 5:00 synced 70.6 s ago, elapsed is 70 s and the remaining time
                    // shown is 3:50.
                    TimeSpan nowTS = new System.TimeSpan(0, 0, (int)(DateTime.Now - ranger.Sensor.SensorPowerOverrideTimeoutLastSynced).TotalSeconds);
                    TimeSpan timeToTimeoutTS = cacheTS.Subtract(nowTS);
                    // SensorVoltage is shown as the text it converts to.
                    SensorPowerStatus.Text = "ON - " + ranger.Sensor.SensorVoltage + " VDC  (Override ON for " + Ranger.FormatTimeSpan(timeToTimeoutTS) + ")";
                    lblSensorPowerWarning.Visible = false;
                    // While an override is active, the same button extends it.
                    this.btnOverrideSensorPowerControl.Text = "Sensor Power Control Override: Extend by 5:00";
                    // Extend is offered only while under 55 minutes remain. At 54:59 it is
                    // enabled; at 55:00 it is not.
                    this.btnOverrideSensorPowerControl.Enabled = ( timeToTimeoutTS.TotalMinutes < 55 );
                    // Cancel is offered only while an override is active.
                    this.btnCancelSensorPowerOverride.Enabled = true;
                    calibratePanel.Enabled = true;
                }
                else if (ranger.Sensor.SensorPowerOn)
                {
                    this.SensorPowerLED.BackColor = Color.LimeGreen;
                    SensorPowerStatus.Text = "ON - " + ranger.Sensor.SensorVoltage + " VDC";
                    lblSensorPowerWarning.Visible = false;
                    this.btnOverrideSensorPowerControl.Enabled = false;
                    this.btnCancelSensorPowerOverride.Enabled = false;
                    calibratePanel.Enabled = true;

                }
                else
                {
                    // The off LED takes the plain control color.
                    this.SensorPowerLED.BackColor = SystemColors.Control;
                    SensorPowerStatus.Text = "OFF";
                    lblSensorPowerWarning.Visible = true;
                    this.btnOverrideSensorPowerControl.Text = "Sensor Power Control Override: Turn ON for 5:00";
                    this.btnOverrideSensorPowerControl.Enabled = true;
                    this.btnCancelSensorPowerOverride.Enabled = false;
                    // Without power the whole low and high calibration area is disabled.
                    calibratePanel.Enabled = false;
                }

                // The text boxes are grayed to match the panel's enabled state.
                tbCalInputLow.ForeColor = calibratePanel.Enabled ? SystemColors.WindowText : SystemColors.GrayText;
                // Same gray rule as the low box.
                tbCalInputHigh.ForeColor = calibratePanel.Enabled ? SystemColors.WindowText : SystemColors.GrayText;
            }
        }

        
        /// <summary>
        /// Runs on every change of the box. Unchecking it sends nothing to the device.
        /// </summary>
        private void chkExternalPower_CheckedChanged(object sender, EventArgs e)
        {
            // Marking the sensor as externally powered cancels an active override. The parent
            // refresh below runs at once, without waiting for that task.
            if(this.chkExternalPower.Checked && ranger.Sensor.SensorPowerOverrideOn )
                this.SetSensorPowerTask(false);

            // The refresh reflects the box at once, because FillSensorPower checks it first.
            parent.FillSensorPower();
        }


        /// <summary>
        /// Both the "Turn ON" and the "Extend" labels send SensorPowerControl(true).
        /// </summary>
        private void btnOverrideSensorPowerControl_Click(object sender, EventArgs e)
        {
            // When not connected the click does nothing.
            if (ranger.IsConnected)
                this.SetSensorPowerTask(true);
        }

        /// <summary>
        /// Ends an active override.
        /// </summary>
        private void btnCancelSensorPowerOverride_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
                this.SetSensorPowerTask(false);
        }


        /// <summary>
        /// true sends SensorPowerControl(true), used by the override button. false sends
        /// SensorPowerControl(false), used by Cancel, by external power and on close.
        /// </summary>
        private Task<CommandStatus> SetSensorPowerTask(bool on)
        {
            // Checks the connection again inside the task, because it can change between the click
            // and the task running.
            return Task.Factory.StartNew<CommandStatus>(() =>
                {
                    CommandStatus status;

                    if (ranger.IsConnected)
                    {
                        ranger.WakeAndResetConsole();

                        // The status is returned but not shown, and the parent is refreshed
                        // whether or not the command succeeded.
                        status = ranger.Sensor.SensorPowerControl(on);

                        // Runs on a pool thread, so the parent refresh goes through the parent's
                        // Invoke.
                        parent.Invoke(new VoidDelegate(parent.FillSensorPower));
                    }
                    else
                    {
                        // If the link dropped before the task ran, nothing is sent and
                        // NotConnected is returned.
                        status = CommandStatus.NotConnected;
                    }

                    // NotConnected when nothing was sent, otherwise the device's answer.
                    return status;
                }
            );
        }
        #endregion

        /// <summary>
        /// Cleans up on close: the timer goes first, then any running override is switched off.
        /// </summary>
        private void frmAINCalibrate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped before disposal so no tick reaches the parent after the form
            // closes.
            timeoutTimer.Stop();
            // After disposal the timer cannot be restarted, so the form must not be reopened from
            // this instance.
            timeoutTimer.Dispose();
            // An override still running at close is switched off here on the UI thread.
            if ((ranger.IsConnected) && ranger.Sensor.SensorPowerOverrideOn)
                ranger.Sensor.SensorPowerControl(false);
        }

        #region SUnits
        /// <summary>
        /// Both unit labels follow the checkbox. The text change resizes the auto-sized labels, and
        /// their SizeChanged handlers re-pin them.
        /// </summary>
        private void FillUnits()
        {
            lblLowInputUnits.Text = chkbxScaledUnits.Checked ? ranger.Sensor.AIN[(int)ain_id].ScaledUnits : ranger.Sensor.AIN[(int)ain_id].RawUnits;
            lblHighInputUnits.Text = chkbxScaledUnits.Checked ? ranger.Sensor.AIN[(int)ain_id].ScaledUnits : ranger.Sensor.AIN[(int)ain_id].RawUnits;
        }
        #endregion
        /// <summary>
        /// Order matters: typed values are converted first, then readings and results are redrawn,
        /// and unit labels go last. For an instant the boxes hold new-unit values next to the old
        /// labels.
        /// </summary>
        private void chkbxScaledUnits_CheckedChanged(object sender, EventArgs e)
        {
            float tmp;
            // Converts the typed value so it stays the same quantity in the new units.
            if (!string.IsNullOrEmpty(tbCalInputLow.Text.Trim()) && float.TryParse(tbCalInputLow.Text.Trim(), out tmp))
            {
                // Setting Text here raises tbLowInput_TextChanged when the text changes, which
                // clears the low reading label and re-evaluates Set Low before the reading check
                // below.
                if (chkbxScaledUnits.Checked)
                    tbCalInputLow.Text = ranger.Sensor.ScaleRawValueToScaledUnits(ain_id, tmp).ToString("0.####");
                else
                    tbCalInputLow.Text = ranger.Sensor.ScaleScaledValueToRawUnits(ain_id, tmp).ToString("0.####");
            }

            // Same conversion for the high box. Its TextChanged handler clears the high reading
            // and re-evaluates Set High.
            if (!string.IsNullOrEmpty(tbCalInputHigh.Text.Trim()) && float.TryParse(tbCalInputHigh.Text.Trim(), out tmp))
            {
                if (chkbxScaledUnits.Checked)
                    tbCalInputHigh.Text = ranger.Sensor.ScaleRawValueToScaledUnits(ain_id, tmp).ToString("0.####");
                else
                    tbCalInputHigh.Text = ranger.Sensor.ScaleScaledValueToRawUnits(ain_id, tmp).ToString("0.####");
            }

            // Reading labels hold "value units", so the first token shows whether a reading is
            // present. "1.25 mA" gives 1.25 and a refresh. Empty or "Failed: ..." text does not
            // parse and is left alone.
            if (!string.IsNullOrEmpty(lblReadingUncalLow.Text.Trim()) && float.TryParse(lblReadingUncalLow.Text.Trim().Split(' ')[0], out tmp))
            {
                // Besides redrawing, this re-enables the high box and moves focus to it.
                FillUnCalLow();
            }

            // A high reading is redrawn only if its label still holds a number followed by units.
            if (!string.IsNullOrEmpty(lblReadingUncalHigh.Text.Trim()) && float.TryParse(lblReadingUncalHigh.Text.Trim().Split(' ')[0], out tmp))
            {
                // Reads the cached high reading again in the new units.
                FillUnCalHigh();
            }

            // The gain label holds a bare number or "Unknown". Only a number triggers a refresh.
            if (!string.IsNullOrEmpty(lblGainFactorValue.Text.Trim()) && float.TryParse(lblGainFactorValue.Text.Trim(), out tmp))
            {
                // Redraws the offset in the newly selected units.
                FillAINCalibrate();
            }

            // Runs last, so the labels match the checkbox only after every value has been
            // converted.
            FillUnits();
        }

        /// <summary>
        /// Fires when FillUnits changes the text of the auto-sized label.
        /// </summary>
        private void lblLowInputUnits_SizeChanged(object sender, EventArgs e)
        {
            // The label auto-sizes with its units text, so it is re-pinned to the right edge on
            // each size change.
            lblLowInputUnits.Location = new System.Drawing.Point(tbCalInputLow.Width - lblLowInputUnits.Width - lblLowInputUnits.Margin.Right, lblLowInputUnits.Margin.Top);
        }

        private void lblHighInputUnits_SizeChanged(object sender, EventArgs e)
        {
            // Same right-edge rule as the low label, measured against the high box.
            lblHighInputUnits.Location = new System.Drawing.Point(tbCalInputHigh.Width - lblHighInputUnits.Width - lblHighInputUnits.Margin.Right, lblHighInputUnits.Margin.Top);
        }

        #region Disposal Container
        /// <summary>
        /// Container for non-control components, disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container only on an explicit dispose. The base call then disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }




        #endregion

        #region Forms Integration

        /// <summary>
        /// Creates every control, sets its look and wires its handler, then nests them into three
        /// panels placed in rows 0, 1 and 5 of a one-column table. Set Low, Set High and the high
        /// box start disabled, and scaled units start unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAINCalibrate));
            this.tbCalInputLow = new System.Windows.Forms.TextBox();
            this.btnSetCalLow = new System.Windows.Forms.Button();
            this.lblReadingUncalLow = new System.Windows.Forms.Label();
            this.lblLowInputUnits = new System.Windows.Forms.Label();
            this.lblHighInputUnits = new System.Windows.Forms.Label();
            this.lblReadingUncalHigh = new System.Windows.Forms.Label();
            this.btnSetCalHigh = new System.Windows.Forms.Button();
            this.tbCalInputHigh = new System.Windows.Forms.TextBox();
            this.chkExternalPower = new System.Windows.Forms.CheckBox();
            this.lblSensorPowerWarning = new System.Windows.Forms.Label();
            this.btnCancelSensorPowerOverride = new System.Windows.Forms.Button();
            this.btnOverrideSensorPowerControl = new System.Windows.Forms.Button();
            this.SensorPowerLED = new System.Windows.Forms.Panel();
            this.lblSensorPowerControl = new System.Windows.Forms.Label();
            this.SensorPowerStatus = new System.Windows.Forms.Label();
            this.lblCalHigh = new System.Windows.Forms.Label();
            this.lblCalLow = new System.Windows.Forms.Label();
            this.CalibrationTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.btnSetToDefaults = new System.Windows.Forms.Button();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblOffsetValue = new System.Windows.Forms.Label();
            this.lblOffset = new System.Windows.Forms.Label();
            this.lblGainFactorValue = new System.Windows.Forms.Label();
            this.lblGainFactor = new System.Windows.Forms.Label();
            this.lblCalResults = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.sensorPowerPanel = new System.Windows.Forms.Panel();
            this.chkbxScaledUnits = new System.Windows.Forms.CheckBox();
            this.calibratePanel = new System.Windows.Forms.Panel();
            this.CalibrationTableLayoutPanel.SuspendLayout();
            this.resultsPanel.SuspendLayout();
            this.sensorPowerPanel.SuspendLayout();
            this.calibratePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbCalInputLow
            // 
            this.tbCalInputLow.BackColor = System.Drawing.Color.White;
            this.tbCalInputLow.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCalInputLow.Location = new System.Drawing.Point(15, 24);
            this.tbCalInputLow.Name = "tbCalInputLow";
            this.tbCalInputLow.Size = new System.Drawing.Size(160, 23);
            this.tbCalInputLow.TabIndex = 0;
            this.tbCalInputLow.TextChanged += new System.EventHandler(this.tbLowInput_TextChanged);
            this.tbCalInputLow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLowInput_KeyDown);
            // 
            // btnSetCalLow
            // 
            this.btnSetCalLow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetCalLow.Enabled = false;
            this.btnSetCalLow.FlatAppearance.BorderSize = 0;
            this.btnSetCalLow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetCalLow.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnSetCalLow.ForeColor = System.Drawing.Color.White;
            this.btnSetCalLow.Location = new System.Drawing.Point(15, 50);
            this.btnSetCalLow.Name = "btnSetCalLow";
            this.btnSetCalLow.Size = new System.Drawing.Size(160, 23);
            this.btnSetCalLow.TabIndex = 1;
            this.btnSetCalLow.Text = "Set Low Value";
            this.btnSetCalLow.UseVisualStyleBackColor = false;
            this.btnSetCalLow.Click += new System.EventHandler(this.btnLowCalSet_Click);
            // 
            // lblReadingUncalLow
            // 
            this.lblReadingUncalLow.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReadingUncalLow.ForeColor = System.Drawing.Color.Black;
            this.lblReadingUncalLow.Location = new System.Drawing.Point(15, 76);
            this.lblReadingUncalLow.Name = "lblReadingUncalLow";
            this.lblReadingUncalLow.Size = new System.Drawing.Size(160, 15);
            this.lblReadingUncalLow.TabIndex = 59;
            this.lblReadingUncalLow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblLowInputUnits
            // 
            this.lblLowInputUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLowInputUnits.AutoSize = true;
            this.lblLowInputUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLowInputUnits.ForeColor = System.Drawing.Color.Black;
            this.lblLowInputUnits.Location = new System.Drawing.Point(171, 28);
            this.lblLowInputUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblLowInputUnits.Name = "lblLowInputUnits";
            this.lblLowInputUnits.Size = new System.Drawing.Size(0, 15);
            this.lblLowInputUnits.TabIndex = 61;
            this.lblLowInputUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblLowInputUnits.SizeChanged += new System.EventHandler(this.lblLowInputUnits_SizeChanged);
            // 
            // lblHighInputUnits
            // 
            this.lblHighInputUnits.AutoSize = true;
            this.lblHighInputUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHighInputUnits.ForeColor = System.Drawing.Color.Black;
            this.lblHighInputUnits.Location = new System.Drawing.Point(361, 28);
            this.lblHighInputUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblHighInputUnits.Name = "lblHighInputUnits";
            this.lblHighInputUnits.Size = new System.Drawing.Size(0, 15);
            this.lblHighInputUnits.TabIndex = 68;
            this.lblHighInputUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblHighInputUnits.SizeChanged += new System.EventHandler(this.lblHighInputUnits_SizeChanged);
            // 
            // lblReadingUncalHigh
            // 
            this.lblReadingUncalHigh.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReadingUncalHigh.ForeColor = System.Drawing.Color.Black;
            this.lblReadingUncalHigh.Location = new System.Drawing.Point(205, 76);
            this.lblReadingUncalHigh.Name = "lblReadingUncalHigh";
            this.lblReadingUncalHigh.Size = new System.Drawing.Size(160, 15);
            this.lblReadingUncalHigh.TabIndex = 67;
            this.lblReadingUncalHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnSetCalHigh
            // 
            this.btnSetCalHigh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetCalHigh.Enabled = false;
            this.btnSetCalHigh.FlatAppearance.BorderSize = 0;
            this.btnSetCalHigh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetCalHigh.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnSetCalHigh.ForeColor = System.Drawing.Color.White;
            this.btnSetCalHigh.Location = new System.Drawing.Point(205, 50);
            this.btnSetCalHigh.Name = "btnSetCalHigh";
            this.btnSetCalHigh.Size = new System.Drawing.Size(160, 23);
            this.btnSetCalHigh.TabIndex = 3;
            this.btnSetCalHigh.Text = "Set High Value/Calibrate";
            this.btnSetCalHigh.UseVisualStyleBackColor = false;
            this.btnSetCalHigh.Click += new System.EventHandler(this.btnHighCalSet_Click);
            // 
            // tbCalInputHigh
            // 
            this.tbCalInputHigh.BackColor = System.Drawing.Color.White;
            this.tbCalInputHigh.Enabled = false;
            this.tbCalInputHigh.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCalInputHigh.Location = new System.Drawing.Point(205, 24);
            this.tbCalInputHigh.Name = "tbCalInputHigh";
            this.tbCalInputHigh.Size = new System.Drawing.Size(160, 23);
            this.tbCalInputHigh.TabIndex = 2;
            this.tbCalInputHigh.TextChanged += new System.EventHandler(this.tbHighInput_TextChanged);
            this.tbCalInputHigh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbHighInput_KeyDown);
            // 
            // chkExternalPower
            // 
            this.chkExternalPower.AutoSize = true;
            this.chkExternalPower.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkExternalPower.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkExternalPower.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.chkExternalPower.Location = new System.Drawing.Point(190, 24);
            this.chkExternalPower.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.chkExternalPower.Name = "chkExternalPower";
            this.chkExternalPower.Size = new System.Drawing.Size(176, 19);
            this.chkExternalPower.TabIndex = 0;
            this.chkExternalPower.Text = "Sensor is powered externally";
            this.chkExternalPower.CheckedChanged += new System.EventHandler(this.chkExternalPower_CheckedChanged);
            // 
            // lblSensorPowerWarning
            // 
            this.lblSensorPowerWarning.AutoSize = true;
            this.lblSensorPowerWarning.BackColor = System.Drawing.Color.White;
            this.lblSensorPowerWarning.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorPowerWarning.ForeColor = System.Drawing.Color.Red;
            this.lblSensorPowerWarning.Location = new System.Drawing.Point(191, 6);
            this.lblSensorPowerWarning.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblSensorPowerWarning.Name = "lblSensorPowerWarning";
            this.lblSensorPowerWarning.Size = new System.Drawing.Size(159, 15);
            this.lblSensorPowerWarning.TabIndex = 142;
            this.lblSensorPowerWarning.Text = "Sensor must be powered ON";
            this.lblSensorPowerWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSensorPowerWarning.Visible = false;
            // 
            // btnCancelSensorPowerOverride
            // 
            this.btnCancelSensorPowerOverride.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnCancelSensorPowerOverride.Enabled = false;
            this.btnCancelSensorPowerOverride.FlatAppearance.BorderSize = 0;
            this.btnCancelSensorPowerOverride.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelSensorPowerOverride.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelSensorPowerOverride.ForeColor = System.Drawing.Color.White;
            this.btnCancelSensorPowerOverride.Location = new System.Drawing.Point(298, 46);
            this.btnCancelSensorPowerOverride.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancelSensorPowerOverride.Name = "btnCancelSensorPowerOverride";
            this.btnCancelSensorPowerOverride.Size = new System.Drawing.Size(67, 25);
            this.btnCancelSensorPowerOverride.TabIndex = 2;
            this.btnCancelSensorPowerOverride.Text = "Cancel";
            this.btnCancelSensorPowerOverride.UseVisualStyleBackColor = false;
            this.btnCancelSensorPowerOverride.Click += new System.EventHandler(this.btnCancelSensorPowerOverride_Click);
            // 
            // btnOverrideSensorPowerControl
            // 
            this.btnOverrideSensorPowerControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnOverrideSensorPowerControl.FlatAppearance.BorderSize = 0;
            this.btnOverrideSensorPowerControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOverrideSensorPowerControl.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOverrideSensorPowerControl.ForeColor = System.Drawing.Color.White;
            this.btnOverrideSensorPowerControl.Location = new System.Drawing.Point(15, 46);
            this.btnOverrideSensorPowerControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOverrideSensorPowerControl.Name = "btnOverrideSensorPowerControl";
            this.btnOverrideSensorPowerControl.Size = new System.Drawing.Size(281, 25);
            this.btnOverrideSensorPowerControl.TabIndex = 1;
            this.btnOverrideSensorPowerControl.Text = "Sensor Power Control Override: Turn ON for 5:00";
            this.btnOverrideSensorPowerControl.UseVisualStyleBackColor = false;
            this.btnOverrideSensorPowerControl.Click += new System.EventHandler(this.btnOverrideSensorPowerControl_Click);
            // 
            // SensorPowerLED
            // 
            this.SensorPowerLED.BackColor = System.Drawing.SystemColors.Control;
            this.SensorPowerLED.ForeColor = System.Drawing.Color.White;
            this.SensorPowerLED.Location = new System.Drawing.Point(146, 8);
            this.SensorPowerLED.Name = "SensorPowerLED";
            this.SensorPowerLED.Size = new System.Drawing.Size(12, 12);
            this.SensorPowerLED.TabIndex = 140;
            // 
            // lblSensorPowerControl
            // 
            this.lblSensorPowerControl.AutoSize = true;
            this.lblSensorPowerControl.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorPowerControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblSensorPowerControl.Location = new System.Drawing.Point(5, 4);
            this.lblSensorPowerControl.Name = "lblSensorPowerControl";
            this.lblSensorPowerControl.Size = new System.Drawing.Size(140, 17);
            this.lblSensorPowerControl.TabIndex = 141;
            this.lblSensorPowerControl.Text = "Sensor Power Control";
            // 
            // SensorPowerStatus
            // 
            this.SensorPowerStatus.AutoSize = true;
            this.SensorPowerStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SensorPowerStatus.ForeColor = System.Drawing.Color.Black;
            this.SensorPowerStatus.Location = new System.Drawing.Point(161, 7);
            this.SensorPowerStatus.Name = "SensorPowerStatus";
            this.SensorPowerStatus.Size = new System.Drawing.Size(0, 15);
            this.SensorPowerStatus.TabIndex = 143;
            // 
            // lblCalHigh
            // 
            this.lblCalHigh.AutoSize = true;
            this.lblCalHigh.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalHigh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblCalHigh.Location = new System.Drawing.Point(195, 3);
            this.lblCalHigh.Margin = new System.Windows.Forms.Padding(3);
            this.lblCalHigh.Name = "lblCalHigh";
            this.lblCalHigh.Size = new System.Drawing.Size(130, 17);
            this.lblCalHigh.TabIndex = 105;
            this.lblCalHigh.Text = "Calibrate High Value";
            // 
            // lblCalLow
            // 
            this.lblCalLow.AutoSize = true;
            this.lblCalLow.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalLow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblCalLow.Location = new System.Drawing.Point(5, 3);
            this.lblCalLow.Margin = new System.Windows.Forms.Padding(3);
            this.lblCalLow.Name = "lblCalLow";
            this.lblCalLow.Size = new System.Drawing.Size(125, 17);
            this.lblCalLow.TabIndex = 104;
            this.lblCalLow.Text = "Calibrate Low Value";
            // 
            // CalibrationTableLayoutPanel
            // 
            this.CalibrationTableLayoutPanel.AutoSize = true;
            this.CalibrationTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CalibrationTableLayoutPanel.ColumnCount = 1;
            this.CalibrationTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CalibrationTableLayoutPanel.Controls.Add(this.resultsPanel, 0, 5);
            this.CalibrationTableLayoutPanel.Controls.Add(this.sensorPowerPanel, 0, 0);
            this.CalibrationTableLayoutPanel.Controls.Add(this.calibratePanel, 0, 1);
            this.CalibrationTableLayoutPanel.Location = new System.Drawing.Point(2, 2);
            this.CalibrationTableLayoutPanel.Name = "CalibrationTableLayoutPanel";
            this.CalibrationTableLayoutPanel.RowCount = 6;
            this.CalibrationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.CalibrationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.CalibrationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.CalibrationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.CalibrationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.CalibrationTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.CalibrationTableLayoutPanel.Size = new System.Drawing.Size(385, 332);
            this.CalibrationTableLayoutPanel.TabIndex = 156;
            // 
            // resultsPanel
            // 
            this.resultsPanel.Controls.Add(this.btnSetToDefaults);
            this.resultsPanel.Controls.Add(this.lblWarning);
            this.resultsPanel.Controls.Add(this.lblOffsetValue);
            this.resultsPanel.Controls.Add(this.lblOffset);
            this.resultsPanel.Controls.Add(this.lblGainFactorValue);
            this.resultsPanel.Controls.Add(this.lblGainFactor);
            this.resultsPanel.Controls.Add(this.lblCalResults);
            this.resultsPanel.Controls.Add(this.lblStatus);
            this.resultsPanel.Location = new System.Drawing.Point(3, 216);
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.Size = new System.Drawing.Size(379, 113);
            this.resultsPanel.TabIndex = 2;
            // 
            // btnSetToDefaults
            // 
            this.btnSetToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnSetToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetToDefaults.Location = new System.Drawing.Point(205, 27);
            this.btnSetToDefaults.Name = "btnSetToDefaults";
            this.btnSetToDefaults.Size = new System.Drawing.Size(160, 23);
            this.btnSetToDefaults.TabIndex = 0;
            this.btnSetToDefaults.Text = "Set to Defaults";
            this.btnSetToDefaults.UseVisualStyleBackColor = false;
            this.btnSetToDefaults.Click += new System.EventHandler(this.btnSetToDefaults_Click);
            // 
            // lblWarning
            // 
            this.lblWarning.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.ForeColor = System.Drawing.Color.Black;
            this.lblWarning.Location = new System.Drawing.Point(3, 79);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(373, 33);
            this.lblWarning.TabIndex = 75;
            this.lblWarning.Text = "Warning: AIN must be recalibrated if Analog Mode is changed (4-20mA or 1-5V/0-15V" +
    ").";
            // 
            // lblOffsetValue
            // 
            this.lblOffsetValue.AutoSize = true;
            this.lblOffsetValue.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOffsetValue.ForeColor = System.Drawing.Color.Black;
            this.lblOffsetValue.Location = new System.Drawing.Point(91, 50);
            this.lblOffsetValue.Name = "lblOffsetValue";
            this.lblOffsetValue.Size = new System.Drawing.Size(58, 15);
            this.lblOffsetValue.TabIndex = 73;
            this.lblOffsetValue.Text = "Unknown";
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOffset.ForeColor = System.Drawing.Color.Black;
            this.lblOffset.Location = new System.Drawing.Point(18, 50);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(42, 15);
            this.lblOffset.TabIndex = 72;
            this.lblOffset.Text = "Offset:";
            // 
            // lblGainFactorValue
            // 
            this.lblGainFactorValue.AutoSize = true;
            this.lblGainFactorValue.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGainFactorValue.ForeColor = System.Drawing.Color.Black;
            this.lblGainFactorValue.Location = new System.Drawing.Point(91, 27);
            this.lblGainFactorValue.Name = "lblGainFactorValue";
            this.lblGainFactorValue.Size = new System.Drawing.Size(58, 15);
            this.lblGainFactorValue.TabIndex = 71;
            this.lblGainFactorValue.Text = "Unknown";
            // 
            // lblGainFactor
            // 
            this.lblGainFactor.AutoSize = true;
            this.lblGainFactor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGainFactor.ForeColor = System.Drawing.Color.Black;
            this.lblGainFactor.Location = new System.Drawing.Point(18, 27);
            this.lblGainFactor.Name = "lblGainFactor";
            this.lblGainFactor.Size = new System.Drawing.Size(70, 15);
            this.lblGainFactor.TabIndex = 70;
            this.lblGainFactor.Text = "Gain Factor:";
            // 
            // lblCalResults
            // 
            this.lblCalResults.AutoSize = true;
            this.lblCalResults.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalResults.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblCalResults.Location = new System.Drawing.Point(5, 4);
            this.lblCalResults.Margin = new System.Windows.Forms.Padding(3);
            this.lblCalResults.Name = "lblCalResults";
            this.lblCalResults.Size = new System.Drawing.Size(120, 17);
            this.lblCalResults.TabIndex = 106;
            this.lblCalResults.Text = "Calibration Results";
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Black;
            this.lblStatus.Location = new System.Drawing.Point(211, 50);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(145, 15);
            this.lblStatus.TabIndex = 107;
            // 
            // sensorPowerPanel
            // 
            this.sensorPowerPanel.Controls.Add(this.chkbxScaledUnits);
            this.sensorPowerPanel.Controls.Add(this.btnOverrideSensorPowerControl);
            this.sensorPowerPanel.Controls.Add(this.lblSensorPowerControl);
            this.sensorPowerPanel.Controls.Add(this.SensorPowerStatus);
            this.sensorPowerPanel.Controls.Add(this.SensorPowerLED);
            this.sensorPowerPanel.Controls.Add(this.chkExternalPower);
            this.sensorPowerPanel.Controls.Add(this.btnCancelSensorPowerOverride);
            this.sensorPowerPanel.Controls.Add(this.lblSensorPowerWarning);
            this.sensorPowerPanel.Location = new System.Drawing.Point(3, 3);
            this.sensorPowerPanel.Name = "sensorPowerPanel";
            this.sensorPowerPanel.Size = new System.Drawing.Size(379, 106);
            this.sensorPowerPanel.TabIndex = 0;
            // 
            // chkbxScaledUnits
            // 
            this.chkbxScaledUnits.AutoSize = true;
            this.chkbxScaledUnits.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkbxScaledUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkbxScaledUnits.Location = new System.Drawing.Point(256, 84);
            this.chkbxScaledUnits.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.chkbxScaledUnits.Name = "chkbxScaledUnits";
            this.chkbxScaledUnits.Size = new System.Drawing.Size(110, 19);
            this.chkbxScaledUnits.TabIndex = 3;
            this.chkbxScaledUnits.Text = "Use scaled units";
            this.chkbxScaledUnits.CheckedChanged += new System.EventHandler(this.chkbxScaledUnits_CheckedChanged);
            // 
            // calibratePanel
            // 
            this.calibratePanel.Controls.Add(this.lblCalHigh);
            this.calibratePanel.Controls.Add(this.lblReadingUncalHigh);
            this.calibratePanel.Controls.Add(this.btnSetCalHigh);
            this.calibratePanel.Controls.Add(this.lblLowInputUnits);
            this.calibratePanel.Controls.Add(this.lblCalLow);
            this.calibratePanel.Controls.Add(this.lblHighInputUnits);
            this.calibratePanel.Controls.Add(this.btnSetCalLow);
            this.calibratePanel.Controls.Add(this.lblReadingUncalLow);
            this.calibratePanel.Controls.Add(this.tbCalInputLow);
            this.calibratePanel.Controls.Add(this.tbCalInputHigh);
            this.calibratePanel.Location = new System.Drawing.Point(3, 115);
            this.calibratePanel.Name = "calibratePanel";
            this.calibratePanel.Size = new System.Drawing.Size(379, 95);
            this.calibratePanel.TabIndex = 1;
            // 
            // frmAINCalibrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(388, 336);
            this.Controls.Add(this.CalibrationTableLayoutPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAINCalibrate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibrate AIN";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAINCalibrate_FormClosing);
            this.CalibrationTableLayoutPanel.ResumeLayout(false);
            this.resultsPanel.ResumeLayout(false);
            this.resultsPanel.PerformLayout();
            this.sensorPowerPanel.ResumeLayout(false);
            this.sensorPowerPanel.PerformLayout();
            this.calibratePanel.ResumeLayout(false);
            this.calibratePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Assigned in InitializeComponent. The handlers read them only after the constructor has
        /// run.
        /// </summary>
        private TextBox tbCalInputLow;
        private Button btnSetCalLow;
        private Label lblReadingUncalLow;
        private Label lblLowInputUnits;
        private Label lblHighInputUnits;
        private Label lblReadingUncalHigh;
        private Button btnSetCalHigh;
        private TextBox tbCalInputHigh;
        private CheckBox chkExternalPower;
        /// <summary>
        /// Shown by FillSensorPower only in the off state.
        /// </summary>
        protected internal Label lblSensorPowerWarning;
        private Button btnCancelSensorPowerOverride;
        private Button btnOverrideSensorPowerControl;
        private Panel SensorPowerLED;
        private Label lblSensorPowerControl;
        private Label SensorPowerStatus;
        protected internal Label lblCalLow;
        protected internal Label lblCalHigh;
        private TableLayoutPanel CalibrationTableLayoutPanel;
        private Panel sensorPowerPanel;
        /// <summary>
        /// Enabled state set by FillSensorPower from the power state. It gates both calibration
        /// steps.
        /// </summary>
        private Panel calibratePanel;
        private Panel resultsPanel;
        private Button btnSetToDefaults;
        private Label lblWarning;
        private Label lblOffsetValue;
        private Label lblOffset;
        private Label lblGainFactorValue;
        private Label lblGainFactor;
        protected internal Label lblCalResults;
        /// <summary>
        /// Red when a reset or the gain check fails, otherwise cleared.
        /// </summary>
        private Label lblStatus;
        /// <summary>
        /// Its Checked state picks raw or scaled units for every value the form shows or sends.
        /// </summary>
        private CheckBox chkbxScaledUnits;

    }
}
