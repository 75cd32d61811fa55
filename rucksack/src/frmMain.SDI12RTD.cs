/*
 * Backs the SDI12 and RTD tabs of the main form and the sensor sample and report actions. An
 * edited control is marked with a yellow background, and that color is what enables Apply and
 * tells the apply task what to write. Each button handler creates a new frmBusyWait in the shared
 * busyWait field and starts a thread-pool task. It then shows the dialog modally. Each task
 * repeats a cycle: wake the console, optionally write, refresh, and refill tabs through Invoke.
 * The cycle repeats until busyWait.Done returns true for the last CommandStatus. Reports differ:
 * SensorReportTask blocks on waitReportFinished until SensorReportFinished sets it, or until a
 * timeout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SFCore;
using System.Threading.Tasks;

namespace rucksack
{
    public partial class frmMain : Form
    {
        #region events

        /// <summary>
        /// Checking the box clears and disables the on-time box. Unchecking makes it editable again
        /// and fills it with 2 seconds if the device is in always-on mode or the form is offline.
        /// Otherwise it shows the device's own on-time in seconds. The box is then compared with
        /// the device value to flag a pending edit, and the HART checkbox is mirrored.
        /// </summary>
        private void cbSDI12SensorAlwaysOn_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSDI12SensorAlwaysOn.Checked)
            {
                cbSDI12SensorAlwaysOn.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold);
                tbSDI12SensorOnTime.Enabled = false;
                tbSDI12SensorOnTime.Text = "";
            }
            else
            {
                cbSDI12SensorAlwaysOn.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
                tbSDI12SensorOnTime.Enabled = true;

                // "2" is only a starting value for the box; nothing reaches the device until Apply
                // runs ApplyRefreshSDI12Task.
                if (this.ranger.Sensor.SensorAlwaysOn || this.offlineMode)
                    this.tbSDI12SensorOnTime.Text = "2";
                else
                    this.tbSDI12SensorOnTime.Text = ((decimal)this.ranger.Sensor.SensorOnTime_ms / 1000).ToString("0.###");
            }

            // Yellow means the checkbox disagrees with the device. Offline the box always stays
            // white, so it never counts as a pending edit.
            if (!offlineMode && this.ranger.Sensor.SensorAlwaysOn != cbSDI12SensorAlwaysOn.Checked)
                cbSDI12SensorAlwaysOn.BackColor = System.Drawing.Color.Yellow;
            else
                cbSDI12SensorAlwaysOn.BackColor = System.Drawing.Color.White;
            
            //HART tab needs cross reference
            this.cbHARTSensorAlwaysOn.Checked = cbSDI12SensorAlwaysOn.Checked;

            //keep actual event from firing properly
            this.cbSDI12SensorAlwaysOn.Checked = cbSDI12SensorAlwaysOn.Checked;

            // Must run after the BackColor update above, because btnApplySDI12_refresh decides
            // from those colors.
            this.btnApplySDI12_refresh();
            this.FillPowerConsumption();
        }

        /// <summary>
        /// Apply is usable only while connected and while at least one SDI12 control carries the
        /// yellow pending-edit color. ApplyRefreshSDI12Task reads the same color flag.
        /// </summary>
        private void btnApplySDI12_refresh()
        {
            this.btnApplySDI12.Enabled = (this.ranger.IsConnected &&
                (this.tbSDI12SensorOnTime.BackColor == System.Drawing.Color.Yellow
                || this.cbSDI12SensorAlwaysOn.BackColor == System.Drawing.Color.Yellow)
                );
        }

        private void btnRefreshSDI12_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                // busyWait is assigned before the task starts because the task calls its methods
                // through Invoke. ShowDialog then blocks here while its message loop services
                // those Invoke calls.
                busyWait = new frmBusyWait(this.ranger);
                // Runs with apply false, so the task only reads the settings back and refills the
                // tabs.
                this.ApplyRefreshSDI12Task(false, false);
                busyWait.ShowDialog(this);
            }
        }

        private void btnSetSDI12ToDefaults_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                // Button2 makes No the default choice, so pressing Enter does not reset the
                // setting.
                frmDialog msg = new frmDialog(
                    "Are you sure you want to set factory defaults?\n\n"
                    + "The following settings will be restored to their factory default values:\n\n"
                    + "  -Sensor On Time",
                    "Set Factory Defaults?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                if (DialogResult.Yes == msg.ShowDialog(this))
                {
                    busyWait = new frmBusyWait(this.ranger);
                    // Both flags are true, so the task resets only the sensor on-time to its
                    // factory default and ignores any pending edits in the controls.
                    this.ApplyRefreshSDI12Task(true, true);
                    busyWait.ShowDialog(this);
                }
            }
        }
        private void btnApplySDI12_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                busyWait = new frmBusyWait(this.ranger);
                this.ApplyRefreshSDI12Task(true, false);
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// apply false means read only. setDefaults is looked at only when apply is true. Every UI
        /// access from the worker thread goes through Invoke, except the BackColor and Checked
        /// reads below. The returned task yields the status of the last attempt.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshSDI12Task(bool apply, bool setDefaults)
        {
            return (Task.Factory.StartNew(() =>
            {
                // Becomes true once any write succeeds. After the loop it decides whether report
                // triggers are reloaded.
                bool SensorSettingsChanged = false;
                CommandStatus commandStatus = CommandStatus.Succeeded;

                do
                {
                    this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
                    // Every retry wakes the device and resets its console first, so a retry does
                    // not depend on the state a failed attempt left behind.
                    ranger.WakeAndResetConsole();

                    if (apply)
                    {
                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting SDI12 Sensor On Time to Factory Default");
                            commandStatus = ranger.Sensor.SetSensorOnTimeFactoryDefault();
                            // In a do-while, continue jumps to the loop condition. A failed write
                            // therefore skips the refresh and goes straight to busyWait.Done,
                            // which decides whether to retry.
                            if (commandStatus != CommandStatus.Succeeded)
                                continue;
                            else
                                SensorSettingsChanged = true;
                        }
                        else if (
                            tbSDI12SensorOnTime.BackColor == System.Drawing.Color.Yellow
                            || cbSDI12SensorAlwaysOn.BackColor == System.Drawing.Color.Yellow
                            )
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting SDI12 Sensor On Time");
                            if (cbSDI12SensorAlwaysOn.Checked)
                            {
                                commandStatus = ranger.Sensor.SetSensorAlwaysOn();
                            }
                            else
                            {
                                decimal sensorOnTime;
                                // The text is read on the UI thread via Invoke. If parsing fails,
                                // sensorOnTime keeps its default of 0.
                                decimal.TryParse(((string)this.Invoke(new TextBoxDelegate(this.getTextBoxText), tbSDI12SensorOnTime)).Trim(), out sensorOnTime);

                                // Seconds become milliseconds and the cast drops any fraction, for
                                // example "1.2345" gives 1234.5, which becomes 1234 ms.
                                commandStatus = ranger.Sensor.SetSensorOnTime((int)((sensorOnTime) * 1000));
                            }

                            if (commandStatus != CommandStatus.Succeeded)
                                continue;
                            else
                                SensorSettingsChanged = true;
                        }
                    }

                    // Shows "Updating" in the statistics before the read, so old values are not
                    // left on screen while the device answers.
                    this.Invoke(new StringDelegate(ClearSDI12TabStatistics), "Updating");
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading SDI12 Settings");

                    // This overwrites the write status, so busyWait.Done judges the attempt by the
                    // read result.
                    commandStatus = ranger.Sensor.Refresh();

                    // The tabs are refilled only on success. On failure the "Updating"
                    // placeholders stay until a later attempt succeeds.
                    if (commandStatus == CommandStatus.Succeeded)
                    {
                        this.Invoke(new VoidDelegate(FillIOTabSettings));
                        this.Invoke(new VoidDelegate(FillSDI12Tab));
                        this.Invoke(new VoidDelegate(FillFlowTab));
                    }

                } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), commandStatus));

                // Report triggers are reloaded only if the device supports them, a write actually
                // succeeded, and the trigger panel is visible.
                if (ranger.ReportTriggers.Supported && SensorSettingsChanged && reportTriggers.Visible)
                    this.Invoke(new VoidDelegate(reportTriggers.RefreshReportTriggers));

                return commandStatus;
            }));
        }

        /// <summary>
        /// Puts the same status text in every RTDInfo value cell and in the temperature, zero
        /// offset and probe fault labels, and removes any red or yellow highlight.
        /// </summary>
        private void ClearRTDTabStatistics(string status)
        {
            foreach (ListViewItem lvItem in RTDInfo.Items)
            {
                lvItem.SubItems[1].Text = status;
                lvItem.SubItems[1].BackColor = Color.White;
            }

            this.RTDZeroOffset_degC.Text = status;
            this.RTDTemperature_degC.Text = status;
            this.RTDTemperature_degF.Text = status;
            this.RTDProbeFault.Text = status;
            this.RTDProbeFault.BackColor = Color.White;
        }

        private void ClearRTDTab()
        {
            this.ClearRTDTabStatistics("--");
        }

        /// <summary>
        /// Offline, nothing on the tab changes. A zero offset of exactly 0 is shown as "Not Set".
        /// The format always prints a sign, so 0.25 becomes "+0.25 °C" and -1.5 becomes "-1.5 °C".
        /// </summary>
        public void FillRTDTab()
        {
            if (!offlineMode)
            {
                //zero offset
                if (this.ranger.RTD.ZeroOffset_degC != 0)
                    RTDZeroOffset_degC.Text = this.ranger.RTD.ZeroOffset_degC.ToString("+0.######;-0.######;0") + " °C";
                else
                    RTDZeroOffset_degC.Text = "Not Set";
                if (this.ranger.RTD.ZeroOffset_degF != 0)
                    RTDZeroOffset_degF.Text = this.ranger.RTD.ZeroOffset_degF.ToString("+0.######;-0.######;0") + " °F";
                else
                    RTDZeroOffset_degF.Text = "Not Set";

                FillRTDTabStatistics();

            }
        }
        public void FillRTDTabStatistics()
        {
            if (!offlineMode)
            {
                // Detection depends only on the °C temperature quality. Any quality other than
                // BAD_NOTCONNECTED counts as detected.
                bool bDetected = ranger.RTD.TemperatureQuality_degC != RTD.QUALITY.BAD_NOTCONNECTED;

                // Assumes RTDInfo holds at least three rows in a fixed order: detection, probe
                // type and wiring. A missing row throws at this index.
                RTDInfo.Items[0].SubItems[1].Text = bDetected ? "Detected" : "Not Detected";
                RTDInfo.Items[0].SubItems[1].BackColor = bDetected ? Color.White : Color.Red;
                // Probe type and wiring are fixed strings shown whenever a probe is detected; they
                // are not read from the device.
                RTDInfo.Items[1].SubItems[1].Text = bDetected ? "PT100" : "Unknown";
                RTDInfo.Items[2].SubItems[1].Text = bDetected ? "3-wire" : "Unknown"; ;

                if (bDetected)
                {
                    RTDTemperature_degC.Text = ranger.RTD.Temperature_degC.ToString("0.###") + " °C";
                    RTDTemperature_degF.Text = ranger.RTD.Temperature_degF.ToString("0.###") + " °F";
                    RTDProbeFault.Text = ranger.RTD.Fault ? "Fault Detected" : "No Fault";
                    // A probe fault is highlighted in yellow; no fault keeps the label white.
                    RTDProbeFault.BackColor = ranger.RTD.Fault ? Color.Yellow : Color.White;
                }
                else
                {
                    RTDTemperature_degC.Text = "Unknown";
                    RTDTemperature_degF.Text = "Unknown";
                    RTDProbeFault.Text = "Unknown";
                    RTDProbeFault.BackColor = Color.White;
                }
            }

        }

        private void btnRefreshRTD_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                busyWait = new frmBusyWait(this.ranger);
                this.ApplyRefreshRTDTask(false, false);
                busyWait.ShowDialog(this);
            }
        }
        private void btnSetRTDToDefaults_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                frmDialog msg = new frmDialog(
                    "Are you sure you want to set factory defaults?\n\n"
                    + "The following settings will be restored to their factory default values:\n\n"
                    + "  -RTD Zero Offset",
                    "Set Factory Defaults?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                if (DialogResult.Yes == msg.ShowDialog(this))
                {
                    busyWait = new frmBusyWait(this.ranger);
                    this.ApplyRefreshRTDTask(true, true);
                    busyWait.ShowDialog(this);
                }
            }
        }
        private void btnApplyRTD_Click(object sender, EventArgs e)
        {

        }
        private void btnZeroRTD_degC_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                // The °C handler passes false as the third argument and the °F handler below
                // passes true.
                rtdZeroing = new frmRTDZeroing(this.ranger, this, false);
                rtdZeroing.ShowDialog(this);
            }
        }
        private void btnZeroRTD_degF_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                rtdZeroing = new frmRTDZeroing(this.ranger, this, true);
                rtdZeroing.ShowDialog(this);
            }
        }
        private void btnReadRTD_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                busyWait = new frmBusyWait(this.ranger);
                // Starts a sample-only task; this file refills its results in
                // SensorSampleFinished, not in the task.
                this.SensorSampleTask();
                busyWait.ShowDialog(this);
            }
        }


        /// <summary>
        /// Only setDefaults affects what is written; it triggers ResetRTDZeroValue before the read.
        /// The retry loop, Invoke use and return value work as in ApplyRefreshSDI12Task.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshRTDTask(bool apply, bool setDefaults)
        {
            return (Task.Factory.StartNew(() =>
            {
                CommandStatus commandStatus = CommandStatus.Succeeded;

                do
                {
                    this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
                    ranger.WakeAndResetConsole();

                    if (setDefaults)
                    {
                        this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting RTD Zero Offset to Factory Default");
                        commandStatus = ranger.RTD.ResetRTDZeroValue();
                        // A failed reset skips the refresh and goes straight to busyWait.Done with
                        // the failure status.
                        if (commandStatus != CommandStatus.Succeeded)
                            continue;
                    }

                    this.Invoke(new StringDelegate(ClearRTDTabStatistics), "Updating");
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading RTD Settings");

                    commandStatus = ranger.RTD.Refresh();

                    if (commandStatus == CommandStatus.Succeeded)
                    {
                        this.Invoke(new VoidDelegate(FillRTDTab));
                    }

                } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), commandStatus));

                return commandStatus;
            }));
        }

        private Task<CommandStatus> SensorSampleTask()
        {
            return (Task.Factory.StartNew(() =>
            {
                CommandStatus commandStatus = CommandStatus.Succeeded;

                do
                {
                    this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
                    ranger.WakeAndResetConsole();

                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Sampling Sensor");

                    // The task refills no tabs itself; it only reports the Sample status to
                    // busyWait.Done.
                    commandStatus = ranger.Sensor.Sample();

                } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), commandStatus));

                return commandStatus;
            }));
        }

        private void btnUpdateReportedMetrics_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                // This busyWait is given waitReportFinished, so the dialog shares the same wait
                // handle that SensorReportFinished sets and SensorReportTask waits on.
                busyWait = new frmBusyWait(this.ranger, this.waitReportFinished);
                this.SensorReportTask();
                busyWait.ShowDialog(this); 
            }
        }

        public Task<CommandStatus> SensorReportTask()
        {
            return (Task.Factory.StartNew(() =>
            {
                CommandStatus commandStatus = CommandStatus.Succeeded;

                do
                {
                    this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
                    ranger.WakeAndResetConsole();

                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Updating Reported Metrics");
                    // The handle is reset before StartReport, so a Set left over from an earlier
                    // report cannot end this wait at once.
                    waitReportFinished.Reset();

                    commandStatus = ranger.Sensor.StartReport();

                    if (commandStatus == CommandStatus.Succeeded)
                    {
                        this.Invoke(new StringDelegate(ClearReportedMetrics), "Updating");
                        this.Invoke(new StringDelegate(this.reportTriggers.ClearReportTriggersCurrentValues), "Updating");
                        this.Invoke(new StringDelegate(this.relayControl.ClearRelayTriggersCurrentValues), "Updating");
                        // Cancellation is offered only after the report has started and the old
                        // values are cleared.
                        this.Invoke(new BoolArgDelegate(busyWait.AllowCancellation), true);
                        // The timeout is a fixed 5000 ms margin plus the device's estimate, for
                        // example 10000 ms estimated means waiting up to 15000 ms. The WaitOne
                        // result is not checked, so busyWait.Done sees the StartReport status
                        // whether the report finished or timed out.
                        waitReportFinished.WaitOne(5000 + this.ranger.Sensor.EstimatedReportDuration_ms);
                    }
                    


                } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), commandStatus));

                return commandStatus;
            }));
        }
        /// <summary>
        /// Sets the wait handle first, so the worker blocked in SensorReportTask is released before
        /// the tabs are redrawn. The tabs, report triggers and relay triggers are then refilled one
        /// at a time through Invoke on the UI thread.
        /// </summary>
        private void SensorReportFinished(object sender, EventArgs e)
        {
            waitReportFinished.Set();
            this.Invoke(new VoidDelegate(FillModemStatus));
            this.Invoke(new VoidDelegate(FillRangerTabStatus));
            this.Invoke(new VoidDelegate(FillModemTabStatus));
            this.Invoke(new VoidDelegate(FillIOTabStatistics));
            this.Invoke(new VoidDelegate(FillHARTTabStatistics));
            this.Invoke(new VoidDelegate(FillHARTTabDeviceCheckboxes));
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new VoidDelegate(FillModbusTabStatistics));
            this.Invoke(new VoidDelegate(FillPressureTabStatistics));
            this.Invoke(new VoidDelegate(FillSDI12TabStatistics));
            this.Invoke(new VoidDelegate(FillRTDTabStatistics));
            this.Invoke(new VoidDelegate(FillReportedMetrics));
            this.Invoke(new VoidDelegate(FillPowerConsumption));
            this.Invoke(new VoidDelegate(reportTriggers.FillReportTriggerListValues));
            this.Invoke(new VoidDelegate(relayControl.FillRelayTriggersListValues));
        }
        /// <summary>
        /// Refills the pressure statistics and the whole RTD tab, including the zero offsets, after
        /// a sample.
        /// </summary>
        private void SensorSampleFinished(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillPressureTabStatistics));
            this.Invoke(new VoidDelegate(FillRTDTab));
        }
        

        #endregion

        #region methods     

        /// <summary>
        /// Resets every entry of reportedMetricsItems to the given text and to the list's own
        /// colors. BeginUpdate and EndUpdate hold back redrawing until all rows are changed, and
        /// the list is invalidated before redrawing resumes.
        /// </summary>
        public void ClearReportedMetrics(string status)
        {
            reportedMetrics.BeginUpdate();

            foreach (ListViewItem lvItem in reportedMetricsItems)
            {
                lvItem.SubItems[1].Text = status;
                lvItem.SubItems[1].ForeColor = reportedMetrics.ForeColor;
                lvItem.SubItems[1].BackColor = reportedMetrics.BackColor;
            }

            this.reportedMetrics.Invalidate();
            this.reportedMetrics.EndUpdate();
        }
        #endregion



        #region enums

        #endregion
    }
}
