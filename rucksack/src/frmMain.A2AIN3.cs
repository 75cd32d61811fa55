/*
 * Keeps the main form's AIN2/AIN3/DIN3 settings panel in step with the user's edits by colouring
 * each control: yellow when its value differs from what the connected ranger reports, red when it
 * cannot be parsed, white otherwise. Every change handler recolours its own control and then calls
 * btnApplyA2_refresh, which enables Apply only while the ranger is connected and at least one
 * listed control is yellow. Every yellow branch requires offlineMode to be false, so offline
 * editing only ever produces red or white. The AIN3 controls read index 2 of ranger.Sensor.AIN,
 * and the DIN3 controls read index 2 of ranger.Sensor.DIN. The Refresh, Apply and Defaults buttons
 * each create a busy dialog, start ApplyRefreshA2Task with a different pair of flags, and then
 * show the dialog modally.
 */
namespace rucksack
{
    using SFCore;
    using System;
    using System.Drawing;
    using System.Management;
    using System.Windows.Forms;

    public partial class frmMain : Form
    {
        /// <summary>
        /// Yellow is the only colour that counts as a pending change here, so a red box on its own
        /// never enables Apply. The AIN2 controls are checked together with the AIN3 and DIN3 ones
        /// because they share this single Apply button.
        /// </summary>
        private void btnApplyA2_refresh()
        {
            if (ranger.IsConnected &&
                (cbAIN2AnalogMode.BackColor == Color.Yellow ||
                tbAIN2ScaleUnits.BackColor == Color.Yellow ||
                tbAIN2ScaleLow.BackColor == Color.Yellow ||
                tbAIN2ScaleHigh.BackColor == Color.Yellow ||
                tbAIN2LowAlarmThreshold.BackColor == Color.Yellow ||
                tbAIN2HighAlarmThreshold.BackColor == Color.Yellow ||

                cbAIN3AnalogMode.BackColor == Color.Yellow ||
                tbAIN3ScaleUnits.BackColor == Color.Yellow ||
                tbAIN3ScaleLow.BackColor == Color.Yellow ||
                tbAIN3ScaleHigh.BackColor == Color.Yellow ||
                tbAIN3LowAlarmThreshold.BackColor == Color.Yellow ||
                tbAIN3HighAlarmThreshold.BackColor == Color.Yellow ||
                cbDIN3ReportOnChange.BackColor == Color.Yellow ||
                tbDIN3DebounceDelay.BackColor == Color.Yellow
                ))
            {
                this.btnApplyA2.Enabled = true;
            }
            else
            {
                this.btnApplyA2.Enabled = false;
            }
        }

        /// <summary>
        /// Recolours the mode combo box, maps its text to a mode and range, and relabels the
        /// raw-unit captions. When the scale boxes hold raw values, it also refills them with that
        /// mode's raw defaults.
        /// </summary>
        private void cbAIN3AnalogMode_Changed(object sender, EventArgs e)
        {
            // Contains is used, so the combo text only has to include the device's ModeString to
            // count as unchanged. While offline, the box is always white.
            if ((offlineMode == false) && !this.cbAIN3AnalogMode.Text.Contains(ranger.Sensor.AIN[2].ModeString))
            {
                cbAIN3AnalogMode.BackColor = Color.Yellow;
            }
            else
            {
                cbAIN3AnalogMode.BackColor = Color.White;
            }

            Sensor.AIN_MODE mode;
            // The initial value is needed because the current-mode case never assigns range. For
            // "4-20 milliamps", GetRawLow and GetRawHigh therefore receive CURRENT_MODE together
            // with the 1-5 V range.
            Sensor.VOLTAGE_RANGE range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;

            // For example, "0-10 Volts" gives VOLTAGE_MODE with VOLTAGE_RANGE_0_10. Any text not
            // listed, including an empty box, falls to the default of voltage mode with the 1-5 V
            // range.
            switch (this.cbAIN3AnalogMode.Text)
            {
                case "1-5 Volts":
                    mode = Sensor.AIN_MODE.VOLTAGE_MODE;
                    range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
                    break;

                case "0-5 Volts":
                    mode = Sensor.AIN_MODE.VOLTAGE_MODE; range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_5;
                    break;

                case "0-10 Volts":
                    mode = Sensor.AIN_MODE.VOLTAGE_MODE; range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_10;
                    break;

                case "0-15 Volts":
                    mode = Sensor.AIN_MODE.VOLTAGE_MODE; range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_15;
                    break;

                case "0.5-2.5 Volts":
                    mode = Sensor.AIN_MODE.VOLTAGE_MODE; range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5;
                    break;

                case "4-20 milliamps":
                    mode = Sensor.AIN_MODE.CURRENT_MODE;
                    break;

                default:
                    mode = Sensor.AIN_MODE.VOLTAGE_MODE; range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
                    break;
            }

            // Calculate displayed scale values under new mode/range
            if (offlineMode)
            {
                // for offline config, we have no non-volatile values to fall back to, so we'll start with what the ranger selects by default
                this.lblAIN3ScaleLowRawUnits.Text = Sensor.AIN_Config.GetRawLow(mode, range) + " " +
                    ((mode == Sensor.AIN_MODE.CURRENT_MODE) ? "mA" : "V") + " =";

                this.lblAIN3ScaleHighRawUnits.Text = Sensor.AIN_Config.GetRawHigh(mode, range) + " " +
                    ((mode == Sensor.AIN_MODE.CURRENT_MODE) ? "mA" : "V") + " =";
            }
            else // not offline, normal config of connected ranger
            {
                // Online, the unit suffix comes from the device's ScaleUnitsRaw rather than from
                // the newly selected mode. Offline, it is derived here as "mA" for current mode
                // and "V" for every other mode.
                this.lblAIN3ScaleLowRawUnits.Text = Sensor.AIN_Config.GetRawLow(mode, range) + " " + ranger.Sensor.AIN[2].ScaleUnitsRaw + " =";

                this.lblAIN3ScaleHighRawUnits.Text = Sensor.AIN_Config.GetRawHigh(mode, range) + " " + ranger.Sensor.AIN[2].ScaleUnitsRaw + " =";
            }

            // With scaling and flow off, or offline, the scale boxes show raw values, so they follow the
            // mode.
            if ((!ranger.Sensor.AIN[2].ScalingEnabled && !ranger.EdgeNode.AIN3FlowEnabled) || offlineMode)  // scaling was disabled on this AIN channel, but we're going to turn it on
            {
                // The boxes are overwritten only while all three are white. A box the user has
                // edited, or one holding invalid text, stays yellow or red and is left as typed.
                if ((tbAIN3ScaleUnits.BackColor == Color.White) && (tbAIN3ScaleLow.BackColor == Color.White) && (tbAIN3ScaleHigh.BackColor == Color.White))
                {
                    // Each handler is called directly after its assignment. Setting Text to the
                    // value it already has raises no TextChanged, yet the colours and unit labels
                    // still need recomputing against the new mode.
                    tbAIN3ScaleUnits.Text = Sensor.AIN_Config.GetRawUnits(mode);
                    tbAIN3ScaleUnits_TextChanged(this, new EventArgs());

                    tbAIN3ScaleLow.Text = Sensor.AIN_Config.GetRawLow(mode, range).ToString();
                    tbAIN3ScaleLow_TextChanged(this, new EventArgs());

                    tbAIN3ScaleHigh.Text = Sensor.AIN_Config.GetRawHigh(mode, range).ToString();
                    tbAIN3ScaleHigh_TextChanged(this, new EventArgs());
                }
            }

            // This runs last, so the button reflects the colours of the combo box and all three
            // scale boxes as just set.
            btnApplyA2_refresh();
        }

        /// <summary>
        /// Checks to see if the textboxes are valid before enabling ability to save.
        /// </summary>
        private void AIN3Scale_Changed()
        {
            float newScaleHigh, newScaleLow, ignored; // ignored isn't used, we just need a holding spot for TryParse

            // The method works in two regimes. With scaling or flow on, or offline, the boxes are
            // compared with the device's stored scale. Otherwise they hold raw values and are
            // compared with the raw defaults for the mode currently chosen in the combo box.
            if (ranger.Sensor.AIN[2].ScalingEnabled || ranger.EdgeNode.AIN3FlowEnabled || offlineMode)
            {
                // The units box turns yellow only online with flow off and when its trimmed text
                // differs from the device's ScaleUnits. With flow on, a units edit is never
                // marked.
                if ((!offlineMode && !ranger.EdgeNode.AIN3FlowEnabled && (ranger.Sensor.AIN[2].ScaleUnits != tbAIN3ScaleUnits.Text.Trim())))
                {
                    tbAIN3ScaleUnits.BackColor = Color.Yellow;
                }
                else
                {
                    tbAIN3ScaleUnits.BackColor = Color.White;
                }

                // Online, an empty box is yellow rather than red. A number different from ScaleLow
                // is also yellow. Non-numeric text fails TryParse, skips this branch and turns red
                // below. For example, with a device ScaleLow of 0, the text "0.0" parses to 0 and
                // ends white.
                if ((offlineMode == false &&                                                            // config mode ranger plugged in
                        (String.IsNullOrEmpty(this.tbAIN3ScaleLow.Text.Trim()) ||
                        (float.TryParse(this.tbAIN3ScaleLow.Text.Trim(), out newScaleLow) &&            // ranger says is different
                        ranger.Sensor.AIN[2].ScaleLow != newScaleLow)))
                    )
                {
                    tbAIN3ScaleLow.BackColor = Color.Yellow;
                }
                else if (offlineMode && String.IsNullOrEmpty(this.tbAIN3ScaleLow.Text.Trim()))
                {
                    tbAIN3ScaleLow.BackColor = Color.White;
                }
                else if (!float.TryParse(this.tbAIN3ScaleLow.Text.Trim(), out ignored))
                {
                    tbAIN3ScaleLow.BackColor = Color.Red;
                }
                else
                {
                    tbAIN3ScaleLow.BackColor = Color.White;
                }

                // This follows the same rules as the low box, but compares against the device's
                // ScaleHigh.
                if ((offlineMode == false &&                                                            // config mode ranger plugged in
                        (String.IsNullOrEmpty(this.tbAIN3ScaleHigh.Text.Trim()) ||
                        (float.TryParse(this.tbAIN3ScaleHigh.Text.Trim(), out newScaleHigh) &&            // ranger says is different
                        ranger.Sensor.AIN[2].ScaleHigh != newScaleHigh)))
                    )
                {
                    tbAIN3ScaleHigh.BackColor = Color.Yellow;
                }
                else if (offlineMode && String.IsNullOrEmpty(this.tbAIN3ScaleHigh.Text.Trim()))
                {
                    tbAIN3ScaleHigh.BackColor = Color.White;
                }
                else if (!float.TryParse(this.tbAIN3ScaleHigh.Text.Trim(), out ignored))
                {
                    tbAIN3ScaleHigh.BackColor = Color.Red;
                }
                else
                {
                    tbAIN3ScaleHigh.BackColor = Color.White;
                }
            }
            else
            {
                // determine new range/mode
                Sensor.AIN_MODE mode;
                // This mapping repeats the one in cbAIN3AnalogMode_Changed. If the two ever
                // differ, boxes filled by that handler would be judged here against other defaults
                // and show as changed.
                Sensor.VOLTAGE_RANGE range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;

                switch (this.cbAIN3AnalogMode.Text)
                {
                    case "1-5 Volts":
                        mode = Sensor.AIN_MODE.VOLTAGE_MODE;
                        range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
                        break;

                    case "0-5 Volts":
                        mode = Sensor.AIN_MODE.VOLTAGE_MODE; range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_5;
                        break;

                    case "0-10 Volts":
                        mode = Sensor.AIN_MODE.VOLTAGE_MODE; range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_10;
                        break;

                    case "0-15 Volts":
                        mode = Sensor.AIN_MODE.VOLTAGE_MODE; range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_15;
                        break;

                    case "0.5-2.5 Volts":
                        mode = Sensor.AIN_MODE.VOLTAGE_MODE; range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5;
                        break;

                    case "4-20 milliamps":
                        mode = Sensor.AIN_MODE.CURRENT_MODE;
                        break;

                    default:
                        mode = Sensor.AIN_MODE.VOLTAGE_MODE; range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
                        break;
                }

                // evaluate changes
                bool unitsChanged = (Sensor.AIN_Config.GetRawUnits(mode) != this.tbAIN3ScaleUnits.Text.Trim());
                // An empty box counts as changed. Non-numeric text counts as unchanged because
                // TryParse fails, so whether it turns red is decided by the chains below.
                bool lowChanged = (String.IsNullOrEmpty(this.tbAIN3ScaleLow.Text.Trim()) ||
                    (float.TryParse(this.tbAIN3ScaleLow.Text.Trim(), out newScaleLow) &&
                    Sensor.AIN_Config.GetRawLow(mode, range) != newScaleLow));

                bool highChanged = (String.IsNullOrEmpty(this.tbAIN3ScaleHigh.Text.Trim()) ||
                    (float.TryParse(this.tbAIN3ScaleHigh.Text.Trim(), out newScaleHigh) &&
                    Sensor.AIN_Config.GetRawHigh(mode, range) != newScaleHigh));
                // The raw units, low and high form one set tied to the mode, so a difference in
                // any of them marks all three boxes. For example, with "0-10 Volts", matching
                // units and low but a retyped high, all three turn yellow.
                if ((offlineMode == false) && (unitsChanged || lowChanged || highChanged))
                {
                    this.tbAIN3ScaleUnits.BackColor = Color.Yellow;
                }
                else
                {
                    tbAIN3ScaleUnits.BackColor = Color.White;
                }

                if ((offlineMode == false) && (unitsChanged || lowChanged || highChanged))
                {
                    this.tbAIN3ScaleLow.BackColor = Color.Yellow;
                }
                else if (offlineMode && String.IsNullOrEmpty(this.tbAIN3ScaleLow.Text.Trim()))
                {
                    tbAIN3ScaleLow.BackColor = Color.White;
                }
                else if (!float.TryParse(this.tbAIN3ScaleLow.Text.Trim(), out ignored))
                {
                    tbAIN3ScaleLow.BackColor = Color.Red;
                }
                else
                {
                    tbAIN3ScaleLow.BackColor = Color.White;
                }

                if ((offlineMode == false) && (unitsChanged || lowChanged || highChanged))
                {
                    this.tbAIN3ScaleHigh.BackColor = Color.Yellow;
                }
                else if (offlineMode && String.IsNullOrEmpty(this.tbAIN3ScaleHigh.Text.Trim()))
                {
                    tbAIN3ScaleHigh.BackColor = Color.White;
                }
                else if (!float.TryParse(this.tbAIN3ScaleHigh.Text.Trim(), out ignored))
                {
                    tbAIN3ScaleHigh.BackColor = Color.Red;
                }
                else
                {
                    tbAIN3ScaleHigh.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// The units text is copied to the four captions beside the scale and alarm boxes and makes
        /// them visible. This keeps every AIN3 value on screen labelled with the same unit.
        /// </summary>
        private void tbAIN3ScaleUnits_TextChanged(object sender, EventArgs e)
        {
            AIN3Scale_Changed();
            this.lblAIN3ScaleLowUnits.Text = this.tbAIN3ScaleUnits.Text;
            this.lblAIN3ScaleLowUnits.Visible = true;

            this.lblAIN3ScaleHighUnits.Text = this.tbAIN3ScaleUnits.Text;
            this.lblAIN3ScaleHighUnits.Visible = true;

            this.lblAIN3LowAlarmUnits.Text = this.tbAIN3ScaleUnits.Text;
            this.lblAIN3LowAlarmUnits.Visible = true;

            this.lblAIN3HighAlarmUnits.Text = this.tbAIN3ScaleUnits.Text;
            this.lblAIN3HighAlarmUnits.Visible = true;

            this.btnApplyA2_refresh();
        }

        /// <summary>
        /// Editing either scale box rechecks all three boxes, because AIN3Scale_Changed colours
        /// them together.
        /// </summary>
        private void tbAIN3ScaleLow_TextChanged(object sender, EventArgs e)
        {
            AIN3Scale_Changed();

            btnApplyA2_refresh();
        }

        /// <summary>
        /// Like the low box, this also rechecks the units and low boxes, since in raw mode one
        /// change can mark all three.
        /// </summary>
        private void tbAIN3ScaleHigh_TextChanged(object sender, EventArgs e)
        {
            AIN3Scale_Changed();
            btnApplyA2_refresh();
        }

        /// <summary>
        /// The low alarm threshold is compared with the device's AlarmLowThreshold. Online, an
        /// empty box is yellow, and offline it is white. Non-numeric text turns red. For example,
        /// with a stored value of 10, typing "12" gives yellow, "10" gives white and "abc" gives
        /// red.
        /// </summary>
        private void tbAIN3LowAlarmThreshold_TextChanged(object sender, EventArgs e)
        {
            float newThreshhold;

            if ((offlineMode == false) &&                                       // config mode, ranger plugged in
                (String.IsNullOrEmpty(this.tbAIN3LowAlarmThreshold.Text.Trim()) ||
                    (float.TryParse(this.tbAIN3LowAlarmThreshold.Text.Trim(), out newThreshhold) &&   // ranger says changed
                    ranger.Sensor.AIN[2].AlarmLowThreshold != newThreshhold)))
            {
                tbAIN3LowAlarmThreshold.BackColor = Color.Yellow;
            }
            else if (offlineMode && String.IsNullOrEmpty(this.tbAIN3LowAlarmThreshold.Text.Trim()))
            {
                tbAIN3LowAlarmThreshold.BackColor = Color.White;
            }
            else if (!float.TryParse(this.tbAIN3LowAlarmThreshold.Text.Trim(), out newThreshhold))
            {
                this.tbAIN3LowAlarmThreshold.BackColor = Color.Red;
            }
            else
            {
                this.tbAIN3LowAlarmThreshold.BackColor = Color.White;
            }

            btnApplyA2_refresh();
        }

        private void tbAIN3HighAlarmThreshold_TextChanged(object sender, EventArgs e)
        {
            float newThreshhold;
            // This follows the same rules as the low alarm threshold, comparing against the
            // device's AlarmHighThreshold.
            if ((offlineMode == false) &&
                (String.IsNullOrEmpty(this.tbAIN3HighAlarmThreshold.Text.Trim()) ||
                    (float.TryParse(this.tbAIN3HighAlarmThreshold.Text.Trim(), out newThreshhold) &&
                    ranger.Sensor.AIN[2].AlarmHighThreshold != newThreshhold)))
            {
                tbAIN3HighAlarmThreshold.BackColor = Color.Yellow;
            }
            else if (offlineMode && String.IsNullOrEmpty(this.tbAIN3HighAlarmThreshold.Text.Trim()))
            {
                tbAIN3HighAlarmThreshold.BackColor = Color.White;
            }
            else if (!float.TryParse(this.tbAIN3HighAlarmThreshold.Text.Trim(), out newThreshhold))
            {
                tbAIN3HighAlarmThreshold.BackColor = Color.Red;
            }
            else
            {
                tbAIN3HighAlarmThreshold.BackColor = Color.White;
            }

            btnApplyA2_refresh();
        }

        private void cbDIN3ReportOnChange_CheckedChanged(object sender, EventArgs e)
        {
            // A checkbox cannot hold an invalid value, so there is no red state. It is yellow only
            // online when the box differs from the device's ReportOnChange.
            if ((offlineMode == false) && (ranger.Sensor.DIN[2].ReportOnChange != cbDIN3ReportOnChange.Checked))
            {
                cbDIN3ReportOnChange.BackColor = Color.Yellow;
            }
            else
            {
                cbDIN3ReportOnChange.BackColor = Color.White;
            }

            btnApplyA2_refresh();
        }

        private void tbDIN3DebounceDelay_TextChanged(object sender, EventArgs e)
        {
            uint newDelay;
            // Valid delays are 0 to 5000 ms. A value above 5000 skips the yellow branch and is
            // marked red below. An empty box is red online and white offline.
            if ((offlineMode == false) && uint.TryParse(this.tbDIN3DebounceDelay.Text.Trim(), out newDelay)
                && newDelay <= 5000 && ranger.Sensor.DIN[2].DebounceDelay_msec != newDelay)
            {
                tbDIN3DebounceDelay.BackColor = Color.Yellow;
            }
            else if (offlineMode && String.IsNullOrEmpty(this.tbDIN3DebounceDelay.Text.Trim()))
            {
                tbDIN3DebounceDelay.BackColor = Color.White;
            }
            else if (!uint.TryParse(this.tbDIN3DebounceDelay.Text.Trim(), out newDelay) || newDelay > 5000)
            {
                tbDIN3DebounceDelay.BackColor = Color.Red;
            }
            else
            {
                tbDIN3DebounceDelay.BackColor = Color.White;
            }

            btnApplyA2_refresh();
        }

        /// <summary>
        /// Refresh passes false for both flags, unlike Apply and Defaults.
        /// </summary>
        private void btnRefreshA2_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                // busyWait is assigned before the task starts and is then shown modally.
                // ShowDialog blocks this handler until the dialog is closed.
                this.busyWait = new frmBusyWait(ranger);
                this.ApplyRefreshA2Task(false, false);
                this.busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Restores the AIN2, AIN3 and DIN3 settings to factory defaults.
        /// </summary>
        private void btnSetA2ToDefaults_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the ranger is connected. The defaults task starts only when
            // the confirmation dialog returns Yes.
            if (ranger.IsConnected)
            {
                frmDialog frm = new frmDialog("Are you sure you want to set factory defaults?" + "\n\n" +
                    "The following settings will be restored to their factory default values:" + "\n\n" +
                    "  -AIN2 Analog Mode" + "\n" +
                    "  -AIN2 Scale Units" + "\n" +
                    "  -AIN2 Scale Low" + "\n" +
                    "  -AIN2 Scale High" + "\n" +
                    "  -AIN2 Zero Offset" + "\n" +
                    "  -AIN2 Low Alarm Threshold" + "\n" +
                    "  -AIN2 High Alarm Threshold" + "\n" +

                    "  -AIN3 Analog Mode" + "\n" +
                    "  -AIN3 Scale Units" + "\n" +
                    "  -AIN3 Scale Low" + "\n" +
                    "  -AIN3 Scale High" + "\n" +
                    "  -AIN3 Zero Offset" + "\n" +
                    "  -AIN3 Low Alarm Threshold" + "\n" +
                    "  -AIN3 High Alarm Threshold" + "\n" +
                    "  -DIN3 Report On Change" + "\n" +
                    "  -DIN3 Debounce Delay",
                    "Set Factory Defaults?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (DialogResult.Yes == frm.ShowDialog(this))
                {
                    this.busyWait = new frmBusyWait(ranger);
                    // This is the only caller shown that passes true for the second flag. Apply
                    // passes true and false.
                    this.ApplyRefreshA2Task(true, true);
                    this.busyWait.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Apply is reached once btnApplyA2_refresh has enabled the button, which requires a
        /// connected ranger and at least one yellow control. The connection is checked again here.
        /// </summary>
        private void btnApplyA2_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                this.busyWait = new frmBusyWait(ranger);
                this.ApplyRefreshA2Task(true, false);
                this.busyWait.ShowDialog(this);
            }
        }
    }
}
