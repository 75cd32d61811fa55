/*
 * Builds a checkbox tree of a Ranger device's settings, lets the user choose which to keep, and
 * hands the tree to XMLSettings.WriteSettingTreeToXML for a file picked in a save dialog. When the
 * form is first shown, FillSettingsTree either reads the connected device after a status refresh
 * that runs under a busy dialog, or lets the main form's offline save methods fill each section.
 * It adds one top-level node per section, with child nodes for its settings. The BeforeCheck and
 * AfterCheck handlers keep the check marks consistent: gray nodes refuse any change, a checked
 * child checks its parent, a parent with no checked children is unchecked, and a node's new state
 * is pushed down its subtree. The Save button follows the number of checked top-level sections.
 */
namespace rucksack
{
    #region Using Directives

    using SFCore;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection.Emit;
    using System.Threading;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Depends on two shared objects: the Ranger for live device values, and the parent frmMain for
    /// the status refresh, the offline profile, the exported maps and trigger lists, the flow
    /// contract controls and the settings directory.
    /// </summary>
    public class frmSaveSettingsTemplate : Form
    {
        #region Private Fields

        /// <summary>
        /// Supplies RefreshStatusTask, getOfflineMode, getOfflineVariant, the offline save methods,
        /// the Modbus, SDI12, relay and fast-reporting exports, the contract hour and minute
        /// controls, and SettingsDirectory.
        /// </summary>
        private frmMain parent;
        /// <summary>
        /// A new busy dialog is created for each live fill and shown modally while the status
        /// refresh runs. The offline path never uses it.
        /// </summary>
        private frmBusyWait busyWait;
        /// <summary>
        /// Source of every live value in the tree. Its IsConnected also chooses between the live
        /// path and the offline path in FillSettingsTree.
        /// </summary>
        private SFCore.Ranger ranger;

        /// <summary>
        /// InitializeComponent never assigns this container, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each node's Name is the key that the check helpers look up, and its Text is the label
        /// the user sees.
        /// </summary>
        private TreeViewEx settingsTree;
        /// <summary>
        /// Starts disabled in the designer. settingsTree_AfterCheck is the only place that turns it
        /// on or off.
        /// </summary>
        private System.Windows.Forms.Button btnSaveSettingsTemplateAs;
        private System.Windows.Forms.LinkLabel expandAll;
        private System.Windows.Forms.LinkLabel collapseAll;
        /// <summary>
        /// Limited to .xml files in the designer. Its InitialDirectory is reset to the settings
        /// directory just before each showing.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveAsDialog;
        private System.Windows.Forms.Label lblSelectSettings;
        private System.Windows.Forms.LinkLabel selectAll;
        private System.Windows.Forms.LinkLabel deselectAll;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Both arguments are only stored here. Nothing is read from the device until the Shown
        /// handler runs.
        /// </summary>
        public frmSaveSettingsTemplate(SFCore.Ranger ranger, frmMain parent)
        {
            // Every control field is null until InitializeComponent has run, so it must come
            // before anything that touches the controls.
            InitializeComponent();
            // The skin is given the finished form, so it can reach controls that
            // InitializeComponent has just created.
            Skin.ApplySkin(this);

            this.ranger = ranger;
            this.parent = parent;

            // Allow the treeview to double-buffer, which prevents flickering.
            // From: https://social.msdn.microsoft.com/Forums/windows/en-US/f0ea0046-f8c8-4684-8ecb-23bef71053b2/treeview-flicker-while-expanding-or-collapsing-nodes?forum=windowsgeneraldevelopmentissues
            settingsTree.DoubleBuffered(true);
        }

        #endregion Constructors

        #region Form Event Handlers

        /// <summary>
        /// Wired to Shown in InitializeComponent, so the tree is filled once the form is on screen.
        /// The busy dialog can then use this form as its owner.
        /// </summary>
        private void frmSaveSettingsTemplate_Shown(object sender, EventArgs e)
        {
            // Invoke from the form's own thread runs FillSettingsTree synchronously. The tree is
            // therefore built, or the form closed, before MinimumSize is taken.
            this.Invoke(new VoidDelegate(FillSettingsTree));
            // The size at first show becomes the minimum, so the dialog can grow but never shrink
            // below its designed layout.
            this.MinimumSize = this.Size;
        }

        #endregion Form Event Handlers

        #region Private Helper Methods

        /// <summary>
        /// Runs on the UI thread through the Invoke in the Shown handler. The live path sets every
        /// node's check state itself. The offline path leaves children and check states to the main
        /// form's save methods. Both paths end by selecting the first top-level node.
        /// </summary>
        private void FillSettingsTree()
        {
            // A connected device is read live. Otherwise, in offline mode, the tree comes from the
            // main form's offline profile. If neither applies, the tree stays empty and the Save
            // button stays disabled.
            if (ranger.IsConnected)
            {
                // The status refresh runs as a task while the busy dialog is shown modally.
                // t.Result is read only after the dialog closes, and it blocks until the task has
                // finished.
                busyWait = new frmBusyWait(ranger);
                // The task is handed the busy dialog. Its result, a CommandStatus, decides below
                // whether any tree is built.
                var t = parent.RefreshStatusTask(busyWait);
                // ShowDialog blocks this method until the busy dialog is closed. Only after that
                // is the connection checked again and t.Result read.
                busyWait.ShowDialog(this);

                // The connection is checked again because the refresh may have lost it. On a lost
                // connection or a failed refresh, the form closes without building a tree.
                if ((ranger.IsConnected == true) && (t.Result == SFCore.CommandStatus.Succeeded))
                {
                    // Any earlier nodes are removed so that the sections below start from an empty
                    // collection and keys are not added twice.
                    settingsTree.Nodes.Clear();

                    // The first argument is the key that ContainsKey and CheckUncheckTreeNode look
                    // up. The second is the label shown.
                    TreeNode mainNode = settingsTree.Nodes.Add("Main", "Main");
                    // A section is checked before its children exist. Each child's own Checked =
                    // true then finds its parent already checked, so no parent update is triggered
                    // while the tree is filled.
                    mainNode.Checked = true;
                    // Each entry's label is the XMLSettings text for its key followed by the
                    // current value. The node name gets a (Default) suffix when it equals the
                    // modem IMEI.
                    mainNode.Nodes.Add("NodeName", XMLSettings.Main["NodeName"].Text + ranger.EdgeNode.Name + (ranger.EdgeNode.Name == ranger.Modem.IMEI ? " (Default)" : "")).Checked = true;
                    // The interval in seconds is turned into a TimeSpan before formatting. For
                    // example, 3600 becomes a one-hour span, and Ranger.FormatTimeSpan decides the
                    // text shown.
                    mainNode.Nodes.Add("ReportInterval", XMLSettings.Main["ReportInterval"].Text + Ranger.FormatTimeSpan(new TimeSpan(0, 0, (int)ranger.EdgeNode.ReportInterval_sec))).Checked = true;
                    // The Main sample interval is listed only when the sensor reports
                    // SupportsNewAINFlowUnits.
                    if (ranger.Sensor.SupportsNewAINFlowUnits)
                    {
                        mainNode.Nodes.Add("SampleInterval", XMLSettings.Main["SampleInterval"].Text + ranger.Sensor.SampleIntervalString).Checked = true;
                    }
                    // The NTP server entry appears only when the device reports NTP support.
                    if (ranger.NTP.Supported)
                    {
                        mainNode.Nodes.Add("NTPServer", XMLSettings.Main["NTPServer"].Text + ranger.NTP.Server).Checked = true;
                    }
                    mainNode.Expand();
                    // The node name starts unchecked, so the user has to opt in to carry it into a
                    // template. The other sections stay checked because they still have checked
                    // children.
                    UncheckTreeNode(mainNode.Nodes, "NodeName");

                    // Modem is added on every live fill. APN is its only unconditional entry, and
                    // the other three depend on capability flags.
                    TreeNode modemNode = settingsTree.Nodes.Add("Modem", "Modem");
                    modemNode.Checked = true;
                    // Without a custom APN, the label shows the fixed text SIM Card Default
                    // instead of an empty value.
                    modemNode.Nodes.Add("APN", XMLSettings.Modem["APN"].Text + (ranger.Modem.CustomAPNSet ? ranger.Modem.CustomAPN : "SIM Card Default")).Checked = true;
                    if (ranger.Modem.SupportsRadioMode)
                    {
                        modemNode.Nodes.Add("RadioMode", XMLSettings.Modem["RadioMode"].Text + ranger.Modem.RadioModeString).Checked = true;
                    }
                    // This entry is gated by an EdgeNode capability, not a Modem one, even though
                    // it sits under Modem.
                    if (ranger.EdgeNode.SupportsDisablingPowerSaving)
                    {
                        // When PowerSavingDisabled is true the label shows Low Latency. When it is
                        // false the label shows Low Power (default).
                        modemNode.Nodes.Add("LTEMNBIoTMode", XMLSettings.Modem["LTEMNBIoTMode"].Text + (ranger.EdgeNode.PowerSavingDisabled ? "Low Latency" : "Low Power (default)")).Checked = true;
                    }
                    if (ranger.Modem.SupportsDNS)
                    {
                        modemNode.Nodes.Add("FallbackDNSServer", XMLSettings.Modem["FallbackDNSServer"].Text + ranger.Modem.SecondaryDNS).Checked = true;
                    }
                    modemNode.Expand();

                    // MQTT is added on every live fill and has at least the CloudService entry.
                    TreeNode mqttNode = settingsTree.Nodes.Add("MQTT", "MQTT");
                    mqttNode.Checked = true;
                    // HostnameIsSFCloud picks the label: the skin's cloud name plus Cloud when it
                    // is true, Custom when it is false. The branch below tests the separate
                    // HostnameIsCustom flag.
                    mqttNode.Nodes.Add("CloudService", XMLSettings.MQTT["CloudService"].Text + (ranger.MQTT.Credentials.HostnameIsSFCloud ? Skin.cloud_name + " Cloud" : "Custom")).Checked = true;
                    mqttNode.Expand();
                    // Broker addresses, credentials, TLS and the whole Sparkplug section are
                    // listed only for a custom hostname. With the cloud service, MQTT shows just
                    // the CloudService entry.
                    if (ranger.MQTT.Credentials.HostnameIsCustom == true)
                    {
                        // Index 0 of the Hostname and Port arrays is the primary broker. Indexes 1
                        // and 2 are read only inside the multiple-broker block.
                        mqttNode.Nodes.Add("BrokerHostname", XMLSettings.MQTT["BrokerHostname"].Text + ranger.MQTT.Credentials.Hostname[0]).Checked = true;
                        mqttNode.Nodes.Add("BrokerPort", XMLSettings.MQTT["BrokerPort"].Text + ranger.MQTT.Credentials.Port[0].ToString()).Checked = true;
                        if (ranger.MQTT.SupportsMultipleBrokers == true)
                        {
                            // The second hostname is listed even when it is empty. Its check state
                            // is settled after all MQTT entries exist.
                            mqttNode.Nodes.Add("BrokerHostname2", XMLSettings.MQTT["BrokerHostname2"].Text + ranger.MQTT.Credentials.Hostname[1]).Checked = true;
                            // A port is listed only when its hostname is set. The matching uncheck
                            // calls further down may therefore name a BrokerPort node that does
                            // not exist.
                            if (!String.IsNullOrEmpty(ranger.MQTT.Credentials.Hostname[1]))
                            {
                                mqttNode.Nodes.Add("BrokerPort2", XMLSettings.MQTT["BrokerPort2"].Text + ranger.MQTT.Credentials.Port[1].ToString()).Checked = true;
                            }
                            mqttNode.Nodes.Add("BrokerHostname3", XMLSettings.MQTT["BrokerHostname3"].Text + ranger.MQTT.Credentials.Hostname[2]).Checked = true;
                            if (!String.IsNullOrEmpty(ranger.MQTT.Credentials.Hostname[2]))
                            {
                                mqttNode.Nodes.Add("BrokerPort3", XMLSettings.MQTT["BrokerPort3"].Text + ranger.MQTT.Credentials.Port[2].ToString()).Checked = true;
                            }
                        }
                        mqttNode.Nodes.Add("Username", XMLSettings.MQTT["Username"].Text + ranger.MQTT.Credentials.Username).Checked = true;
                        // The label holds one asterisk per password character, so an
                        // eight-character password shows eight asterisks. The password text itself
                        // never reaches the tree.
                        mqttNode.Nodes.Add("Password", XMLSettings.MQTT["Password"].Text + new string('*', ranger.MQTT.Credentials.Password.Length)).Checked = true;
                        // ClientID gets the (Default) suffix when it equals the modem IMEI, as the
                        // node name does.
                        mqttNode.Nodes.Add("ClientID", XMLSettings.MQTT["ClientID"].Text + ranger.MQTT.Credentials.ClientID + (ranger.MQTT.Credentials.ClientID == ranger.Modem.IMEI ? " (Default)" : "")).Checked = true;
                        // With ManualKeepalive, the keepalive seconds are formatted as a span; 60,
                        // for example, becomes a one-minute TimeSpan. Otherwise the label reads
                        // Auto.
                        mqttNode.Nodes.Add("Keepalive", XMLSettings.MQTT["Keepalive"].Text + (ranger.MQTT.Credentials.ManualKeepalive == true ? Ranger.FormatTimeSpan(new TimeSpan(0, 0, (int)ranger.MQTT.Credentials.Keepalive)) : "Auto")).Checked = true;
                        mqttNode.Nodes.Add("TLSLevel", XMLSettings.MQTT["TLSLevel"].Text + ranger.MQTT.Credentials.TLSLevelString).Checked = true;
                        mqttNode.Nodes.Add("TLSCertificate", XMLSettings.MQTT["TLSCertificate"].Text + ranger.MQTT.Credentials.TLSSecurityTagString).Checked = true;

                        mqttNode.Expand();
                        // Username, password and client ID start unchecked. The user must tick
                        // them for them to be saved.
                        UncheckTreeNode(mqttNode.Nodes, "Username");
                        UncheckTreeNode(mqttNode.Nodes, "Password");
                        UncheckTreeNode(mqttNode.Nodes, "ClientID");
                        if (ranger.MQTT.SupportsMultipleBrokers == true)
                        {
                            // An empty secondary or tertiary broker is still listed, but it starts
                            // unchecked.
                            if (String.IsNullOrEmpty(ranger.MQTT.Credentials.Hostname[1]))
                            {
                                UncheckTreeNode(mqttNode.Nodes, "BrokerHostname2");
                                UncheckTreeNode(mqttNode.Nodes, "BrokerPort2");
                            }
                            if (String.IsNullOrEmpty(ranger.MQTT.Credentials.Hostname[2]))
                            {
                                UncheckTreeNode(mqttNode.Nodes, "BrokerHostname3");
                                UncheckTreeNode(mqttNode.Nodes, "BrokerPort3");
                            }
                        }

                        // When a password is stored, its node is unchecked and locked, so Select
                        // All and checking MQTT cannot include it. An empty password leaves the
                        // node unchecked but still checkable.
                        if (!String.IsNullOrEmpty(ranger.MQTT.Credentials.Password))
                        {
                            // This runs after the uncheck calls above. settingsTree_DisableNode
                            // also clears Checked itself before graying the node.
                            settingsTree_DisableNode(mqttNode.Nodes, "Password");
                        }

                        // Although it is built inside the MQTT branch, Sparkplug is a top-level
                        // section. It sits after MQTT and before GPS.
                        TreeNode spbNode = settingsTree.Nodes.Add("Sparkplug", "Sparkplug");
                        spbNode.Checked = true;
                        // The group ID entry appears only when the firmware supports a custom
                        // group ID.
                        if (ranger.SparkPlug.SupportsCustomGroupID == true)
                        {
                            spbNode.Nodes.Add("GroupID", XMLSettings.Sparkplug["GroupID"].Text + ranger.SparkPlug.Settings.Custom_GroupID).Checked = true;
                        }
                        // The edge node ID gets (Default) when it equals the modem IMEI.
                        spbNode.Nodes.Add("EdgeNodeID", XMLSettings.Sparkplug["EdgeNodeID"].Text + ranger.SparkPlug.Settings.EdgeNodeID + (ranger.SparkPlug.Settings.EdgeNodeID == ranger.Modem.IMEI ? " (Default)" : "")).Checked = true;
                        if (ranger.SparkPlug.SupportsRequireServerState == true)
                        {
                            spbNode.Nodes.Add("RequireServerState", XMLSettings.Sparkplug["RequireServerState"].Text + (ranger.SparkPlug.Settings.RequireServerState == true ? "Enabled" : "Disabled")).Checked = true;
                        }
                        // The primary host ID list is listed only when SupportsHostIDList is true.
                        if (ranger.SparkPlug.SupportsHostIDList == true)
                        {
                            spbNode.Nodes.Add("PrimaryHostIDList", XMLSettings.Sparkplug["PrimaryHostIDList"].Text + ranger.SparkPlug.Settings.HostIDList).Checked = true;
                        }
                        spbNode.Expand();
                        // The Sparkplug edge node ID starts unchecked, like the node name.
                        UncheckTreeNode(spbNode.Nodes, "EdgeNodeID");
                    }

                    // GPS is added on every live fill, with UpdateInterval as its only entry.
                    TreeNode gpsNode = settingsTree.Nodes.Add("GPS", "GPS");
                    gpsNode.Checked = true;
                    gpsNode.Nodes.Add("UpdateInterval", XMLSettings.GPS["UpdateInterval"].Text + ranger.GNSS.IntervalString).Checked = true;
                    gpsNode.Expand();

                    // HWConfigIs3V splits the rest of the live tree. True builds only Pressure.
                    // False builds I/O plus the optional A2, HART, Modbus, SDI12, Flow,
                    // Daughtercard and Relay Control sections.
                    if (ranger.HWConfigIs3V == true)
                    {
                        // this is a pressure-only ranger
                        TreeNode pressureNode = settingsTree.Nodes.Add("Pressure", "Pressure");
                        pressureNode.Checked = true;
                        // Every pressure entry reads the first analog input, AIN[0].
                        pressureNode.Nodes.Add("PressureScaleUnits", XMLSettings.Pressure["PressureScaleUnits"].Text + ranger.Sensor.AIN[0].PressureUnitsString).Checked = true;
                        if (ranger.Sensor.AIN[0].PressureUnits == Sensor.PRESSURE_UNITS.Custom)
                        {
                            // Scale low, high and units are listed only for Custom units. "G9" keeps up to
                            // nine significant digits, so 14.6959 stays 14.6959.
                            pressureNode.Nodes.Add("ScaleLowValue", XMLSettings.Pressure["ScaleLowValue"].Text + ranger.Sensor.AIN[0].ScaleLow.ToString("G9")).Checked = true;
                            pressureNode.Nodes.Add("ScaleHighValue", XMLSettings.Pressure["ScaleHighValue"].Text + ranger.Sensor.AIN[0].ScaleHigh.ToString("G9")).Checked = true;
                            pressureNode.Nodes.Add("ScaleUnits", XMLSettings.Pressure["ScaleUnits"].Text + ranger.Sensor.AIN[0].ScaleUnits).Checked = true;
                        }
                        // ScaleAdjustment is listed for every pressure unit type, with the same G9
                        // format as the custom scale values.
                        pressureNode.Nodes.Add("ScaleAdjustment", XMLSettings.Pressure["ScaleAdjustment"].Text + ranger.Sensor.AIN[0].ScaleAdjust.ToString("G9")).Checked = true;
                        // "0.0##" always shows one decimal and at most three, so 1 appears as
                        // "1.0" and 0.998 as "0.998".
                        pressureNode.Nodes.Add("SpecificGravity", XMLSettings.Pressure["SpecificGravity"].Text + ranger.Sensor.AIN[0].SpecificGravity.ToString("0.0##")).Checked = true;
                        // This uses the same SampleIntervalString as the Main SampleInterval
                        // entry, so both entries show one value.
                        pressureNode.Nodes.Add("PressureSampleInterval", XMLSettings.Pressure["PressureSampleInterval"].Text + ranger.Sensor.SampleIntervalString).Checked = true;
                        pressureNode.Nodes.Add("LowAlarmEnable", XMLSettings.Pressure["LowAlarmEnable"].Text + (ranger.Sensor.AIN[0].AlarmLowEnabled == true ? "Enabled" : "Disabled")).Checked = true;
                        // "0.###" drops trailing zeros and keeps at most three decimals. So
                        // 12.3456 shows as 12.346, and 5 shows as 5.
                        pressureNode.Nodes.Add("LowAlarmThreshold", XMLSettings.Pressure["LowAlarmThreshold"].Text + ranger.Sensor.AIN[0].AlarmLowThreshold.ToString("0.###")).Checked = true;
                        pressureNode.Nodes.Add("HighAlarmEnable", XMLSettings.Pressure["HighAlarmEnable"].Text + (ranger.Sensor.AIN[0].AlarmHighEnabled == true ? "Enabled" : "Disabled")).Checked = true;
                        pressureNode.Nodes.Add("HighAlarmThreshold", XMLSettings.Pressure["HighAlarmThreshold"].Text + ranger.Sensor.AIN[0].AlarmHighThreshold.ToString("0.###")).Checked = true;

                        pressureNode.Expand();
                    }
                    else
                    {
                        // The key is IO while the label reads I/O, so lookups must use IO.
                        TreeNode ioNode = settingsTree.Nodes.Add("IO", "I/O");
                        ioNode.Checked = true;
                        // The sensor voltage is shown with its default ToString text.
                        ioNode.Nodes.Add("AnalogSensorVoltage", XMLSettings.IO["AnalogSensorVoltage"].Text + ranger.Sensor.SensorVoltage.ToString()).Checked = true;
                        // Both operands are cast to decimal so the division keeps its fraction.
                        // For example, 1500 ms gives "1.5" and 250 ms gives "0.25", where integer
                        // division would give 1 and 0.
                        ioNode.Nodes.Add("AnalogSensorOnTime", XMLSettings.IO["AnalogSensorOnTime"].Text + (ranger.Sensor.SensorAlwaysOn == true ? "Always On" : ((decimal)ranger.Sensor.SensorOnTime_ms / (decimal)1000.0).ToString("0.###"))).Checked = true;
                        // The analog mode entry appears only when the firmware supports AIN ranges
                        // and the input is in analog mode.
                        if ((ranger.Sensor.SupportsAINRange == true)
                            && (ranger.Sensor.AIN[0].Mode == Sensor.AIN_MODE.VOLTAGE_MODE))
                        {
                            ioNode.Nodes.Add("AIN1AnalogMode", XMLSettings.IO["AIN1AnalogMode"].Text + ranger.Sensor.AIN[0].ModeString).Checked = true;
                        }
                        // With neither scaling nor AIN1 flow enabled, the raw units and raw range
                        // are shown and marked "(Default)". Otherwise the scaled values appear,
                        // with up to three decimals.
                        ioNode.Nodes.Add("AIN1ScaleUnits", XMLSettings.IO["AIN1ScaleUnits"].Text + ((ranger.Sensor.AIN[0].ScalingEnabled == false && ranger.EdgeNode.AIN1FlowEnabled == false) ? ranger.Sensor.AIN[0].ScaleUnitsRaw + " (Default)" : ranger.Sensor.AIN[0].ScaleUnits)).Checked = true;
                        // An unscaled input shows RawLow with its default ToString text. A scaled
                        // input, or one with AIN1 flow on, shows ScaleLow through "0.###".
                        ioNode.Nodes.Add("AIN1ScaleLow", XMLSettings.IO["AIN1ScaleLow"].Text + ((ranger.Sensor.AIN[0].ScalingEnabled == false && ranger.EdgeNode.AIN1FlowEnabled == false) ? ranger.Sensor.AIN[0].RawLow.ToString() + " (Default)" : ranger.Sensor.AIN[0].ScaleLow.ToString("0.###"))).Checked = true;
                        ioNode.Nodes.Add("AIN1ScaleHigh", XMLSettings.IO["AIN1ScaleHigh"].Text + ((ranger.Sensor.AIN[0].ScalingEnabled == false && ranger.EdgeNode.AIN1FlowEnabled == false) ? ranger.Sensor.AIN[0].RawHigh.ToString() + " (Default)" : ranger.Sensor.AIN[0].ScaleHigh.ToString("0.###"))).Checked = true;
                        // Alarm thresholds are listed and checked whether or not scaling is on.
                        ioNode.Nodes.Add("AIN1LowAlarmThreshold", XMLSettings.IO["AIN1LowAlarmThreshold"].Text + ranger.Sensor.AIN[0].AlarmLowThreshold.ToString("0.###")).Checked = true;
                        ioNode.Nodes.Add("AIN1HighAlarmThreshold", XMLSettings.IO["AIN1HighAlarmThreshold"].Text + ranger.Sensor.AIN[0].AlarmHighThreshold.ToString("0.###")).Checked = true;
                        // DIN[0] and DIN[1] are the two base digital inputs, shown as DIN1 and
                        // DIN2.
                        ioNode.Nodes.Add("DIN1ReportOnChange", XMLSettings.IO["DIN1ReportOnChange"].Text + (ranger.Sensor.DIN[0].ReportOnChange ? "Enabled" : "Disabled")).Checked = true;
                        // The debounce delay value is the plain millisecond number from
                        // DebounceDelay_msec.
                        ioNode.Nodes.Add("DIN1DebounceDelay", XMLSettings.IO["DIN1DebounceDelay"].Text + ranger.Sensor.DIN[0].DebounceDelay_msec.ToString()).Checked = true;
                        ioNode.Nodes.Add("DIN2ReportOnChange", XMLSettings.IO["DIN2ReportOnChange"].Text + (ranger.Sensor.DIN[1].ReportOnChange ? "Enabled" : "Disabled")).Checked = true;
                        ioNode.Nodes.Add("DIN2DebounceDelay", XMLSettings.IO["DIN2DebounceDelay"].Text + ranger.Sensor.DIN[1].DebounceDelay_msec.ToString()).Checked = true;
                        // The DOUT1 failsafe timer uses the string form the Sensor model provides.
                        ioNode.Nodes.Add("DOUT1FailsafeTimer", XMLSettings.IO["DOUT1FailsafeTimer"].Text + ranger.Sensor.DOUT[0].FailsafeTimerString).Checked = true;

                        ioNode.Expand();
                        // The scale entries stay checked only when scaling or AIN1 flow is on, so
                        // an unscaled input does not export its raw defaults unless the user ticks
                        // them.
                        CheckUncheckTreeNode(ioNode.Nodes, "AIN1ScaleUnits", (ranger.Sensor.AIN[0].ScalingEnabled == true || ranger.EdgeNode.AIN1FlowEnabled == true));
                        CheckUncheckTreeNode(ioNode.Nodes, "AIN1ScaleLow", (ranger.Sensor.AIN[0].ScalingEnabled == true || ranger.EdgeNode.AIN1FlowEnabled == true));
                        CheckUncheckTreeNode(ioNode.Nodes, "AIN1ScaleHigh", (ranger.Sensor.AIN[0].ScalingEnabled == true || ranger.EdgeNode.AIN1FlowEnabled == true));

                        // A2 reads the second and third analog inputs, AIN[1] and AIN[2], and the
                        // third digital input, DIN[2].
                        if ((ranger.HWConfigHasA2Card == true) || (ranger.HWConfigHasDINMount == true))
                        {
                            TreeNode a2Node = settingsTree.Nodes.Add("A2", "A2");
                            a2Node.Checked = true;
                            if ((ranger.Sensor.SupportsAINRange == true)
                                && (ranger.Sensor.AIN[1].Mode == Sensor.AIN_MODE.VOLTAGE_MODE))
                            {
                                a2Node.Nodes.Add("AIN2AnalogMode", XMLSettings.A2["AIN2AnalogMode"].Text + ranger.Sensor.AIN[1].ModeString).Checked = true;
                            }
                            a2Node.Nodes.Add("AIN2ScaleUnits", XMLSettings.A2["AIN2ScaleUnits"].Text + ((ranger.Sensor.AIN[1].ScalingEnabled == false && ranger.EdgeNode.AIN2FlowEnabled == false) ? ranger.Sensor.AIN[1].ScaleUnitsRaw + " (Default)" : ranger.Sensor.AIN[1].ScaleUnits)).Checked = true;
                            a2Node.Nodes.Add("AIN2ScaleLow", XMLSettings.A2["AIN2ScaleLow"].Text + ((ranger.Sensor.AIN[1].ScalingEnabled == false && ranger.EdgeNode.AIN2FlowEnabled == false) ? ranger.Sensor.AIN[1].RawLow.ToString() + " (Default)" : ranger.Sensor.AIN[1].ScaleLow.ToString("0.###"))).Checked = true;
                            a2Node.Nodes.Add("AIN2ScaleHigh", XMLSettings.A2["AIN2ScaleHigh"].Text + ((ranger.Sensor.AIN[1].ScalingEnabled == false && ranger.EdgeNode.AIN2FlowEnabled == false) ? ranger.Sensor.AIN[1].RawHigh.ToString() + " (Default)" : ranger.Sensor.AIN[1].ScaleHigh.ToString("0.###"))).Checked = true;
                            a2Node.Nodes.Add("AIN2LowAlarmThreshold", XMLSettings.A2["AIN2LowAlarmThreshold"].Text + ranger.Sensor.AIN[1].AlarmLowThreshold.ToString("0.###")).Checked = true;
                            a2Node.Nodes.Add("AIN2HighAlarmThreshold", XMLSettings.A2["AIN2HighAlarmThreshold"].Text + ranger.Sensor.AIN[1].AlarmHighThreshold.ToString("0.###")).Checked = true;
                            if ((ranger.Sensor.SupportsAINRange == true)
                                && (ranger.Sensor.AIN[2].Mode == Sensor.AIN_MODE.VOLTAGE_MODE))
                            {
                                a2Node.Nodes.Add("AIN3AnalogMode", XMLSettings.A2["AIN3AnalogMode"].Text + ranger.Sensor.AIN[2].ModeString).Checked = true;
                            }
                            a2Node.Nodes.Add("AIN3ScaleUnits", XMLSettings.A2["AIN3ScaleUnits"].Text + ((ranger.Sensor.AIN[2].ScalingEnabled == false && ranger.EdgeNode.AIN3FlowEnabled == false) ? ranger.Sensor.AIN[2].ScaleUnitsRaw + " (Default)" : ranger.Sensor.AIN[2].ScaleUnits)).Checked = true;
                            a2Node.Nodes.Add("AIN3ScaleLow", XMLSettings.A2["AIN3ScaleLow"].Text + ((ranger.Sensor.AIN[2].ScalingEnabled == false && ranger.EdgeNode.AIN3FlowEnabled == false) ? ranger.Sensor.AIN[2].RawLow.ToString() + " (Default)" : ranger.Sensor.AIN[2].ScaleLow.ToString("0.###"))).Checked = true;
                            a2Node.Nodes.Add("AIN3ScaleHigh", XMLSettings.A2["AIN3ScaleHigh"].Text + ((ranger.Sensor.AIN[2].ScalingEnabled == false && ranger.EdgeNode.AIN3FlowEnabled == false) ? ranger.Sensor.AIN[2].RawHigh.ToString() + " (Default)" : ranger.Sensor.AIN[2].ScaleHigh.ToString("0.###"))).Checked = true;
                            a2Node.Nodes.Add("AIN3LowAlarmThreshold", XMLSettings.A2["AIN3LowAlarmThreshold"].Text + ranger.Sensor.AIN[2].AlarmLowThreshold.ToString("0.###")).Checked = true;
                            a2Node.Nodes.Add("AIN3HighAlarmThreshold", XMLSettings.A2["AIN3HighAlarmThreshold"].Text + ranger.Sensor.AIN[2].AlarmHighThreshold.ToString("0.###")).Checked = true;
                            a2Node.Nodes.Add("DIN3ReportOnChange", XMLSettings.A2["DIN3ReportOnChange"].Text + (ranger.Sensor.DIN[2].ReportOnChange ? "Enabled" : "Disabled")).Checked = true;
                            a2Node.Nodes.Add("DIN3DebounceDelay", XMLSettings.A2["DIN3DebounceDelay"].Text + ranger.Sensor.DIN[2].DebounceDelay_msec.ToString()).Checked = true;

                            a2Node.Expand();
                            // This follows the same rule as AIN1, applied separately to AIN2 with
                            // AIN2 flow and to AIN3 with AIN3 flow.
                            CheckUncheckTreeNode(a2Node.Nodes, "AIN2ScaleUnits", (ranger.Sensor.AIN[1].ScalingEnabled == true || ranger.EdgeNode.AIN2FlowEnabled == true));
                            CheckUncheckTreeNode(a2Node.Nodes, "AIN2ScaleLow", (ranger.Sensor.AIN[1].ScalingEnabled == true || ranger.EdgeNode.AIN2FlowEnabled == true));
                            CheckUncheckTreeNode(a2Node.Nodes, "AIN2ScaleHigh", (ranger.Sensor.AIN[1].ScalingEnabled == true || ranger.EdgeNode.AIN2FlowEnabled == true));
                            CheckUncheckTreeNode(a2Node.Nodes, "AIN3ScaleUnits", (ranger.Sensor.AIN[2].ScalingEnabled == true || ranger.EdgeNode.AIN3FlowEnabled == true));
                            CheckUncheckTreeNode(a2Node.Nodes, "AIN3ScaleLow", (ranger.Sensor.AIN[2].ScalingEnabled == true || ranger.EdgeNode.AIN3FlowEnabled == true));
                            CheckUncheckTreeNode(a2Node.Nodes, "AIN3ScaleHigh", (ranger.Sensor.AIN[2].ScalingEnabled == true || ranger.EdgeNode.AIN3FlowEnabled == true));
                        }

                        // HART is tested independently of A2. A unit can therefore list DIN3 under
                        // both sections when both flags are true.
                        if (ranger.HWConfigHasHARTCard == true)
                        {
                            TreeNode hartNode = settingsTree.Nodes.Add("HART", "HART");
                            hartNode.Checked = true;
                            // DIN3 also appears under HART. Keys are looked up per parent
                            // collection, so the same key under A2 and HART does not clash.
                            hartNode.Nodes.Add("DIN3ReportOnChange", XMLSettings.HART["DIN3ReportOnChange"].Text + (ranger.Sensor.DIN[2].ReportOnChange ? "Enabled" : "Disabled")).Checked = true;
                            hartNode.Nodes.Add("DIN3DebounceDelay", XMLSettings.HART["DIN3DebounceDelay"].Text + ranger.Sensor.DIN[2].DebounceDelay_msec.ToString()).Checked = true;
                            // The polling-address node shows only its label. Its values live in
                            // its device children.
                            TreeNode hartPollingAddressesNode = hartNode.Nodes.Add("HARTDevicePollingAddresses", XMLSettings.HART["HARTDevicePollingAddresses"].Text);
                            // It is checked before its device children are added, so each child's
                            // own check finds the parent already checked.
                            hartPollingAddressesNode.Checked = true;
                            // Sixteen device entries, HART0 to HART15, are added.
                            // XMLSettings.HARTDevices needs an entry for each of these keys.
                            for (int i = 0; i < 16; ++i)
                            {
                                // Each child's key is HART plus its index, for example HART7. Its
                                // label shows Enabled when DeviceIsActive returns true for that
                                // index.
                                hartPollingAddressesNode.Nodes.Add("HART" + i.ToString(), XMLSettings.HARTDevices["HART" + i.ToString()].Text + (ranger.HART.DeviceIsActive(i) == true ? "Enabled" : "Disabled")).Checked = true;
                            }
                            if (ranger.HART.SupportsMultimaster == true)
                            {
                                hartNode.Nodes.Add("HARTMultimasterSupport", XMLSettings.HART["HARTMultimasterSupport"].Text + (ranger.HART.MultimasterSupport == true ? "Enabled" : "Disabled")).Checked = true;
                            }

                            hartNode.Expand();
                        }

                        // Modbus needs an RS485 card or a DIN mount. A DIN mount therefore gets
                        // both A2 and Modbus.
                        if ((ranger.HWConfigHasRS485Card == true) || (ranger.HWConfigHasDINMount == true))
                        {
                            TreeNode modbusNode = settingsTree.Nodes.Add("Modbus", "Modbus");
                            modbusNode.Checked = true;
                            // Baud rate, request delay and response timeout are shown with their
                            // default ToString text.
                            modbusNode.Nodes.Add("RS485BaudRate", XMLSettings.Modbus["RS485BaudRate"].Text + ranger.Modbus.BaudRate.ToString()).Checked = true;
                            modbusNode.Nodes.Add("RS485UARTMode", XMLSettings.Modbus["RS485UARTMode"].Text + ranger.Modbus.ModeString).Checked = true;
                            modbusNode.Nodes.Add("RequestDelay", XMLSettings.Modbus["RequestDelay"].Text + ranger.Modbus.RequestDelay_ms.ToString()).Checked = true;
                            modbusNode.Nodes.Add("ResponseTimeout", XMLSettings.Modbus["ResponseTimeout"].Text + ranger.Modbus.ResponseTimeout_ms.ToString()).Checked = true;
                            modbusNode.Nodes.Add("RegisterFormat", XMLSettings.Modbus["RegisterFormat"].Text + ranger.Modbus.RegisterFormatString).Checked = true;
                            if (ranger.Modbus.SupportsForceWriteMultiple == true)
                            {
                                modbusNode.Nodes.Add("ForceWriteMultiple", XMLSettings.Modbus["ForceWriteMultiple"].Text + (ranger.Modbus.ForceWriteMultiple == true ? "Enabled" : "Disabled")).Checked = true;
                            }
                            // The map node shows only its label. Its entries come from the main
                            // form's Modbus map export.
                            TreeNode modbusMapNode = modbusNode.Nodes.Add("ModbusMap", XMLSettings.Modbus["ModbusMap"].Text);
                            // The map's entries are exported before the node is checked. Setting
                            // Checked afterwards then cascades through AfterCheck and checks every
                            // exported entry too.
                            parent.modbusMap.ExportModbusMapToTreeNode(modbusMapNode);
                            modbusMapNode.Checked = true;

                            modbusNode.Expand();
                        }

                        if (ranger.HWConfigHasSDI12Card == true)
                        {
                            TreeNode sdi12Node = settingsTree.Nodes.Add("SDI12", "SDI12");
                            sdi12Node.Checked = true;
                            // SDI12 follows the Modbus pattern. The map node gets its exported
                            // entries first and is checked afterwards, so the AfterCheck cascade
                            // reaches them.
                            TreeNode sdi12MapNode = sdi12Node.Nodes.Add("SDI12Map", XMLSettings.SDI12["SDI12Map"].Text);
                            parent.sdi12Map.ExportSDI12MapToTreeNode(sdi12MapNode);
                            sdi12MapNode.Checked = true;

                            sdi12Node.Expand();
                        }

                        // The Flow section needs SupportsDINFlow. The AIN flow entries are nested
                        // inside it, so without DIN flow support no AIN flow entries appear
                        // either.
                        if (ranger.Sensor.SupportsDINFlow == true)
                        {
                            TreeNode flowNode = settingsTree.Nodes.Add("Flow", "Flow");
                            flowNode.Checked = true;
                            // Contract mode, hour and minute are read from the main form's
                            // controls, not from the device. Hour and minute are listed only when
                            // their trimmed text is not empty.
                            flowNode.Nodes.Add("ContractMode", XMLSettings.Flow["ContractMode"].Text + (parent.rbDaily.Checked == true ? "Daily" : "Hourly")).Checked = true;
                            if (!String.IsNullOrEmpty(parent.tbContractHour.Text.Trim()))
                            {
                                flowNode.Nodes.Add("ContractHour", XMLSettings.Flow["ContractHour"].Text + parent.tbContractHour.Text.Trim()).Checked = true;
                            }
                            if (!String.IsNullOrEmpty(parent.tbContractMin.Text.Trim()))
                            {
                                flowNode.Nodes.Add("ContractMinute", XMLSettings.Flow["ContractMinute"].Text + parent.tbContractMin.Text.Trim()).Checked = true;
                            }
                            // The DIN1 measurement entry stays checked whatever the flow state.
                            // Only its four detail entries follow DIN1FlowEnabled.
                            flowNode.Nodes.Add("DIN1FlowMeasurement", XMLSettings.Flow["DIN1FlowMeasurement"].Text + (ranger.EdgeNode.DIN1FlowEnabled == true ? "Enabled" : "Disabled")).Checked = true;
                            // "0.######" shows the K-factor with up to six decimals and no
                            // trailing zeros, followed by its units text.
                            flowNode.Nodes.Add("DIN1FlowKFactor", XMLSettings.Flow["DIN1FlowKFactor"].Text + ranger.Sensor.DIN[0].KFactor.ToString("0.######") + " " + ranger.Sensor.DIN[0].KFactorUnitsString).Checked = true;
                            flowNode.Nodes.Add("DIN1VolumeUnits", XMLSettings.Flow["DIN1VolumeUnits"].Text + ranger.Sensor.DIN[0].VolumeUnitsString).Checked = true;
                            flowNode.Nodes.Add("DIN1FlowRateUnits", XMLSettings.Flow["DIN1FlowRateUnits"].Text + ranger.Sensor.DIN[0].FlowRateVolumeUnitsString).Checked = true;
                            flowNode.Nodes.Add("DIN1TimebaseUnits", XMLSettings.Flow["DIN1TimebaseUnits"].Text + ranger.Sensor.DIN[0].TimebaseUnitsString).Checked = true;
                            flowNode.Nodes.Add("DIN2FlowMeasurement", XMLSettings.Flow["DIN2FlowMeasurement"].Text + (ranger.EdgeNode.DIN2FlowEnabled == true ? "Enabled" : "Disabled")).Checked = true;
                            flowNode.Nodes.Add("DIN2FlowKFactor", XMLSettings.Flow["DIN2FlowKFactor"].Text + ranger.Sensor.DIN[1].KFactor.ToString("0.######") + " " + ranger.Sensor.DIN[1].KFactorUnitsString).Checked = true;
                            flowNode.Nodes.Add("DIN2VolumeUnits", XMLSettings.Flow["DIN2VolumeUnits"].Text + ranger.Sensor.DIN[1].VolumeUnitsString).Checked = true;
                            flowNode.Nodes.Add("DIN2FlowRateUnits", XMLSettings.Flow["DIN2FlowRateUnits"].Text + ranger.Sensor.DIN[1].FlowRateVolumeUnitsString).Checked = true;
                            flowNode.Nodes.Add("DIN2TimebaseUnits", XMLSettings.Flow["DIN2TimebaseUnits"].Text + ranger.Sensor.DIN[1].TimebaseUnitsString).Checked = true;
                            // Flow is expanded only when some input has flow enabled. Each input's
                            // detail entries start checked only if that input's flow is on.
                            if (ranger.EdgeNode.DIN1FlowEnabled == true || ranger.EdgeNode.DIN2FlowEnabled == true)
                            {
                                flowNode.Expand();
                            }
                            // Unchecking a detail entry runs AfterCheck, which unchecks Flow only
                            // when none of its direct children is still checked. The measurement
                            // entries keep Flow checked.
                            CheckUncheckTreeNode(flowNode.Nodes, "DIN1FlowKFactor", (ranger.EdgeNode.DIN1FlowEnabled == true));
                            CheckUncheckTreeNode(flowNode.Nodes, "DIN1VolumeUnits", (ranger.EdgeNode.DIN1FlowEnabled == true));
                            CheckUncheckTreeNode(flowNode.Nodes, "DIN1FlowRateUnits", (ranger.EdgeNode.DIN1FlowEnabled == true));
                            CheckUncheckTreeNode(flowNode.Nodes, "DIN1TimebaseUnits", (ranger.EdgeNode.DIN1FlowEnabled == true));
                            CheckUncheckTreeNode(flowNode.Nodes, "DIN2FlowKFactor", (ranger.EdgeNode.DIN2FlowEnabled == true));
                            CheckUncheckTreeNode(flowNode.Nodes, "DIN2VolumeUnits", (ranger.EdgeNode.DIN2FlowEnabled == true));
                            CheckUncheckTreeNode(flowNode.Nodes, "DIN2FlowRateUnits", (ranger.EdgeNode.DIN2FlowEnabled == true));
                            CheckUncheckTreeNode(flowNode.Nodes, "DIN2TimebaseUnits", (ranger.EdgeNode.DIN2FlowEnabled == true));
                            // DIN3 flow is listed only for hardware that has a third digital
                            // input: an A2 card, a HART card or a DIN mount.
                            if (ranger.HWConfigHasA2Card == true || ranger.HWConfigHasHARTCard == true || ranger.HWConfigHasDINMount == true)
                            {
                                // The DIN3 measurement entry also stays checked either way, and
                                // only its detail entries follow DIN3FlowEnabled.
                                flowNode.Nodes.Add("DIN3FlowMeasurement", XMLSettings.Flow["DIN3FlowMeasurement"].Text + (ranger.EdgeNode.DIN3FlowEnabled == true ? "Enabled" : "Disabled")).Checked = true;
                                flowNode.Nodes.Add("DIN3FlowKFactor", XMLSettings.Flow["DIN3FlowKFactor"].Text + ranger.Sensor.DIN[2].KFactor.ToString("0.######") + " " + ranger.Sensor.DIN[2].KFactorUnitsString).Checked = true;
                                flowNode.Nodes.Add("DIN3VolumeUnits", XMLSettings.Flow["DIN3VolumeUnits"].Text + ranger.Sensor.DIN[2].VolumeUnitsString).Checked = true;
                                flowNode.Nodes.Add("DIN3FlowRateUnits", XMLSettings.Flow["DIN3FlowRateUnits"].Text + ranger.Sensor.DIN[2].FlowRateVolumeUnitsString).Checked = true;
                                flowNode.Nodes.Add("DIN3TimebaseUnits", XMLSettings.Flow["DIN3TimebaseUnits"].Text + ranger.Sensor.DIN[2].TimebaseUnitsString).Checked = true;
                                // DIN3 flow on its own is enough to expand the section.
                                if (ranger.EdgeNode.DIN3FlowEnabled == true)
                                {
                                    flowNode.Expand();
                                }
                                CheckUncheckTreeNode(flowNode.Nodes, "DIN3FlowKFactor", (ranger.EdgeNode.DIN3FlowEnabled == true));
                                CheckUncheckTreeNode(flowNode.Nodes, "DIN3VolumeUnits", (ranger.EdgeNode.DIN3FlowEnabled == true));
                                CheckUncheckTreeNode(flowNode.Nodes, "DIN3FlowRateUnits", (ranger.EdgeNode.DIN3FlowEnabled == true));
                                CheckUncheckTreeNode(flowNode.Nodes, "DIN3TimebaseUnits", (ranger.EdgeNode.DIN3FlowEnabled == true));
                            }
                            if (ranger.Sensor.SupportsAINFlow == true)
                            {
                                // AIN1 flow has no K-factor entry. It has only volume, timebase
                                // and flow-rate units, from AIN[0].
                                flowNode.Nodes.Add("AIN1FlowMeasurement", XMLSettings.Flow["AIN1FlowMeasurement"].Text + (ranger.EdgeNode.AIN1FlowEnabled == true ? "Enabled" : "Disabled")).Checked = true;
                                // The AIN entries are added in volume, timebase, flow-rate order.
                                // The DIN entries above use volume, flow-rate, timebase.
                                flowNode.Nodes.Add("AIN1VolumeUnits", XMLSettings.Flow["AIN1VolumeUnits"].Text + ranger.Sensor.AIN[0].VolumeUnitsString).Checked = true;
                                flowNode.Nodes.Add("AIN1TimebaseUnits", XMLSettings.Flow["AIN1TimebaseUnits"].Text + ranger.Sensor.AIN[0].TimebaseUnitsString).Checked = true;
                                flowNode.Nodes.Add("AIN1FlowRateUnits", XMLSettings.Flow["AIN1FlowRateUnits"].Text + ranger.Sensor.AIN[0].FlowRateVolumeUnitsString).Checked = true;
                                if (ranger.EdgeNode.AIN1FlowEnabled == true)
                                {
                                    flowNode.Expand();
                                }
                                CheckUncheckTreeNode(flowNode.Nodes, "AIN1VolumeUnits", (ranger.EdgeNode.AIN1FlowEnabled == true));
                                CheckUncheckTreeNode(flowNode.Nodes, "AIN1FlowRateUnits", (ranger.EdgeNode.AIN1FlowEnabled == true));
                                CheckUncheckTreeNode(flowNode.Nodes, "AIN1TimebaseUnits", (ranger.EdgeNode.AIN1FlowEnabled == true));

                                // AIN2 and AIN3 flow need an A2 card or a DIN mount. They are also
                                // nested under the AIN flow support check above.
                                if (ranger.HWConfigHasA2Card == true || ranger.HWConfigHasDINMount == true)
                                {
                                    // AIN2 and AIN3 flow read AIN[1] and AIN[2]. The measurement
                                    // entries stay checked, and the unit entries follow each
                                    // input's flow flag.
                                    flowNode.Nodes.Add("AIN2FlowMeasurement", XMLSettings.Flow["AIN2FlowMeasurement"].Text + (ranger.EdgeNode.AIN2FlowEnabled == true ? "Enabled" : "Disabled")).Checked = true;
                                    flowNode.Nodes.Add("AIN2VolumeUnits", XMLSettings.Flow["AIN2VolumeUnits"].Text + ranger.Sensor.AIN[1].VolumeUnitsString).Checked = true;
                                    flowNode.Nodes.Add("AIN2TimebaseUnits", XMLSettings.Flow["AIN2TimebaseUnits"].Text + ranger.Sensor.AIN[1].TimebaseUnitsString).Checked = true;
                                    flowNode.Nodes.Add("AIN2FlowRateUnits", XMLSettings.Flow["AIN2FlowRateUnits"].Text + ranger.Sensor.AIN[1].FlowRateVolumeUnitsString).Checked = true;
                                    flowNode.Nodes.Add("AIN3FlowMeasurement", XMLSettings.Flow["AIN3FlowMeasurement"].Text + (ranger.EdgeNode.AIN3FlowEnabled == true ? "Enabled" : "Disabled")).Checked = true;
                                    flowNode.Nodes.Add("AIN3VolumeUnits", XMLSettings.Flow["AIN3VolumeUnits"].Text + ranger.Sensor.AIN[2].VolumeUnitsString).Checked = true;
                                    flowNode.Nodes.Add("AIN3TimebaseUnits", XMLSettings.Flow["AIN3TimebaseUnits"].Text + ranger.Sensor.AIN[2].TimebaseUnitsString).Checked = true;
                                    flowNode.Nodes.Add("AIN3FlowRateUnits", XMLSettings.Flow["AIN3FlowRateUnits"].Text + ranger.Sensor.AIN[2].FlowRateVolumeUnitsString).Checked = true;
                                    if (ranger.EdgeNode.AIN2FlowEnabled == true || ranger.EdgeNode.AIN3FlowEnabled == true)
                                    {
                                        flowNode.Expand();
                                    }
                                    CheckUncheckTreeNode(flowNode.Nodes, "AIN2VolumeUnits", (ranger.EdgeNode.AIN2FlowEnabled == true));
                                    CheckUncheckTreeNode(flowNode.Nodes, "AIN2FlowRateUnits", (ranger.EdgeNode.AIN2FlowEnabled == true));
                                    CheckUncheckTreeNode(flowNode.Nodes, "AIN2TimebaseUnits", (ranger.EdgeNode.AIN2FlowEnabled == true));
                                    CheckUncheckTreeNode(flowNode.Nodes, "AIN3VolumeUnits", (ranger.EdgeNode.AIN3FlowEnabled == true));
                                    CheckUncheckTreeNode(flowNode.Nodes, "AIN3FlowRateUnits", (ranger.EdgeNode.AIN3FlowEnabled == true));
                                    CheckUncheckTreeNode(flowNode.Nodes, "AIN3TimebaseUnits", (ranger.EdgeNode.AIN3FlowEnabled == true));
                                }
                            }
                        }

                        // Daughtercard selection is gated by a Ranger capability, not by a
                        // hardware card flag.
                        if (ranger.SupportsDaughtercardSelection)
                        {
                            var daughtercardSelectionNode = settingsTree.Nodes.Add("Daughtercard", "Daughtercard");
                            daughtercardSelectionNode.Checked = true;
                            daughtercardSelectionNode.Nodes.Add("DaughtercardSelected", XMLSettings.Daughtercard["DaughtercardSelected"].Text + ranger.DaughtercardString).Checked = true;

                            daughtercardSelectionNode.Expand();
                        }

                        // Relay Control is built only for units that are not 3V and whose
                        // RelayControl reports Supported.
                        if (ranger.RelayControl.Supported)
                        {
                            // The key RelayControl has no space, while the label Relay Control
                            // does.
                            TreeNode relayControlNode = settingsTree.Nodes.Add("RelayControl", "Relay Control");
                            relayControlNode.Checked = true;
                            // The Enabled entry stays checked whether relay control is on or off.
                            relayControlNode.Nodes.Add("RelayControlEnabled", XMLSettings.RelayControl["RelayControlEnabled"].Text + (ranger.RelayControl.Enabled == true ? "Enabled" : "Disabled")).Checked = true;
                            // The triggers are exported first, and their check state is then set
                            // from RelayControl.Enabled. This way the cascade reaches all exported
                            // triggers.
                            var triggersNode = relayControlNode.Nodes.Add("RelayControlTriggers", XMLSettings.RelayControl["RelayControlTriggers"].Text);
                            parent.relayControl.ExportRelayControlTriggersToTreeNode(triggersNode);
                            CheckUncheckTreeNode(relayControlNode.Nodes, "RelayControlTriggers", (ranger.RelayControl.Enabled == true));
                            relayControlNode.Nodes.Add("RelayControlCondition", XMLSettings.RelayControl["RelayControlCondition"].Text + ranger.RelayControl.ConditionString).Checked = true;
                            // The minimum energize time is shown as the plain ToString value of
                            // Min_Energize_Secs.
                            relayControlNode.Nodes.Add("RelayControlMinEnergizeTime", XMLSettings.RelayControl["RelayControlMinEnergizeTime"].Text + ranger.RelayControl.Min_Energize_Secs.ToString()).Checked = true;
                            // The failsafe value's ToString text is lowercased before it is
                            // appended to the label.
                            relayControlNode.Nodes.Add("RelayControlFailsafe", XMLSettings.RelayControl["RelayControlFailsafe"].Text + ranger.RelayControl.Failsafe.ToString().ToLower()).Checked = true;
                            if (ranger.RelayControl.SupportsLatching)
                            {
                                relayControlNode.Nodes.Add("RelayControlLatch", XMLSettings.RelayControl["RelayControlLatch"].Text + ranger.RelayControl.Latch.ToString().ToLower()).Checked = true;
                            }
                            // The section is expanded only when relay control is enabled.
                            // Condition, energize time, failsafe and latch start checked only in
                            // that case too.
                            if (ranger.RelayControl.Enabled == true)
                            {
                                relayControlNode.Expand();
                            }
                            CheckUncheckTreeNode(relayControlNode.Nodes, "RelayControlCondition", (ranger.RelayControl.Enabled == true));
                            CheckUncheckTreeNode(relayControlNode.Nodes, "RelayControlMinEnergizeTime", (ranger.RelayControl.Enabled == true));
                            CheckUncheckTreeNode(relayControlNode.Nodes, "RelayControlFailsafe", (ranger.RelayControl.Enabled == true));
                            CheckUncheckTreeNode(relayControlNode.Nodes, "RelayControlLatch", (ranger.RelayControl.Enabled == true));
                        }
                    }

                    // Fast Reporting sits outside the 3V branch, so pressure and I/O units both
                    // get it when report triggers are supported.
                    if (ranger.ReportTriggers.Supported)
                    {
                        TreeNode frNode = settingsTree.Nodes.Add("FastReporting", "Fast Reporting");
                        frNode.Checked = true;
                        // As with relay control, the Enabled entry itself stays checked either
                        // way.
                        frNode.Nodes.Add("FastReportingEnabled", XMLSettings.FastReporting["FastReportingEnabled"].Text + (ranger.ReportTriggers.Enabled == true ? "Enabled" : "Disabled")).Checked = true;
                        // As with relay control, the triggers are exported before the check state
                        // is applied, so the cascade covers them.
                        TreeNode triggersNode = frNode.Nodes.Add("FastReportingTriggers", XMLSettings.FastReporting["FastReportingTriggers"].Text);
                        parent.reportTriggers.ExportFastReportingTriggersToTreeNode(triggersNode);
                        CheckUncheckTreeNode(frNode.Nodes, "FastReportingTriggers", (ranger.ReportTriggers.Enabled == true));
                        frNode.Nodes.Add("FastReportingCondition", XMLSettings.FastReporting["FastReportingCondition"].Text + ranger.ReportTriggers.ConditionString).Checked = true;
                        frNode.Nodes.Add("FastReportingMode", XMLSettings.FastReporting["FastReportingMode"].Text + ranger.ReportTriggers.ModeString).Checked = true;
                        // Duration seconds become a TimeSpan for FormatTimeSpan. For example, 120
                        // gives a two-minute span.
                        frNode.Nodes.Add("FastReportingDuration", XMLSettings.FastReporting["FastReportingDuration"].Text + Ranger.FormatTimeSpan(new TimeSpan(0, 0, (int)ranger.ReportTriggers.Duration_sec))).Checked = true;
                        // The smaller of the fast-report interval and the normal report interval
                        // is shown. With 600 s and 300 s, the entry shows the 300 s span.
                        frNode.Nodes.Add("FastReportingReportInterval", XMLSettings.FastReporting["FastReportingReportInterval"].Text + Ranger.FormatTimeSpan(new TimeSpan(0, 0, Math.Min((int)ranger.ReportTriggers.ReportInterval_sec, (int)ranger.EdgeNode.ReportInterval_sec)))).Checked = true;
                        if (!ranger.HWConfigIs3V)
                        {
                            // Analog sensor on-time applies only to units that are not 3V. The
                            // matching check update below is guarded the same way.
                            frNode.Nodes.Add("FastReportingAnalogSensorOnTime", XMLSettings.FastReporting["FastReportingAnalogSensorOnTime"].Text + (ranger.ReportTriggers.SensorAlwaysOn == true ? "Always On" : ((decimal)ranger.ReportTriggers.SensorOnTime_ms / (decimal)1000.0).ToString("0.###"))).Checked = true;
                        }
                        // The same rule applies here as for relay control: details start checked
                        // and the section expanded only when fast reporting is enabled.
                        if (ranger.ReportTriggers.Enabled == true)
                        {
                            frNode.Expand();
                        }
                        CheckUncheckTreeNode(frNode.Nodes, "FastReportingCondition", (ranger.ReportTriggers.Enabled == true));
                        CheckUncheckTreeNode(frNode.Nodes, "FastReportingMode", (ranger.ReportTriggers.Enabled == true));
                        CheckUncheckTreeNode(frNode.Nodes, "FastReportingDuration", (ranger.ReportTriggers.Enabled == true));
                        CheckUncheckTreeNode(frNode.Nodes, "FastReportingReportInterval", (ranger.ReportTriggers.Enabled == true));
                        if (!ranger.HWConfigIs3V)
                        {
                            CheckUncheckTreeNode(frNode.Nodes, "FastReportingAnalogSensorOnTime", (ranger.ReportTriggers.Enabled == true));
                        }
                    }

                    // Auto-select the main node so that when the user expands all the settings, they see the highlighted first node in the list.
                    if (settingsTree.Nodes.Count > 0)
                    {
                        // On the live path, Nodes[0] is Main, the first section added after the
                        // clear.
                        settingsTree.SelectedNode = settingsTree.Nodes[0];
                        settingsTree.SelectedNode.EnsureVisible();
                    }
                }
                else
                {
                    // The form is closed without building a tree. Control still returns to the
                    // Shown handler, which then sets MinimumSize.
                    Close();
                }
            }
            else if (parent.getOfflineMode())
            {
                // The offline tree keeps the same section order as the live one, but each
                // section's content comes from the main form.
                settingsTree.Nodes.Clear();

                // Each section is attached to settingsTree before the main form fills it. Any
                // Checked change the main form makes therefore raises this form's BeforeCheck and
                // AfterCheck handlers, including the Save button update.
                TreeNode mainNode = settingsTree.Nodes.Add("Main", "Main");
                parent.saveMainSettingsOffline(mainNode);

                TreeNode modemNode = settingsTree.Nodes.Add("Modem", "Modem");
                parent.saveModemSettingsOffline(modemNode);

                TreeNode mqttNode = settingsTree.Nodes.Add("MQTT", "MQTT");
                parent.saveMQTTSettingsOffline(mqttNode);

                // Offline, Sparkplug is added without the custom-hostname test that the live path
                // applies.
                TreeNode spbNode = settingsTree.Nodes.Add("Sparkplug", "Sparkplug");
                parent.saveSparkplugSettingsOffline(spbNode);

                TreeNode gpsNode = settingsTree.Nodes.Add("GPS", "GPS");
                parent.saveGPSSettingsOffline(gpsNode);

                // The offline variant chooses the sections. Pressure gets Pressure in place of I/O
                // and all the card sections. Each section's children and check states come from
                // the main form's save methods.
                if (parent.getOfflineVariant() == SFCore.Ranger.Variant.Pressure) // this is a pressure-only ranger
                {
                    TreeNode pressureNode = settingsTree.Nodes.Add("Pressure", "Pressure");
                    parent.savePressureSettingsOffline(pressureNode);
                }
                else
                {
                    TreeNode ioNode = settingsTree.Nodes.Add("IO", "I/O");
                    parent.saveIOSettingsOffline(ioNode);

                    // A2 is offered for Standard and DIN, and Modbus for Modbus and
                    // DIN, so a DIN-mount profile gets both.
                    if (parent.getOfflineVariant() == SFCore.Ranger.Variant.Standard || parent.getOfflineVariant() == SFCore.Ranger.Variant.DIN)
                    {
                        TreeNode a2Node = settingsTree.Nodes.Add("A2", "A2");
                        parent.saveA2SettingsOffline(a2Node);
                    }

                    // HART is added only for the HART variant.
                    if (parent.getOfflineVariant() == SFCore.Ranger.Variant.HART)
                    {
                        TreeNode hartNode = settingsTree.Nodes.Add("HART", "HART");
                        parent.saveHARTSettingsOffline(hartNode);
                    }

                    if (parent.getOfflineVariant() == SFCore.Ranger.Variant.Modbus || parent.getOfflineVariant() == SFCore.Ranger.Variant.DIN)
                    {
                        TreeNode modbusNode = settingsTree.Nodes.Add("Modbus", "Modbus");
                        parent.saveModbusSettingsOffline(modbusNode);
                    }

                    // SDI12 is added only for the SDI12 variant.
                    if (parent.getOfflineVariant() == SFCore.Ranger.Variant.SDI12)
                    {
                        TreeNode sdi12Node = settingsTree.Nodes.Add("SDI12", "SDI12");
                        parent.saveSDI12SettingsOffline(sdi12Node);
                    }

                    // Flow is added for every variant except Pressure, without the SupportsDINFlow
                    // test used on the live path.
                    TreeNode flowNode = settingsTree.Nodes.Add("Flow", "Flow");
                    parent.saveFlowSettingsOffline(flowNode);

                    // The Daughtercard section is added only for the Standard variant.
                    if (parent.getOfflineVariant() == SFCore.Ranger.Variant.Standard)
                    {
                        TreeNode daughtercardSelectionNode = settingsTree.Nodes.Add("Daughtercard", "Daughtercard");  // Daughtercard selection
                        parent.saveDaughtercardSelectionOffline(daughtercardSelectionNode);
                    }

                    // Relay Control is added for every variant except Pressure.
                    TreeNode relayControlNode = settingsTree.Nodes.Add("RelayControl", "Relay Control");
                    parent.saveRelayControlSettingsOffline(relayControlNode);
                }

                // Fast Reporting is added for every offline variant, Pressure included.
                TreeNode frNode = settingsTree.Nodes.Add("FastReporting", "Fast Reporting");
                parent.saveFastReportingSettingsOffline(frNode);

                // Auto-select the main node so that when the user expands all the settings, they see the highlighted first node in the list.
                if (settingsTree.Nodes.Count > 0)
                {
                    // On the offline path too, Nodes[0] is Main, the first section added.
                    settingsTree.SelectedNode = settingsTree.Nodes[0];
                    settingsTree.SelectedNode.EnsureVisible();
                }
            }
        }

        #endregion Private Helper Methods

        #region Methods to Customize Settings Tree Control

        //--------------------------------------------------------------------------
        // Code to customize TreeView Control
        private void CheckTreeNode(TreeNodeCollection nodes, string key)
        {
            // Checks the keyed node when it is present in the given collection.
            CheckUncheckTreeNode(nodes, key, true);
        }

        private void UncheckTreeNode(TreeNodeCollection nodes, string key)
        {
            // The live fill uses this for NodeName, Username, Password, ClientID, EdgeNodeID and
            // the empty secondary and tertiary broker entries.
            CheckUncheckTreeNode(nodes, key, false);
        }

        /// <summary>
        /// A key that is not in the collection is silently ignored. Calls for nodes that were never
        /// added, such as BrokerPort2 with no second hostname or RelayControlLatch without latching
        /// support, do nothing. Key lookup in a TreeNodeCollection matches the node Name without
        /// regard to case.
        /// </summary>
        private void CheckUncheckTreeNode(TreeNodeCollection nodes, string key, bool Checked)
        {
            if (nodes.ContainsKey(key) == true)
            {
                // Setting Checked raises BeforeCheck and AfterCheck. A gray node therefore refuses
                // the change, and a node that changes cascades to its subtree.
                nodes[key].Checked = Checked;
            }
        }

        private void CheckAllTreeNodes(TreeNodeCollection nodes)
        {
            // Select All calls this on the top-level collection.
            CheckUncheckAllTreeNodes(nodes, true);
        }

        private void UncheckAllTreeNodes(TreeNodeCollection nodes)
        {
            // Deselect All calls this on the top-level collection.
            CheckUncheckAllTreeNodes(nodes, false);
        }

        /// <summary>
        /// Each assignment below raises AfterCheck, and that handler cascades into the node's own
        /// children. Both links depend on the handler being attached to settingsTree.
        /// </summary>
        private void CheckUncheckAllTreeNodes(TreeNodeCollection nodes, bool Checked)
        {
            // The explicit recursion skips the direct children and goes on to their children. The
            // level in between is set by the AfterCheck cascade. For Modbus, for example,
            // AfterCheck sets ModbusMap, and this loop then visits the map's entries.
            foreach (TreeNode node in nodes)
            {
                node.Checked = Checked;
                foreach (TreeNode child in node.Nodes)
                {
                    CheckUncheckAllTreeNodes(child.Nodes, Checked);
                }
            }
        }

        /// <summary>
        /// Only the direct members of the collection are counted, not their descendants. Called on
        /// settingsTree.Nodes, the result is the number of checked top-level sections.
        /// </summary>
        private int countCheckedTreeNodes(TreeNodeCollection nodes)
        {
            // A result of 0 means every direct member is unchecked. AfterCheck uses it both to
            // uncheck a parent and to disable Save.
            int count = 0;
            foreach (TreeNode node in nodes)
            {
                if (node.Checked == true)
                {
                    ++count;
                }
            }
            return count;
        }

        /// <summary>
        /// Grays and locks a node by key. A key that is not in the collection does nothing.
        /// </summary>
        private void settingsTree_DisableNode(TreeNodeCollection nodes, string key)
        {
            if (nodes.ContainsKey(key) == true)
            {
                // Checked must be cleared before ForeColor becomes GrayText. Once the node is
                // gray, settingsTree_BeforeCheck cancels every change to it, including an uncheck.
                nodes[key].Checked = false;
                // GrayText is the marker that settingsTree_BeforeCheck looks for.
                nodes[key].ForeColor = SystemColors.GrayText;

                // Disabling runs down the whole subtree, so no child of a disabled node can be
                // checked through the cascade either.
                foreach (TreeNode child in nodes[key].Nodes)
                {
                    settingsTree_DisableNode(nodes[key].Nodes, child.Name);
                }

                // Collapsing hides the locked node's children from view until the node is expanded
                // again.
                nodes[key].Collapse();
            }
        }

        #endregion Methods to Customize Settings Tree Control

        #region Settings Tree Control Event Handlers

        //--------------------------------------------------------------------------
        // Settings Tree Control Event Handlers
        private void settingsTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // GrayText is the only marker of a disabled node. Any node given this colour can no
            // longer be checked or unchecked, whether by the user, by Select All, or by a parent's
            // cascade.
            if (e.Node.ForeColor == SystemColors.GrayText)
            {
                // A cancelled check leaves Checked unchanged, and AfterCheck is not raised for
                // that node.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Raised for each Checked change on a node of settingsTree while the handler is attached.
        /// The change may come from a click, the check helpers, the main form's offline save
        /// methods or this handler's own cascade.
        /// </summary>
        private void settingsTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked == true)
            {
                // Checked nodes are drawn bold and unchecked ones regular, so the font mirrors the
                // check state. A new Font object is created on each change.
                e.Node.NodeFont = new Font("Segoe UI Semibold", 9, FontStyle.Bold);

                // Only an unchecked parent is touched. Checking a second child of an already
                // checked parent changes nothing above it.
                if ((e.Node.Parent != null) && (e.Node.Parent.Checked == false))
                {
                    // The handler is detached while the parent is checked, because re-entering it
                    // would run CheckUncheckAllTreeNodes on the parent and check every sibling as
                    // well. Since the handler is off, the parent's bold font must be set by hand,
                    // and only this one level is updated: a grandparent is not touched.
                    settingsTree.AfterCheck -= settingsTree_AfterCheck;
                    e.Node.Parent.Checked = true;
                    e.Node.Parent.NodeFont = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
                    settingsTree.AfterCheck += settingsTree_AfterCheck;
                }
            }
            else
            {
                e.Node.NodeFont = new Font("Segoe UI", 9, FontStyle.Regular);

                // The count includes this node, which is already unchecked, so 0 means every
                // sibling is unchecked too. For example, unchecking APN while RadioMode stays
                // checked leaves Modem checked.
                if ((e.Node.Parent != null) && (countCheckedTreeNodes(e.Node.Parent.Nodes) == 0) && (e.Node.Parent.Checked == true))
                {
                    // The handler is detached here for the same reason as on the checking side.
                    // The parent is unchecked only when none of its direct children is still
                    // checked. Its regular font is set by hand because the handler that normally
                    // sets fonts is not running.
                    settingsTree.AfterCheck -= settingsTree_AfterCheck;
                    e.Node.Parent.Checked = false;
                    e.Node.Parent.NodeFont = new Font("Segoe UI", 9, FontStyle.Regular);
                    settingsTree.AfterCheck += settingsTree_AfterCheck;
                }
            }

            // Assigning Checked on each descendant raises AfterCheck again. That repeats the font
            // update and the cascade one level further down, so a whole subtree follows the node
            // the user clicked.
            CheckUncheckAllTreeNodes(e.Node.Nodes, e.Node.Checked);
            // The Save button is enabled only while at least one top-level section is checked. It
            // starts disabled in the designer, so a tree that is never filled keeps it off.
            btnSaveSettingsTemplateAs.Enabled = (countCheckedTreeNodes(settingsTree.Nodes) > 0 ? true : false);
        }

        #endregion Settings Tree Control Event Handlers

        #region Form Control Event Handlers

        /**************************************************
         * Button Event Handlers
         **************************************************/

        private void expandAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This also expands nodes that settingsTree_DisableNode collapsed.
            settingsTree.ExpandAll();

            // ExpandAll can scroll the view away from the selected node, so the selected node is
            // scrolled back into view.
            if (settingsTree.SelectedNode != null)
            {
                settingsTree.SelectedNode.EnsureVisible();
            }
        }

        private void collapseAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Collapses all nodes and leaves check states as they are.
            settingsTree.CollapseAll();
        }

        private void selectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Gray nodes keep their state, because BeforeCheck cancels each attempt to check them.
            CheckAllTreeNodes(settingsTree.Nodes);
        }

        private void deselectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Once every top-level section is unchecked the count is 0, so AfterCheck disables the
            // Save button.
            UncheckAllTreeNodes(settingsTree.Nodes);
        }

        private void btnSaveSettingsTemplateAs_Click(object sender, EventArgs e)
        {
            // Only top-level sections are counted, matching the rule that enables the button.
            if (countCheckedTreeNodes(settingsTree.Nodes) > 0)
            {
                // Create the directory if it doesn't already exist
                try
                {
                    // A failure to create the directory is swallowed. The save dialog still opens
                    // and falls back to whatever location it can show.
                    if (Directory.Exists(parent.SettingsDirectory) == false)
                    {
                        Directory.CreateDirectory(parent.SettingsDirectory);
                    }
                }
                catch { }

                // RestoreDirectory is set in the designer, so the process working directory is
                // restored after the dialog closes.
                saveAsDialog.InitialDirectory = parent.SettingsDirectory;

                // ShowDialog is called here without an owner, unlike the frmDialog messages below.
                if (DialogResult.OK == saveAsDialog.ShowDialog())
                {
                    try
                    {
                        // The header records the product name, version, and the local date and
                        // time of saving.
                        XMLSettings.WriteSettingTreeToXML(settingsTree.Nodes, saveAsDialog.FileName, "This file was generated by " + this.ProductName + " v" + this.ProductVersion + " on " + DateTime.Now.ToLongDateString() + " at " + DateTime.Now.ToLongTimeString());
                        // The message is shown modally with this form as owner, so Close runs only
                        // after the user dismisses it.
                        new frmDialog("The selected settings have been saved to:\n\n" + saveAsDialog.FileName, "Settings Saved", MessageBoxButtons.OK, MessageBoxIcon.Information).ShowDialog(this);
                        // The form closes only after a successful write.
                        this.Close();
                    }
                    catch (Exception ex)
                    {
                        // On failure the form stays open with the selection intact, so the user
                        // can pick another file and try again.
                        new frmDialog("An error occurred while saving settings:\n\nError Message: " + ex.Message, "Error Saving Settings", MessageBoxButtons.OK, MessageBoxIcon.Error).ShowDialog(this);
                    }
                }
            }
        }

        #endregion Form Control Event Handlers

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets Form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The Save button starts disabled, the tree gets checkboxes and keeps its
        /// selection highlighted when unfocused, and the Click, LinkClicked, BeforeCheck,
        /// AfterCheck and Shown handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSaveSettingsTemplate));
            this.btnSaveSettingsTemplateAs = new System.Windows.Forms.Button();
            this.expandAll = new System.Windows.Forms.LinkLabel();
            this.collapseAll = new System.Windows.Forms.LinkLabel();
            this.saveAsDialog = new System.Windows.Forms.SaveFileDialog();
            this.lblSelectSettings = new System.Windows.Forms.Label();
            this.settingsTree = new TreeViewEx();
            this.selectAll = new System.Windows.Forms.LinkLabel();
            this.deselectAll = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // btnSaveSettingsTemplateAs
            // 
            this.btnSaveSettingsTemplateAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveSettingsTemplateAs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSaveSettingsTemplateAs.Enabled = false;
            this.btnSaveSettingsTemplateAs.FlatAppearance.BorderSize = 0;
            this.btnSaveSettingsTemplateAs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveSettingsTemplateAs.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveSettingsTemplateAs.ForeColor = System.Drawing.Color.White;
            this.btnSaveSettingsTemplateAs.Location = new System.Drawing.Point(153, 563);
            this.btnSaveSettingsTemplateAs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveSettingsTemplateAs.Name = "btnSaveSettingsTemplateAs";
            this.btnSaveSettingsTemplateAs.Size = new System.Drawing.Size(219, 25);
            this.btnSaveSettingsTemplateAs.TabIndex = 3;
            this.btnSaveSettingsTemplateAs.Text = "Save Selected Settings As...";
            this.btnSaveSettingsTemplateAs.UseVisualStyleBackColor = false;
            this.btnSaveSettingsTemplateAs.Click += new System.EventHandler(this.btnSaveSettingsTemplateAs_Click);
            // 
            // expandAll
            // 
            this.expandAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.expandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.expandAll.BackColor = System.Drawing.Color.Transparent;
            this.expandAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.expandAll.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.expandAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.expandAll.Location = new System.Drawing.Point(6, 568);
            this.expandAll.Margin = new System.Windows.Forms.Padding(3);
            this.expandAll.Name = "expandAll";
            this.expandAll.Size = new System.Drawing.Size(64, 15);
            this.expandAll.TabIndex = 1;
            this.expandAll.TabStop = true;
            this.expandAll.Text = "Expand All";
            this.expandAll.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.expandAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.expandAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.expandAll_LinkClicked);
            // 
            // collapseAll
            // 
            this.collapseAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.collapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.collapseAll.BackColor = System.Drawing.Color.Transparent;
            this.collapseAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.collapseAll.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.collapseAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.collapseAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.collapseAll.Location = new System.Drawing.Point(76, 568);
            this.collapseAll.Margin = new System.Windows.Forms.Padding(3);
            this.collapseAll.Name = "collapseAll";
            this.collapseAll.Size = new System.Drawing.Size(70, 15);
            this.collapseAll.TabIndex = 2;
            this.collapseAll.TabStop = true;
            this.collapseAll.Text = "Collapse All";
            this.collapseAll.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.collapseAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.collapseAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.collapseAll_LinkClicked);
            // 
            // saveAsDialog
            // 
            this.saveAsDialog.DefaultExt = "xml";
            this.saveAsDialog.Filter = "Extensible Markup Language file (*.xml)|*.xml";
            this.saveAsDialog.RestoreDirectory = true;
            this.saveAsDialog.Title = "Save Settings Template File As...";
            // 
            // lblSelectSettings
            // 
            this.lblSelectSettings.AutoSize = true;
            this.lblSelectSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblSelectSettings.Location = new System.Drawing.Point(6, 6);
            this.lblSelectSettings.Name = "lblSelectSettings";
            this.lblSelectSettings.Size = new System.Drawing.Size(186, 17);
            this.lblSelectSettings.TabIndex = 113;
            this.lblSelectSettings.Text = "Select Settings to Save to File";
            // 
            // settingsTree
            // 
            this.settingsTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.settingsTree.CheckBoxes = true;
            this.settingsTree.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingsTree.HideSelection = false;
            this.settingsTree.Location = new System.Drawing.Point(1, 26);
            this.settingsTree.Name = "settingsTree";
            this.settingsTree.Size = new System.Drawing.Size(382, 530);
            this.settingsTree.TabIndex = 0;
            this.settingsTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.settingsTree_BeforeCheck);
            this.settingsTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.settingsTree_AfterCheck);
            // 
            // selectAll
            // 
            this.selectAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.selectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selectAll.BackColor = System.Drawing.Color.Transparent;
            this.selectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.selectAll.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.selectAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.selectAll.Location = new System.Drawing.Point(232, 9);
            this.selectAll.Margin = new System.Windows.Forms.Padding(3);
            this.selectAll.Name = "selectAll";
            this.selectAll.Size = new System.Drawing.Size(64, 15);
            this.selectAll.TabIndex = 121;
            this.selectAll.TabStop = true;
            this.selectAll.Text = "Select All";
            this.selectAll.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.selectAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.selectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAll_LinkClicked);
            // 
            // deselectAll
            // 
            this.deselectAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.deselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deselectAll.BackColor = System.Drawing.Color.Transparent;
            this.deselectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deselectAll.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deselectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.deselectAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.deselectAll.Location = new System.Drawing.Point(302, 9);
            this.deselectAll.Margin = new System.Windows.Forms.Padding(3);
            this.deselectAll.Name = "deselectAll";
            this.deselectAll.Size = new System.Drawing.Size(70, 15);
            this.deselectAll.TabIndex = 122;
            this.deselectAll.TabStop = true;
            this.deselectAll.Text = "Deselect All";
            this.deselectAll.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.deselectAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.deselectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.deselectAll_LinkClicked);
            // 
            // frmSaveSettingsTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(384, 601);
            this.Controls.Add(this.selectAll);
            this.Controls.Add(this.deselectAll);
            this.Controls.Add(this.lblSelectSettings);
            this.Controls.Add(this.btnSaveSettingsTemplateAs);
            this.Controls.Add(this.settingsTree);
            this.Controls.Add(this.expandAll);
            this.Controls.Add(this.collapseAll);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaveSettingsTemplate";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Settings to File";
            this.Shown += new System.EventHandler(this.frmSaveSettingsTemplate_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code

        #region Private Delegates For Using Controls On a Different Thread

        /// <summary>
        /// This matches FillSettingsTree's parameterless void signature so it can be passed to
        /// Invoke.
        /// </summary>
        private delegate void VoidDelegate();

        #endregion Private Delegates For Using Controls On a Different Thread
    }
}
