/*
 * Handles the pressure and HART tabs of the main form. Each pressure edit handler colors its
 * control yellow when the value differs from the device's analog input 0, red when the text will
 * not parse as a number, and white otherwise; btnApplyPressure_refresh then enables Apply only
 * while the device is connected and some control is yellow. That yellow back color is the shared
 * state linking editing to applying. Apply, Refresh and Set Defaults each create the busy-wait
 * dialog, start ApplyRefreshPressureTask on a background thread and show the dialog modally. The
 * task writes the yellow settings, or every factory default, then re-reads the sensor and refills
 * the tabs through Invoke. The HART region clears or fills its controls from the sensor, digital
 * input index 2, the edge-node flow flag and the HART settings, calling each change handler
 * directly after setting a value.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;


namespace rucksack
{
    public partial class frmMain : Form
    {
        #region Pressure
        /// <summary>
        /// When connected, the box turns yellow if it is empty or parses to a value other than
        /// AIN[0].SpecificGravity, red if the text does not parse, and white if it matches. For
        /// example, with the device at 1.0, "1.03" gives yellow, "1.0" gives white and "abc" gives
        /// red. Offline, only the parse check applies.
        /// </summary>
        private void tbPressureSpecificGravity_TextChanged(Object sender, EventArgs e)
        {
            // If we're connected to a Ranger....
            if (!offlineMode)
            {
                float tmp;
                // Change the box color to yellow
                // if the value doesn't match the current ranger value
                if (String.IsNullOrEmpty(tbPressureSpecificGravity.Text.Trim()) ||
                    ((float.TryParse(tbPressureSpecificGravity.Text.Trim(), out tmp)) &&
                    (ranger.Sensor.AIN[0].SpecificGravity != tmp)))
                {
                    tbPressureSpecificGravity.BackColor = Color.Yellow;
                }
                else
                {
                    // Only two cases reach this branch: text that does not parse, which turns red,
                    // and a value equal to the device's, which turns white.
                    if (String.IsNullOrEmpty(tbPressureSpecificGravity.Text.Trim()))
                        tbPressureSpecificGravity.BackColor = Color.White;
                    else
                    {
                        if (!float.TryParse(tbPressureSpecificGravity.Text.Trim(), out tmp))
                            tbPressureSpecificGravity.BackColor = Color.Red;
                        else
                            tbPressureSpecificGravity.BackColor = Color.White;
                    }
                }
            }
            else
            {
                // Offline there is no device value to compare with, so only a parse failure is
                // flagged and a valid or empty entry stays white.
                if (String.IsNullOrEmpty(tbPressureSpecificGravity.Text.Trim()))
                    tbPressureSpecificGravity.BackColor = Color.White;
                else
                {
                    float tmp;
                    if (!float.TryParse(tbPressureSpecificGravity.Text.Trim(), out tmp))
                        tbPressureSpecificGravity.BackColor = Color.Red;
                    else
                        tbPressureSpecificGravity.BackColor = Color.White;
                }
            }
            // Recomputed after every recolor, because the Apply button's enabled state comes only
            // from the connection and these back colors.
            btnApplyPressure_refresh();
        }

        /// <summary>
        /// Compares the selected text with the device's SampleIntervalString as strings, not as
        /// parsed numbers. An empty selection or offline mode leaves the box white.
        /// </summary>
        private void cbPressureSampleInterval_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (!offlineMode && !String.IsNullOrEmpty(cbPressureSampleInterval.Text) && cbPressureSampleInterval.Text != ranger.Sensor.SampleIntervalString)
            {
                cbPressureSampleInterval.BackColor = Color.Yellow;
            }
            else cbPressureSampleInterval.BackColor = Color.White;
            btnApplyPressure_refresh();

            FillPowerConsumption();
        }

        /// <summary>
        /// The caption and font show the state in words, bold "Enabled" or regular "Disabled". This
        /// is separate from the back color, which turns yellow only when connected and different
        /// from AIN[0].AlarmLowEnabled.
        /// </summary>
        private void cbPressureLowAlarmEnabled_CheckedChanged(Object sender, EventArgs e)
        {
            if (cbPressureLowAlarmEnabled.Checked)
            {
                cbPressureLowAlarmEnabled.Text = "Enabled";
                cbPressureLowAlarmEnabled.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            }
            else
            {
                cbPressureLowAlarmEnabled.Text = "Disabled";
                cbPressureLowAlarmEnabled.Font = new Font("Segoe UI", 9, FontStyle.Regular);
            }
            // If we're connected to a Ranger....
            if (!offlineMode)
            {
                // Change the box color to yellow
                // if the value doesn't match the current ranger value
                if (ranger.Sensor.AIN[0].AlarmLowEnabled != cbPressureLowAlarmEnabled.Checked)
                {
                    cbPressureLowAlarmEnabled.BackColor = Color.Yellow;
                }
                else cbPressureLowAlarmEnabled.BackColor = Color.White;
            }
            else cbPressureLowAlarmEnabled.BackColor = Color.White;
            btnApplyPressure_refresh();
        }

        /// <summary>
        /// Follows the same coloring rules as specific gravity, compared against
        /// AIN[0].AlarmLowThreshold. An empty box counts as changed while connected and turns
        /// yellow.
        /// </summary>
        private void tbPressureLowAlarmThreshold_TextChanged(Object sender, EventArgs e)
        {
            // If we're connected to a Ranger....
            if (!offlineMode)
            {
                float tmp;
                // Change the box color to yellow
                // if the value doesn't match the current ranger value
                if (String.IsNullOrEmpty(tbPressureLowAlarmThreshold.Text.Trim()) ||
                    ((float.TryParse(tbPressureLowAlarmThreshold.Text.Trim(), out tmp)) &&
                    (ranger.Sensor.AIN[0].AlarmLowThreshold != tmp)))
                {
                    tbPressureLowAlarmThreshold.BackColor = Color.Yellow;
                }
                else
                {
                    // Reached only for unparseable text, which turns red, or for a value equal to
                    // the device threshold, which turns white.
                    if (String.IsNullOrEmpty(tbPressureLowAlarmThreshold.Text.Trim()))
                        tbPressureLowAlarmThreshold.BackColor = Color.White;
                    else
                    {
                        if (!float.TryParse(tbPressureLowAlarmThreshold.Text.Trim(), out tmp))
                            tbPressureLowAlarmThreshold.BackColor = Color.Red;
                        else
                            tbPressureLowAlarmThreshold.BackColor = Color.White;
                    }
                }
            }
            else
            {
                // Offline, only the parse result decides the color.
                if (String.IsNullOrEmpty(tbPressureLowAlarmThreshold.Text.Trim()))
                    tbPressureLowAlarmThreshold.BackColor = Color.White;
                else
                {
                    float tmp;
                    if (!float.TryParse(tbPressureLowAlarmThreshold.Text.Trim(), out tmp))
                        tbPressureLowAlarmThreshold.BackColor = Color.Red;
                    else
                        tbPressureLowAlarmThreshold.BackColor = Color.White;
                }
            }
            btnApplyPressure_refresh();
        }

        /// <summary>
        /// Mirrors the low-alarm handler for the high alarm, comparing against
        /// AIN[0].AlarmHighEnabled.
        /// </summary>
        private void cbPressureHighAlarmEnabled_CheckedChanged(Object sender, EventArgs e)
        {
            if (cbPressureHighAlarmEnabled.Checked)
            {
                cbPressureHighAlarmEnabled.Text = "Enabled";
                cbPressureHighAlarmEnabled.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            }
            else
            {
                cbPressureHighAlarmEnabled.Text = "Disabled";
                cbPressureHighAlarmEnabled.Font = new Font("Segoe UI", 9, FontStyle.Regular);
            }
            // If we're connected to a Ranger....
            if (!offlineMode)
            {
                // Change the box color to yellow
                // if the value doesn't match the current ranger value
                if (ranger.Sensor.AIN[0].AlarmHighEnabled != cbPressureHighAlarmEnabled.Checked)
                {
                    cbPressureHighAlarmEnabled.BackColor = Color.Yellow;
                }
                else cbPressureHighAlarmEnabled.BackColor = Color.White;
            }
            else cbPressureHighAlarmEnabled.BackColor = Color.White;
            btnApplyPressure_refresh();
        }

        /// <summary>
        /// Compared against AIN[0].AlarmHighThreshold. For example, with the device at 80, "85"
        /// gives yellow, "80" gives white and "8x" gives red.
        /// </summary>
        private void tbPressureHighAlarmThreshold_TextChanged(Object sender, EventArgs e)
        {
            // If we're connected to a Ranger....
            if (!offlineMode)
            {
                float tmp;
                // Change the box color to yellow
                // if the value doesn't match the current ranger value
                if (String.IsNullOrEmpty(tbPressureHighAlarmThreshold.Text.Trim()) ||
                    ((float.TryParse(tbPressureHighAlarmThreshold.Text.Trim(), out tmp)) &&
                    (ranger.Sensor.AIN[0].AlarmHighThreshold != tmp)))
                {
                    tbPressureHighAlarmThreshold.BackColor = Color.Yellow;
                }
                else
                {
                    if (String.IsNullOrEmpty(tbPressureHighAlarmThreshold.Text.Trim()))
                        tbPressureHighAlarmThreshold.BackColor = Color.White;
                    else
                    {
                        if (!float.TryParse(tbPressureHighAlarmThreshold.Text.Trim(), out tmp))
                            tbPressureHighAlarmThreshold.BackColor = Color.Red;
                        else
                            tbPressureHighAlarmThreshold.BackColor = Color.White;
                    }
                }
            }
            else
            {
                // Offline, an empty box is white and only a parse failure turns it red.
                if (String.IsNullOrEmpty(tbPressureHighAlarmThreshold.Text.Trim()))
                    tbPressureHighAlarmThreshold.BackColor = Color.White;
                else
                {
                    float tmp;
                    if (!float.TryParse(tbPressureHighAlarmThreshold.Text.Trim(), out tmp))
                        tbPressureHighAlarmThreshold.BackColor = Color.Red;
                    else
                        tbPressureHighAlarmThreshold.BackColor = Color.White;
                }
            }
            btnApplyPressure_refresh();
        }

        /// <summary>
        /// Apply is enabled only while the device is connected and at least one of these eleven
        /// controls is yellow; red controls alone never enable it. These are the same eleven
        /// controls ApplyRefreshPressureTask tests for yellow. A control added to one list but not
        /// the other would either enable Apply without being sent, or be sent without enabling
        /// Apply.
        /// </summary>
        private void btnApplyPressure_refresh()
        {
            btnApplyPressure.Enabled = ranger.IsConnected &&
                ((cbPressureUnits.BackColor == Color.Yellow) ||
                (tbPressureScaleLow.BackColor == Color.Yellow) ||
                (tbPressureScaleHigh.BackColor == Color.Yellow) ||
                (tbPressureScaleUnits.BackColor == Color.Yellow) ||
                (tbPressureScaleAdjustment.BackColor == Color.Yellow) ||
                (tbPressureSpecificGravity.BackColor == Color.Yellow) ||
                (cbPressureSampleInterval.BackColor == Color.Yellow) ||
                (cbPressureLowAlarmEnabled.BackColor == Color.Yellow) ||
                (tbPressureLowAlarmThreshold.BackColor == Color.Yellow) ||
                (cbPressureHighAlarmEnabled.BackColor == Color.Yellow) ||
                (tbPressureHighAlarmThreshold.BackColor == Color.Yellow));
        }

        /// <summary>
        /// Passes apply=false, so the task only wakes the device and re-reads its settings without
        /// writing anything.
        /// </summary>
        private void btnRefreshPressure_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                // The busy-wait dialog must exist before the task starts, because the task calls
                // its methods right away. The task's Invoke calls are serviced by the message loop
                // of the modal ShowDialog that follows.
                busyWait = new frmBusyWait(ranger);
                ApplyRefreshPressureTask(false, false);
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks for confirmation first, with No as the default button. Only on Yes does it run the
        /// task with apply and setDefaults both true, which resets every listed setting rather than
        /// only the yellow ones.
        /// </summary>
        private void btnSetPressureToDefaults_Click(Object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                // The listed settings match, in order, the factory-default steps that
                // ApplyRefreshPressureTask runs when setDefaults is true.
                frmDialog dlg = new frmDialog("Are you sure you want to set factory defaults?" +
                    "\n\nThe following settings will be restored to their factory default values:\n\n" +
                    "  -Pressure Scale Units\n" +
                    "  -Scale Low Value\n" +
                    "  -Scale High Value\n" +
                    "  -Scale Units\n" +
                    "  -Scale Adjustment\n" +
                    "  -Specific Gravity\n" +
                    "  -Zero Offset\n" +
                    "  -Sensor Sample Interval\n" +
                    "  -Low Alarm Enabled\n" +
                    "  -Low Alarm Threshold\n" +
                    "  -High Alarm Enabled\n" +
                    "  -High Alarm Threshold",
                        "Set Factory Defaults?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (System.Windows.Forms.DialogResult.Yes == dlg.ShowDialog(this))
                {
                    busyWait = new frmBusyWait(ranger);
                    ApplyRefreshPressureTask(true, true);
                    busyWait.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Passes apply=true and setDefaults=false, so only controls currently colored yellow are
        /// written before the re-read.
        /// </summary>
        private void btnApplyPressure_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                busyWait = new frmBusyWait(ranger);
                ApplyRefreshPressureTask(true, false);
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so control reads and busy-wait or tab updates go through
        /// Invoke. Each pass wakes the device, writes settings in a fixed order when apply is true,
        /// then refreshes the sensor. A failed write runs continue, which in a do-while jumps to
        /// the loop condition and skips later writes and the refresh. busyWait.Done gets the last
        /// status, and the whole pass repeats from the wake-up while Done returns false.
        /// setDefaults has no effect unless apply is true.
        /// </summary>
        public System.Threading.Tasks.Task<SFCore.CommandStatus> ApplyRefreshPressureTask(bool apply, bool setDefaults)
        {
            return System.Threading.Tasks.Task<SFCore.CommandStatus>.Factory.StartNew(() =>
            {
                CommandStatus status = CommandStatus.Succeeded;
                do
                {
                    Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
                    // Every pass, a repeated one included, wakes the device before any command is
                    // sent.
                    ranger.WakeAndResetConsole();
                    if (apply)
                    {
                        // The units text is read once, up front, because the scale low and high
                        // steps below send their values only when the units are "Custom".
                        string units = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbPressureUnits);
                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Pressure Scale Units to Factory Default");
                            status = ranger.Sensor.SetPressureUnitsFactoryDefault();
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else
                        {
                            // If the value has changed....
                            if (cbPressureUnits.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Pressure Scale Units");
                                status = ranger.Sensor.SetPressureUnits(units);
                                if (status != CommandStatus.Succeeded) continue;
                            }
                        }

                        // Apply the Scale.Low, Scale.High, and Scale.Units for sensor channel 1 i.e. "0"

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Scale Low Value to Factory Default");
                            status = ranger.Sensor.SetAINScaleLowFactoryDefault(0);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else
                        {
                            // A yellow scale low is sent only when "Custom" units are selected;
                            // with other units the edit is skipped and no error is reported.
                            // TryParse assigns 0 to scale_low when the text does not parse.
                            if ((tbPressureScaleLow.BackColor == Color.Yellow) && (units == "Custom"))
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Scale Low Value");
                                float scale_low;
                                float.TryParse(((string)Invoke(new TextBoxDelegate(getTextBoxText), tbPressureScaleLow)).Trim(), out scale_low);
                                status = ranger.Sensor.SetAINScaleLow(0, scale_low);
                                if (status != CommandStatus.Succeeded) continue;
                            }
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Scale High Value to Factory Default");
                            status = ranger.Sensor.SetAINScaleHighFactoryDefault(0);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else
                        {
                            // The same rule as the low value applies: the value is sent only with
                            // "Custom" units.
                            if ((tbPressureScaleHigh.BackColor == Color.Yellow) && (units == "Custom"))
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Scale High Value");
                                float scale_high;
                                float.TryParse(((string)Invoke(new TextBoxDelegate(getTextBoxText), tbPressureScaleHigh)).Trim(), out scale_high);
                                status = ranger.Sensor.SetAINScaleHigh(0, scale_high);
                                if (status != CommandStatus.Succeeded) continue;
                            }
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Scale Units to Factory Default");
                            status = ranger.Sensor.SetAINScaleUnitsFactoryDefault(0);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else
                        {
                            // Scale units are sent as trimmed text, with no parsing and whatever
                            // pressure units are selected.
                            if (tbPressureScaleUnits.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Scale Units");
                                string scaleUnits = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbPressureScaleUnits);
                                status = ranger.Sensor.SetAINScaleUnits(0, scaleUnits.Trim());
                                if (status != CommandStatus.Succeeded) continue;
                            }
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Scale Adjustment to Factory Default");
                            status = ranger.Sensor.SetAINScaleAdjustFactoryDefault(0);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else
                        {
                            // Unlike scale low and high, the adjustment is sent whatever units are
                            // selected.
                            if (tbPressureScaleAdjustment.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Scale Adjustment +/-");
                                float scale_adjust;
                                float.TryParse(((string)Invoke(new TextBoxDelegate(getTextBoxText), tbPressureScaleAdjustment)).Trim(), out scale_adjust);
                                status = ranger.Sensor.SetAINScaleAdjust(0, scale_adjust);
                                if (status != CommandStatus.Succeeded) continue;
                            }
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Specific Gravity to Factory Default");
                            status = ranger.Sensor.SetAINSpecificGravityFactoryDefault(0);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else
                        {
                            if (tbPressureSpecificGravity.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Specific Gravity");
                                string specificGravity = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbPressureSpecificGravity);

                                // An empty or unparseable entry sends 1.0 instead. Because an
                                // empty box is yellow while connected, clearing it and pressing
                                // Apply writes 1.0.
                                float sg = 1.0f; // Default Specific Gravity for water
                                if (!float.TryParse(specificGravity.Trim(), out sg))
                                    sg = 1.0f;
                                status = ranger.Sensor.SetAINSpecificGravity(0, sg);
                                if (status != CommandStatus.Succeeded) continue;
                            }
                        }

                        // The zero offset is touched only in the defaults path, since no yellow
                        // control maps to it.
                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Pressure Zero Offset to Factory Default");
                            status = ranger.Sensor.ResetAINZeroValue(0);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sample Interval to Factory Default");
                            status = ranger.Sensor.SetSampleIntervalFactoryDefault();
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else
                        {
                            // The interval is sent as the combo box text, the same string form
                            // that is compared with SampleIntervalString when coloring.
                            if (cbPressureSampleInterval.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sample Interval");
                                string sampleInterval = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbPressureSampleInterval);
                                status = ranger.Sensor.SetSampleInterval(sampleInterval);
                                if (status != CommandStatus.Succeeded) continue;
                            }
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Low Alarm to Factory Default");
                            status = ranger.Sensor.SetAINAlarmLowFactoryDefault(0);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else
                        {
                            // For each alarm, the enable flag and the threshold are separate
                            // steps, so either, both or neither may be sent. A failed enable skips
                            // the threshold and everything after it.
                            if (cbPressureLowAlarmEnabled.BackColor == Color.Yellow)
                            {
                                // The check state is read through Invoke before the message, so
                                // the busy dialog can say whether the alarm is being enabled or
                                // disabled.
                                bool enable = (bool)Invoke(new CheckBoxDelegate(getCheckBoxState), cbPressureLowAlarmEnabled);
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Low Alarm " + (enable == true ? "Enabled" : "Disabled"));
                                status = ranger.Sensor.SetAINAlarmLowEnable(0, enable);
                                if (status != CommandStatus.Succeeded) continue;
                            }
                            if (tbPressureLowAlarmThreshold.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Low Alarm Threshold");
                                string lowAlarmThreshold = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbPressureLowAlarmThreshold);
                                float lat;
                                // TryParse assigns 0 to lat when the text does not parse, and that
                                // value is what gets sent.
                                float.TryParse(lowAlarmThreshold.Trim(), out lat);
                                status = ranger.Sensor.SetAINAlarmLowThreshold(0, lat);
                                if (status != CommandStatus.Succeeded) continue;
                            }
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting High Alarm to Factory Default");
                            status = ranger.Sensor.SetAINAlarmHighFactoryDefault(0);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else
                        {
                            if (cbPressureHighAlarmEnabled.BackColor == Color.Yellow)
                            {
                                bool enable = (bool)Invoke(new CheckBoxDelegate(getCheckBoxState), cbPressureHighAlarmEnabled);
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting High Alarm " + (enable == true ? "Enabled" : "Disabled"));
                                status = ranger.Sensor.SetAINAlarmHighEnable(0, enable);
                                if (status != CommandStatus.Succeeded) continue;
                            }
                            if (tbPressureHighAlarmThreshold.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting High Alarm Threshold");
                                string highAlarmThreshold = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbPressureHighAlarmThreshold);
                                float hat;
                                // As with the low threshold, hat is 0 when the text does not
                                // parse.
                                float.TryParse(highAlarmThreshold.Trim(), out hat);
                                status = ranger.Sensor.SetAINAlarmHighThreshold(0, hat);
                                if (status != CommandStatus.Succeeded) continue;
                            }
                        }
                    }

                    // On Apply or Set Defaults this is reached only after every attempted write
                    // succeeded; on Refresh it is the whole pass.
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Pressure Settings");
                    status = ranger.Sensor.Refresh();
                    // The tabs are refilled only after a successful read. After a failed read the
                    // fill methods are not called, and the status goes on to busyWait.Done.
                    if (status == CommandStatus.Succeeded)
                    {
                        Invoke(new VoidDelegate(FillRangerTabSettings));
                        Invoke(new VoidDelegate(FillPressureTab));
                    }
                } while ((bool)Invoke(new TaskDoneDelegate(busyWait.Done), status) == false);
                return status;
            });
        }

        /// <summary>
        /// Zeroing and calibration open their own modal dialogs for analog input 0 and do not go
        /// through ApplyRefreshPressureTask or the busy-wait dialog.
        /// </summary>
        private void btnZeroPressureSensor_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                ainZeroing = new frmAINZeroing(ranger, this, 0);
                ainZeroing.ShowDialog(this);
            }
        }

        private void btnCalibrateSensor_Click(object sender, EventArgs e)
        {

            if (ranger.IsConnected)
            {
                ainCalibrate = new frmAINCalibrate(ranger, this, 0);
                ainCalibrate.ShowDialog(this);
            }

        }

        /// <summary>
        /// Starts a sample without a busy dialog. The returned task is neither awaited nor
        /// inspected, so the click returns at once and its status is not used here.
        /// </summary>
        private void btnSamplePressure_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
                SensorStartSampleTask();
        }

        /// <summary>
        /// Wakes the device and starts a sample on a background thread; the task's result is the
        /// StartSample status.
        /// </summary>
        private System.Threading.Tasks.Task<SFCore.CommandStatus> SensorStartSampleTask()
        {
            return System.Threading.Tasks.Task<SFCore.CommandStatus>.Factory.StartNew(() =>
            {
                ranger.WakeAndResetConsole();
                return ranger.Sensor.StartSample();
            });
        }
        #endregion

        #region HART
        /// <summary>
        /// Called by ClearHARTTab. FillHARTTabStatistics overwrites these placeholders, but only
        /// when online.
        /// </summary>
        public void ClearHARTTabStatistics()
        {
            DIN3HARTCount.Text = "--";
            DIN3HARTFrequency.Text = "--";
        }

        /// <summary>
        /// Shows digital input index 2's cycle count and its instantaneous frequency to one decimal
        /// place; for example, 12.34 shows as "12.3 Hz". Offline, the labels keep their previous
        /// text, such as the "--" placeholders.
        /// </summary>
        public void FillHARTTabStatistics()
        {
            if (!offlineMode)
            {
                DIN3HARTCount.Text = ranger.Sensor.DIN[2].Count.ToString() + " cycles";
                DIN3HARTFrequency.Text = ranger.Sensor.DIN[2].InstantaneousFrequency.ToString("0.0") + " Hz";
            }
        }

        /// <summary>
        /// Returns every HART control to a blank, white state. Check boxes are left indeterminate,
        /// which tells them apart from a device-reported unchecked value. Enabled and Visible
        /// states are not changed, and the voltage combo box keeps its items with no selection.
        /// </summary>
        private void ClearHARTTab()
        {
            ClearHARTTabStatistics();

            cbHARTSensorVoltage.SelectedIndex = -1;
            cbHARTSensorVoltage.BackColor = Color.White;

            tbHARTSensorOnTime.Text = String.Empty;
            tbHARTSensorOnTime.BackColor = Color.White;

            cbHARTSensorAlwaysOn.Checked = false;
            cbHARTSensorAlwaysOn.BackColor = Color.White;

            cbDIN3HARTReportOnChange.Checked = false;
            cbDIN3HARTReportOnChange.CheckState = CheckState.Indeterminate;
            cbDIN3HARTReportOnChange.BackColor = Color.White;

            tbDIN3HARTDebounceDelay.Text = String.Empty;
            tbDIN3HARTDebounceDelay.BackColor = Color.White;

            cbHART0.Checked = false;
            cbHART0.CheckState = CheckState.Indeterminate;
            cbHART0.BackColor = Color.White;

            cbHART1.Checked = false;
            cbHART1.CheckState = CheckState.Indeterminate;
            cbHART1.BackColor = Color.White;

            cbHART2.Checked = false;
            cbHART2.CheckState = CheckState.Indeterminate;
            cbHART2.BackColor = Color.White;

            cbHART3.Checked = false;
            cbHART3.CheckState = CheckState.Indeterminate;
            cbHART3.BackColor = Color.White;

            cbHART4.Checked = false;
            cbHART4.CheckState = CheckState.Indeterminate;
            cbHART4.BackColor = Color.White;

            cbHART5.Checked = false;
            cbHART5.CheckState = CheckState.Indeterminate;
            cbHART5.BackColor = Color.White;

            cbHART6.Checked = false;
            cbHART6.CheckState = CheckState.Indeterminate;
            cbHART6.BackColor = Color.White;

            cbHART7.Checked = false;
            cbHART7.CheckState = CheckState.Indeterminate;
            cbHART7.BackColor = Color.White;

            cbHART8.Checked = false;
            cbHART8.CheckState = CheckState.Indeterminate;
            cbHART8.BackColor = Color.White;

            cbHART9.Checked = false;
            cbHART9.CheckState = CheckState.Indeterminate;
            cbHART9.BackColor = Color.White;

            cbHART10.Checked = false;
            cbHART10.CheckState = CheckState.Indeterminate;
            cbHART10.BackColor = Color.White;

            cbHART11.Checked = false;
            cbHART11.CheckState = CheckState.Indeterminate;
            cbHART11.BackColor = Color.White;

            cbHART12.Checked = false;
            cbHART12.CheckState = CheckState.Indeterminate;
            cbHART12.BackColor = Color.White;

            cbHART13.Checked = false;
            cbHART13.CheckState = CheckState.Indeterminate;
            cbHART13.BackColor = Color.White;

            cbHART14.Checked = false;
            cbHART14.CheckState = CheckState.Indeterminate;
            cbHART14.BackColor = Color.White;

            cbHART15.Checked = false;
            cbHART15.CheckState = CheckState.Indeterminate;
            cbHART15.BackColor = Color.White;

            cbHARTMultimasterSupport.Checked = false;
            cbHARTMultimasterSupport.CheckState = CheckState.Indeterminate;
            cbHARTMultimasterSupport.BackColor = Color.White;
        }

        /// <summary>
        /// Does nothing offline. Each control is set from the device and its change handler is then
        /// called directly, because assigning a value equal to the current one raises no change
        /// event and the handler must still run.
        /// </summary>
        private void FillHARTTab()
        {
            if (!offlineMode)
            {
                // BeginUpdate and EndUpdate suppress redrawing while the data source is replaced
                // and the selection is set.
                cbHARTSensorVoltage.BeginUpdate();
                // 3 V hardware offers only "3.3 VDC". Otherwise the list holds 13 and 18 VDC and
                // SensorVoltage picks one: 18 selects "18 VDC", and any value other than 13 or 18
                // leaves nothing selected.
                if (ranger.HWConfigIs3V)
                {
                    cbHARTSensorVoltage.DataSource = new string[] { "3.3 VDC" };
                    cbHARTSensorVoltage.Text = "3.3 VDC";
                }
                else
                {
                    cbHARTSensorVoltage.DataSource = new string[] { "13 VDC (default)", "18 VDC" };
                    switch (ranger.Sensor.SensorVoltage)
                    {
                        case 13:
                            cbHARTSensorVoltage.Text = "13 VDC (default)";
                            break;
                        case 18:
                            cbHARTSensorVoltage.Text = "18 VDC";
                            break;
                        default:
                            cbHARTSensorVoltage.SelectedIndex = -1;
                            break;
                    }
                }
                cbHARTSensorVoltage.EndUpdate();
                cbHARTSensorVoltage_Changed(this, new EventArgs());
                // Always-on counts only on hardware that is not 3 V; the on-time box is then
                // blanked and disabled. On 3 V hardware the on-time is shown but disabled, and the
                // always-on box is unchecked even if the device reports always-on.
                if (ranger.Sensor.SensorAlwaysOn && !ranger.HWConfigIs3V)
                {
                    tbHARTSensorOnTime.Enabled = false;
                    tbHARTSensorOnTime.Text = "";
                    tbHARTSensorOnTime_TextChanged(this, new EventArgs());
                    cbHARTSensorAlwaysOn.Checked = true;
                    cbHARTSensorAlwaysOn_CheckedChanged(this, new EventArgs());
                }
                else
                {
                    tbHARTSensorOnTime.Enabled = !ranger.HWConfigIs3V;
                    // SensorOnTime_ms is shown in seconds with up to three decimals, using decimal
                    // arithmetic: 1500 ms gives "1.5", 250 gives "0.25" and 2000 gives "2".
                    tbHARTSensorOnTime.Text = ((decimal)ranger.Sensor.SensorOnTime_ms / (decimal)1000).ToString("0.###");
                    tbHARTSensorOnTime_TextChanged(this, new EventArgs());
                    cbHARTSensorAlwaysOn.Checked = false;
                    cbHARTSensorAlwaysOn_CheckedChanged(this, new EventArgs());
                }
                // When digital input index 2 is used for flow on the edge node, report-on-change
                // is forced unchecked, white and disabled, and DIN[2].ReportOnChange is not shown.
                // Otherwise the box mirrors that flag.
                if (!ranger.EdgeNode.DIN3FlowEnabled)
                {
                    cbDIN3HARTReportOnChange.Checked = ranger.Sensor.DIN[2].ReportOnChange;
                    // CheckState is set explicitly because Checked reads true for an indeterminate
                    // box. Assigning true to a box left indeterminate by ClearHARTTab would
                    // otherwise leave it indeterminate.
                    cbDIN3HARTReportOnChange.CheckState = (cbDIN3HARTReportOnChange.Checked ? CheckState.Checked : CheckState.Unchecked);
                    cbDIN3HARTReportOnChange_CheckedChanged(this, new EventArgs());
                    cbDIN3HARTReportOnChange.Enabled = true;
                }
                else
                {
                    cbDIN3HARTReportOnChange.Checked = false;
                    cbDIN3HARTReportOnChange.CheckState = CheckState.Unchecked;
                    cbDIN3HARTReportOnChange.BackColor = Color.White;
                    cbDIN3HARTReportOnChange.Enabled = false;
                }
                // The debounce delay stays editable unless flow is enabled and the sensor lacks
                // flow-debounce support. Only in that case is it blanked, whitened and disabled.
                if (!ranger.EdgeNode.DIN3FlowEnabled || ranger.Sensor.SupportsDINFlowDebounce)
                {
                    tbDIN3HARTDebounceDelay.Text = ranger.Sensor.DIN[2].DebounceDelay_msec.ToString();
                    tbDIN3HARTDebounceDelay_TextChanged(this, new EventArgs());
                    tbDIN3HARTDebounceDelay.Enabled = true;
                }
                else
                {
                    tbDIN3HARTDebounceDelay.Text = "";
                    tbDIN3HARTDebounceDelay.BackColor = Color.White;
                    tbDIN3HARTDebounceDelay.Enabled = false;
                }
                // The set and reset count buttons are hidden while digital input index 2 is used
                // for flow.
                btnSetDIN3HARTCount.Visible = !ranger.EdgeNode.DIN3FlowEnabled;
                btnResetDIN3HARTCount.Visible = !ranger.EdgeNode.DIN3FlowEnabled;

                FillHARTTabDeviceCheckboxes();
                // The box is enabled only when the device supports multimaster, and checked only
                // when it is both supported and turned on. An unsupported device therefore shows a
                // disabled, unchecked box even if MultimasterSupport is true.
                cbHARTMultimasterSupport.Enabled = ranger.HART.SupportsMultimaster;
                cbHARTMultimasterSupport.Checked = ranger.HART.MultimasterSupport && ranger.HART.SupportsMultimaster;
                // Makes the state definite for the same reason as the report-on-change box: a box
                // left indeterminate by ClearHARTTab would not change when assigned Checked =
                // true.
                cbHARTMultimasterSupport.CheckState = (cbHARTMultimasterSupport.Checked ? CheckState.Checked : CheckState.Unchecked);
                cbHARTMultimasterSupport_CheckedChanged(this, new EventArgs());
                // Statistics are filled after the settings; FillHARTTabStatistics repeats the
                // online check itself.
                FillHARTTabStatistics();
            }
        }
        #endregion
    }
}
