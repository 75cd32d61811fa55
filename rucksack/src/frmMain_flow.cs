/*
 * Runs the flow settings page of the main form. The Refresh, Apply and Set Defaults buttons each
 * create a frmBusyWait dialog in the shared busyWait field, call ApplyRefreshFlowTask with a
 * different pair of flags, and then show that dialog modally. Each input's change handler compares
 * the edited value with what ranger reports for the same input. It paints the control yellow when
 * the value differs, red when a K-factor entry cannot be used, and white otherwise; offlineMode
 * turns the comparison off. The handlers then call btnApplyFlow_refresh, so on this page a
 * control's background colour is what marks a pending edit and decides whether Apply can be
 * clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SFCore;

namespace rucksack
{
    public partial class frmMain : Form {
        /// <summary>
        /// Re-reads the flow settings without writing anything; it does nothing at all when ranger
        /// is not connected.
        /// </summary>
        private void btnRefreshFlow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                // busyWait is assigned before ApplyRefreshFlowTask is called, so the task starts
                // with a fresh dialog instance in the shared field rather than one left over from
                // an earlier click.
                busyWait = new frmBusyWait(ranger);

                // Both flags are false here, while Apply passes (true, false) and Set Defaults
                // passes (true, true); these flag pairs are the only difference between the three
                // button paths.
                ApplyRefreshFlowTask(false, false);

                // ShowDialog blocks this handler until the busy dialog closes, so the call has to
                // come after ApplyRefreshFlowTask has been called; in the other order, the task
                // would not be started until the dialog was dismissed.
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks for confirmation, listing the settings that will be reset, and starts the defaults
        /// task only after a Yes answer.
        /// </summary>
        private void btnSetFlowToDefaults_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                // Double-check that the user is in agreement to write defaults...
                String defaultsWarningString;
                // The message is built line by line so that the listed inputs match the installed
                // hardware; every line ends in a newline except the last line of the list.
                defaultsWarningString =  "Are you sure you want to set factory defaults?\n\n";
                defaultsWarningString += "The following settings will be restored to their factory default values:\n\n";
                defaultsWarningString += "  -Contract Time\n";
                defaultsWarningString += "  -Contract Interval\n";
                defaultsWarningString += "  -DIN1 Flow Measurement\n";
                defaultsWarningString += "  -DIN1 K-factor\n";
                defaultsWarningString += "  -DIN1 Flow Total Units\n";
                defaultsWarningString += "  -DIN1 Flow Rate Units\n";
                defaultsWarningString += "  -DIN2 Flow Measurement\n";
                defaultsWarningString += "  -DIN2 K-factor\n";
                defaultsWarningString += "  -DIN2 Flow Total Units\n";
                defaultsWarningString += "  -DIN2 Flow Rate Units\n";
                // DIN3 lines are listed when any one of the three hardware flags is set. For
                // example, a unit with only the HART card shows DIN3 but not AIN2 or AIN3, because
                // the AIN block below does not test that flag.
                if (ranger.HWConfigHasA2Card || ranger.HWConfigHasHARTCard || ranger.HWConfigHasDINMount)
                {
                    defaultsWarningString += "  -DIN3 Flow Measurement\n";
                    defaultsWarningString += "  -DIN3 K-factor\n";
                    defaultsWarningString += "  -DIN3 Flow Total Units\n";
                    defaultsWarningString += "  -DIN3 Flow Rate Units\n";
                }
                defaultsWarningString += "  -AIN1 Flow Measurement\n";
                defaultsWarningString += "  -AIN1 Flow Total Units\n";
                // This line has no trailing newline. When the AIN2/AIN3 block is skipped, the
                // message therefore ends exactly at this entry.
                defaultsWarningString += "  -AIN1 Flow Rate Units";
                // AIN2 and AIN3 lines need the A2 card or the DIN mount; the HART card alone does
                // not add them.
                if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
                {
                    // This supplies the newline that the AIN1 line left off, and the block's own
                    // last line again omits one, so the message never ends with a blank line.
                    defaultsWarningString += "\n";
                    defaultsWarningString += "  -AIN2 Flow Measurement\n";
                    defaultsWarningString += "  -AIN2 Flow Total Units\n";
                    defaultsWarningString += "  -AIN2 Flow Rate Units\n";
                    defaultsWarningString += "  -AIN3 Flow Measurement\n";
                    defaultsWarningString += "  -AIN3 Flow Total Units\n";
                    defaultsWarningString += "  -AIN3 Flow Rate Units";
                }
                // Button2 is the No button of a YesNo pair, so the default choice does not reset
                // anything.
                frmDialog defaultsWarning = new frmDialog(defaultsWarningString, "Set Factory Defaults?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                // Only write defaults if the user clicked Yes
                if (DialogResult.Yes == defaultsWarning.ShowDialog(this))
                {
                    // This path repeats the refresh pattern of a fresh busyWait and a task call
                    // before the modal show. It is reached only on Yes; No or closing the dialog
                    // returns without any change.
                    busyWait = new frmBusyWait(ranger);

                    ApplyRefreshFlowTask(true, true);

                    busyWait.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Writes the edited flow settings. It sets only the first flag, so unlike Set Defaults it
        /// does not reset the values.
        /// </summary>
        private void btnApplyFlow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                busyWait = new frmBusyWait(ranger);

                ApplyRefreshFlowTask(true, false);

                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Unit boxes are compared with Contains rather than equality. The box counts as unchanged
        /// whenever its displayed text includes the unit string the device reports, even if the
        /// label around it is longer.
        /// </summary>
        private void cbDIN1KfactorUnits_Changed(object sender, EventArgs e)
        {
            // DIN1 maps to index 0 of ranger.Sensor.DIN. DIN2 and DIN3 use indices 1 and 2 in the
            // handlers below.
            if (!offlineMode && !cbDIN1KfactorUnits.Text.Contains(ranger.Sensor.DIN[0].KFactorUnitsString))
                cbDIN1KfactorUnits.BackColor = Color.Yellow;
            else
                cbDIN1KfactorUnits.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        private void cbDIN1VolumeUnits_Changed(object sender, EventArgs e)
        {
            if (!offlineMode && !cbDIN1VolumeUnits.Text.Contains(ranger.Sensor.DIN[0].VolumeUnitsString))
                cbDIN1VolumeUnits.BackColor = Color.Yellow;
            else
                cbDIN1VolumeUnits.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        private void cbDIN1TimebaseUnits_Changed(object sender, EventArgs e)
        {
            if (!offlineMode && !cbDIN1TimebaseUnits.Text.Contains(ranger.Sensor.DIN[0].TimebaseUnitsString))
                cbDIN1TimebaseUnits.BackColor = Color.Yellow;
            else
                cbDIN1TimebaseUnits.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        /// <summary>
        /// Flow rate units are tracked only when SupportsNewDINFlowUnits is set. Otherwise the
        /// colour is left as it was and Apply is not re-evaluated.
        /// </summary>
        private void cbDIN1FlowRateUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewDINFlowUnits)
            {
                if (!offlineMode && !cbDIN1FlowRateUnits.Text.Contains(ranger.Sensor.DIN[0].FlowRateVolumeUnitsString))
                    cbDIN1FlowRateUnits.BackColor = Color.Yellow;
                else
                    cbDIN1FlowRateUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }
        /// <summary>
        /// A checked box is drawn in a bold semibold font, so enabled inputs stand out whether or
        /// not they are pending.
        /// </summary>
        private void cbDIN2FlowMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDIN2FlowMeasurement.Checked)
                cbDIN2FlowMeasurement.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            else
                cbDIN2FlowMeasurement.Font = new Font("Segoe UI", 9, FontStyle.Regular);

            // The checkbox is compared with the DIN2FlowEnabled value that EdgeNode reports.
            // Ticking and then unticking it again returns it to white and removes it from the
            // pending set.
            if (!offlineMode && (ranger.EdgeNode.DIN2FlowEnabled != cbDIN2FlowMeasurement.Checked))
                cbDIN2FlowMeasurement.BackColor = Color.Yellow;
            else
                cbDIN2FlowMeasurement.BackColor = Color.White;

            // Only offline, toggling DIN2 also refills the relay and report trigger lists through
            // their offline fill methods; when online, those lists are not touched here.
            if (offlineMode)
            {
                relayControl.FillRelayTriggersListOffline();
                reportTriggers.FillReportTriggersListOffline();
            }
            btnApplyFlow_refresh();
        }

        /// <summary>
        /// The K-factor is validated on every keystroke after trimming whitespace. float.TryParse
        /// uses the current culture, so the decimal separator follows system settings.
        /// </summary>
        private void tbDIN2Kfactor_TextChanged(object sender, EventArgs e)
        {
            float kfactorEntry;

            // Offline there is no device value to compare with, so only red (not a number, or zero
            // or below) or white is possible. For example, "0", "-1.5" and "abc" are red, and an
            // empty box is white.
            if (offlineMode)
            {
                if (string.IsNullOrEmpty(tbDIN2Kfactor.Text.Trim()))
                    tbDIN2Kfactor.BackColor = Color.White;
                else if (!float.TryParse(tbDIN2Kfactor.Text.Trim(), out kfactorEntry) || (kfactorEntry <= 0))
                    tbDIN2Kfactor.BackColor = Color.Red;
                else
                    tbDIN2Kfactor.BackColor = Color.White;
            }
            else
            {
                // Online, an emptied box counts as a pending change (yellow), and an invalid entry
                // is red. A valid entry is yellow only when it differs exactly from
                // DIN[1].KFactor: " 2.5 " against a device value of 2.5 is white, and against 3 it
                // is yellow.
                if (string.IsNullOrEmpty(tbDIN2Kfactor.Text.Trim()))
                    tbDIN2Kfactor.BackColor = Color.Yellow;
                else if (!float.TryParse(tbDIN2Kfactor.Text.Trim(), out kfactorEntry) || (kfactorEntry <= 0))
                    tbDIN2Kfactor.BackColor = Color.Red;
                else if (ranger.Sensor.DIN[1].KFactor != kfactorEntry)
                    tbDIN2Kfactor.BackColor = Color.Yellow;
                else
                    tbDIN2Kfactor.BackColor = Color.White;
            }

            // A red box does not enable Apply by itself, because btnApplyFlow_refresh only looks
            // for yellow.
            btnApplyFlow_refresh();
        }

        private void cbDIN2KfactorUnits_Changed(object sender, EventArgs e)
        {
            // These DIN2 unit handlers repeat the DIN1 logic against index 1, using Contains for
            // the comparison and forcing white when offline.
            if (!offlineMode && !cbDIN2KfactorUnits.Text.Contains(ranger.Sensor.DIN[1].KFactorUnitsString))
                cbDIN2KfactorUnits.BackColor = Color.Yellow;
            else
                cbDIN2KfactorUnits.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        private void cbDIN2VolumeUnits_Changed(object sender, EventArgs e)
        {
            if (!offlineMode && !cbDIN2VolumeUnits.Text.Contains(ranger.Sensor.DIN[1].VolumeUnitsString))
                cbDIN2VolumeUnits.BackColor = Color.Yellow;
            else
                cbDIN2VolumeUnits.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        private void cbDIN2TimebaseUnits_Changed(object sender, EventArgs e)
        {
            if (!offlineMode && !cbDIN2TimebaseUnits.Text.Contains(ranger.Sensor.DIN[1].TimebaseUnitsString))
                cbDIN2TimebaseUnits.BackColor = Color.Yellow;
            else
                cbDIN2TimebaseUnits.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        /// <summary>
        /// As with DIN1, flow rate units for DIN2 are ignored unless SupportsNewDINFlowUnits is
        /// set.
        /// </summary>
        private void cbDIN2FlowRateUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewDINFlowUnits)
            {
                if (!offlineMode && !cbDIN2FlowRateUnits.Text.Contains(ranger.Sensor.DIN[1].FlowRateVolumeUnitsString))
                    cbDIN2FlowRateUnits.BackColor = Color.Yellow;
                else
                    cbDIN2FlowRateUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        /// <summary>
        /// DIN3 follows the DIN2 checkbox pattern but compares with DIN3FlowEnabled. It also
        /// refills the offline trigger lists when toggled offline.
        /// </summary>
        private void cbDIN3FlowMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDIN3FlowMeasurement.Checked)
                cbDIN3FlowMeasurement.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            else
                cbDIN3FlowMeasurement.Font = new Font("Segoe UI", 9, FontStyle.Regular);

            if (!offlineMode && (ranger.EdgeNode.DIN3FlowEnabled != cbDIN3FlowMeasurement.Checked))
                cbDIN3FlowMeasurement.BackColor = Color.Yellow;
            else
                cbDIN3FlowMeasurement.BackColor = Color.White;

            if (offlineMode)
            {
                relayControl.FillRelayTriggersListOffline();
                reportTriggers.FillReportTriggersListOffline();
            }
            btnApplyFlow_refresh();
        }

        private void tbDIN3Kfactor_TextChanged(object sender, EventArgs e)
        {
            float kfactorEntry;

            if (offlineMode)
            {
                if (string.IsNullOrEmpty(tbDIN3Kfactor.Text.Trim()))
                    tbDIN3Kfactor.BackColor = Color.White;
                else if (!float.TryParse(tbDIN3Kfactor.Text.Trim(), out kfactorEntry) || (kfactorEntry <= 0))
                    tbDIN3Kfactor.BackColor = Color.Red;
                else
                    tbDIN3Kfactor.BackColor = Color.White;
            }
            else
            {
                // This is the same online rule as for DIN2, but compared with DIN[2].KFactor. Any
                // exact float mismatch counts as a pending edit.
                if (string.IsNullOrEmpty(tbDIN3Kfactor.Text.Trim()))
                    tbDIN3Kfactor.BackColor = Color.Yellow;
                else if (!float.TryParse(tbDIN3Kfactor.Text.Trim(), out kfactorEntry) || (kfactorEntry <= 0))
                    tbDIN3Kfactor.BackColor = Color.Red;
                else if (ranger.Sensor.DIN[2].KFactor != kfactorEntry)
                    tbDIN3Kfactor.BackColor = Color.Yellow;
                else
                    tbDIN3Kfactor.BackColor = Color.White;
            }

            btnApplyFlow_refresh();
        }

        private void cbDIN3KfactorUnits_Changed(object sender, EventArgs e)
        {
            // The DIN3 unit boxes are compared with the strings at index 2.
            if (!offlineMode && !cbDIN3KfactorUnits.Text.Contains(ranger.Sensor.DIN[2].KFactorUnitsString))
                cbDIN3KfactorUnits.BackColor = Color.Yellow;
            else
                cbDIN3KfactorUnits.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        private void cbDIN3VolumeUnits_Changed(object sender, EventArgs e)
        {
            if (!offlineMode && !cbDIN3VolumeUnits.Text.Contains(ranger.Sensor.DIN[2].VolumeUnitsString))
                cbDIN3VolumeUnits.BackColor = Color.Yellow;
            else
                cbDIN3VolumeUnits.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        private void cbDIN3TimebaseUnits_Changed(object sender, EventArgs e)
        {
            if (!offlineMode && !cbDIN3TimebaseUnits.Text.Contains(ranger.Sensor.DIN[2].TimebaseUnitsString))
                cbDIN3TimebaseUnits.BackColor = Color.Yellow;
            else
                cbDIN3TimebaseUnits.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        /// <summary>
        /// The DIN3 flow rate units are gated by the same DIN capability flag as the other two
        /// inputs.
        /// </summary>
        private void cbDIN3FlowRateUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewDINFlowUnits)
            {
                if (!offlineMode && !cbDIN3FlowRateUnits.Text.Contains(ranger.Sensor.DIN[2].FlowRateVolumeUnitsString))
                    cbDIN3FlowRateUnits.BackColor = Color.Yellow;
                else
                    cbDIN3FlowRateUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        /// <summary>
        /// The AIN checkboxes change only the font, the colour and the Apply state. Unlike DIN2 and
        /// DIN3, they do not refill the offline trigger lists.
        /// </summary>
        private void cbAIN1FlowMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAIN1FlowMeasurement.Checked)
                cbAIN1FlowMeasurement.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            else
                cbAIN1FlowMeasurement.Font = new Font("Segoe UI", 9, FontStyle.Regular);

            if (!offlineMode && (ranger.EdgeNode.AIN1FlowEnabled != cbAIN1FlowMeasurement.Checked))
                cbAIN1FlowMeasurement.BackColor = Color.Yellow;
            else
                cbAIN1FlowMeasurement.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        /// <summary>
        /// For AIN inputs, all three unit boxes (volume, timebase and flow rate) are gated by
        /// SupportsNewAINFlowUnits. For DIN inputs, only the flow rate box is gated.
        /// </summary>
        private void cbAIN1VolumeUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewAINFlowUnits)
            {
                // AIN1 maps to index 0 of ranger.Sensor.AIN. AIN2 and AIN3 use indices 1 and 2.
                if (!offlineMode && !cbAIN1VolumeUnits.Text.Contains(ranger.Sensor.AIN[0].VolumeUnitsString))
                    cbAIN1VolumeUnits.BackColor = Color.Yellow;
                else
                    cbAIN1VolumeUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        private void cbAIN1TimebaseUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewAINFlowUnits)
            {
                if (!offlineMode && !cbAIN1TimebaseUnits.Text.Contains(ranger.Sensor.AIN[0].TimebaseUnitsString))
                    cbAIN1TimebaseUnits.BackColor = Color.Yellow;
                else
                    cbAIN1TimebaseUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        private void cbAIN1FlowRateUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewAINFlowUnits)
            {
                if (!offlineMode && !cbAIN1FlowRateUnits.Text.Contains(ranger.Sensor.AIN[0].FlowRateVolumeUnitsString))
                    cbAIN1FlowRateUnits.BackColor = Color.Yellow;
                else
                    cbAIN1FlowRateUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        /// <summary>
        /// AIN2 compares with EdgeNode.AIN2FlowEnabled in the same way as AIN1.
        /// </summary>
        private void cbAIN2FlowMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAIN2FlowMeasurement.Checked)
                cbAIN2FlowMeasurement.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            else
                cbAIN2FlowMeasurement.Font = new Font("Segoe UI", 9, FontStyle.Regular);

            if (!offlineMode && (ranger.EdgeNode.AIN2FlowEnabled != cbAIN2FlowMeasurement.Checked))
                cbAIN2FlowMeasurement.BackColor = Color.Yellow;
            else
                cbAIN2FlowMeasurement.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        private void cbAIN2VolumeUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewAINFlowUnits)
            {
                // AIN2 unit boxes are checked against index 1 with the same Contains rule.
                if (!offlineMode && !cbAIN2VolumeUnits.Text.Contains(ranger.Sensor.AIN[1].VolumeUnitsString))
                    cbAIN2VolumeUnits.BackColor = Color.Yellow;
                else
                    cbAIN2VolumeUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        private void cbAIN2TimebaseUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewAINFlowUnits)
            {
                if (!offlineMode && !cbAIN2TimebaseUnits.Text.Contains(ranger.Sensor.AIN[1].TimebaseUnitsString))
                    cbAIN2TimebaseUnits.BackColor = Color.Yellow;
                else
                    cbAIN2TimebaseUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        private void cbAIN2FlowRateUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewAINFlowUnits)
            {
                if (!offlineMode && !cbAIN2FlowRateUnits.Text.Contains(ranger.Sensor.AIN[1].FlowRateVolumeUnitsString))
                    cbAIN2FlowRateUnits.BackColor = Color.Yellow;
                else
                    cbAIN2FlowRateUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        /// <summary>
        /// AIN3 compares with EdgeNode.AIN3FlowEnabled.
        /// </summary>
        private void cbAIN3FlowMeasurement_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAIN3FlowMeasurement.Checked)
                cbAIN3FlowMeasurement.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            else
                cbAIN3FlowMeasurement.Font = new Font("Segoe UI", 9, FontStyle.Regular);

            if (!offlineMode && (ranger.EdgeNode.AIN3FlowEnabled != cbAIN3FlowMeasurement.Checked))
                cbAIN3FlowMeasurement.BackColor = Color.Yellow;
            else
                cbAIN3FlowMeasurement.BackColor = Color.White;

            btnApplyFlow_refresh();
        }

        private void cbAIN3VolumeUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewAINFlowUnits)
            {
                // AIN3 unit boxes are checked against index 2.
                if (!offlineMode && !cbAIN3VolumeUnits.Text.Contains(ranger.Sensor.AIN[2].VolumeUnitsString))
                    cbAIN3VolumeUnits.BackColor = Color.Yellow;
                else
                    cbAIN3VolumeUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        private void cbAIN3TimebaseUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewAINFlowUnits)
            {
                if (!offlineMode && !cbAIN3TimebaseUnits.Text.Contains(ranger.Sensor.AIN[2].TimebaseUnitsString))
                    cbAIN3TimebaseUnits.BackColor = Color.Yellow;
                else
                    cbAIN3TimebaseUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        private void cbAIN3FlowRateUnits_Changed(object sender, EventArgs e)
        {
            if (ranger.Sensor.SupportsNewAINFlowUnits)
            {
                if (!offlineMode && !cbAIN3FlowRateUnits.Text.Contains(ranger.Sensor.AIN[2].FlowRateVolumeUnitsString))
                    cbAIN3FlowRateUnits.BackColor = Color.Yellow;
                else
                    cbAIN3FlowRateUnits.BackColor = Color.White;

                btnApplyFlow_refresh();
            }
        }

        /// <summary>
        /// Recomputes whether Apply can be clicked, using only the background colours that the
        /// change handlers set.
        /// </summary>
        private void btnApplyFlow_refresh()
        {
            // Apply is enabled only when ranger is connected and at least one tracked control is
            // yellow. Red and white controls never count. If the device is disconnected, the &&
            // stops evaluation before any colour is read. DIN flow rate boxes count only when
            // SupportsNewDINFlowUnits is set, while the AIN boxes and the contract time controls
            // (rbDaily, rbHourly, tbContractHour and tbContractMin) are counted whatever their
            // capability flags.
            btnApplyFlow.Enabled = ranger.IsConnected
                                   && ((cbDIN1FlowMeasurement.BackColor == Color.Yellow)
                                   || (tbDIN1Kfactor.BackColor == Color.Yellow)
                                   || (cbDIN1KfactorUnits.BackColor == Color.Yellow)
                                   || (cbDIN1VolumeUnits.BackColor == Color.Yellow)
                                   || (cbDIN1TimebaseUnits.BackColor == Color.Yellow)
                                   || (ranger.Sensor.SupportsNewDINFlowUnits && (cbDIN1FlowRateUnits.BackColor == Color.Yellow))
                                   || (cbDIN2FlowMeasurement.BackColor == Color.Yellow)
                                   || (tbDIN2Kfactor.BackColor == Color.Yellow)
                                   || (cbDIN2KfactorUnits.BackColor == Color.Yellow)
                                   || (cbDIN2VolumeUnits.BackColor == Color.Yellow)
                                   || (cbDIN2TimebaseUnits.BackColor == Color.Yellow)
                                   || (ranger.Sensor.SupportsNewDINFlowUnits && (cbDIN2FlowRateUnits.BackColor == Color.Yellow))
                                   || (cbDIN3FlowMeasurement.BackColor == Color.Yellow)
                                   || (tbDIN3Kfactor.BackColor == Color.Yellow)
                                   || (cbDIN3KfactorUnits.BackColor == Color.Yellow)
                                   || (cbDIN3VolumeUnits.BackColor == Color.Yellow)
                                   || (cbDIN3TimebaseUnits.BackColor == Color.Yellow)
                                   || (ranger.Sensor.SupportsNewDINFlowUnits && (cbDIN3FlowRateUnits.BackColor == Color.Yellow))
                                   || (cbAIN1FlowMeasurement.BackColor == Color.Yellow)
                                   || (cbAIN1VolumeUnits.BackColor == Color.Yellow)
                                   || (cbAIN1FlowRateUnits.BackColor == Color.Yellow)
                                   || (cbAIN1TimebaseUnits.BackColor == Color.Yellow)
                                   || (cbAIN2FlowMeasurement.BackColor == Color.Yellow)
                                   || (cbAIN2VolumeUnits.BackColor == Color.Yellow)
                                   || (cbAIN2FlowRateUnits.BackColor == Color.Yellow)
                                   || (cbAIN2TimebaseUnits.BackColor == Color.Yellow)
                                   || (cbAIN3FlowMeasurement.BackColor == Color.Yellow)
                                   || (cbAIN3VolumeUnits.BackColor == Color.Yellow)
                                   || (cbAIN3FlowRateUnits.BackColor == Color.Yellow)
                                   || (cbAIN3TimebaseUnits.BackColor == Color.Yellow)
                                   || (rbDaily.BackColor == Color.Yellow)
                                   || (rbHourly.BackColor == Color.Yellow)
                                   || (tbContractHour.BackColor == Color.Yellow)
                                   || (tbContractMin.BackColor == Color.Yellow));
        }
    }
}
