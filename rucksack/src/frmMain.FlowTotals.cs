/*
 * Wires the main form's flow-total buttons and pressure-tab controls to the ranger's sensor. Set
 * buttons open a modal per-input dialog and then refresh the tabs. Reset buttons first ask a
 * Yes/No question that defaults to No, then start a background task. That task calls
 * ranger.WakeAndResetConsole, sends the reset for one zero-based input id, and hands the tab
 * refreshes back to the UI thread with Invoke. The pressure code fills controls from
 * ranger.Sensor.AIN[0] and colors each editable field: yellow when it differs from the device, red
 * when it can't be parsed, white when it matches or is blank offline, grey when locked. Every
 * pressure change runs PressureScale_Changed before btnApplyPressure_refresh.
 */
using SFCore;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace rucksack
{
    //  Ranger Toolkit main form
    public partial class frmMain : Form
    {
        #region Flow total handlers

        /// <summary>
        /// Opens the set dialog for DIN1 (id 0u) modally and does nothing while the ranger is
        /// disconnected. FillFlowTabStatistics is handed in so the dialog can refresh the flow tab
        /// itself. The new instance goes into the shared dinSetFlowTotal field and replaces any
        /// earlier one.
        /// </summary>
        private void btnSetDIN1Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                dinSetFlowTotal = new frmDINSetFlowTotal(ranger, this, 0u, new frmDINSetFlowTotal.FillDINFlowTotalDelegate(FillFlowTabStatistics));
                // ShowDialog blocks here until the dialog closes, so the IO and flow refreshes
                // below run only after whatever the dialog did.
                dinSetFlowTotal.ShowDialog(this);
                FillIOTabStatistics();
                FillFlowTabStatistics();
            }
        }

        /// <summary>
        /// Resets DIN1's flow total after a Yes/No question. MessageBoxDefaultButton.Button2 makes
        /// No the default, so pressing Enter cancels. The returned task is not awaited, so the
        /// click returns at once and the tabs refresh later from the worker.
        /// </summary>
        private void btnResetDIN1Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN1 Flow Total to zero?", "Reset Flow Total?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetDINFlowTotalTask(0u);
                }
            }
        }

        /// <summary>
        /// Same confirm-then-reset pattern, aimed at DIN1's this-period counter through
        /// ResetDINFlowThisPeriodTask.
        /// </summary>
        private void btnResetDIN1FlowThis_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN1 Flow This Period to zero?", "Reset Flow This Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetDINFlowThisPeriodTask(0u);
                }
            }
        }

        /// <summary>
        /// Same pattern for DIN1's last-period counter through ResetDINFlowLastPeriodTask.
        /// </summary>
        private void btnResetDIN1FlowLast_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN1 Flow Last Period to zero?", "Reset Flow Last Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetDINFlowLastPeriodTask(0u);
                }
            }
        }

        /// <summary>
        /// DIN2 counterpart of the DIN1 set handler; the only difference is id 1u.
        /// </summary>
        private void btnSetDIN2Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                dinSetFlowTotal = new frmDINSetFlowTotal(ranger, this, 1u, new frmDINSetFlowTotal.FillDINFlowTotalDelegate(FillFlowTabStatistics));
                dinSetFlowTotal.ShowDialog(this);
                FillIOTabStatistics();
                FillFlowTabStatistics();
            }
        }

        /// <summary>
        /// DIN2 resets pass id 1u; the three DIN2 handlers differ only in which counter they clear.
        /// </summary>
        private void btnResetDIN2Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN2 Flow Total to zero?", "Reset Flow Total?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetDINFlowTotalTask(1u);
                }
            }
        }

        private void btnResetDIN2FlowThis_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN2 Flow This Period to zero?", "Reset Flow This Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetDINFlowThisPeriodTask(1u);
                }
            }
        }

        private void btnResetDIN2FlowLast_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN2 Flow Last Period to zero?", "Reset Flow Last Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetDINFlowLastPeriodTask(1u);
                }
            }
        }

        /// <summary>
        /// DIN3 set handler with id 2u. Unlike DIN1 and DIN2, it refreshes the A2 and HART tabs
        /// instead of the IO tab after the dialog closes, and then the flow tab.
        /// </summary>
        private void btnSetDIN3Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                dinSetFlowTotal = new frmDINSetFlowTotal(ranger, this, 2u, new frmDINSetFlowTotal.FillDINFlowTotalDelegate(FillFlowTabStatistics));
                dinSetFlowTotal.ShowDialog(this);
                FillA2TabStatistics();
                FillHARTTabStatistics();
                FillFlowTabStatistics();
            }
        }

        /// <summary>
        /// DIN3 resets pass id 2u, so ids 0u to 2u map to DIN1 to DIN3.
        /// </summary>
        private void btnResetDIN3Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN3 Flow Total to zero?", "Reset Flow Total?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetDINFlowTotalTask(2u);
                }
            }
        }

        private void btnResetDIN3FlowThis_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN3 Flow This Period to zero?", "Reset Flow This Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetDINFlowThisPeriodTask(2u);
                }
            }
        }

        private void btnResetDIN3FlowLast_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN3 Flow Last Period to zero?", "Reset Flow Last Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetDINFlowLastPeriodTask(2u);
                }
            }
        }

        /// <summary>
        /// Runs the total reset on a thread-pool thread so the device exchange does not freeze the
        /// UI. Steps in order: wake the console, send the reset for din_id, then refresh the IO and
        /// flow tabs. Control.Invoke is synchronous, so the worker waits for each refresh to finish
        /// on the UI thread. The task completes with the sensor's CommandStatus only after both
        /// refreshes.
        /// </summary>
        private Task<CommandStatus> ResetDINFlowTotalTask(uint din_id)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                // Every reset task in this file makes this call before its sensor command.
                ranger.WakeAndResetConsole();
                CommandStatus status = ranger.Sensor.ResetDINFlowTotal(din_id);
                // The refreshes run whatever status came back, so a failed reset still redraws the
                // tabs. They go through Invoke because WinForms controls may only be touched from
                // the thread that created them.
                this.Invoke(new VoidDelegate(FillIOTabStatistics));
                this.Invoke(new VoidDelegate(FillFlowTabStatistics));
                return status;
            });
        }

        /// <summary>
        /// Same structure as ResetDINFlowTotalTask, but clears the this-period counter.
        /// </summary>
        private Task<CommandStatus> ResetDINFlowThisPeriodTask(uint din_id)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                ranger.WakeAndResetConsole();
                CommandStatus status = ranger.Sensor.ResetDINFlowThisPeriod(din_id);
                this.Invoke(new VoidDelegate(FillIOTabStatistics));
                this.Invoke(new VoidDelegate(FillFlowTabStatistics));
                return status;
            });
        }

        /// <summary>
        /// Same structure again, clearing the last-period counter.
        /// </summary>
        private Task<CommandStatus> ResetDINFlowLastPeriodTask(uint din_id)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                ranger.WakeAndResetConsole();
                CommandStatus status = ranger.Sensor.ResetDINFlowLastPeriod(din_id);
                this.Invoke(new VoidDelegate(FillIOTabStatistics));
                this.Invoke(new VoidDelegate(FillFlowTabStatistics));
                return status;
            });
        }

        /// <summary>
        /// AIN1 set handler. It mirrors the DIN one but uses frmAINSetFlowTotal and the shared
        /// ainSetFlowTotal field; ids 0u to 2u map to AIN1 to AIN3.
        /// </summary>
        private void btnSetAIN1Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                ainSetFlowTotal = new frmAINSetFlowTotal(ranger, this, 0u, new frmAINSetFlowTotal.FillAINFlowTotalDelegate(FillFlowTabStatistics));
                ainSetFlowTotal.ShowDialog(this);
                FillIOTabStatistics();
                FillFlowTabStatistics();
            }
        }

        /// <summary>
        /// AIN1 total reset: asks with No as the default, then starts ResetAINFlowTotalTask without
        /// waiting for it.
        /// </summary>
        private void btnResetAIN1Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset AIN1 Flow Total to zero?", "Reset Flow Total?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetAINFlowTotalTask(0u);
                }
            }
        }

        /// <summary>
        /// The AIN period helpers are named ResetAINFlowThisTask and ResetAINFlowLastTask, not the
        /// ...PeriodTask names used on the DIN side.
        /// </summary>
        private void btnResetAIN1FlowThis_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset AIN1 Flow This Period to zero?", "Reset Flow This Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetAINFlowThisTask(0u);
                }
            }
        }

        private void btnResetAIN1FlowLast_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset AIN1 Flow Last Period to zero?", "Reset Flow Last Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetAINFlowLastTask(0u);
                }
            }
        }

        /// <summary>
        /// AIN2 set handler with id 1u; otherwise identical to AIN1.
        /// </summary>
        private void btnSetAIN2Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                ainSetFlowTotal = new frmAINSetFlowTotal(ranger, this, 1u, new frmAINSetFlowTotal.FillAINFlowTotalDelegate(FillFlowTabStatistics));
                ainSetFlowTotal.ShowDialog(this);
                FillIOTabStatistics();
                FillFlowTabStatistics();
            }
        }

        private void btnResetAIN2Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset AIN2 Flow Total to zero?", "Reset Flow Total?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetAINFlowTotalTask(1u);
                }
            }
        }

        private void btnResetAIN2FlowThis_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset AIN2 Flow This Period to zero?", "Reset Flow This Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetAINFlowThisTask(1u);
                }
            }
        }

        private void btnResetAIN2FlowLast_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset AIN2 Flow Last Period to zero?", "Reset Flow Last Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetAINFlowLastTask(1u);
                }
            }
        }

        /// <summary>
        /// AIN3 set handler with id 2u. Unlike DIN3, it refreshes the IO tab like the other inputs.
        /// </summary>
        private void btnSetAIN3Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                ainSetFlowTotal = new frmAINSetFlowTotal(ranger, this, 2u, new frmAINSetFlowTotal.FillAINFlowTotalDelegate(FillFlowTabStatistics));
                ainSetFlowTotal.ShowDialog(this);
                FillIOTabStatistics();
                FillFlowTabStatistics();
            }
        }

        private void btnResetAIN3Flow_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset AIN3 Flow Total to zero?", "Reset Flow Total?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetAINFlowTotalTask(2u);
                }
            }
        }

        private void btnResetAIN3FlowThis_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset AIN3 Flow This Period to zero?", "Reset Flow This Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetAINFlowThisTask(2u);
                }
            }
        }

        private void btnResetAIN3FlowLast_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset AIN3 Flow Last Period to zero?", "Reset Flow Last Period?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetAINFlowLastTask(2u);
                }
            }
        }

        /// <summary>
        /// Background reset of one analog input's flow total. Unlike the DIN tasks it refreshes
        /// only the flow tab, not the IO tab, before completing with the sensor's CommandStatus.
        /// </summary>
        private Task<CommandStatus> ResetAINFlowTotalTask(uint ain_id)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                ranger.WakeAndResetConsole();
                CommandStatus status = ranger.Sensor.ResetAINFlowTotal(ain_id);
                this.Invoke(new VoidDelegate(FillFlowTabStatistics));
                return status;
            });
        }

        /// <summary>
        /// Same as ResetAINFlowTotalTask but clears the this-period counter.
        /// </summary>
        private Task<CommandStatus> ResetAINFlowThisTask(uint ain_id)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                ranger.WakeAndResetConsole();
                CommandStatus status = ranger.Sensor.ResetAINFlowThis(ain_id);
                this.Invoke(new VoidDelegate(FillFlowTabStatistics));
                return status;
            });
        }

        /// <summary>
        /// Same as ResetAINFlowTotalTask but clears the last-period counter.
        /// </summary>
        private Task<CommandStatus> ResetAINFlowLastTask(uint ain_id)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                ranger.WakeAndResetConsole();
                CommandStatus status = ranger.Sensor.ResetAINFlowLast(ain_id);
                this.Invoke(new VoidDelegate(FillFlowTabStatistics));
                return status;
            });
        }
        #endregion

        #region Ranger Stats and Parameters handlers

        #region Pressure parameters
        // Pressure parameter event handlers, if any, are here

        private void cbPressureUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The units box turns yellow only when online, non-empty and not containing the
            // device's PressureUnitsString. The check is Contains rather than equality, so any
            // entry whose text includes the device string stays white. Offline, or with empty
            // text, the box is white.
            if (!offlineMode && !string.IsNullOrEmpty(this.cbPressureUnits.Text) && !this.cbPressureUnits.Text.Contains(ranger.Sensor.AIN[0].PressureUnitsString))
            {
                this.cbPressureUnits.BackColor = Color.Yellow;
            }
            else
            {
                this.cbPressureUnits.BackColor = Color.White;
            }
            // PressureScale_Changed runs on every units change because switching to or from Custom
            // locks or unlocks the scale fields and rewrites them. btnApplyPressure_refresh comes
            // last, after all colors in this handler are set.
            PressureScale_Changed();
            this.btnApplyPressure_refresh();
        }

        /// <summary>
        /// Any edit to a scale field re-runs the whole scale check, so the low, high and units
        /// colors are always recomputed together.
        /// </summary>
        private void tbPressureScaleLow_TextChanged(object sender, EventArgs e)
        {
            PressureScale_Changed();
            this.btnApplyPressure_refresh();
        }

        private void tbPressureScaleHigh_TextChanged(object sender, EventArgs e)
        {
            PressureScale_Changed();
            this.btnApplyPressure_refresh();
        }

        /// <summary>
        /// Besides the scale check, copies the units text into the labels beside the adjustment and
        /// both alarm thresholds and makes them visible. The labels follow the units even when
        /// PressureScale_Changed writes the text.
        /// </summary>
        private void tbPressureScaleUnits_TextChanged(object sender, EventArgs e)
        {
            PressureScale_Changed();
            this.lblScaleAdjustmentUnits.Text = this.tbPressureScaleUnits.Text;
            this.lblScaleAdjustmentUnits.Visible = true;

            this.lblLowAlarmThresholdUnits.Text = this.tbPressureScaleUnits.Text;
            this.lblLowAlarmThresholdUnits.Visible = true;

            this.lblHighAlarmThresholdUnits.Text = this.tbPressureScaleUnits.Text;
            this.lblHighAlarmThresholdUnits.Visible = true;
            this.btnApplyPressure_refresh();
        }

        /// <summary>
        /// Color rules on the trimmed text: online and empty is yellow; online, parsable and
        /// different from ScaleAdjust is yellow; offline and empty is white; otherwise unparsable
        /// is red and parsable is white. Example online with ScaleAdjust 1: "1.5" is yellow, "1" is
        /// white, "abc" is red. The comparison is exact float equality.
        /// </summary>
        private void tbPressureScaleAdjustment_TextChanged(object sender, EventArgs e)
        {
            if (!offlineMode && (string.IsNullOrEmpty(this.tbPressureScaleAdjustment.Text.Trim()) ||
                (float.TryParse(this.tbPressureScaleAdjustment.Text.Trim(), out float scaleAdjust) &&
                    ranger.Sensor.AIN[0].ScaleAdjust != scaleAdjust)))
            {
                this.tbPressureScaleAdjustment.BackColor = Color.Yellow;
            }
            else if (offlineMode && string.IsNullOrEmpty(this.tbPressureScaleAdjustment.Text.Trim()))
            {
                this.tbPressureScaleAdjustment.BackColor = Color.White;
            }
            else if (!float.TryParse(this.tbPressureScaleAdjustment.Text.Trim(), out scaleAdjust))
            {
                this.tbPressureScaleAdjustment.BackColor = Color.Red;
            }
            else
            {
                this.tbPressureScaleAdjustment.BackColor = Color.White;
            }
            this.btnApplyPressure_refresh();
        }
        #endregion
        #endregion

        #region Pressure stats and Parameters fillers

        /// <summary>
        /// Shows AIN[0]'s last, minimum, maximum and average scaled values with at most three
        /// decimals, so 12.34567 becomes "12.346". Each value gets ScaledUnits appended when that
        /// is non-empty. Offline the labels are left untouched and keep whatever an earlier clear
        /// or fill put there.
        /// </summary>
        public void FillPressureTabStatistics()
        {
            if (!offlineMode) {
                //  Populate Pressure statistics
                if (!string.IsNullOrEmpty(ranger.Sensor.AIN[0].ScaledUnits)) {
                    this.LastSample.Text = ranger.Sensor.AIN[0].Scaled.ToString("0.###") + " " + ranger.Sensor.AIN[0].ScaledUnits;

                    this.MinimumSample.Text = ranger.Sensor.AIN[0].ScaledMinimum.ToString("0.###") + " " + ranger.Sensor.AIN[0].ScaledUnits;
                    this.MaximumSample.Text = ranger.Sensor.AIN[0].ScaledMaximum.ToString("0.###") + " " + ranger.Sensor.AIN[0].ScaledUnits;
                    this.SampleAverage.Text = ranger.Sensor.AIN[0].ScaledAverage.ToString("0.###") + " " + ranger.Sensor.AIN[0].ScaledUnits;
                } else {
                    //  AIN1 has no scaled units so show the values without units
                    this.LastSample.Text = ranger.Sensor.AIN[0].Scaled.ToString("0.###");
                    this.MinimumSample.Text = ranger.Sensor.AIN[0].ScaledMinimum.ToString("0.###");
                    this.MaximumSample.Text = ranger.Sensor.AIN[0].ScaledMaximum.ToString("0.###");
                    this.SampleAverage.Text = ranger.Sensor.AIN[0].ScaledAverage.ToString("0.###");
                }
            }
        }

        /// <summary>
        /// Resets the read-only pressure labels to "--" and the span label to black, undoing the
        /// red that FillPressureTab uses for "Not Set".
        /// </summary>
        private void ClearPressureTabStatistics()
        {
            PressureSpanPSI.Text = "--";
            PressureSpanPSI.ForeColor = Color.Black;

            LastSample.Text = "--";
            MinimumSample.Text = "--";
            MaximumSample.Text = "--";
            SampleAverage.Text = "--";
        }

        /// <summary>
        /// Blanks every pressure control, editable or not, and sets each background to white, so no
        /// yellow or red highlight carries over.
        /// </summary>
        private void ClearPressureTab()
        {
            ClearPressureTabStatistics();

            // SelectedIndex -1 leaves no item selected, so the combo shows empty.
            this.cbPressureUnits.SelectedIndex = -1;
            this.cbPressureUnits.BackColor = Color.White;

            this.tbPressureScaleLow.Text = string.Empty;
            this.tbPressureScaleLow.BackColor = Color.White;

            this.tbPressureScaleHigh.Text = string.Empty;
            this.tbPressureScaleHigh.BackColor = Color.White;

            this.tbPressureScaleUnits.Text = string.Empty;
            this.tbPressureScaleUnits.BackColor = Color.White;

            this.tbPressureScaleAdjustment.Text = string.Empty;
            this.tbPressureScaleAdjustment.BackColor = Color.White;

            this.tbPressureSpecificGravity.Text = string.Empty;
            this.tbPressureSpecificGravity.BackColor = Color.White;

            this.cbPressureSampleInterval.SelectedIndex = -1;
            this.cbPressureSampleInterval.BackColor = Color.White;

            this.cbPressureLowAlarmEnabled.Checked = false;
            // Checked is cleared first and CheckState is set afterwards, so the box ends up
            // Indeterminate. It shows no known value until FillPressureTab sets a real state.
            this.cbPressureLowAlarmEnabled.CheckState = CheckState.Indeterminate;
            this.cbPressureLowAlarmEnabled.BackColor = Color.White;
            this.tbPressureLowAlarmThreshold.Text = string.Empty;
            this.tbPressureLowAlarmThreshold.BackColor = Color.White;

            this.cbPressureHighAlarmEnabled.Checked = false;
            this.cbPressureHighAlarmEnabled.CheckState = CheckState.Indeterminate;
            this.cbPressureHighAlarmEnabled.BackColor = Color.White;
            this.tbPressureHighAlarmThreshold.Text = string.Empty;
            this.tbPressureHighAlarmThreshold.BackColor = Color.White;
        }

        /// <summary>
        /// When online, copies AIN[0]'s settings into the pressure controls and then fills the
        /// statistics. After each assignment, that control's handler is called directly. This
        /// recomputes colors and locks even when the assignment raises no event, for example when
        /// the same value was already shown.
        /// </summary>
        private void FillPressureTab()
        {
            if (!offlineMode) {
                // A zero span counts as unset and is shown as a red "Not Set"; otherwise a span of
                // 100 reads "0 - 100 psi".
                if (ranger.Sensor.AIN[0].PressureSpan_psi != 0) {
                    this.PressureSpanPSI.Text = "0 - " + ranger.Sensor.AIN[0].PressureSpan_psi.ToString() + " psi";
                    this.PressureSpanPSI.ForeColor = Color.Black;
                } else {
                    this.PressureSpanPSI.Text = "Not Set";
                    this.PressureSpanPSI.ForeColor = Color.Red;
                }

                //  NB: The Pressure Span must not be 0 for calculations to work.
                this.cbPressureUnits.Text = ranger.Sensor.AIN[0].PressureUnitsString;
                // Units are set first because the handlers below behave differently depending on
                // whether the text is "Custom".
                this.cbPressureUnits_SelectedIndexChanged(this, new EventArgs());

                // G9 writes enough digits for the text to parse back to the same float, so the
                // "differs from device" check finds an unchanged value equal and leaves it white.
                this.tbPressureScaleLow.Text = ranger.Sensor.AIN[0].ScaleLow.ToString("G9");
                this.tbPressureScaleLow.ReadOnly = this.cbPressureUnits.Text != "Custom";
                // For any units other than Custom, this call reaches PressureScale_Changed. That
                // overwrites the low text with "0" and the high text with the span converted to
                // the chosen units. So the device's ScaleLow and ScaleHigh stay on screen as read
                // only under Custom.
                this.tbPressureScaleLow_TextChanged(this, new EventArgs());

                this.tbPressureScaleHigh.Text = ranger.Sensor.AIN[0].ScaleHigh.ToString("G9");
                this.tbPressureScaleHigh.ReadOnly = this.cbPressureUnits.Text != "Custom";
                this.tbPressureScaleHigh_TextChanged(this, new EventArgs());

                // Custom shows the device's ScaleUnits; any other choice shows the selected unit
                // name, which PressureScale_Changed would write anyway.
                this.tbPressureScaleUnits.Text = this.cbPressureUnits.Text == "Custom" ?
                    ranger.Sensor.AIN[0].ScaleUnits : this.cbPressureUnits.Text;
                this.tbPressureScaleUnits.ReadOnly = this.cbPressureUnits.Text != "Custom";
                this.tbPressureScaleUnits_TextChanged(this, new EventArgs());

                this.tbPressureScaleAdjustment.Text = ranger.Sensor.AIN[0].ScaleAdjust.ToString("G9");
                this.tbPressureScaleAdjustment_TextChanged(this, new EventArgs());

                this.tbPressureSpecificGravity.Text = ranger.Sensor.AIN[0].SpecificGravity.ToString("0.0##");
                this.tbPressureSpecificGravity_TextChanged(this, new EventArgs());

                // The device's interval text is selected only if it matches a list item; otherwise
                // nothing is selected and the combo shows blank.
                if (this.cbPressureSampleInterval.Items.Contains(ranger.Sensor.SampleIntervalString))
                {
                    this.cbPressureSampleInterval.Text = ranger.Sensor.SampleIntervalString;
                }
                else
                {
                    this.cbPressureSampleInterval.SelectedIndex = -1;
                }
                this.cbPressureSampleInterval_SelectedIndexChanged(this, new EventArgs());

                this.cbPressureLowAlarmEnabled.Checked = ranger.Sensor.AIN[0].AlarmLowEnabled;
                // CheckState is set explicitly because a box left Indeterminate by
                // ClearPressureTab reports Checked as true. Assigning Checked = true alone would
                // change nothing and leave it Indeterminate.
                this.cbPressureLowAlarmEnabled.CheckState = this.cbPressureLowAlarmEnabled.Checked ? CheckState.Checked : CheckState.Unchecked;
                this.cbPressureLowAlarmEnabled_CheckedChanged(this, new EventArgs());

                // Thresholds use "0.###", so unlike the G9 scale fields they show at most three
                // decimals.
                this.tbPressureLowAlarmThreshold.Text = ranger.Sensor.AIN[0].AlarmLowThreshold.ToString("0.###");
                this.tbPressureLowAlarmThreshold_TextChanged(this, new EventArgs());

                this.cbPressureHighAlarmEnabled.Checked = ranger.Sensor.AIN[0].AlarmHighEnabled;
                this.cbPressureHighAlarmEnabled.CheckState = this.cbPressureHighAlarmEnabled.Checked ? CheckState.Checked : CheckState.Unchecked;
                this.cbPressureHighAlarmEnabled_CheckedChanged(this, new EventArgs());

                this.tbPressureHighAlarmThreshold.Text = ranger.Sensor.AIN[0].AlarmHighThreshold.ToString("0.###");
                this.tbPressureHighAlarmThreshold_TextChanged(this, new EventArgs());

                FillPressureTabStatistics();
            }
        }

        /// <summary>
        /// Decides whether the low, high and units scale fields are locked, and how they are
        /// colored, from the units choice. Custom unlocks all three and colors low and high by the
        /// same yellow, red and white rules as the adjustment field. Any other choice locks and
        /// greys all three and derives their values from PressureSpan_psi.
        /// </summary>
        private void PressureScale_Changed()
        {
            if (this.cbPressureUnits.Text == "Custom")
            {
                this.tbPressureScaleLow.ReadOnly = false;
                if (!offlineMode && (string.IsNullOrEmpty(this.tbPressureScaleLow.Text.Trim()) ||
                    (float.TryParse(this.tbPressureScaleLow.Text.Trim(), out float scalelow) &&
                        ranger.Sensor.AIN[0].ScaleLow != scalelow)))
                {
                    this.tbPressureScaleLow.BackColor = Color.Yellow;
                }
                else if (offlineMode && string.IsNullOrEmpty(this.tbPressureScaleLow.Text.Trim()))
                {
                    this.tbPressureScaleLow.BackColor = Color.White;
                }
                else if (!float.TryParse(this.tbPressureScaleLow.Text.Trim(), out scalelow))
                {
                    this.tbPressureScaleLow.BackColor = Color.Red;
                }
                else
                {
                    this.tbPressureScaleLow.BackColor = Color.White;
                }

                this.tbPressureScaleHigh.ReadOnly = false;
                if (!offlineMode && (string.IsNullOrEmpty(this.tbPressureScaleHigh.Text.Trim()) ||
                    (float.TryParse(this.tbPressureScaleHigh.Text.Trim(), out float scalehigh) &&
                        ranger.Sensor.AIN[0].ScaleHigh != scalehigh)))
                {
                    this.tbPressureScaleHigh.BackColor = Color.Yellow;
                }
                else if (offlineMode && string.IsNullOrEmpty(this.tbPressureScaleHigh.Text.Trim()))
                {
                    this.tbPressureScaleHigh.BackColor = Color.White;
                }
                else if (!float.TryParse(this.tbPressureScaleHigh.Text.Trim(), out scalehigh))
                {
                    this.tbPressureScaleHigh.BackColor = Color.Red;
                }
                else
                {
                    this.tbPressureScaleHigh.BackColor = Color.White;
                }

                this.tbPressureScaleUnits.ReadOnly = false;
                // Units have no parse step. Online they are yellow whenever the trimmed text
                // differs from ScaleUnits, including when empty; offline they are white.
                if (!offlineMode && ranger.Sensor.AIN[0].ScaleUnits != this.tbPressureScaleUnits.Text.Trim())
                {
                    this.tbPressureScaleUnits.BackColor = Color.Yellow;
                }
                else
                {
                    this.tbPressureScaleUnits.BackColor = Color.White;
                }
                // Returning here keeps the Custom values the user typed; the code below would
                // overwrite them.
                return;
            }

            this.tbPressureScaleUnits.ReadOnly = true;
            this.tbPressureScaleUnits.BackColor = SystemColors.Control;

            this.tbPressureScaleLow.ReadOnly = true;
            this.tbPressureScaleLow.BackColor = SystemColors.Control;

            this.tbPressureScaleHigh.ReadOnly = true;
            this.tbPressureScaleHigh.BackColor = SystemColors.Control;

            // Locked scales always start at zero; only the high end depends on the unit.
            this.tbPressureScaleLow.Text = "0";
            // psi, and any unknown or empty units text, fall to the default branch and show the
            // span unchanged. Other units multiply the span by a fixed psi conversion factor and
            // print with G9. For example, a span of 100 gives "1600" for oz/in² and about 6.895
            // for bar.
            switch (this.cbPressureUnits.Text)
            {
                case "psi":
                default:
                    this.tbPressureScaleHigh.Text = ranger.Sensor.AIN[0].PressureSpan_psi.ToString();
                    break;
                case "bar":
                    this.tbPressureScaleHigh.Text = ((float)ranger.Sensor.AIN[0].PressureSpan_psi * 0.068947576f).ToString("G9");
                    break;
                case "kPa":
                    this.tbPressureScaleHigh.Text = ((float)ranger.Sensor.AIN[0].PressureSpan_psi * 6.8947572932444f).ToString("G9");
                    break;
                case "inH₂O":
                    this.tbPressureScaleHigh.Text = ((float)ranger.Sensor.AIN[0].PressureSpan_psi * 27.680671658513f).ToString("G9");
                    break;
                case "ftH₂O":
                    this.tbPressureScaleHigh.Text = ((float)ranger.Sensor.AIN[0].PressureSpan_psi * 2.3067257f).ToString("G9");
                    break;
                case "oz/in²":
                    this.tbPressureScaleHigh.Text = ((float)ranger.Sensor.AIN[0].PressureSpan_psi * 16f).ToString("G9");
                    break;
            }
            // The units text mirrors the combo text, so it is empty when no item is selected.
            this.tbPressureScaleUnits.Text = this.cbPressureUnits.Text;
        }
        #endregion
    }
}
