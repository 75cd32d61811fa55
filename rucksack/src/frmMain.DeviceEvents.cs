/*
 * Reacts to device events and main-window menu commands. Sensor, Modbus, HART, SDI-12 and RTD
 * reports are marshalled onto the UI thread with Invoke and routed into UpdateReportedMetric. That
 * method edits rows in reportedMetricsItems, the list behind the virtual list view
 * reportedMetrics, which reportedMetrics_RetrieveVirtualItem hands back on demand. Menu handlers
 * open the terminal, report-trigger and relay-control windows, placing each one only the first
 * time it is shown. The options handler saves changed settings, rebuilds the logger with the help
 * of formatLogFilename, and adds or removes tabs. A reboot event signals waitReboot before the
 * reboot dialog and the status panels are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.IO.Ports;
using System.IO;
using System.Management;
using System.Threading.Tasks;
using System.Threading;

using SFCore;

namespace rucksack
{
    /// <summary>
    /// This is the main window for the application
    /// </summary>
    /// <remarks>
    /// The display grew organically into a very large class.  It may be desirable to offload some of the
    /// sections that deal with telemetry data into their own form classes.  I envision parts of the Metrics,
    /// Statistics, and I/O areas being moved into a new frmStatistics class.
    /// </remarks>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Finds an existing row for a metric, relabels it and, unless it shows a placeholder, sets
        /// its value and colour. Rows are never added here, so a metric with no matching row is
        /// dropped without notice. For example, name "DIN1 Count" with units "cycles" looks first
        /// for "DIN1 Count (cycles)", and the found row is then labelled exactly that.
        /// </summary>
        private void UpdateReportedMetric(string name, string units, string value, Color backColor)
        {
            // Items are matched by prefix, because the item text carries " (units)" after the name
            // once set. An item reading exactly the name with these units is preferred, then one
            // reading exactly the name, and only then the first item whose text starts with the name.
            int index = -1;
            // Units of null, empty or the literal text "(null)" all count as no units, so the
            // exact "name (units)" search is skipped and the label gets no suffix.
            if (!String.IsNullOrEmpty(units) && units != "(null)")
            {
                index = reportedMetricsItems.FindIndex(lvi => lvi.Text == name + " (" + units + ")");
            }
            if (index < 0)
            {
                index = reportedMetricsItems.FindIndex(lvi => lvi.Text == name);
            }
            if (index < 0)
            {
                index = reportedMetricsItems.FindIndex(lvi => lvi.Text.StartsWith(name));
            }
            // FindIndex returns -1 when nothing matched, so in that case this block is skipped and
            // nothing changes.
            if (index >= 0 && index < reportedMetricsItems.Count)
            {
                // The label is rebuilt every time, so a row found by its bare name or by prefix
                // takes on the current units suffix.
                reportedMetricsItems[index].SubItems[0].Text = name;
                if (!String.IsNullOrEmpty(units) && units != "(null)")
                {
                    reportedMetricsItems[index].SubItems[0].Text += " (" + units + ")";
                }
                // A row whose value still reads "Unknown" or "Updating" keeps that text and its
                // colour; only its label changes.
                if (reportedMetricsItems[index].SubItems[1].Text != "Unknown" && 
                    reportedMetricsItems[index].SubItems[1].Text != "Updating")
                {
                    reportedMetricsItems[index].SubItems[1].BackColor = backColor;
                    reportedMetricsItems[index].SubItems[1].Text = value;
                }
                // The list view is virtual and reads rows straight from reportedMetricsItems, so
                // it must be invalidated to repaint the edited row.
                reportedMetrics.Invalidate();
            }
        }

        /// <summary>
        /// Virtual-mode callback: the list view asks for each row by index, and the row object from
        /// reportedMetricsItems is returned. An index past the end of the list leaves e.Item as it
        /// was.
        /// </summary>
        private void reportedMetrics_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (e.ItemIndex < reportedMetricsItems.Count)
            {
                e.Item = reportedMetricsItems[e.ItemIndex];
            }
        }

        private void terminalMenuItem_Click(object sender, EventArgs e)
        {
            ShowTerminal();
        }

        /// <summary>
        /// Method to show the Terminal Window.
        /// Can be called from other forms in the RangerToolKit (e.g. frmMQTTSparkPlug for a Web commands error message).
        /// </summary>
        /// <remarks>
        /// Combining the splash screen and this main form, resulted in the Terminal model form never being displayed!
        /// Splash screen was closed.  Main form was Owner.  However main form had "Enabled = false", since it wasn't
        /// displayed yes.  So Owner couldn't be set!  Removed the splash screen, worked as normal.
        /// </remarks>
        public void ShowTerminal()
        {
            // if the terminal has never been shown
            if (!terminal.HasBeenShown)
            {
                // show it in the taskbar
                terminal.HasBeenShown = true;
                // Placement and sizing happen only on the first show; later calls just show and
                // raise the window wherever it was left.
                terminal.ShowInTaskbar = true;

                // aesthetically place the terminal next to the main form
                terminal.StartPosition = FormStartPosition.Manual;
                // offset is half the difference between outer and client width, roughly one side
                // border. With Width 800 and client width 784 it is 8, and pt.X becomes Location.X
                // + 784, so the terminal's edge overlaps the main form's right border.
                int offset = (Width - ClientSize.Width) / 2;
                Point pt = new Point(Location.X + Width - 2 * offset, Location.Y);
                // If the terminal would run past the primary screen's working area, it is shifted
                // left by the overshoot. With Right 1920, pt.X 1500, terminal width 600 and offset
                // 8, 1500 + 600 - 8 = 2092, so pt.X drops by 172 to 1328. Other monitors are not
                // considered.
                if (Screen.PrimaryScreen.WorkingArea.Right < pt.X + terminal.Width - offset)
                {
                    pt.X += Screen.PrimaryScreen.WorkingArea.Right - (pt.X + terminal.Width - offset);
                }
                terminal.Location = pt;

                // make the terminal the same height as the main form
                terminal.Height = Height;

            }

            // show the terminal
            terminal.Show();
            // Show does not restore a minimized window, so the state is reset before the window is
            // brought to the front.
            if (terminal.WindowState == FormWindowState.Minimized)
            {
                terminal.WindowState = FormWindowState.Normal;
            }
            terminal.BringToFront();
        }

        private void reportTriggersMenuItem_Click(object sender, EventArgs e)
        {
            // Offline mode lets the window open for viewing, but every control that talks to the
            // device is disabled below.
            if (ranger.IsConnected || offlineMode)
            {
                // if the form has never been shown
                if (!reportTriggers.HasBeenShown)
                {
                    // show it in the taskbar
                    reportTriggers.HasBeenShown = true;
                    reportTriggers.ShowInTaskbar = true;

                    // aesthetically place the window in the middle of the main form
                    reportTriggers.StartPosition = FormStartPosition.Manual;
                    // Centres the window over the main form; with a main width of 800 and a window
                    // width of 400, X is Location.X + 200.
                    reportTriggers.Location = new Point(Location.X + (Width - reportTriggers.Width) / 2, Location.Y + (Height - reportTriggers.Height) / 2);
                }

                // These four controls follow the connection state each time the window is opened,
                // not just the first time.
                reportTriggers.lblFastReportingState.Visible = ranger.IsConnected;
                reportTriggers.btnSetTriggersToDefaults.Enabled = ranger.IsConnected;
                reportTriggers.btnApplyTriggers.Enabled = ranger.IsConnected; 
                reportTriggers.btnRefreshTriggers.Enabled = ranger.IsConnected;

                // Online, the connected hardware's 3V flag decides. Offline, only the chosen
                // variant can, and Pressure is treated as the 3V hardware.
                if ((!offlineMode && ranger.HWConfigIs3V) || (offlineMode && offlineVariant == Ranger.Variant.Pressure))
                {
                    // Ranger II (3V) hardware does not have "always on" capability
                    reportTriggers.tbTriggerSensorOnTime.Enabled = false;
                    reportTriggers.cbTriggerSensorAlwaysOn.Enabled = false;
                }
                else
                {
                    // Ranger IIe (5V) hardware does have "always on" capability
                    reportTriggers.tbTriggerSensorOnTime.Enabled = true;
                    reportTriggers.cbTriggerSensorAlwaysOn.Enabled = true;
                }

                // show the form
                reportTriggers.Show();

                // bring the form to the top
                if (reportTriggers.WindowState == FormWindowState.Minimized)
                {
                    reportTriggers.WindowState = FormWindowState.Normal;
                }
                reportTriggers.BringToFront();

                // Triggers are read from the device only when connected, after the window is
                // already visible.
                if (ranger.IsConnected)
                    reportTriggers.RefreshReportTriggers();
            }
        }

        private void relayControlMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the report-trigger window: opening is allowed offline, and
            // device-bound buttons are enabled only when connected.
            if (ranger.IsConnected || offlineMode)
            {
                // if the form has never been shown
                if (!relayControl.HasBeenShown)
                {
                    // show it in the taskbar
                    relayControl.HasBeenShown = true;
                    relayControl.ShowInTaskbar = true;

                    // aesthetically place the window in the middle of the main form
                    relayControl.StartPosition = FormStartPosition.Manual;
                    // Centred over the main form on its first show only.
                    relayControl.Location = new Point(Location.X + (Width - relayControl.Width) / 2, Location.Y + (Height - relayControl.Height) / 2);
                }

                relayControl.lblRelayControlState.Visible = ranger.IsConnected;
                relayControl.btnSetToDefaults.Enabled = ranger.IsConnected;
                relayControl.btnUpdateValues.Enabled = ranger.IsConnected;
                relayControl.btnRefresh.Enabled = ranger.IsConnected;
                relayControl.btnApply.Enabled = ranger.IsConnected;

                // show the form
                relayControl.Show();

                // bring the form to the top
                if (relayControl.WindowState == FormWindowState.Minimized)
                {
                    relayControl.WindowState = FormWindowState.Normal;
                }
                relayControl.BringToFront();

                // Relay settings are fetched from the device only when connected.
                if (ranger.IsConnected)
                    relayControl.RefreshRelayControl();
            }
        }

        /// <summary>
        /// Builds a log file name from a base name and an optional timestamp. It replaces the
        /// characters &lt; &gt; : " / \ | ? * with underscores and always appends ".log". Path
        /// separators are replaced too, so the result is a bare file name and cannot point into a
        /// subdirectory. With the base "Ranger" and the format "_HH:mm" at 14:05, the result is
        /// "Ranger_14_05.log".
        /// </summary>
        public static string formatLogFilename(string filename, bool appendTimestamp, string timestampFormat)
        {
            string logFilename = filename;

            if (appendTimestamp)
            {
                try
                {
                    // DateTime.ToString throws for a format string it cannot parse; any exception
                    // here falls back to the fixed "_yyyyMMdd_HHmmss" pattern.
                    logFilename += DateTime.Now.ToString(timestampFormat);
                }
                catch
                {
                    logFilename += DateTime.Now.ToString("_yyyyMMdd_HHmmss");
                }
            }

            // Fall back to a default name when nothing usable is left
            if (String.IsNullOrWhiteSpace(logFilename))
            { logFilename = "Terminal_Log"; }

            // The blank check above runs before these replacements, so only an empty or whitespace
            // result becomes "Terminal_Log"; with no timestamp and an empty base name, the result
            // is "Terminal_Log.log".
            logFilename = logFilename.Replace('<', '_');
            logFilename = logFilename.Replace('>', '_');
            logFilename = logFilename.Replace(':', '_');
            logFilename = logFilename.Replace('\"', '_');
            logFilename = logFilename.Replace('/', '_');
            logFilename = logFilename.Replace('\\', '_');
            logFilename = logFilename.Replace('|', '_');
            logFilename = logFilename.Replace('?', '_');
            logFilename = logFilename.Replace('*', '_');

            logFilename = logFilename + ".log";

            return logFilename;
        }

        private void optionsMenuItem_Click(object sender, EventArgs e)
        {
            // A new dialog is built for each use, with this form passed in; nothing is applied
            // unless it closes with OK.
            frmOptions Options = new frmOptions(this);

            // show the dialog and change the logging if need be
            if (Options.ShowDialog(this) == DialogResult.OK)
            {
                // Log File Settings got changed!
                if ((Options.logDirectory.Text != Properties.Settings.Default.logDirectory) ||
                    (Options.logFilename.Text != Properties.Settings.Default.logFilename) ||
                    (Options.logTimestampFilename.Checked != Properties.Settings.Default.logTimestampFilename) ||
                    (Options.logTimestampFilenameFormat.Text != Properties.Settings.Default.logTimestampFilenameFormat))
                {
                    // Each settings group is compared with the saved values first, so only a group
                    // that actually changed is written and saved.
                    Properties.Settings.Default.logDirectory = Options.logDirectory.Text;
                    Properties.Settings.Default.logFilename = Options.logFilename.Text;
                    Properties.Settings.Default.logTimestampFilename = Options.logTimestampFilename.Checked;
                    Properties.Settings.Default.logTimestampFilenameFormat = Options.logTimestampFilenameFormat.Text;

                    Properties.Settings.Default.Save();

                    // The logger is closed and rebuilt from the new settings. It is reopened only
                    // if it was open before, so a closed log stays closed after the change.
                    bool logWasOpen = logger.IsOpen;
                    Logger_Close();
                    logger = Logger_Create();
                    if(logWasOpen)
                        Logger_Open();
                }

                // Timestamp Each Line changed!
                if ((Options.logTimestampEachLine.Checked != Properties.Settings.Default.logTimestampEachLine) ||
                    (Options.logTimestampEachLineFormat.Text != Properties.Settings.Default.logTimestampEachLineFormat))
                {
                    // No logger rebuild is done here; only the saved per-line timestamp settings
                    // change.
                    Properties.Settings.Default.logTimestampEachLine = Options.logTimestampEachLine.Checked;
                    Properties.Settings.Default.logTimestampEachLineFormat = Options.logTimestampEachLineFormat.Text;
                    Properties.Settings.Default.Save();
                }

                // Enabled / Disable MQTT Tab based on Options Dialog
                if (Options.showMQTTTab.Checked != Properties.Settings.Default.showMQTT)
                {
                    Properties.Settings.Default.showMQTT = Options.showMQTTTab.Checked;
                    Properties.Settings.Default.Save();

                    // The page is added only if it is missing and removed only if it is present,
                    // so applying the same choice twice leaves the tab set as it is.
                    if (Properties.Settings.Default.showMQTT && !configurationTabControl.TabPages.Contains(MQTTPage))
                    {
                        // The MQTT tab goes right after the modem tab; if modemPage is not in the
                        // collection, IndexOf gives -1 and the tab is inserted first.
                        configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(modemPage) + 1, MQTTPage);
                    }
                    else if (!Properties.Settings.Default.showMQTT && configurationTabControl.TabPages.Contains(MQTTPage))
                    {
                        configurationTabControl.TabPages.Remove(MQTTPage);
                    }
                }

                // Enabled / Disable Sparkplug Tab based on Options Dialog
                if (Options.showSparkPlugTab.Checked != Properties.Settings.Default.showSparkPlug)
                {
                    Properties.Settings.Default.showSparkPlug = Options.showSparkPlugTab.Checked;
                    Properties.Settings.Default.Save();

                    // This runs after the MQTT block, so Sparkplug placement sees the tab set as
                    // MQTT's change has already left it.
                    if (Properties.Settings.Default.showSparkPlug && !configurationTabControl.TabPages.Contains(sparkplugPage))
                    {
                        // Sparkplug sits after MQTT when that tab is shown, otherwise after the
                        // modem tab.
                        if (configurationTabControl.TabPages.Contains(MQTTPage))
                        {
                            configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(MQTTPage) + 1, sparkplugPage);
                        }
                        else
                        {
                            configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(modemPage) + 1, sparkplugPage);
                        }
                    }
                    else if (!Properties.Settings.Default.showSparkPlug && configurationTabControl.TabPages.Contains(sparkplugPage))
                    {
                        configurationTabControl.TabPages.Remove(sparkplugPage);
                    }
                }


                // Set context menu options on the main window (based on Options Dialog)
                //    Display Tips
                if (Options.showToolTips.Checked != displayTipsToolStripMenuItem.Checked)
                {
                    // The main window's context-menu check marks are kept in step with the
                    // dialog's check boxes; these are not saved here.
                    displayTipsToolStripMenuItem.Checked = Options.showToolTips.Checked;
                }

                //    Include Tag Properties
                if (Options.showTagProperties.Checked != includeTagPropertiesToolStripMenuItem.Checked)
                {
                    includeTagPropertiesToolStripMenuItem.Checked = Options.showTagProperties.Checked;
                }
            }
        }

        /// <summary>
        /// Owner-draw handler for combo boxes that uses the skin's highlight colour for the
        /// selected item and the box's own back colour otherwise. A negative index, which has no
        /// item to draw, draws nothing.
        /// </summary>
        private void combobox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (e.Index >= 0)
            {
                if (e.State.HasFlag(DrawItemState.Selected))
                {
                    e.Graphics.FillRectangle(new SolidBrush(Skin.MenuHighlightColor), e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(cb.BackColor), e.Bounds);
                }

                // NoPrefix makes an '&' in an item show as a literal character rather than as a
                // mnemonic underline.
                TextRenderer.DrawText(e.Graphics, ((ComboBox)sender).Items[e.Index].ToString(), e.Font,
                    e.Bounds, e.ForeColor, TextFormatFlags.NoPrefix);

                e.DrawFocusRectangle();
            }
        }

        private void SensorDIN1StateReported(object sender, EventArgs e)
        {
            // Invoke runs the update on the UI thread and waits for it. DIN[0] is DIN1; the state
            // shows as "1" or "0", and null units give a label with no suffix.
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN1 State", null, ranger.Sensor.DIN[0].State ? "1" : "0", Color.White);
        }

        private void SensorDIN1CountReported(object sender, EventArgs e)
        {
            // For DIN1 and DIN2, count reports refresh the I/O tab statistics before the metric
            // row is updated.
            this.Invoke(new VoidDelegate(FillIOTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN1 Count", "cycles", ranger.Sensor.DIN[0].Count.ToString(), Color.White);
        }

        private void SensorDIN1FlowTotalReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            // "0.######" keeps up to six decimals and drops trailing zeros, so 12.5 shows "12.5"
            // and 3.0 shows "3". Units come from the input, so the row label follows whatever
            // units it reports.
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN1 Flow Total", ranger.Sensor.DIN[0].FlowTotalUnits, ranger.Sensor.DIN[0].FlowTotal.ToString("0.######"), Color.White);
        }

        private void SensorDIN1FlowThisPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            // Every flow report, for any DIN or AIN input, refreshes the whole flow tab before the
            // row is updated.
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN1 Flow This Period", ranger.Sensor.DIN[0].FlowThisPeriodUnits, ranger.Sensor.DIN[0].FlowThisPeriod.ToString("0.######"), Color.White);
        }

        private void SensorDIN1FlowLastPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN1 Flow Last Period", ranger.Sensor.DIN[0].FlowLastPeriodUnits, ranger.Sensor.DIN[0].FlowLastPeriod.ToString("0.######"), Color.White);
        }

        private void SensorDIN2StateReported(object sender, EventArgs e)
        {
            // DIN[1] is DIN2; the handlers for DIN2 follow the same shape as DIN1's.
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN2 State", null, ranger.Sensor.DIN[1].State ? "1" : "0", Color.White);
        }

        private void SensorDIN2CountReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillIOTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN2 Count", "cycles", ranger.Sensor.DIN[1].Count.ToString(), Color.White);
        }

        private void SensorDIN2FlowTotalReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN2 Flow Total", ranger.Sensor.DIN[1].FlowTotalUnits, ranger.Sensor.DIN[1].FlowTotal.ToString("0.######"), Color.White);
        }

        private void SensorDIN2FlowThisPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN2 Flow This Period", ranger.Sensor.DIN[1].FlowThisPeriodUnits, ranger.Sensor.DIN[1].FlowThisPeriod.ToString("0.######"), Color.White);
        }

        private void SensorDIN2FlowLastPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN2 Flow Last Period", ranger.Sensor.DIN[1].FlowLastPeriodUnits, ranger.Sensor.DIN[1].FlowLastPeriod.ToString("0.######"), Color.White);
        }

        private void SensorDIN3StateReported(object sender, EventArgs e)
        {
            // DIN[2] is DIN3.
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN3 State", null, ranger.Sensor.DIN[2].State ? "1" : "0", Color.White);
        }

        private void SensorDIN3CountReported(object sender, EventArgs e)
        {
            // Unlike DIN1 and DIN2, the DIN3 count refreshes the A2 and HART tab statistics rather
            // than the I/O tab.
            this.Invoke(new VoidDelegate(FillA2TabStatistics));
            this.Invoke(new VoidDelegate(FillHARTTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN3 Count", "cycles", ranger.Sensor.DIN[2].Count.ToString(), Color.White);
        }

        private void SensorDIN3FlowTotalReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN3 Flow Total", ranger.Sensor.DIN[2].FlowTotalUnits, ranger.Sensor.DIN[2].FlowTotal.ToString("0.######"), Color.White);
        }

        private void SensorDIN3FlowThisPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN3 Flow This Period", ranger.Sensor.DIN[2].FlowThisPeriodUnits, ranger.Sensor.DIN[2].FlowThisPeriod.ToString("0.######"), Color.White);
        }

        private void SensorDIN3FlowLastPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DIN3 Flow Last Period", ranger.Sensor.DIN[2].FlowLastPeriodUnits, ranger.Sensor.DIN[2].FlowLastPeriod.ToString("0.######"), Color.White);
        }


        private void SensorDOUT1StateReported(object sender, EventArgs e)
        {
            // A DOUT1 change refreshes the I/O tab and the relay-control window's state, both
            // before the metric row is updated.
            this.Invoke(new VoidDelegate(RefreshIOTabDOUT1));
            this.Invoke(new VoidDelegate(relayControl.FillRelayControlState));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "DOUT1 State", null, ranger.Sensor.DOUT[0].State ? "1" : "0", Color.White);
        }

        private void AIN1ModeChanged(object sender, EventArgs e)
        {
            // Mode changes only redraw their tab; no metric row is touched. AIN1's mode is shown
            // on the I/O tab.
            this.Invoke(new VoidDelegate(RefreshIOTabAIN1Mode));
        }

        private void SensorAIN1FlowTotalReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            // AIN[0] is AIN1; its flow rows use the same formatting as the DIN flow rows.
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "AIN1 Flow Total", ranger.Sensor.AIN[0].FlowTotalUnits, ranger.Sensor.AIN[0].FlowTotal.ToString("0.######"), Color.White);
        }

        private void SensorAIN1FlowThisPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "AIN1 Flow This Period", ranger.Sensor.AIN[0].FlowThisPeriodUnits, ranger.Sensor.AIN[0].FlowThisPeriod.ToString("0.######"), Color.White);
        }

        private void SensorAIN1FlowLastPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "AIN1 Flow Last Period", ranger.Sensor.AIN[0].FlowLastPeriodUnits, ranger.Sensor.AIN[0].FlowLastPeriod.ToString("0.######"), Color.White);
        }

        private void AIN2ModeChanged(object sender, EventArgs e)
        {
            // AIN2 and AIN3 modes are shown on the A2 tab rather than the I/O tab.
            this.Invoke(new VoidDelegate(RefreshA2TabAIN2Mode));
        }

        private void SensorAIN2FlowTotalReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "AIN2 Flow Total", ranger.Sensor.AIN[1].FlowTotalUnits, ranger.Sensor.AIN[1].FlowTotal.ToString("0.######"), Color.White);
        }

        private void SensorAIN2FlowThisPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "AIN2 Flow This Period", ranger.Sensor.AIN[1].FlowThisPeriodUnits, ranger.Sensor.AIN[1].FlowThisPeriod.ToString("0.######"), Color.White);
        }

        private void SensorAIN2FlowLastPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "AIN2 Flow Last Period", ranger.Sensor.AIN[1].FlowLastPeriodUnits, ranger.Sensor.AIN[1].FlowLastPeriod.ToString("0.######"), Color.White);
        }

        private void AIN3ModeChanged(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(RefreshA2TabAIN3Mode));
        }

        private void SensorAIN3FlowTotalReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "AIN3 Flow Total", ranger.Sensor.AIN[2].FlowTotalUnits, ranger.Sensor.AIN[2].FlowTotal.ToString("0.######"), Color.White);
        }

        private void SensorAIN3FlowThisPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "AIN3 Flow This Period", ranger.Sensor.AIN[2].FlowThisPeriodUnits, ranger.Sensor.AIN[2].FlowThisPeriod.ToString("0.######"), Color.White);
        }

        private void SensorAIN3FlowLastPeriodReported(object sender, EventArgs e)
        {
            this.Invoke(new VoidDelegate(FillFlowTabStatistics));
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "AIN3 Flow Last Period", ranger.Sensor.AIN[2].FlowLastPeriodUnits, ranger.Sensor.AIN[2].FlowLastPeriod.ToString("0.######"), Color.White);
        }

        private void SensorPowerChanged(object sender, EventArgs e)
        {
            // Sensor power changes only refill the power display; no metric row is involved.
            this.Invoke(new VoidDelegate(FillSensorPower));
        }

        /// <summary>
        /// Labels a Modbus metric from the Modbus map when its OPC item path matches an entry, then
        /// pushes it to the metrics list with a colour taken from the request status.
        /// </summary>
        private void ModbusMetricReported(object sender, ModbusMetricEventArgs e)
        {
            // Without a matching map entry, the row is looked up by the raw OPC item path and has
            // no units.
            string name = e.Metric.opcItemPath;
            string engUnit = string.Empty;
            string value = e.Metric.value;
            Color color;

            foreach (SFCore.Modbus.MapEntry mapEntry in ranger.Modbus.MapEntries)
            {
                if (mapEntry.opcItemPath == e.Metric.opcItemPath)
                {
                    // The first matching entry wins. SlaveID 3 and Name "Level" give
                    // "Slave3/Level", and the entry's engUnit is used only when it is set.
                    name = string.Format("Slave{0}/", mapEntry.SlaveID) + mapEntry.Name;
                    if (string.IsNullOrEmpty(mapEntry.engUnit))
                        break;
                    engUnit = mapEntry.engUnit;
                    break;
                }
            }

            // Status values are ordered: SUCCESS is white, anything from TIMEOUT up is red,
            // and statuses between the two are yellow.
            if (e.Metric.status == Modbus.REQUEST_STATUS.SUCCESS)
            {
                color = Color.White;
            }
            else if (e.Metric.status >= Modbus.REQUEST_STATUS.TIMEOUT)
            {
                color = Color.Red;
            }
            else
            {
                color = Color.Yellow;
            }

            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), name, engUnit, value, color);
        }

        private void HARTMetricReported(object sender, HARTMetricEventArgs e)
        {
            // A polling address of 0 and a metric named "PV" give the row name "HART0/PV". Units
            // come straight from the metric.
            string name = string.Format("HART{0}/", e.PollingAddress) + e.Metric.name;
            string engUnit = e.Metric.units;
            string value = e.Metric.value;
            Color color;

            // HART has only two colours: any status other than SUCCESS is shown red.
            if (e.Metric.status == HART.REQUEST_STATUS.SUCCESS)
            {
                color = Color.White;
            }
            else
            {
                color = Color.Red;
            }

            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), name, engUnit, value, color);
        }

        private void SDI12MetricReported(object sender, SDI12MetricEventArgs e)
        {
            string address = e.Metric.name.ToString();
            // This prefixed label is used only when no map entry has the same Name.
            string name = string.Format("Sensor{0}/", address) + e.Metric.name;
            string engUnit = string.Empty;
            string value = e.Metric.value;
            Color color;

            foreach (SFCore.SDI12.MapEntry mapEntry in ranger.SDI12.MapEntries)
            {
                if (mapEntry.Name == e.Metric.name)
                {
                    // A map entry whose Name equals the metric name replaces the label with that
                    // bare name; its engUnit is used when set.
                    if (!string.IsNullOrEmpty(mapEntry.Name))
                        name = mapEntry.Name;
                    if (string.IsNullOrEmpty(mapEntry.engUnit))
                        break;
                    engUnit = mapEntry.engUnit;
                    break;
                }
            }

            // Same colour ordering as Modbus: SUCCESS is white, TIMEOUT and above are red,
            // and the rest are yellow.
            if (e.Metric.status == SDI12.REQUEST_STATUS.SUCCESS)
            {
                color = Color.White;
            }
            else if (e.Metric.status >= SDI12.REQUEST_STATUS.TIMEOUT)
            {
                color = Color.Red;
            }
            else
            {
                color = Color.Yellow;
            }

            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), name, engUnit, value, color);
        }

        /// <summary>
        /// Pushes three rows: the temperature in °C, the temperature in °F, and the fault flag. The
        /// two temperature rows share one name and differ only in units, so UpdateReportedMetric's
        /// exact "name (units)" match is what keeps them apart.
        /// </summary>
        private void RTDMetricReported(object sender, EventArgs e)
        {
            Color color;
            // Each scale has its own quality. Good is white, Bad (not connected) is red, and any
            // other quality is yellow, as in the reported metrics list.
            if (ranger.RTD.TemperatureQuality_degC == RTD.QUALITY.GOOD)
            {
                color = Color.White;
            }
            else if (ranger.RTD.TemperatureQuality_degC == RTD.QUALITY.BAD_NOTCONNECTED)
            {
                color = Color.Red;
            }
            else
            {
                color = Color.Yellow;
            }
            // "0.###" shows up to three decimals with trailing zeros dropped.
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "RTD Temperature", "°C", ranger.RTD.Temperature_degC.ToString("0.###"), color);

            // The °F value carries its own quality, so its colour is worked out separately from
            // the °C row.
            if (ranger.RTD.TemperatureQuality_degF == RTD.QUALITY.GOOD)
            {
                color = Color.White;
            }
            else if (ranger.RTD.TemperatureQuality_degF == RTD.QUALITY.BAD_NOTCONNECTED)
            {
                color = Color.Red;
            }
            else
            {
                color = Color.Yellow;
            }
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "RTD Temperature", "°F", ranger.RTD.Temperature_degF.ToString("0.###"), color);

            // The fault flag has empty units, so its row label is the bare name, and it is always
            // white.
            this.Invoke(new ReportedMetricDelegate(UpdateReportedMetric), "RTD Fault", string.Empty, ranger.RTD.Fault ? "1" : "0", Color.White);
        }

        private void RangerRebooted(object sender, EventArgs e)
        {
            // The handle is signalled first, so a thread waiting on a reboot resumes before the
            // dialog and the status refreshes run on the UI thread.
            waitReboot.Set();   // Note: System.Threading.EventWaitHandle waitReboot
            this.Invoke(new VoidDelegate(showRebootDialog));
            this.Invoke(new VoidDelegate(FillSystemStatus));
            this.Invoke(new VoidDelegate(FillModemStatus));
            this.Invoke(new VoidDelegate(FillMQTTStatus));
        }

        private void RangerConsoleLocked(object sender, EventArgs e)
        {
            // A console lock signals the same handle as a reboot, so a waiter on waitReboot
            // resumes on either event.
            waitReboot.Set();
        }

        /// <summary>
        /// Builds a message from the device's reset reason and shows it in one reused dialog, then
        /// brings the main window and the dialog to the front.
        /// </summary>
        private void showRebootDialog()
        {
            string message = "Your " + Skin.device_name + " just rebooted!" +
                             "\n\nReboot Reason: ";

            // Bits are tested in order: zero means a cold boot, and bit 0x0002 wins over bit
            // 0x00010000, so a reason of 0x00010002 reads "Watchdog Reset".
            if (ranger.ResetReason == 0)
            {
                message += "Powered Up (Cold Boot)";
            }
            else if ((ranger.ResetReason & 0x0002) != 0)
            {
                message += "Watchdog Reset";
            }
            else if ((ranger.ResetReason & 0x00010000) != 0)
            {
                // For a software reset, the hint picks the text. A hint not listed here (none
                // set, a shell request, ...) returns with no dialog at all.
                switch (ranger.SoftwareResetHint)
                {
                    case Ranger.ResetHint_SparkPlugTag:
                        message += "Sparkplug host requested reboot";
                        break;
                    case Ranger.ResetHint_FirmwareDownload:
                        // While the firmware update window is open and visible, both firmware
                        // hints return without a dialog.
                        if (OTAFWUpdate == null || !OTAFWUpdate.Visible)
                            message += "Over-the-Air Firmware Update Completed";
                        else
                            return;
                        break;
                    case Ranger.ResetHint_ModemPowerOff:
                        message += "Modem was powered down";
                        break;
                    case Ranger.ResetHint_ModemOfflineTimeout:
                        message += "Modem failed to get online for 2 hours";
                        break;
                    case Ranger.ResetHint_MQTTConnectionFailure:
                        message += "Failed to connect to MQTT broker after 12 attempts";
                        break;
                    case Ranger.ResetHint_FactoryReset:
                        message += "Factory Reset was performed";
                        break;
                    case Ranger.ResetHint_FirmwareDownloadFailed:
                        if (OTAFWUpdate == null || !OTAFWUpdate.Visible)
                            message += "Over-the-Air Firmware Update Failed";
                        else
                            return;
                        break;
                    default:
                        return;
                }
            }
            else
            {
                message += "Unknown";
            }

            // A single dialog is reused: if one is still open, only its text is replaced, so
            // repeated reboots do not stack windows. It is shown modeless and owned by this form.
            if (rebootWarning == null || rebootWarning.IsDisposed)
            {
                rebootWarning = new frmDialog(message, "Rebooting " + Skin.device_name_capitalize, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                rebootWarning.Show(this);
            }
            else
            {
                rebootWarning.SetText(message);
            }

            // A minimized main window is restored so the dialog is not left behind a hidden owner.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            // force this window to the fore in case there was an update handler open
            this.BringToFront();

            // force the message to the fore in case there was an update handler open
            rebootWarning.BringToFront();
        }

        /// <summary>
        /// Runs CheckForToolkitUpdate through Task.Factory.StartNew and returns the task, so the
        /// caller can wait on it or let it run. An exception thrown by the check is stored in the
        /// returned task rather than thrown here.
        /// </summary>
        public Task CheckForUpdatesTask()
        {
            return Task.Factory.StartNew(() =>
            {
                CheckForToolkitUpdate();
            });
        }
    }
}
