/*
 * Builds and wires the main window of a desktop tool that talks to a serial-attached device. The
 * constructor applies skin text and sets up per-user folders. Once per new app version it upgrades
 * saved settings and copies bundled firmware out of a zip. It then creates the serial console, the
 * logger and the `Ranger` object that wraps the console, subscribes the form's handlers to their
 * events, opens the companion windows and fills the port list. `FillComList` either binds a fixed
 * list of offline variants or scans Windows devices over WMI, and the owner-drawn combo box
 * renders both item types. The remaining methods open and close the port, wrap the logger, and
 * update the status label.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Timers;
using System.Threading;
using System.Linq;
using System.IO.Compression;
using Microsoft.Win32.SafeHandles;
using SFCore;
using static SFCore.ConsoleVT102;

namespace rucksack
{
    public partial class frmMain : Form
    {
        string offlineDaughtercardSelection = string.Empty;
        List<ListViewItem> reportedMetricsItems = new List<ListViewItem>();

        public frmMain()
        {
            InitializeComponent();
            Skin.ApplySkin(this);
            lblExpiredWarning.Text = Skin.expired_warning_text;
            fenleTecCloudMenuItem.Text = Skin.cloud_name + " Cloud Login";
            configurationBox.Text = Skin.device_name_capitalize + " Configuration";
            rbFenleTecCloud.Text = Skin.cloud_name + " Cloud";
            toolkitUpdateAvailable.Text = Skin.app_name_short + " Update Available";
            this.Text = this.ProductName + " v" + this.ProductVersion;

            // `HomeDirectory` is a product-named folder under the user's Personal folder, and five
            // of the other folders sit inside it. `DriversDirectory` is the exception: it is
            // resolved against the working directory at launch. These paths must be set before
            // `Logger_Create` runs further down, because it falls back to `LogsDirectory`.
            HomeDirectory        = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), this.ProductName);
            DriversDirectory     = Path.Combine(Directory.GetCurrentDirectory(), "Drivers");
            UpdatesDirectory     = Path.Combine(HomeDirectory, "Updates");
            LogsDirectory        = Path.Combine(HomeDirectory, "Logs");
            FirmwareDirectory    = Path.Combine(HomeDirectory, "Firmware");
            TempDirectory        = Path.Combine(HomeDirectory, "Temp");
            SettingsDirectory    = Path.Combine(HomeDirectory, "Settings");

            // Any mismatch between the saved `lastVersionRun` and the running version starts this
            // block, including the first run after an install. `Upgrade` pulls user settings
            // forward from the previous version's config, and the new version is saved straight
            // away, so the block runs once per version.
            if (Properties.Settings.Default.lastVersionRun != this.ProductVersion)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.lastVersionRun = this.ProductVersion;
                Properties.Settings.Default.Save();

                // Check for new firmware versions included in the app installation
                try
                {
                    // The zip is looked up in the process working directory. Any exception in this
                    // block falls into the empty catch below. Because `lastVersionRun` was already
                    // saved above, a failed extraction or copy is not retried on later launches of
                    // the same version.
                    string firmwarePath = Path.Combine(Environment.CurrentDirectory, "Firmware.zip");
                    if (File.Exists(firmwarePath))
                    {
                        // A fixed folder name under the system temp path is reused on every run,
                        // which is why it is deleted first when it already exists.
                        string firmwareTempDirectory = Path.Combine(Path.GetTempPath(), this.ProductName + "Firmware");

                        // Unzip to the temp directory
                        if (Directory.Exists(firmwareTempDirectory))
                        {
                            Directory.Delete(firmwareTempDirectory, true);
                        }
                        DirectoryInfo firmwareTempDirectoryInfo = Directory.CreateDirectory(firmwareTempDirectory);
                        // ExtractToDirectory throws if a file already exists in the target. A temp
                        // folder left behind by an earlier failed run is therefore removed first.
                        ZipFile.ExtractToDirectory(firmwarePath, firmwareTempDirectory);
                        Directory.CreateDirectory(FirmwareDirectory);

                        // Move any new firmware files to the app's firmware directory
                        foreach (FileInfo file in firmwareTempDirectoryInfo.GetFiles())
                        {
                            // Existing firmware files with the same name are overwritten. Only
                            // top-level files in the archive are copied, and subfolders are
                            // ignored. FirmwareDirectory is created above if it does not exist.
                            File.Copy(file.FullName, Path.Combine(FirmwareDirectory, file.Name), true);
                        }

                        // Delete the temp directory
                        Directory.Delete(firmwareTempDirectory, true);
                    }
                }
                catch { }
            }

            // Temporarily hide some log viewing and sharing menu items until things are better tested
            logToolStripMenuItem.DropDownItems.Remove(viewLogFileMenuItem);
            logToolStripMenuItem.DropDownItems.Remove(emailLogFileToSupportMenuItem);

            // Set menu item states based on settings
            cbShowAllCOMPorts.Checked = Properties.Settings.Default.showAllCOMPorts;
            // The tag-properties item is enabled only when tooltips are on. It shows checked only
            // when both the tooltip setting and the tag-properties setting are true.
            displayTipsToolStripMenuItem.Checked = Properties.Settings.Default.showToolTips;
            includeTagPropertiesToolStripMenuItem.Enabled = Properties.Settings.Default.showToolTips;
            includeTagPropertiesToolStripMenuItem.Checked = Properties.Settings.Default.showToolTips && Properties.Settings.Default.showTagProperties;

            // The console is created and its handlers attached before anything can open it. It
            // must exist before `Ranger` is constructed below, because `Ranger` is built on top of
            // it.
            console = ConsoleVT102.SerialConsoleVT102();
            console.ConsoleOpened               += ConsoleOpened;
            console.ConsoleClosed               += ConsoleClosed;
            console.ConsoleOpenFailed           += ConsoleOpenFailed;
            console.ConsoleTextReceived         += ConsoleTextReceived;
            console.ConsoleLineReceived         += ConsoleLineReceived;
            console.ConsoleCursorControlReceived+= ConsoleCursorControlReceived;
            console.ConsoleDisplayAttributesReceived += ConsoleDisplayAttributesReceived;
            console.ConsoleEraseTextReceived    += ConsoleEraseTextReceived;

            // Created here rather than earlier, since `Logger_Create` may fall back to
            // `LogsDirectory`, which is assigned above.
            logger = Logger_Create();

            // `DIN`, `DOUT` and `AIN` are zero-based arrays. Index 0 feeds the handlers numbered
            // 1, index 1 those numbered 2, and index 2 those numbered 3.
            ranger = new Ranger(console);
            ranger.Sensor.ReportFinished        += SensorReportFinished;
            ranger.Sensor.SampleFinished        += SensorSampleFinished;
            ranger.Sensor.DIN[0].StateReported  += SensorDIN1StateReported;
            ranger.Sensor.DIN[0].CountReported  += SensorDIN1CountReported;
            ranger.Sensor.DIN[0].FlowTotalReported += SensorDIN1FlowTotalReported;
            ranger.Sensor.DIN[0].FlowThisPeriodReported += SensorDIN1FlowThisPeriodReported;
            ranger.Sensor.DIN[0].FlowLastPeriodReported += SensorDIN1FlowLastPeriodReported;
            ranger.Sensor.DIN[1].StateReported  += SensorDIN2StateReported;
            ranger.Sensor.DIN[1].CountReported  += SensorDIN2CountReported;
            ranger.Sensor.DIN[1].FlowTotalReported += SensorDIN2FlowTotalReported;
            ranger.Sensor.DIN[1].FlowThisPeriodReported += SensorDIN2FlowThisPeriodReported;
            ranger.Sensor.DIN[1].FlowLastPeriodReported += SensorDIN2FlowLastPeriodReported;
            ranger.Sensor.DIN[2].StateReported  += SensorDIN3StateReported;
            ranger.Sensor.DIN[2].CountReported  += SensorDIN3CountReported;
            ranger.Sensor.DIN[2].FlowTotalReported += SensorDIN3FlowTotalReported;
            ranger.Sensor.DIN[2].FlowThisPeriodReported += SensorDIN3FlowThisPeriodReported;
            ranger.Sensor.DIN[2].FlowLastPeriodReported += SensorDIN3FlowLastPeriodReported;
            ranger.Sensor.DOUT[0].StateReported += SensorDOUT1StateReported;
            ranger.Sensor.AIN[0].ModeChanged    += AIN1ModeChanged;
            ranger.Sensor.AIN[0].FlowTotalReported += SensorAIN1FlowTotalReported;
            ranger.Sensor.AIN[0].FlowThisPeriodReported += SensorAIN1FlowThisPeriodReported;
            ranger.Sensor.AIN[0].FlowLastPeriodReported += SensorAIN1FlowLastPeriodReported;
            ranger.Sensor.AIN[1].ModeChanged    += AIN2ModeChanged;
            ranger.Sensor.AIN[1].FlowTotalReported += SensorAIN2FlowTotalReported;
            ranger.Sensor.AIN[1].FlowThisPeriodReported += SensorAIN2FlowThisPeriodReported;
            ranger.Sensor.AIN[1].FlowLastPeriodReported += SensorAIN2FlowLastPeriodReported;
            ranger.Sensor.AIN[2].ModeChanged    += AIN3ModeChanged;
            ranger.Sensor.AIN[2].FlowTotalReported += SensorAIN3FlowTotalReported;
            ranger.Sensor.AIN[2].FlowThisPeriodReported += SensorAIN3FlowThisPeriodReported;
            ranger.Sensor.AIN[2].FlowLastPeriodReported += SensorAIN3FlowLastPeriodReported;
            ranger.Sensor.SensorPowerChanged    += SensorPowerChanged;
            ranger.Modem.StatusChanged          += ModemStatusChanged;
            // Both the modem clock and NTP report into the same `SystemTimeChanged` handler, so
            // that handler cannot tell which source fired.
            ranger.Modem.TimeChanged            += SystemTimeChanged;
            ranger.NTP.TimeChanged              += SystemTimeChanged;
            ranger.Modem.APNChanged             += ModemAPNChanged;
            ranger.MQTT.StatusChanged           += MQTTStatusChanged;
            ranger.SparkPlug.StatusChanged      += SparkPlugStatusChanged;
            ranger.GNSS.StatusChanged           += GNSSStatusChanged;
            ranger.Modbus.MetricReported        += ModbusMetricReported;
            ranger.HART.MetricReported          += HARTMetricReported;
            ranger.SDI12.MetricReported         += SDI12MetricReported;
            ranger.ReportTriggers.StatusChanged += ReportTriggersStatusChanged;
            ranger.RelayControl.StateChanged    += RelayControlStateChanged;
            ranger.Rebooted                     += RangerRebooted;
            ranger.ConsoleLocked                += RangerConsoleLocked;

            // Each companion window gets the shared `ranger` and this form as owner, and is shown
            // during construction, before the main form itself appears.
            reportTriggers = new frmReportTriggers(ranger, this);
            reportTriggers.Show();

            relayControl = new frmRelayControl(ranger, this);
            relayControl.Show();

            modbusMap = new frmModbusMap(ranger, this);
            modbusMap.Show();

            sdi12Map = new frmSDI12Map(ranger, this);
            sdi12Map.Show();

            // The terminal is bound to the raw console rather than to `ranger`, starts with the
            // text "Closed", and takes the main form's current height.
            terminal = new frmTerminal(console, "Closed");
            terminal.Height = this.Height;
            terminal.Show();

            // Both handles start unsignaled. Being manual-reset, once set they stay set for every
            // waiter until something explicitly resets them.
            waitReboot = new EventWaitHandle(false, EventResetMode.ManualReset);
            waitReportFinished = new EventWaitHandle(false, EventResetMode.ManualReset);

            // `System.Timers.Timer` raises `Elapsed` on a thread-pool thread, so
            // `uptimeTimer_Elapsed` runs off the UI thread once a second for the life of the form.
            uptimeTimer = new System.Timers.Timer(1000);
            uptimeTimer.AutoReset = true;
            uptimeTimer.Elapsed += uptimeTimer_Elapsed;
            uptimeTimer.Start();

            menuStrip.Renderer = new MenuRenderer();

            this.configurationTabControl.DoubleBuffered(true);

            this.rangerInfo.DoubleBuffered(true);
            rangerInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            rangerInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            this.modemInfo.DoubleBuffered(true);
            modemInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            modemInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            this.mqttInfo.DoubleBuffered(true);
            mqttInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            mqttInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            this.sparkplugInfo.DoubleBuffered(true);
            sparkplugInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            sparkplugInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            this.gpsInfo.DoubleBuffered(true);
            gpsInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            gpsInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            this.modbusInfo.DoubleBuffered(true);
            modbusInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            modbusInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            this.sdi12Info.DoubleBuffered(true);
            sdi12Info.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            sdi12Info.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            this.RTDInfo.DoubleBuffered(true);
            RTDInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            RTDInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            this.reportedMetrics.DoubleBuffered(true);
            FillReportedMetrics();
            ClearReportedMetrics("Unknown");

            // Set up the embedded AIN units labels
            lblAIN1ScaleLowUnits.Parent = tbAIN1ScaleLow;
            // The units label is re-parented into its text box and right-aligned inside it: x is
            // the box width minus the label width minus the label's right margin, and y is its top
            // margin. For a 100-pixel box, a 30-pixel label and a 3-pixel margin, x is 67. The
            // position is computed once, from the widths at construction time. The same pattern
            // repeats for every embedded label below.
            lblAIN1ScaleLowUnits.Location = new Point(tbAIN1ScaleLow.Width - lblAIN1ScaleLowUnits.Width - lblAIN1ScaleLowUnits.Margin.Right, lblAIN1ScaleLowUnits.Margin.Top);
            lblAIN1ScaleHighUnits.Parent = tbAIN1ScaleHigh;
            lblAIN1ScaleHighUnits.Location = new Point(tbAIN1ScaleHigh.Width - lblAIN1ScaleHighUnits.Width - lblAIN1ScaleHighUnits.Margin.Right, lblAIN1ScaleHighUnits.Margin.Top);
            lblAIN1LowAlarmUnits.Parent = tbAIN1LowAlarmThreshold;
            lblAIN1LowAlarmUnits.Location = new Point(tbAIN1LowAlarmThreshold.Width - lblAIN1LowAlarmUnits.Width - lblAIN1LowAlarmUnits.Margin.Right, lblAIN1LowAlarmUnits.Margin.Top);
            lblAIN1HighAlarmUnits.Parent = tbAIN1HighAlarmThreshold;
            lblAIN1HighAlarmUnits.Location = new Point(tbAIN1HighAlarmThreshold.Width - lblAIN1HighAlarmUnits.Width - lblAIN1HighAlarmUnits.Margin.Right, lblAIN1HighAlarmUnits.Margin.Top);

            lblAIN2ScaleLowUnits.Parent = tbAIN2ScaleLow;
            lblAIN2ScaleLowUnits.Location = new Point(tbAIN2ScaleLow.Width - lblAIN2ScaleLowUnits.Width - lblAIN2ScaleLowUnits.Margin.Right, lblAIN2ScaleLowUnits.Margin.Top);
            lblAIN2ScaleHighUnits.Parent = tbAIN2ScaleHigh;
            lblAIN2ScaleHighUnits.Location = new Point(tbAIN2ScaleHigh.Width - lblAIN2ScaleHighUnits.Width - lblAIN2ScaleHighUnits.Margin.Right, lblAIN2ScaleHighUnits.Margin.Top);
            lblAIN2LowAlarmUnits.Parent = tbAIN2LowAlarmThreshold;
            lblAIN2LowAlarmUnits.Location = new Point(tbAIN2LowAlarmThreshold.Width - lblAIN2LowAlarmUnits.Width - lblAIN2LowAlarmUnits.Margin.Right, lblAIN2LowAlarmUnits.Margin.Top);
            lblAIN2HighAlarmUnits.Parent = tbAIN2HighAlarmThreshold;
            lblAIN2HighAlarmUnits.Location = new Point(tbAIN2HighAlarmThreshold.Width - lblAIN2HighAlarmUnits.Width - lblAIN2HighAlarmUnits.Margin.Right, lblAIN2HighAlarmUnits.Margin.Top);

            lblAIN3ScaleLowUnits.Parent = tbAIN3ScaleLow;
            lblAIN3ScaleLowUnits.Location = new Point(tbAIN3ScaleLow.Width - lblAIN3ScaleLowUnits.Width - lblAIN3ScaleLowUnits.Margin.Right, lblAIN3ScaleLowUnits.Margin.Top);
            lblAIN3ScaleHighUnits.Parent = tbAIN3ScaleHigh;
            lblAIN3ScaleHighUnits.Location = new Point(tbAIN3ScaleHigh.Width - lblAIN3ScaleHighUnits.Width - lblAIN3ScaleHighUnits.Margin.Right, lblAIN3ScaleHighUnits.Margin.Top);
            lblAIN3LowAlarmUnits.Parent = tbAIN3LowAlarmThreshold;
            lblAIN3LowAlarmUnits.Location = new Point(tbAIN3LowAlarmThreshold.Width - lblAIN3LowAlarmUnits.Width - lblAIN3LowAlarmUnits.Margin.Right, lblAIN3LowAlarmUnits.Margin.Top);
            lblAIN3HighAlarmUnits.Parent = tbAIN3HighAlarmThreshold;
            lblAIN3HighAlarmUnits.Location = new Point(tbAIN3HighAlarmThreshold.Width - lblAIN3HighAlarmUnits.Width - lblAIN3HighAlarmUnits.Margin.Right, lblAIN3HighAlarmUnits.Margin.Top);

            // Set up the pressure scale adjustment embedded units label
            lblScaleAdjustmentUnits.Parent = tbPressureScaleAdjustment;
            lblScaleAdjustmentUnits.Location = new Point(tbPressureScaleAdjustment.Width - lblScaleAdjustmentUnits.Width - lblScaleAdjustmentUnits.Margin.Right, lblScaleAdjustmentUnits.Margin.Top);

            // Set up the pressure alarm embedded units labels
            lblLowAlarmThresholdUnits.Parent = tbPressureLowAlarmThreshold;
            lblLowAlarmThresholdUnits.Location = new Point(tbPressureLowAlarmThreshold.Width - lblLowAlarmThresholdUnits.Width - lblLowAlarmThresholdUnits.Margin.Right, lblLowAlarmThresholdUnits.Margin.Top);
            lblHighAlarmThresholdUnits.Parent = tbPressureHighAlarmThreshold;
            lblHighAlarmThresholdUnits.Location = new Point(tbPressureHighAlarmThreshold.Width - lblHighAlarmThresholdUnits.Width - lblHighAlarmThresholdUnits.Margin.Right, lblHighAlarmThresholdUnits.Margin.Top);

            // Set up the Pressure Ranger average sensor current embedded units label
            lblAverageSensorCurrentUnits.Parent = tbAverageSensorCurrent;
            lblAverageSensorCurrentUnits.Location = new Point(tbAverageSensorCurrent.Width - lblAverageSensorCurrentUnits.Width - lblAverageSensorCurrentUnits.Margin.Right, lblAverageSensorCurrentUnits.Margin.Top);

            // Set up the embedded show password link label
            showPassword.Parent = tbPassword;
            // The show-password link uses the same in-box placement, so it sits over the right end
            // of the password field.
            showPassword.Location = new Point(tbPassword.Width - showPassword.Width - showPassword.Margin.Right, showPassword.Margin.Top);

            // Set up the embedded MQTT Group ID help link label
            groupIDHelpLink.Parent = tbGroupID;
            groupIDHelpLink.Location = new Point(tbGroupID.Width - groupIDHelpLink.Width - groupIDHelpLink.Margin.Right, groupIDHelpLink.Margin.Top);

            // Set up the embedded MQTT Edge Node ID help link label
            edgeNodeIDHelpLink.Parent = tbEdgeNodeID;
            edgeNodeIDHelpLink.Location = new Point(tbEdgeNodeID.Width - edgeNodeIDHelpLink.Width - edgeNodeIDHelpLink.Margin.Right, edgeNodeIDHelpLink.Margin.Top);

            // Selectively show optional pages
            if (!Properties.Settings.Default.showMQTT)
            {
                // These two pages are removed only when their settings are off. No shown code puts
                // them back, so changing the setting takes effect on the next start.
                configurationTabControl.TabPages.Remove(this.MQTTPage);
            }

            if (!Properties.Settings.Default.showSparkPlug)
            {
                configurationTabControl.TabPages.Remove(this.sparkplugPage);
            }


            // These pages will be shown individually when applicable
            configurationTabControl.TabPages.Remove(this.A2Page);
            configurationTabControl.TabPages.Remove(this.ModbusPage);
            configurationTabControl.TabPages.Remove(this.PressurePage);
            configurationTabControl.TabPages.Remove(this.HARTPage);
            configurationTabControl.TabPages.Remove(this.SDI12Page);
            configurationTabControl.TabPages.Remove(this.RTDPage);

            // The list is filled before the saved port is looked up, so the lookup below searches
            // the freshly scanned items.
            FillComList();
            comList.Focus();

            if (!String.IsNullOrEmpty(Properties.Settings.Default.lastCOMConnected))
            {
                // Items are matched on their port value, not their display text, and the first
                // match wins. If the saved port is absent, the selection made by `FillComList`
                // stays.
                foreach(KeyValuePair<string, string> kvp in comList.Items)
                {
                    if (kvp.Value == Properties.Settings.Default.lastCOMConnected)
                    {
                        comList.SelectedItem = kvp;
                        break;
                    }
                }
            }

            ConsoleClosed_UpdateUI();
        }

        /// <summary>
        /// `Shown` fires once, on first display. The size captured here is the layout the designer
        /// and constructor produced, so the user can never shrink the window below its opening
        /// size.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Set the minimum form size now that everything is in place
            this.MinimumSize = Size;

            // Set the Maximum size of the form to stop at the bounds of the primary screen
            this.MaximumSize = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);

            // The check ends on this window's thread (Invoke), so it starts once the window exists.
            CheckForUpdatesTask();
        }

        /// <summary>
        /// The check requires exactly eight characters, an 'R' at index 0 and digits at indexes 2
        /// through 7, and index 1 may be any character. "RX123456" passes, while "R12345A7" fails
        /// at index 6. A null argument throws on `Length`. The only caller passes an
        /// eight-character substring.
        /// </summary>
        bool SerialIsRanger(string serial)
        {
            if (serial.Length == 8 &&
                serial[0]         == 'R' &&
                char.IsDigit(serial[2]) && char.IsDigit(serial[3]) &&
                char.IsDigit(serial[4]) && char.IsDigit(serial[5]) &&
                char.IsDigit(serial[6]) && char.IsDigit(serial[7]))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebinds `comList`, either to the six offline variants or to scanned serial ports, and
        /// restores or resets the selection. Offline items are `KeyValuePair&lt;string,
        /// Ranger.Variant&gt;` and scanned items are `KeyValuePair&lt;string, string&gt;`, which is
        /// why `comList_DrawItem` handles both types.
        /// </summary>
        void FillComList()
        {
            // If we're in offline mode, make up a bogus list of Rangers to be offline-enabled
            if (offlineMode)
            {
                // The early return below skips the hardware scan entirely. Each value is a
                // `Ranger.Variant`, not a port name, so `btnOpen_Click` rejects these entries.
                List<KeyValuePair<string, Ranger.Variant>> offlineRangerVariants = new List<KeyValuePair<string, Ranger.Variant>>();
                offlineRangerVariants.Add(new KeyValuePair<string, Ranger.Variant>("Standard Ranger", Ranger.Variant.Standard));
                offlineRangerVariants.Add(new KeyValuePair<string, Ranger.Variant>("Modbus Ranger", Ranger.Variant.Modbus));
                offlineRangerVariants.Add(new KeyValuePair<string, Ranger.Variant>("HART Ranger", Ranger.Variant.HART));
                offlineRangerVariants.Add(new KeyValuePair<string, Ranger.Variant>("SDI-12 Ranger", Ranger.Variant.SDI12));
                offlineRangerVariants.Add(new KeyValuePair<string, Ranger.Variant>("Pressure Ranger", Ranger.Variant.Pressure));
                offlineRangerVariants.Add(new KeyValuePair<string, Ranger.Variant>("DIN Ranger", Ranger.Variant.DIN));
                comList.BeginUpdate();
                comList.DataSource = offlineRangerVariants;
                comList.DisplayMember = "Key";
                comList.ValueMember = "Value";
                if (comList.Items.Count > 0)
                {
                    comList.SelectedIndex = 0;
                }
                else
                {
                    comList.SelectedIndex = -1;
                }
                comList.EndUpdate();
                comList.Refresh();
                return;
            }

            List<KeyValuePair<string, string>> serialPorts = new List<KeyValuePair<string, string>>();

            // Scan the available COM ports
            try
            {
                // WMI is asked for Plug and Play entities of one device setup class. If the query
                // itself fails, the outer empty catch leaves `serialPorts` empty, and an empty
                // list is still bound below.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity WHERE ClassGuid=\"{4d36e978-e325-11ce-bfc1-08002be10318}\"");
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    try
                    {
                        // The port is the last space-separated word of the device name with its
                        // parentheses trimmed, so "USB Serial Port (COM7)" gives "COM7". Devices
                        // whose last word has no "COM" are dropped. A null `Name` or `DeviceID`
                        // throws into the inner catch, which skips only that device.
                        string displayName = queryObj["Name"].ToString();
                        string[] displayNameArray = displayName.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        string port = displayNameArray[displayNameArray.Length - 1].Trim(new char[] { '(', ')' });
                        if (port.Contains(@"COM"))
                        {
                            // Get the UUID
                            string deviceId = queryObj["DeviceID"].ToString();
                            // FTDI VID and PID: VID_0403&PID_6015, deviceId starts with "FTDIBUS\VID_0403+PID_6015+"
                            // 0403 is the USB VID for FTDI
                            // 6015 is the USB PID for FT-X USB to Serial
                            var tokens = deviceId.Split(new char[] { '\\', '+' }, StringSplitOptions.RemoveEmptyEntries);

                            // `DeviceID` is split on backslashes and plus signs, so tokens 0 to 2
                            // are the bus, VID and PID, and token 3 starts with the serial. The
                            // `Length >= 8` test guards `Substring` against short tokens.
                            if (tokens.Length >= 4 &&
                                tokens[0] == "FTDIBUS" &&
                                tokens[1] == "VID_0403" &&
                                tokens[2] == "PID_6015" &&
                                tokens[3].Length >= 8 && SerialIsRanger(tokens[3].Substring(0, 8)))
                            {
                                // This is a valid ranger, extract the serial and put in the dropdown
                                string serial = tokens[3].Substring(0, 8);
                                // The shown text combines the skinned device name, the serial and
                                // the port, while the value kept for opening is the bare port
                                // name.
                                serialPorts.Add(new KeyValuePair<string, string>(Skin.device_name_capitalize + " SN# " + serial + " (" + port + ")", port));
                            }
                            else if (Properties.Settings.Default.showAllCOMPorts)
                            {
                                // Not a valid Ranger, but we're set to show all COM ports
                                serialPorts.Add(new KeyValuePair<string, string>(displayName, port));
                            }
                        }

                    }
                    catch { }

                }

            }
            catch { }

            // The list is sorted before binding, so the display order is the logical order of the
            // shown names (COM9 before COM10) and not the WMI enumeration order.
            serialPorts.Sort((x, y) => StringLogicalComparer.Compare(x.Key, y.Key));

            // Save the currently selected item (if any) so it can be re-selected after the list is sorted
            KeyValuePair<string, string> selected = new KeyValuePair<string, string>();
            // `selected` stays `default(KeyValuePair<string, string>)` when nothing is selected or
            // an offline item is selected. `KeyValuePair` compares by value, so the `Contains`
            // check below re-selects an entry only if both its text and its port are unchanged.
            if (comList.SelectedItem is KeyValuePair<string, string>)
            {
                selected = (KeyValuePair<string, string>)comList.SelectedItem;
            }

            comList.BeginUpdate();
            // Binding a new list as the data source replaces all items at once. `BeginUpdate`
            // above keeps the control from redrawing until `EndUpdate`.
            comList.DataSource = serialPorts;
            comList.DisplayMember = "Key";
            comList.ValueMember = "Value";

            if (comList.Items.Contains(selected))
            {
                comList.SelectedItem = selected;
            }
            else if (comList.Items.Count > 0)
            {
                comList.SelectedIndex = 0;
            }
            else
            {
                // An empty list, for example after a failed WMI query, leaves nothing selected.
                comList.SelectedIndex = -1;
            }

            comList.EndUpdate();
            comList.Refresh();
        }

        /// <summary>
        /// Owner-draw handler for `comList`. It runs with a negative index when there is no item to
        /// paint, and then draws nothing.
        /// </summary>
        void comList_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cbSender = sender as ComboBox;
            if (e.Index >= 0)
            {

                if(e.State.HasFlag(DrawItemState.Selected))
                {
                    // The selected row is filled with the skin's menu highlight, and every other
                    // row with the combo box's own back color.
                    e.Graphics.FillRectangle(new SolidBrush(Skin.MenuHighlightColor), e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(cbSender.BackColor), e.Bounds);
                }

                string itemStr;
                // The item type decides which key to read: offline entries carry a
                // `Ranger.Variant` value and scanned entries carry a string.
                if (cbSender.Items[e.Index] is KeyValuePair<string, Ranger.Variant>)
                {
                    itemStr = ((KeyValuePair<string, Ranger.Variant>)cbSender.Items[e.Index]).Key;
                }
                else
                {
                    itemStr = ((KeyValuePair<string, string>)cbSender.Items[e.Index]).Key;
                }
                // `NoPrefix` makes an '&' in a device name draw literally instead of being taken
                // as a mnemonic underline.
                TextRenderer.DrawText(e.Graphics, itemStr, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.NoPrefix);
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// When no log directory has been saved yet, `LogsDirectory` is written back to settings
        /// and saved, so later runs keep that folder. The file name comes from `formatLogFilename`,
        /// using the three filename settings.
        /// </summary>
        Logger Logger_Create()
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.logDirectory))
            {
                Properties.Settings.Default.logDirectory = LogsDirectory;
                Properties.Settings.Default.Save();
            }

            return new Logger(formatLogFilename(Properties.Settings.Default.logFilename, Properties.Settings.Default.logTimestampFilename, Properties.Settings.Default.logTimestampFilenameFormat), Properties.Settings.Default.logDirectory);
        }

        void Logger_Open()
        {
            // Opening is skipped when the logger is missing or already open, so repeated calls are
            // harmless.
            if (logger != null && !logger.IsOpen)
            {
                logger.Open();
            }
        }

        void Logger_Append(string log_message)
        {
            // Null messages are dropped, and so is any message containing "mqtt password" in any
            // letter case, since `ToLower` runs first. "Set MQTT Password" is therefore never
            // written. Nothing is written while the logger is closed.
            if (logger != null && logger.IsOpen && log_message != null && !log_message.ToLower().Contains("mqtt password"))
            {
                // A setting chooses between a timestamp on every line, in its own format, and
                // plain appends.
                if (Properties.Settings.Default.logTimestampEachLine)
                {
                    logger.AppendWithTimestamp(log_message, Properties.Settings.Default.logTimestampEachLineFormat);
                }
                else
                {
                    logger.Append(log_message, false);
                }
            }
        }

        void Logger_Close()
        {
            // Closing is done only when a logger exists and is open, matching the guard in
            // `Logger_Open`.
            if (logger != null && logger.IsOpen)
            {
                logger.Close();
            }
        }

        private void cbShowAllCOMPorts_CheckedChanged(object sender, EventArgs e)
        {
            // Comparing against the saved value means setting `Checked` programmatically to the
            // same value, as the constructor does, saves nothing and never reaches `ranger`. That
            // matters because `ranger` does not yet exist when the constructor sets this box.
            if (cbShowAllCOMPorts.Checked != Properties.Settings.Default.showAllCOMPorts)
            {
                Properties.Settings.Default.showAllCOMPorts = cbShowAllCOMPorts.Checked;
                Properties.Settings.Default.Save();

                // Instantly refresh the com list, but not when we're currently talking to a Ranger
                if (!ranger.IsConnected)
                {
                    // While connected, the list is not rebuilt, so the new filter shows only on
                    // the next manual refresh.
                    btnRefreshPorts_Click(this, new EventArgs());
                }
            }
        }

        private void btnRefreshPorts_Click(System.Object sender, System.EventArgs e)
        {
            FillComList();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Only values that start with "COM" are accepted. No offline `Ranger.Variant` name
            // starts that way, so offline entries end up at "No COM port selected".
            if (comList.SelectedValue != null && comList.SelectedValue.ToString().StartsWith("COM"))
            {
                try
                {
                    // If the console's transport is not a `SerialTransport`, the cast throws and
                    // the catch reports a failure to open. The rate is fixed at 115200 baud. The
                    // outcome of `Open` is also delivered through the `ConsoleOpened` and
                    // `ConsoleOpenFailed` handlers attached in the constructor.
                    var transport = (SerialTransport)(console.Transport);

                    transport.PortName = (string)comList.SelectedValue;
                    transport.BaudRate = 115200;
                    console.Open();
                }
                catch
                {
                    setComStatusText("Failed to open " + ((string)(comList.SelectedValue)));
                }
            }
            else
            {
                setComStatusText("No COM port selected");
            }
        }
        
        private void btnClose_Click(object sender, EventArgs e)
        {
            // When a console password is enabled and the console is unlocked, it is locked before
            // disconnecting, so the next session must unlock it again. The port is closed in every
            // case.
            if (ranger.IsConnected && ranger.ConsolePasswordEnabled && !ranger.ConsoleIsLocked)
            {
                ranger.LockConsole();
            }
            console.Close();
        }

        public void setComStatusText(string text)
        {
            // The font reflects the connection state at the time of the call: semibold bold while
            // connected, regular otherwise. A new `Font` is created on each call.
            if (ranger.IsConnected)
            {
                comStatus.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            }
            else
            {
                comStatus.Font = new Font("Segoe UI", 9, FontStyle.Regular);
            }
            comStatus.Text = text;
        }
    }
}
