/*
 * Shows, checks and writes the connected device's node name, report interval, sample interval and
 * NTP server, fills the relay and modem status views, and lets users copy displayed values. Each
 * edit handler colours its field: yellow for a value that differs from the device and will be
 * written, red for an unparsable or out-of-range interval, white otherwise. btnApplyRanger_refresh
 * enables Apply only while connected with at least one yellow field. Each button creates busyWait,
 * starts a background task that reaches controls only through Invoke, and then shows busyWait
 * modally. Each task repeats its steps until busyWait.Done accepts the latest status.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;
using System.Management;
using System.Runtime.InteropServices;
using System.Timers;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Drawing.Printing;
using System.Security.Cryptography;

namespace rucksack
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Writes the relay row of rangerInfo from the device's relay flags, with output 0 giving
        /// the energized state: enabled with DOUT[0] on gives "Enabled, Energized"; enabled with it
        /// off and Latch set gives "Enabled, Latched De-energized". Returns at once in offline
        /// mode, leaving the row as it was.
        /// </summary>
        public void FillRangerTabRelayControlState()
        {
            if (offlineMode)
                return;

            if (!ranger.RelayControl.Supported)
                rangerInfo.Items[INFO_RELAY_CONTROL].SubItems[1].Text = "Not Supported";
            else if (!ranger.RelayControl.Enabled)
                rangerInfo.Items[INFO_RELAY_CONTROL].SubItems[1].Text = "Disabled";
            else
                rangerInfo.Items[INFO_RELAY_CONTROL].SubItems[1].Text = "Enabled, " + (ranger.Sensor.DOUT[0].State ? "Energized" : (ranger.RelayControl.Latch ? "Latched " : "") + "De-energized");
        }

        #region Context Menu

        // infoListViews support right-click for copying the info
        private void infoListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is ListView)
            {
                ListView lv = (ListView)sender;

                // Only Ctrl+C copies; other keys pass through untouched.
                if (e.Control && e.KeyCode == Keys.C)
                {
                    // Only the value column (SubItems[1]) is copied, never the label column.
                    if (lv.SelectedItems.Count == 1)
                    {
                        Clipboard.SetText(lv.SelectedItems[0].SubItems[1].Text);
                    }
                    else if (lv.SelectedItems.Count > 1)
                    {
                        // Each selected value gets a trailing CRLF, so selecting values "A" and
                        // "B" copies "A\r\nB\r\n", in the list's selection order.
                        string text = "";

                        foreach (ListViewItem item in lv.SelectedItems)
                        {
                            text += item.SubItems[1].Text + "\r\n";
                        }

                        Clipboard.SetText(text);
                    }
                }
            }
        }

        private void ListView_MouseClick(object sender, MouseEventArgs e)
        {
            if (sender is ListView && e.Button == MouseButtons.Right)
            {
                ListView lv = sender as ListView;
                // The menu opens only when the right-click lands inside the value cell of the
                // focused row; clicks on the label column are ignored.
                if (lv.FocusedItem.SubItems[1].Bounds.Contains(e.Location) == true)
                {
                    // Show menu
                    copyMenuStrip.Tag = lv;
                    // Info can be copied
                    copyMenuStrip.Show(Cursor.Position);
                }
            }
        }

        // other labels support right-click for copying the info too
        private void Label_MouseClick(object sender, MouseEventArgs e)
        {
            if (sender is Label && e.Button == MouseButtons.Right)
            {
                Label l = sender as Label;
                // The same shared menu is reused, with Tag now pointing at the label so the copy
                // handler takes its Text.
                copyMenuStrip.Tag = l;
                copyMenuStrip.Show(Cursor.Position);
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                // The menu item's parent is the shared copyMenuStrip, whose Tag was set by the
                // mouse-click handler that opened it.
                if (tsmi.GetCurrentParent() is ContextMenuStrip)
                {
                    ContextMenuStrip parent = tsmi.GetCurrentParent() as ContextMenuStrip;
                    if (parent.Tag is ListView)
                    {
                        // For a list view the focused row's value cell is copied, matching the
                        // cell the right-click was tested against.
                        Clipboard.SetText((parent.Tag as ListView).FocusedItem.SubItems[1].Text);
                    }
                    else if (parent.Tag is Label)
                    {
                        Clipboard.SetText((parent.Tag as Label).Text);
                    }
                }
            }
            else if (sender is Label)
            {
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                if (tsmi.GetCurrentParent() is ContextMenuStrip)
                {
                    ContextMenuStrip parent = tsmi.GetCurrentParent() as ContextMenuStrip;
                    if (parent.Tag is Label)
                    {
                        Clipboard.SetText((parent.Tag as Label).Text);
                    }
                }
            }
        }

        #endregion

        #region Ranger Tab Functions

        /// <summary>
        /// Resets every settings field to empty and white, and every status value to "--", so no
        /// field looks changed after a disconnect.
        /// </summary>
        private void ClearRangerTab()
        {
            ClearRangerTabStatus("--");

            tbNodeName.Text = string.Empty;
            tbNodeName.BackColor = Color.White;

            tbReportInterval.Text = string.Empty;
            tbReportInterval.BackColor = Color.White;

            cbSampleInterval.SelectedIndex = -1;
            cbSampleInterval.BackColor = Color.White;

            tbNTPServer.Text = string.Empty;
            tbNTPServer.BackColor = Color.White;
        }

        /// <summary>
        /// Loads the device's current settings into the editable fields and then calls each field's
        /// change handler directly, so colours and the Apply button match the new values. A device
        /// name that is empty or has surrounding spaces still comes out yellow, because the handler
        /// compares the trimmed text. Returns without changes in offline mode.
        /// </summary>
        private void FillRangerTabSettings()
        {
            if (offlineMode)
                return;

            tbNodeName.Text = ranger.EdgeNode.Name;
            tbNodeName_TextChanged(this, new EventArgs());

            // The interval is cast to int seconds, so a device value of 900 is shown as
            // FormatTimeSpan of 15 minutes.
            tbReportInterval.Text = Ranger.FormatTimeSpan(new TimeSpan(0, 0, (int)ranger.EdgeNode.ReportInterval_sec));
            tbReportInterval_TextChanged(this, new EventArgs());

            cbSampleInterval.SelectedIndexChanged -= cbSampleInterval_Changed;

            cbSampleInterval.BeginUpdate();
            // 3V hardware has no "1 second" choice; both lists begin with "Report Interval" at
            // index 0.
            if (ranger.HWConfigIs3V)
            {
                cbSampleInterval.DataSource = new string[] { "Report Interval", "5 seconds", "10 seconds", "15 seconds", "30 seconds", "60 seconds" };
            }
            else
            {
                cbSampleInterval.DataSource = new string[] { "Report Interval", "1 second", "5 seconds", "10 seconds", "15 seconds", "30 seconds", "60 seconds" };
            }

            // The sample interval can be edited only under this condition; ApplyRefreshRangerTask
            // tests the same condition before writing it, so the two must stay in step.
            if (ranger.HWConfigIs3V || (!ranger.HWConfigHasDaughtercardDevices && ranger.Sensor.SupportsLongerSampleInterval) || ranger.SupportsDaughtercardDeviceSampling)
            {
                if (cbSampleInterval.Items.Contains(ranger.Sensor.SampleIntervalString))
                {
                    cbSampleInterval.Text = ranger.Sensor.SampleIntervalString;
                }
                else
                {
                    // A device value not in the list clears the selection, leaving the text empty,
                    // which cbSampleInterval_Changed treats as white and unchanged.
                    cbSampleInterval.SelectedIndex = -1;
                }

                cbSampleInterval.Enabled = true;
            }
            else
            {
                // Index 0 is "Report Interval"; the box is locked there, and being disabled it can
                // never turn yellow.
                cbSampleInterval.SelectedIndex = 0; // No Sampling
                cbSampleInterval.Enabled = false;
                cbSampleInterval.BackColor = Color.White;
            }
            cbSampleInterval.EndUpdate();

            cbSampleInterval.SelectedIndexChanged += cbSampleInterval_Changed;
            cbSampleInterval_Changed(this, new EventArgs());

            // Without NTP support the box is disabled and emptied; tbNTPServer_TextChanged then
            // keeps it white and disables the test button.
            tbNTPServer.Enabled = ranger.NTP.Supported;
            tbNTPServer.Text = ranger.NTP.Supported ? ranger.NTP.Server : string.Empty;
            tbNTPServer_TextChanged(this, new EventArgs());
        }
        #endregion

        #region Validation

        /// <summary>
        /// Yellow means the trimmed name differs from the device, including an empty or all-space
        /// entry, so clearing the box still counts as a change to be sent. Offline there is nothing
        /// to compare against, so the field stays white.
        /// </summary>
        private void tbNodeName_TextChanged(object sender, EventArgs e)
        {
            // Disconnected
            if (offlineMode)
            {
                // Can't compare to anything, just do not show Yellow at all
                tbNodeName.BackColor = Color.White;
            }
            // Connected
            else
            {
                // Empty OR is different from Ranger
                if (string.IsNullOrEmpty(tbNodeName.Text.Trim()) || ranger.EdgeNode.Name != tbNodeName.Text.Trim())
                {
                    tbNodeName.BackColor = Color.Yellow;
                }
                else
                {
                    tbNodeName.BackColor = Color.White;
                }
            }

            btnApplyRanger_refresh();
        }

        /// <summary>
        /// Sets the report interval colour from the parsed seconds, allowed from
        /// EdgeNode.MinReportInterval_sec up to 43200 (12 hours). Connected, with the device at
        /// 900: text parsing to 600 gives yellow, 900 gives white, and 50000 or unparsable text
        /// gives red. An empty box is yellow when connected and white offline.
        /// </summary>
        private void tbReportInterval_TextChanged(object sender, EventArgs e)
        {
            // Disconnected
            if (offlineMode)
            {
                // Empty
                if (string.IsNullOrEmpty(tbReportInterval.Text.Trim()))
                {
                    tbReportInterval.BackColor = Color.White;
                }
                else
                {
                    uint result = 0;

                    // Offline there is no device value to compare, so only range and parse errors
                    // are shown, in red.
                    if (Ranger.TryParseTimeSpan(tbReportInterval.Text.Trim(), out result) == false || result < ranger.EdgeNode.MinReportInterval_sec || result > 43200)
                    {
                        // Out of range
                        tbReportInterval.BackColor = Color.Red;
                    }
                    else
                    {
                        tbReportInterval.BackColor = Color.White;
                    }
                }
            }
            // Connected
            else
            {
                uint result = 0;

                // Empty OR is different from Ranger AND within min,max
                if (string.IsNullOrEmpty(tbReportInterval.Text.Trim()) ||
                    (Ranger.TryParseTimeSpan(tbReportInterval.Text.Trim(), out result) && result >= ranger.EdgeNode.MinReportInterval_sec && result <= 43200 && ranger.EdgeNode.ReportInterval_sec != result))
                {
                    tbReportInterval.BackColor = Color.Yellow;
                }
                // Out of range
                else if (Ranger.TryParseTimeSpan(tbReportInterval.Text.Trim(), out result) == false || result < ranger.EdgeNode.MinReportInterval_sec || result > 43200)
                {
                    tbReportInterval.BackColor = Color.Red;
                }
                else
                {
                    tbReportInterval.BackColor = Color.White;
                }
            }

            btnApplyRanger_refresh();
            // FillPowerConsumption runs after every report interval edit, as it does after sample
            // interval changes.
            FillPowerConsumption();
        }

        /// <summary>
        /// Yellow only when the box is enabled, has a selection and its text differs from the
        /// device's SampleIntervalString; a cleared selection is white, so it is never sent.
        /// </summary>
        private void cbSampleInterval_Changed(object sender, EventArgs e)
        {
            // Disconnected
            if (offlineMode)
            {
                // Can't compare to anything, just do not show Yellow at all
                cbSampleInterval.BackColor = Color.White;
            }
            // Connected
            else
            {
                // Selected AND is different from Ranger
                if (cbSampleInterval.Enabled && !string.IsNullOrEmpty(cbSampleInterval.Text) && cbSampleInterval.Text != ranger.Sensor.SampleIntervalString)
                {
                    cbSampleInterval.BackColor = Color.Yellow;
                }
                else
                {
                    cbSampleInterval.BackColor = Color.White;
                }
            }

            btnApplyRanger_refresh();
            FillPowerConsumption();
        }

        private void tbNTPServer_TextChanged(object sender, EventArgs e)
        {
            // The test button needs a connection and a non-blank server; the value is tested as
            // typed, without being applied first.
            btnTestNTPServer.Enabled = !offlineMode && !string.IsNullOrEmpty(tbNTPServer.Text.Trim());

            // Disconnected
            if (offlineMode || !tbNTPServer.Enabled)
            {
                // Can't compare to anything, just do not show Yellow at all
                tbNTPServer.BackColor = Color.White;
            }
            // Connected
            else
            {
                // Empty OR is different from Ranger
                if (string.IsNullOrEmpty(tbNTPServer.Text.Trim()) || ranger.NTP.Server != tbNTPServer.Text.Trim())
                {
                    tbNTPServer.BackColor = Color.Yellow;
                }
                else
                {
                    tbNTPServer.BackColor = Color.White;
                }
            }

            btnApplyRanger_refresh();
        }

        /// <summary>
        /// Apply is enabled only while connected and at least one of the four fields is yellow; red
        /// fields alone never enable it. ApplyRefreshRangerTask writes exactly the yellow fields,
        /// so the colours serve as the change list.
        /// </summary>
        private void btnApplyRanger_refresh()
        {
            // Yellow fields
            if (this.ranger.IsConnected && (tbNodeName.BackColor == Color.Yellow || tbReportInterval.BackColor == Color.Yellow || cbSampleInterval.BackColor == Color.Yellow || tbNTPServer.BackColor == Color.Yellow))
            {
                btnApplyRanger.Enabled = true;
            }
            // No Yellow fields
            else
            {
                btnApplyRanger.Enabled = false;
            }
        }
        #endregion

        #region Buttons

        /// <summary>
        /// Refresh reads everything back from the device without writing anything (apply false).
        /// </summary>
        private void btnRefreshRanger_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                // busyWait must be assigned before the task starts, because the task's first step
                // calls busyWait through Invoke.
                busyWait = new frmBusyWait(this.ranger);

                ApplyRefreshRangerTask(false, false);
                // ShowDialog pumps messages on the UI thread, which lets the task's Invoke calls
                // run while the dialog is open.
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks for confirmation before writing factory defaults. MessageBoxDefaultButton.Button2
        /// makes No the default choice. Defaults are written through ApplyRefreshRangerTask with
        /// apply and setDefaults both true.
        /// </summary>
        private void btnSetRangerToDefaults_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                string warning = "Are you sure you want to set factory defaults?\n\nThe following settings will be restored to their factory default values:\n\n";
                warning += "  -Node Name\n";
                warning += "  -Report Interval";
                // The NTP line is listed only when the device supports NTP, matching the task,
                // which resets that server only then.
                if (this.ranger.NTP.Supported)
                {
                    warning += "\n  -Network Time (NTP) Server";
                }

                frmDialog deviceIsAwakeWarningDialog = new frmDialog(warning, "Set Factory Defaults?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == deviceIsAwakeWarningDialog.ShowDialog(this))
                {
                    busyWait = new frmBusyWait(this.ranger);

                    ApplyRefreshRangerTask(true, true);
                    busyWait.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Apply writes just the yellow fields (apply true, setDefaults false) and then refreshes
        /// the tab.
        /// </summary>
        private void btnApplyRanger_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected)
            {
                busyWait = new frmBusyWait(this.ranger);

                ApplyRefreshRangerTask(true, false);
                busyWait.ShowDialog(this);
            }
        }
        #endregion

        #region Background Tasks

        /// <summary>
        /// Runs on a thread-pool thread and reaches controls only through Invoke, which blocks
        /// until the UI thread has run the call. With apply set, it writes node name, report
        /// interval, sample interval and NTP server in that order: factory defaults when
        /// setDefaults is set, otherwise only the fields that are yellow. It then reads info,
        /// uptime, node settings, sample interval and NTP back from the device. The returned status
        /// is that of the last attempt.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshRangerTask(bool apply, bool setDefaults)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                CommandStatus status = CommandStatus.Succeeded;
                // Set once any report interval write succeeds and stays set across retries; after
                // the loop it decides whether report triggers are reloaded.
                bool reportTriggersMightHaveChanged = false;

                // In a do-while, continue jumps to the while test, so any failing step skips the
                // rest of the pass and hands its status to busyWait.Done, which decides whether
                // the whole pass repeats from wake-up.
                do
                {
                    Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Detecting " + Skin.device_name_capitalize});

                    // Every pass starts by waking the device and resetting its console before any
                    // command is sent.
                    ranger.WakeAndResetConsole();

                    if (apply)
                    {
                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Setting " + "Node Name" + " to Factory Default" });
                            status = ranger.EdgeNode.SetNameFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // Setting Node Name
                            if (tbNodeName.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Setting " + "Node Name" });
                                // The text is read through Invoke because the box belongs to the
                                // UI thread; it is trimmed as in tbNodeName_TextChanged.
                                string text = (string)Invoke(new TextBoxDelegate(getTextBoxText), new object[] { tbNodeName });
                                status = ranger.EdgeNode.SetName(text.Trim());
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                            }
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Setting Report Interval to Factory Default" });
                            status = ranger.EdgeNode.SetReportIntervalFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                            {
                                continue;
                            }

                            reportTriggersMightHaveChanged = true;
                        }
                        else
                        {
                            // Setting Report Interval
                            if (tbReportInterval.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Setting " + "Report Interval" });
                                UInt32 value;
                                // The return value is ignored. A yellow field always parsed and
                                // fell within range in tbReportInterval_TextChanged, or is empty:
                                // the parse then gives 0, which SetReportInterval sends as the
                                // factory default.
                                Ranger.TryParseTimeSpan((string)Invoke(new TextBoxDelegate(getTextBoxText), new object[] { tbReportInterval }), out value);
                                // The cast to UInt16 keeps the value whole, because the largest
                                // accepted interval, 43200 seconds, fits below 65535.
                                status = ranger.EdgeNode.SetReportInterval((UInt16)value);
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                                reportTriggersMightHaveChanged = true;
                            }
                        }

                        // Same condition as in FillRangerTabSettings; without it the sample
                        // interval is neither reset nor written.
                        if (ranger.HWConfigIs3V || (!ranger.HWConfigHasDaughtercardDevices && ranger.Sensor.SupportsLongerSampleInterval) || ranger.SupportsDaughtercardDeviceSampling)
                        {
                            if (setDefaults)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Setting Sample Interval to Factory Default" });
                                status = ranger.Sensor.SetSampleIntervalFactoryDefault();
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // Setting Sample Interval
                                if (cbSampleInterval.BackColor == Color.Yellow)
                                {
                                    Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Setting " + "Sample Interval" });
                                    string text = (string)Invoke(new ComboBoxDelegate(getComboBoxText), new object[] { cbSampleInterval });
                                    // The selected display string, for example "30 seconds", is
                                    // passed to SetSampleInterval unchanged.
                                    status = ranger.Sensor.SetSampleInterval(text);
                                    if (status != CommandStatus.Succeeded)
                                    {
                                        continue;
                                    }
                                }
                            }
                        }

                        if (ranger.NTP.Supported)
                        {
                            if (setDefaults)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Setting " + "Network Time (NTP) Server" + " to Factory Default" });
                                status = ranger.NTP.SetServerFactoryDefault();
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // Setting NTP Server
                                if (tbNTPServer.BackColor == Color.Yellow)
                                {
                                    Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Setting " + "Network Time (NTP) Server" });
                                    string text = (string)Invoke(new TextBoxDelegate(getTextBoxText), new object[] { tbNTPServer });
                                    // The trimmed text is sent, matching the comparison that made
                                    // the field yellow.
                                    status = ranger.NTP.SetServer(text.Trim());
                                    if (status != CommandStatus.Succeeded)
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                    
                    // Refreshing Ranger
                    Invoke(new StringDelegate(ClearRangerTabStatus), new object[]{ "Updating" });
                    // The status view shows "Updating" before the reads begin; each read runs only
                    // if the previous one succeeded, and a failure leaves the non-succeeded status
                    // for the loop test.
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Reading System Information" });
                    status = ranger.RefreshInfo();
                    if (status == CommandStatus.Succeeded)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Reading System Uptime" });
                        status = ranger.RefreshUptime();
                        if (status == CommandStatus.Succeeded)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Reading Node Settings" });
                            status = ranger.EdgeNode.Refresh();
                            if (status == CommandStatus.Succeeded)
                            {
                                // The sample interval is read back only when
                                // SupportsNewAINFlowUnits is set.
                                if (ranger.Sensor.SupportsNewAINFlowUnits)
                                {
                                    Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Reading Sample Interval" });
                                    status = ranger.Sensor.RefreshSampleInterval();
                                    if (status != CommandStatus.Succeeded)
                                    {
                                        continue;
                                    }
                                }

                                if (ranger.NTP.Supported)
                                {
                                    Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Reading NTP Settings" });
                                    status = ranger.NTP.Refresh();
                                    if (status != CommandStatus.Succeeded)
                                    {
                                        continue;
                                    }
                                }

                                // The tabs are refilled only after every read succeeds;
                                // FillRangerTabSettings resets the field colours, which turns
                                // Apply off again.
                                Invoke(new VoidDelegate(FillRangerTabStatus));
                                Invoke(new VoidDelegate(FillRangerTabSettings));
                                Invoke(new VoidDelegate(FillPressureTab));
                            }
                        }
                    }
                }
                while (!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { status }));

                // Report triggers are reloaded only if a report interval write succeeded, the
                // device supports triggers and the triggers view is visible.
                if (reportTriggersMightHaveChanged && ranger.ReportTriggers.Supported && reportTriggers.Visible)
                {
                    Invoke(new VoidDelegate(reportTriggers.RefreshReportTriggers));
                }

                return status;
            });
        }

        /// <summary>
        /// Queries the typed server through the device and shows "Test OK" in green or "Failed" in
        /// red on the button. task.Result waits for the task if the dialog closes before it ends. A
        /// timer set at 2000 ms puts the normal label back after about two seconds.
        /// </summary>
        private void btnTestNTPServer_Click(object sender, EventArgs e)
        {
            if (this.ranger.IsConnected && !string.IsNullOrEmpty(tbNTPServer.Text.Trim()))
            {
                busyWait = new frmBusyWait(this.ranger);

                var task = NTPQueryTask(tbNTPServer.Text.Trim());
                busyWait.ShowDialog(this);

                if (task.Result == CommandStatus.Succeeded)
                {
                    btnTestNTPServer.Text = "Test OK";
                    btnTestNTPServer.ForeColor = Color.LimeGreen;
                }
                else
                {
                    btnTestNTPServer.Text = "Failed";
                    btnTestNTPServer.ForeColor = Color.Red;
                }

                btnNTPQueryTimer = new System.Windows.Forms.Timer();
                btnNTPQueryTimer.Interval = 2000;
                btnNTPQueryTimer.Tick += btnNTPQueryTimer_Tick;
                btnNTPQueryTimer.Start();
            }
        }

        /// <summary>
        /// Restores the label and colour, then stops the timer so it fires only once.
        /// </summary>
        private void btnNTPQueryTimer_Tick(object sender, EventArgs e)
        {
            btnTestNTPServer.Text = "Test";
            btnTestNTPServer.ForeColor = Color.White;
            btnNTPQueryTimer.Stop();
        }

        /// <summary>
        /// Same retry pattern as ApplyRefreshRangerTask: wake the device, run one NTP query, and
        /// repeat until busyWait.Done accepts the status.
        /// </summary>
        public Task<CommandStatus> NTPQueryTask(string server)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                CommandStatus status = CommandStatus.Succeeded;

                do
                {
                    Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Detecting " + Skin.device_name_capitalize});

                    ranger.WakeAndResetConsole();

                    Invoke(new StringDelegate(busyWait.DisplayMessage), new string[] { "Testing NTP Server: " + server });
                    status = ranger.NTP.TestQuery(server);
                }
                while (!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { status }));

                return status;
            });
        }
        #endregion

        #region Modem Tab Functions
        /// <summary>
        /// Puts the same text in every value cell and resets its colour to the list's own, clearing
        /// the red and signal colours set by FillModemTabStatus.
        /// </summary>
        private void ClearModemTabStatus(string status)
        {
            foreach (ListViewItem item in modemInfo.Items)
            {
                item.SubItems[1].Text = status;
                item.SubItems[1].ForeColor = modemInfo.ForeColor;
            }
        }

        private void FillModemTabStatus()
        {
            if (offlineMode)
                return;

            modemInfo.Items[MODEM_INFO_REV].SubItems[1].Text = ranger.Modem.Revision;
            
            CheckForModemFirmwareUpdate();

            modemInfo.Items[MODEM_INFO_IMEI].SubItems[1].Text = ranger.Modem.IMEI;
            modemInfo.Items[MODEM_INFO_IMSI].SubItems[1].Text = ranger.Modem.IMSI;
            modemInfo.Items[MODEM_INFO_ICCID].SubItems[1].Text = ranger.Modem.ICCID;

            // Operator details appear only while online or connecting. When the SIM operator is
            // "Unidentified", the selection text comes from the modem; otherwise selection reads
            // "Auto".
            if (ranger.Modem.State == SFCore.Modem.STATE.ONLINE || ranger.Modem.State == SFCore.Modem.STATE.CONNECTING)
            {
                if (ranger.Modem.SIMOperatorID == "Unidentified")
                {
                    modemInfo.Items[MODEM_INFO_OPER_ID].SubItems[1].Text = "Unidentified";
                    modemInfo.Items[MODEM_INFO_OPER_SEL].SubItems[1].Text = ranger.Modem.OperatorSelect;
                }
                else
                {
                    modemInfo.Items[MODEM_INFO_OPER_ID].SubItems[1].Text = ranger.Modem.SIMOperatorID;
                    modemInfo.Items[MODEM_INFO_OPER_SEL].SubItems[1].Text = "Auto";
                }
            }
            else
            {
                modemInfo.Items[MODEM_INFO_OPER_ID].SubItems[1].Text = "--";
                modemInfo.Items[MODEM_INFO_OPER_SEL].SubItems[1].Text = "--";
            }

            // Elapsed time is the device's value plus whole seconds since it was synced: 5 minutes
            // elapsed, synced 90.7 seconds ago, adds 90 seconds (the int cast truncates) and shows
            // 6 minutes 30 seconds.
            modemInfo.Items[MODEM_INFO_STATE].SubItems[1].Text = ranger.Modem.StateString + " (" + Ranger.FormatTimeSpan(ranger.Modem.StateElapsed.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.Modem.StateElapsedLastSynced).TotalSeconds))) + ")";
            
            // Go Online appears only while the modem is offline or powered down.
            btnModemGoOnline.Visible = (ranger.Modem.State == SFCore.Modem.STATE.OFFLINE || ranger.Modem.State == SFCore.Modem.STATE.POWERED_DOWN);
            btnModemGoOnline.Enabled = true;

            // A failed SIM or a denied registration both show "SIM Card Not Detected" in red;
            // other states show the modem's registration text in black.
            if (ranger.Modem.SIMHasFailed || ranger.Modem.RegistrationStatus == SFCore.Modem.REGISTRATION_STATUS.RegistrationDenied)
            {
                modemInfo.Items[MODEM_INFO_REG].SubItems[1].Text = "SIM Card Not Detected";
                modemInfo.Items[MODEM_INFO_REG].SubItems[1].ForeColor = Color.Red;
            }
            else
            {
                modemInfo.Items[MODEM_INFO_REG].SubItems[1].Text = ranger.Modem.RegistrationStatusString;
                modemInfo.Items[MODEM_INFO_REG].SubItems[1].ForeColor = Color.Black;
            }

            if (ranger.Modem.State == SFCore.Modem.STATE.ONLINE)
            {
                if (string.IsNullOrEmpty(ranger.Modem.OperatorName))
                {
                    modemInfo.Items[MODEM_INFO_NWK_OPER].SubItems[1].Text = "Unknown";
                }
                else
                {
                    modemInfo.Items[MODEM_INFO_NWK_OPER].SubItems[1].Text = ranger.Modem.OperatorName;
                }

                // The numeric operator code is appended only when non-zero, giving for example
                // "Name (310410)".
                if (ranger.Modem.OperatorMCCMNC != 0)
                {
                    modemInfo.Items[MODEM_INFO_NWK_OPER].SubItems[1].Text += " (" + ranger.Modem.OperatorMCCMNC.ToString() + ")";
                }

                // A tracking area code of 65534, like a cell identifier of uint.MaxValue below, is
                // shown as "Unknown".
                if (ranger.Modem.TrackingAreaCode != 65534)
                {
                    modemInfo.Items[MODEM_INFO_TAC].SubItems[1].Text = ranger.Modem.TrackingAreaCode.ToString();
                }
                else
                {
                    modemInfo.Items[MODEM_INFO_TAC].SubItems[1].Text = "Unknown";
                }

                if (ranger.Modem.CellIdentifier != uint.MaxValue)
                {
                    modemInfo.Items[MODEM_INFO_CI].SubItems[1].Text = ranger.Modem.CellIdentifier.ToString();
                }
                else
                {
                    modemInfo.Items[MODEM_INFO_CI].SubItems[1].Text = "Unknown";
                }

                // The first APN in the modem's list takes precedence here and the custom APN is
                // used only when the list is empty; FillModemTabSettings checks the two the other
                // way round.
                if (ranger.Modem.APNs.Count > 0)
                {
                    modemInfo.Items[MODEM_INFO_APN].SubItems[1].Text = ranger.Modem.APNs[0].Name;
                }
                else if (ranger.Modem.CustomAPNSet)
                {
                    modemInfo.Items[MODEM_INFO_APN].SubItems[1].Text = ranger.Modem.CustomAPN;
                }
                else
                {
                    modemInfo.Items[MODEM_INFO_APN].SubItems[1].Text = "Unknown";
                }
            }
            else
            {
                modemInfo.Items[MODEM_INFO_NWK_OPER].SubItems[1].Text = "--";
                modemInfo.Items[MODEM_INFO_TAC].SubItems[1].Text = "--";
                modemInfo.Items[MODEM_INFO_CI].SubItems[1].Text = "--";
                modemInfo.Items[MODEM_INFO_APN].SubItems[1].Text = "--";
            }

            if (ranger.Modem.State == SFCore.Modem.STATE.ONLINE)
            {
                modemInfo.Items[MODEM_INFO_RADIO_ACT].SubItems[1].Text = ranger.Modem.AccessTechnologyString;
                // The band label is rebuilt each time so it names the current access technology.
                modemInfo.Items[MODEM_INFO_BAND].SubItems[0].Text = ranger.Modem.AccessTechnologyString + " Frequency Band";
                modemInfo.Items[MODEM_INFO_BAND].SubItems[1].Text = ranger.Modem.BandString;

                modemInfo.Items[MODEM_INFO_RSRP].SubItems[1].Text = ranger.Modem.RSRP_dBm.ToString() + " dBm";
                // RSRP colour thresholds include their limits: -120 dBm or lower is red, -119 to
                // -90 is orange, and -89 or higher is green.
                if (ranger.Modem.RSRP_dBm <= -120)
                {
                    modemInfo.Items[MODEM_INFO_RSRP].SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_WEAK_RED;
                }
                else if (ranger.Modem.RSRP_dBm <= -90)
                {
                    modemInfo.Items[MODEM_INFO_RSRP].SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_GOOD_ORANGE;
                }
                else
                {
                    modemInfo.Items[MODEM_INFO_RSRP].SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_EXCELLENT_GREEN;
                }

                // "0.#" shows at most one decimal place, so -12 reads "-12 dB" and -12.5 reads
                // "-12.5 dB"; red at -20 or lower, orange up to -15, green above.
                modemInfo.Items[MODEM_INFO_RSRQ].SubItems[1].Text = ranger.Modem.SupportsRSRQ ? ranger.Modem.RSRQ_dB.ToString("0.#") + " dB" : "Unknown";
                if (ranger.Modem.SupportsRSRQ)
                {
                    if (ranger.Modem.RSRQ_dB <= -20)
                    {
                        modemInfo.Items[MODEM_INFO_RSRQ].SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_WEAK_RED;
                    }
                    else if (ranger.Modem.RSRQ_dB <= -15)
                    {
                        modemInfo.Items[MODEM_INFO_RSRQ].SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_GOOD_ORANGE;
                    }
                    else
                    {
                        modemInfo.Items[MODEM_INFO_RSRQ].SubItems[1].ForeColor = Skin.SIGNAL_STRENGTH_EXCELLENT_GREEN;
                    }
                }
                else
                {
                    modemInfo.Items[MODEM_INFO_RSRQ].SubItems[1].ForeColor = Color.Black;
                }

                modemInfo.Items[MODEM_INFO_EDRX_CYCLE].SubItems[0].Text = ranger.Modem.AccessTechnologyString + " eDRX Cycle";
                modemInfo.Items[MODEM_INFO_EDRX_PTW].SubItems[0].Text = ranger.Modem.AccessTechnologyString + " eDRX PTW";
                // eDRX cycle and PTW are each shown in seconds with up to two decimals when the
                // modem reports them, "Not Provided" when enabled without a value, and "Disabled"
                // otherwise.
                if (ranger.Modem.eDRXEnabled)
                {
                    if (ranger.Modem.eDRXValueProvided)
                    {
                        modemInfo.Items[MODEM_INFO_EDRX_CYCLE].SubItems[1].Text = ranger.Modem.eDRXValueProvided_sec.ToString("0.##") + " sec";
                    }
                    else
                    {
                        modemInfo.Items[MODEM_INFO_EDRX_CYCLE].SubItems[1].Text = "Not Provided";
                    }

                    if (ranger.Modem.eDRXPTWProvided)
                    {
                        modemInfo.Items[MODEM_INFO_EDRX_PTW].SubItems[1].Text = ranger.Modem.eDRXPTWProvided_sec.ToString("0.##") + " sec";
                    }
                    else
                    {
                        modemInfo.Items[MODEM_INFO_EDRX_PTW].SubItems[1].Text = "Not Provided";
                    }
                }
                else
                {
                    modemInfo.Items[MODEM_INFO_EDRX_CYCLE].SubItems[1].Text = "Disabled";
                    modemInfo.Items[MODEM_INFO_EDRX_PTW].SubItems[1].Text = "Disabled";
                }
            }
            else
            {
                modemInfo.Items[MODEM_INFO_RADIO_ACT].SubItems[1].Text = "--";
                modemInfo.Items[MODEM_INFO_BAND].SubItems[1].Text = "--";
                modemInfo.Items[MODEM_INFO_RSRP].SubItems[1].Text = "--";
                modemInfo.Items[MODEM_INFO_RSRQ].SubItems[1].Text = "--";
                modemInfo.Items[MODEM_INFO_EDRX_CYCLE].SubItems[1].Text = "--";
                modemInfo.Items[MODEM_INFO_EDRX_PTW].SubItems[1].Text = "--";
            }
        }

        /// <summary>
        /// Clears all modem settings fields to empty and white, and every modem status value to
        /// "--".
        /// </summary>
        private void ClearModemTab()
        {
            ClearModemTabStatus("--");

            tbModemAPN.Text = string.Empty;
            tbModemAPN.BackColor = Color.White;

            cbModemRadioMode.SelectedIndex = -1;
            cbModemRadioMode.BackColor = Color.White;

            cbModemPowerSavingMode.SelectedIndex = -1;
            cbModemPowerSavingMode.BackColor = Color.White;

            tbFallbackDNS.Text = string.Empty;
            tbFallbackDNS.BackColor = Color.White;
        }

        /// <summary>
        /// Loads the modem settings into their controls and calls each control's change handler
        /// directly so its state reflects the new value. Returns without changes in offline mode.
        /// </summary>
        private void FillModemTabSettings()
        {
            if (offlineMode)
                return;

            // A custom APN takes precedence over the first APN in the modem's list here; with
            // neither, the box is emptied.
            if (ranger.Modem.CustomAPNSet)
            {
                tbModemAPN.Text = ranger.Modem.CustomAPN;
            }
            else if (ranger.Modem.APNs.Count > 0)
            {
                tbModemAPN.Text = ranger.Modem.APNs[0].Name;
            }
            else
            {
                tbModemAPN.Text = string.Empty;
            }
            tbModemAPN_TextChanged(this, new EventArgs());

            cbModemRadioMode.Enabled = ranger.Modem.SupportsRadioMode;
            if (ranger.Modem.SupportsRadioMode)
            {
                // A RadioMode matching none of these cases leaves the box text as it was.
                switch (ranger.Modem.RadioMode)
                {
                    case SFCore.Modem.RADIO_MODE.LTE_M:
                        cbModemRadioMode.Text = "LTE-M Only (default)";
                        break;
                    case SFCore.Modem.RADIO_MODE.NB_IOT:
                        cbModemRadioMode.Text = "NB-IoT Only";
                        break;
                    case SFCore.Modem.RADIO_MODE.DUAL:
                        cbModemRadioMode.Text = "Dual Mode";
                        break;
                }
            }
            else
            {
                // Without radio mode support the box is disabled and shows the LTE-M default.
                cbModemRadioMode.Text = "LTE-M Only (default)";
            }
            cbModemRadioMode_Changed(this, new EventArgs());
            

            cbModemPowerSavingMode.Enabled = ranger.EdgeNode.SupportsDisablingPowerSaving;
            if (ranger.EdgeNode.SupportsDisablingPowerSaving)
            {
                // Disabled power saving is shown as "Low Latency"; otherwise, or without support,
                // "Low Power (default)".
                cbModemPowerSavingMode.Text = ranger.EdgeNode.PowerSavingDisabled ? "Low Latency" : "Low Power (default)";
            }
            else
            {
                cbModemPowerSavingMode.Text = "Low Power (default)";
            }
            cbModemPowerSavingMode_Changed(this, new EventArgs());

            tbFallbackDNS.Enabled = ranger.Modem.SupportsDNS;
            if (ranger.Modem.SupportsDNS)
            {
                tbFallbackDNS.Text = ranger.Modem.SecondaryDNS;
            }
            else
            {
                // The placeholder text is put in the disabled box when DNS is not supported.
                tbFallbackDNS.Text = "Not Supported";
            }
            tbFallbackDNS_TextChanged(this, new EventArgs());
        }

        /// <summary>
        /// Refreshes the modem settings from the device only when the APN field is not yellow, so a
        /// pending APN edit is not overwritten.
        /// </summary>
        private void UpdateModemTabSettings()
        {
            if (tbModemAPN.BackColor != Color.Yellow)
            {
                FillModemTabSettings();
            }
        }
        #endregion
    }
}
