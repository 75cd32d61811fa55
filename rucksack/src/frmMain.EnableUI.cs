/*
 * Recomputes which controls on the main form are enabled, visible, editable, length-limited and
 * coloured, based on whether the serial console is open, whether the form is in offline mode, and
 * the capability flags the ranger object reports. EnableUI walks every settings panel in turn.
 * EnableMinimalUI touches only the connection buttons, the status refresh button and three device
 * menu items. The remaining helpers read values straight from controls. The status refresh handler
 * runs an asynchronous refresh behind a modal busy dialog and then refills the report-trigger and
 * relay-control forms.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Threading.Tasks;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;
using System.Diagnostics.Eventing.Reader;
using SFCore;

using System.ComponentModel.Design;
using System.Security.Policy;

namespace rucksack
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Applies the full enable/visibility pass over every panel; it reads console.IsOpen,
        /// offlineMode, offlineVariant and many ranger capability flags, and writes only control
        /// properties, so it can be rerun whenever any of those inputs change.
        /// </summary>
        void EnableUI()
        {
            // True online when the hardware config is 3V, or offline when the chosen variant is
            // Pressure; for example online with HWConfigIs3V false gives false, so the sensor
            // power indicators below stay visible.
            bool stopSensor =
                (!offlineMode && ranger.HWConfigIs3V)
                || (offlineMode && offlineVariant == SFCore.Ranger.Variant.Pressure);
            // Connection buttons follow the port state: with the console open only Close is
            // usable, so a second port cannot be opened and offline mode cannot be entered
            // mid-session.
            if (console.IsOpen)
            {
                btnOpen.Enabled = false;
                btnRefreshPorts.Enabled = false;
                cbShowAllCOMPorts.Enabled = false;
                btnClose.Enabled = true;
                btnOffline.Enabled = false;
            }
            else
            {
                // Offline with no port open: only the Offline button stays usable among the
                // connection controls, and port selection is locked.
                if (offlineMode)
                {
                    btnOpen.Enabled = false;
                    btnRefreshPorts.Enabled = false;
                    cbShowAllCOMPorts.Enabled = false;
                    btnClose.Enabled = false;
                    btnOffline.Enabled = true;
                    btnRefreshStatus.Enabled = false;
                    btnUpdateReportedMetrics.Enabled = false;
                }
                else
                {
                    // Online but disconnected: the user can pick and open a port or switch to
                    // offline mode; Close has nothing to close.
                    btnOpen.Enabled = true;
                    btnRefreshPorts.Enabled = true;
                    cbShowAllCOMPorts.Enabled = true;
                    btnClose.Enabled = false;
                    btnOffline.Enabled = true;
                }
            }

            // Average sensor current is editable only online and only when the sensor is not
            // stopped by the 3V or pressure configuration.
            tbAverageSensorCurrent.Enabled = !stopSensor && !offlineMode;
            btnRefreshStatus.Enabled = true;
            btnUpdateReportedMetrics.Enabled = true;

            // path-based UI features
            lblSensorPower.Visible = !stopSensor;
            // These three controls share the same rule as the label above them, hidden whenever
            // stopSensor is true.
            SensorPower.Visible = !stopSensor;
            SensorPowerLED.Visible = !stopSensor;

            // global
            settingsToolStripMenuItem.Visible = true;
            // The settings menu is made visible and then re-skinned, so it matches the rest of the
            // form's appearance.
            Skin.ApplySkinToToolStripMenuItem(settingsToolStripMenuItem);

            // In offline mode capability checks are bypassed with "|| offlineMode" so the item
            // appears even though no device can be asked; the same pattern recurs through the rest
            // of this method.
            reportTriggersMenuItem.Visible = ranger.ReportTriggers.Supported || offlineMode;
            relayControlMenuItem.Visible = ranger.RelayControl.Supported || offlineMode;
            // Items that need a live device use "&& !offlineMode" instead, so offline mode hides
            // them even if stale capability flags are set.
            selectDaughtercardToolStripMenuItem.Visible = ranger.SupportsDaughtercardSelection && !offlineMode;
            setUSBPasswordToolStripMenuItem.Visible = ranger.SupportsConsolePassword && !offlineMode;
            // The caption is chosen whether or not the item is visible, so it is already correct
            // when visibility changes.
            setUSBPasswordToolStripMenuItem.Text = ranger.ConsolePasswordEnabled ? "Change USB Password" : "Set USB Password";
            // Removing the password is offered only when the device supports a console password
            // and one is currently enabled.
            removeUSBPasswordToolStripMenuItem.Visible = ranger.SupportsConsolePassword && ranger.ConsolePasswordEnabled && !offlineMode;
            updateFirmwareMenuItem.Visible = !offlineMode;
            rebootRangerMenuItem.Visible = !offlineMode;
            factoryResetRangerMenuItem.Visible = !offlineMode;
            terminalMenuItem.Visible = !offlineMode;

            // "Ranger" panel
            tbNodeName.Enabled = true;
            tbReportInterval.Enabled = true;
            // Sample interval is selectable on 3V hardware, on hardware without daughtercard
            // devices whose sensor supports a longer interval, when daughtercard sampling is
            // supported, or offline.
            cbSampleInterval.Enabled = ranger.HWConfigIs3V || (!ranger.HWConfigHasDaughtercardDevices && ranger.Sensor.SupportsLongerSampleInterval) || ranger.SupportsDaughtercardDeviceSampling || offlineMode;
            cbSampleInterval.ForeColor = SystemColors.WindowText;
            tbNTPServer.Enabled = ranger.NTP.Supported || offlineMode;
            // Editing the NTP server is allowed offline, but testing it needs a live device, hence
            // the two different conditions.
            btnTestNTPServer.Enabled = ranger.NTP.Supported && !offlineMode;
            btnSetRangerToDefaults.Enabled = !offlineMode;
            btnRefreshRanger.Enabled = !offlineMode;

            // "Modem" panel
            tbModemAPN.Enabled = true;
            cbModemRadioMode.Enabled = ranger.Modem.SupportsRadioMode || offlineMode;
            cbModemRadioMode.ForeColor = SystemColors.WindowText;
            cbModemPowerSavingMode.Enabled = ranger.EdgeNode.SupportsDisablingPowerSaving || offlineMode;
            // Colour tracks the enabled state computed on the previous line, so that assignment
            // must stay first.
            cbModemPowerSavingMode.ForeColor = cbModemPowerSavingMode.Enabled ? SystemColors.WindowText : SystemColors.GrayText;
            tbFallbackDNS.Enabled = ranger.Modem.SupportsDNS || offlineMode;
            btnSetModemToDefaults.Enabled = !offlineMode;
            btnRefreshModem.Enabled = !offlineMode;
            btnModemGoOnline.Enabled = !offlineMode;

            // "MQTT & SparkPlug B" panel
            rbFenleTecCloud.Enabled = true;
            rbCustomCloud.Enabled = true;

            // Broker, credential and TLS fields are editable only when the custom cloud option is
            // selected; with the other option they are locked.
            tbBrokerHostname1.Enabled = rbCustomCloud.Checked;
            // Hostname length is 128 when the device supports long hostnames or the form is
            // offline, otherwise 64; lowering MaxLength does not shorten text already in the box.
            tbBrokerHostname1.MaxLength = ranger.MQTT.SupportsLongHostname || offlineMode ? 128 : 64;
            tbBrokerPort1.Enabled = rbCustomCloud.Checked;
            // The second and third brokers additionally need multi-broker support, so custom cloud
            // alone is not enough.
            tbBrokerHostname2.Enabled = rbCustomCloud.Checked && (ranger.MQTT.SupportsMultipleBrokers || offlineMode);
            tbBrokerHostname2.MaxLength = ranger.MQTT.SupportsLongHostname || offlineMode ? 128 : 64;
            tbBrokerPort2.Enabled = rbCustomCloud.Checked && (ranger.MQTT.SupportsMultipleBrokers || offlineMode);
            tbBrokerHostname3.Enabled = rbCustomCloud.Checked && (ranger.MQTT.SupportsMultipleBrokers || offlineMode);
            tbBrokerHostname3.MaxLength = ranger.MQTT.SupportsLongHostname || offlineMode ? 128 : 64;
            tbBrokerPort3.Enabled = rbCustomCloud.Checked && (ranger.MQTT.SupportsMultipleBrokers || offlineMode);
            tbUsername.Enabled = rbCustomCloud.Checked;
            tbUsername.MaxLength = ranger.MQTT.SupportsLongUsername || offlineMode ? 128 : 32;
            tbPassword.Enabled = rbCustomCloud.Checked;
            tbPassword.MaxLength = ranger.MQTT.SupportsLongPassword || offlineMode ? 128 : 32;
            showPassword.Visible = false;
            tbClientID.Enabled = rbCustomCloud.Checked;
            // Client ID length is 64 with long client ID support or offline, otherwise 23.
            tbClientID.MaxLength = ranger.MQTT.SupportsLongClientID || offlineMode ? 64 : 23;
            tbKeepalive.Enabled = rbCustomCloud.Checked;
            cbTLSLevel.Enabled = rbCustomCloud.Checked;
            cbTLSCertificate.Enabled = rbCustomCloud.Checked;
            // Text colour is reset only in the custom case; when custom cloud is not selected the
            // TLS combo box colours are left as they were.
            if (rbCustomCloud.Checked)
            {
                cbTLSLevel.ForeColor = SystemColors.WindowText;
                cbTLSCertificate.ForeColor = SystemColors.WindowText;
            }
            btnManageTLSCertificates.Enabled = !offlineMode;
            btnSetMQTTToDefaults.Enabled = !offlineMode;
            btnRefreshMQTT.Enabled = !offlineMode;
            btnReconnectMQTT.Enabled = !offlineMode;

            // Group ID also needs custom group ID support; length is 64 with long ID support or
            // offline, otherwise 16.
            tbGroupID.Enabled = rbCustomCloud.Checked && (ranger.SparkPlug.SupportsCustomGroupID || offlineMode);
            tbGroupID.MaxLength = ranger.SparkPlug.SupportsLongGroupandEdgeNodeIDs || offlineMode ? 64 : 16;
            tbEdgeNodeID.Enabled = rbCustomCloud.Checked;
            // Edge node ID uses the same long-ID flag as the group ID, but its short limit is 32
            // rather than 16.
            tbEdgeNodeID.MaxLength = ranger.SparkPlug.SupportsLongGroupandEdgeNodeIDs || offlineMode ? 64 : 32;
            RequireServerState.Enabled = rbCustomCloud.Checked && (ranger.SparkPlug.SupportsRequireServerState || offlineMode);
            tbPrimaryHostIDList.Enabled = rbCustomCloud.Checked && (ranger.SparkPlug.SupportsHostIDList || offlineMode);
            lblMetricWriteProtection.Visible = false;
            cbMetricWriteProtection.Visible = false;
            btnSetSparkPlugToDefaults.Enabled = !offlineMode;
            btnRefreshSparkPlug.Enabled = !offlineMode;
            // Help and specification links are hidden offline.
            groupIDHelpLink.Visible = !offlineMode;
            edgeNodeIDHelpLink.Visible = !offlineMode;
            requireServerStateHelpLink.Visible = !offlineMode;
            sparkplugSpecificationLink.Visible = !offlineMode;

            // "GPS" panel
            tbGPSUTCTime.Enabled = true;
            tbGPSLatitude.Enabled = true;
            tbGPSLongitude.Enabled = true;
            tbGPSNumberofSatellites.Enabled = true;
            tbGPSAltitude.Enabled = true;
            cbGPSAutomaticUpdateInterval.Enabled = true;
            cbGPSAutomaticUpdateInterval.ForeColor = SystemColors.WindowText;
            btnForceGPSFix.Enabled = !offlineMode;
            btnSetGPSToDefaults.Enabled = !offlineMode;
            btnRefreshGPS.Enabled = !offlineMode;
            showOnMap.Visible = !offlineMode;

            // "Sensor" panel
            cbSensorVoltage.Enabled = !ranger.HWConfigHasSDI12Card || offlineMode;
            cbSensorVoltage.ForeColor = SystemColors.WindowText;
            // On-time is editable only when the sensor is not stopped and Always On is unchecked,
            // so checking Always On disables it on the next pass.
            tbSensorOnTime.Enabled = !stopSensor && !cbSensorAlwaysOn.Checked;
            cbSensorAlwaysOn.Enabled = !stopSensor;

            // AIN1 range selection is not offered while AIN1 is in 4-20 mA mode, because that mode
            // has a single fixed range.
            cbAIN1AnalogMode.Enabled = (ranger.Sensor.SupportsAINRange && ranger.Sensor.AIN[0].Mode != SFCore.Sensor.AIN_MODE.CURRENT_MODE) || offlineMode;
            // The mode check above reads AIN[0], the first entry, as the AIN1 channel.
            cbAIN1AnalogMode.ForeColor = SystemColors.WindowText;
            tbAIN1ScaleUnits.Enabled = true;
            // The units box stays enabled but becomes read-only while AIN1 flow is enabled, so the
            // text is shown but cannot be typed over.
            tbAIN1ScaleUnits.ReadOnly = ranger.EdgeNode.AIN1FlowEnabled;
            tbAIN1ScaleLow.Enabled = true;
            tbAIN1ScaleHigh.Enabled = true;
            btnCalibrateAIN1.Enabled = ranger.Sensor.SupportsCalibration && !offlineMode;
            btnZeroAIN1.Enabled = !offlineMode;

            tbAIN1LowAlarmThreshold.Enabled = true;
            tbAIN1HighAlarmThreshold.Enabled = true;

            // Report-on-change is unavailable while DIN1 is used for flow.
            cbDIN1ReportOnChange.Enabled = !ranger.EdgeNode.DIN1FlowEnabled;
            // Debounce stays editable when DIN1 flow is off, or when the sensor supports debounce
            // on flow inputs, or offline.
            tbDIN1DebounceDelay.Enabled = !ranger.EdgeNode.DIN1FlowEnabled || ranger.Sensor.SupportsDINFlowDebounce || offlineMode;

            DIN1Count.Enabled = true;
            DIN1Frequency.Enabled = true;
            btnSetDIN1Count.Enabled = !offlineMode;
            btnResetDIN1Count.Enabled = !offlineMode;

            cbDIN2ReportOnChange.Enabled = !ranger.EdgeNode.DIN2FlowEnabled;
            tbDIN2DebounceDelay.Enabled = !ranger.EdgeNode.DIN2FlowEnabled || ranger.Sensor.SupportsDINFlowDebounce || offlineMode;

            DIN2Count.Enabled = true;
            DIN2Frequency.Enabled = true;
            btnSetDIN2Count.Enabled = !offlineMode;
            btnResetDIN2Count.Enabled = !offlineMode;

            DOUT1State.Enabled = true;
            btnDOUT1.Enabled = !offlineMode;
            // Pulse output needs DOUT pulse support and is blocked while relay control is enabled;
            // it also needs a live device.
            tbDOUT1Pulse.Enabled = ranger.Sensor.SupportsDOUTPulse && !ranger.RelayControl.Enabled && !offlineMode;
            tbDOUT1Pulse.BackColor = Color.White;
            UInt16 binaryvalue;
            // The pulse button also needs the trimmed text to parse as a UInt16: " 250 " passes,
            // while "", "-1" and "70000" fail and leave the button disabled. The parsed value
            // itself is discarded.
            btnDOUT1Pulse.Enabled = ranger.Sensor.SupportsDOUTPulse && !ranger.RelayControl.Enabled && UInt16.TryParse(tbDOUT1Pulse.Text.Trim(), out binaryvalue) && !offlineMode;
            cbDOUT1FailsafeTimer.Enabled = ranger.Sensor.SupportsDOUTFailsafe || offlineMode;
            // Colour follows the failsafe enable computed on the previous line.
            cbDOUT1FailsafeTimer.ForeColor = cbDOUT1FailsafeTimer.Enabled ? SystemColors.WindowText : SystemColors.GrayText;
            btnSetSensorToDefaults.Enabled = !offlineMode;
            btnRefreshSensor.Enabled = !offlineMode;

            // AIN2 mode selection is locked when the sensor reports A2D1 card support, unless
            // offline; AIN3 below uses the same rule.
            cbAIN2AnalogMode.Enabled = !ranger.Sensor.SupportsA2D1Card || offlineMode;
            cbAIN2AnalogMode.ForeColor = SystemColors.WindowText;
            tbAIN2ScaleUnits.Enabled = true;
            // AIN2 units are read-only while AIN2 flow is enabled, matching the AIN1 rule.
            tbAIN2ScaleUnits.ReadOnly = ranger.EdgeNode.AIN2FlowEnabled;
            tbAIN2ScaleLow.Enabled = true;
            tbAIN2ScaleHigh.Enabled = true;
            btnCalibrateAIN2.Enabled = ranger.Sensor.SupportsCalibration && !offlineMode;
            btnZeroAIN2.Enabled = !offlineMode;

            tbAIN2LowAlarmThreshold.Enabled = true;
            tbAIN2HighAlarmThreshold.Enabled = true;

            cbAIN3AnalogMode.Enabled = !ranger.Sensor.SupportsA2D1Card || offlineMode;
            cbAIN3AnalogMode.ForeColor = SystemColors.WindowText;
            tbAIN3ScaleUnits.Enabled = true;
            tbAIN3ScaleUnits.ReadOnly = ranger.EdgeNode.AIN3FlowEnabled;
            tbAIN3ScaleLow.Enabled = true;
            tbAIN3ScaleHigh.Enabled = true;
            btnCalibrateAIN3.Enabled = ranger.Sensor.SupportsCalibration && !offlineMode;
            btnZeroAIN3.Enabled = !offlineMode;

            tbAIN3LowAlarmThreshold.Enabled = true;
            tbAIN3HighAlarmThreshold.Enabled = true;

            // DIN3 follows the same flow-based report-on-change and debounce rules as DIN1 and
            // DIN2.
            cbDIN3ReportOnChange.Enabled = !ranger.EdgeNode.DIN3FlowEnabled;
            tbDIN3DebounceDelay.Enabled = !ranger.EdgeNode.DIN3FlowEnabled || ranger.Sensor.SupportsDINFlowDebounce || offlineMode;

            DIN3Count.Enabled = true;
            DIN3Frequency.Enabled = true;
            btnSetDIN3Count.Enabled = !offlineMode;
            btnResetDIN3Count.Enabled = !offlineMode;

            btnSetA2ToDefaults.Enabled = !offlineMode;
            btnRefreshA2.Enabled = !offlineMode;

            // "Modbus" panel

            cbModbusBaudRate.Enabled = true;
            cbModbusBaudRate.ForeColor = SystemColors.WindowText;
            cbModbusMode.Enabled = true;
            cbModbusMode.ForeColor = SystemColors.WindowText;
            tbModbusRequestDelay.Enabled = true;
            tbModbusResponseTimeout.Enabled = true;
            cbModbusRegisterFormat.Enabled = true;
            cbModbusRegisterFormat.ForeColor = SystemColors.WindowText;
            cbModbusForceWriteMultiple.Enabled = ranger.Modbus.SupportsForceWriteMultiple || offlineMode;
            btnViewEditModbusAddressList.Enabled = true;
            btnSetModbusToDefaults.Enabled = !offlineMode;
            btnRefreshModbus.Enabled = !offlineMode;

            // "Contract Period" panel
            ContractPeriodPanel.Enabled = ranger.Sensor.SupportsContractPeriod || offlineMode;
            rbDaily.Enabled = true;
            rbHourly.Enabled = true;
            rbDaily.ForeColor = SystemColors.WindowText;
            rbHourly.ForeColor = SystemColors.WindowText;
            tbContractHour.ForeColor = SystemColors.ControlText;
            tbContractMin.ForeColor = SystemColors.ControlText;

            // "Flow" panel
            DIN1FlowPanel.Enabled = true;
            cbDIN1KfactorUnits.ForeColor = SystemColors.WindowText;

            cbDIN1VolumeUnits.ForeColor = SystemColors.WindowText;
            // DropDown lets the user type a custom volume unit, while DropDownList restricts the
            // choice to listed items; the same switch is applied to each DIN volume box and each
            // AIN flow-rate box below.
            cbDIN1VolumeUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

            cbDIN1TimebaseUnits.ForeColor = SystemColors.WindowText;

            cbDIN1FlowRateUnits.ForeColor = SystemColors.WindowText;

            DIN2FlowPanel.Enabled = true;
            cbDIN2KfactorUnits.ForeColor = SystemColors.WindowText;

            cbDIN2VolumeUnits.ForeColor = SystemColors.WindowText;
            cbDIN2VolumeUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

            cbDIN2TimebaseUnits.ForeColor = SystemColors.WindowText;

            cbDIN2FlowRateUnits.ForeColor = SystemColors.WindowText;

            DIN3FlowPanel.Enabled = true;
            cbDIN3KfactorUnits.ForeColor = SystemColors.WindowText;

            cbDIN3VolumeUnits.ForeColor = SystemColors.WindowText;
            cbDIN3VolumeUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

            cbDIN3TimebaseUnits.ForeColor = SystemColors.WindowText;

            cbDIN3FlowRateUnits.ForeColor = SystemColors.WindowText;

            AIN1FlowPanel.Enabled = true;
            cbAIN1FlowRateUnits.ForeColor = SystemColors.WindowText;
            cbAIN1FlowRateUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

            cbAIN1VolumeUnits.ForeColor = SystemColors.WindowText;

            cbAIN1TimebaseUnits.ForeColor = SystemColors.WindowText;

            AIN2FlowPanel.Enabled = true;
            cbAIN2FlowRateUnits.ForeColor = SystemColors.WindowText;
            cbAIN2FlowRateUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

            cbAIN2VolumeUnits.ForeColor = SystemColors.WindowText;

            cbAIN2TimebaseUnits.ForeColor = SystemColors.WindowText;

            AIN3FlowPanel.Enabled = true;
            cbAIN3FlowRateUnits.ForeColor = SystemColors.WindowText;
            cbAIN3FlowRateUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

            cbAIN3VolumeUnits.ForeColor = SystemColors.WindowText;

            cbAIN3TimebaseUnits.ForeColor = SystemColors.WindowText;

            btnSetFlowToDefaults.Enabled = !offlineMode;
            btnRefreshFlow.Enabled = !offlineMode;

            // Flow panel buttons
            enableFlowSetButtons(!offlineMode);

            // Hide some flow controls if necessary
            if (!ranger.Sensor.SupportsNewDINFlowUnits && !offlineMode)
            {
                lblDIN1FlowRateUnits.Enabled = false;
                // Setting SelectedIndex to -1 clears the current selection, so no stale unit stays
                // displayed while the box is disabled.
                cbDIN1FlowRateUnits.SelectedIndex = -1;
                cbDIN1FlowRateUnits.ForeColor = SystemColors.GrayText;
                cbDIN1FlowRateUnits.Enabled = false;
                lblDIN2FlowRateUnits.Enabled = false;
                cbDIN2FlowRateUnits.SelectedIndex = -1;
                cbDIN2FlowRateUnits.ForeColor = SystemColors.GrayText;
                cbDIN2FlowRateUnits.Enabled = false;
                lblDIN3FlowRateUnits.Enabled = false;
                cbDIN3FlowRateUnits.SelectedIndex = -1;
                cbDIN3FlowRateUnits.ForeColor = SystemColors.GrayText;
                cbDIN3FlowRateUnits.Enabled = false;
            }
            else
            {
                // The else branch re-enables the same controls, so a change of device or mode
                // cannot leave them stuck in the greyed state.
                lblDIN1FlowRateUnits.Enabled = true;
                cbDIN1FlowRateUnits.Enabled = true;
                cbDIN1FlowRateUnits.ForeColor = SystemColors.WindowText;
                lblDIN2FlowRateUnits.Enabled = true;
                cbDIN2FlowRateUnits.Enabled = true;
                cbDIN2FlowRateUnits.ForeColor = SystemColors.WindowText;
                lblDIN3FlowRateUnits.Enabled = true;
                cbDIN3FlowRateUnits.Enabled = true;
                cbDIN3FlowRateUnits.ForeColor = SystemColors.WindowText;
            }

            // "BP3100" panel
            PressureSpanPSI.Enabled = true;

            cbPressureUnits.Enabled = true;
            cbPressureUnits.ForeColor = SystemColors.WindowText;

            tbPressureScaleLow.Enabled = true;
            tbPressureScaleHigh.Enabled = true;
            tbPressureScaleUnits.Enabled = true;
            tbPressureScaleAdjustment.Enabled = true;
            tbPressureSpecificGravity.Enabled = true;

            // Calibration needs both calibration support and a live device; zeroing needs only a
            // live device.
            btnCalibrateSensor.Enabled = ranger.Sensor.SupportsCalibration && !offlineMode;
            btnZeroPressureSensor.Enabled = !offlineMode;

            cbPressureSampleInterval.Enabled = true;
            cbPressureSampleInterval.ForeColor = SystemColors.WindowText;

            cbPressureLowAlarmEnabled.Enabled = true;
            tbPressureLowAlarmThreshold.Enabled = true;
            cbPressureHighAlarmEnabled.Enabled = true;
            tbPressureHighAlarmThreshold.Enabled = true;

            LastSample.Enabled = true;
            MinimumSample.Enabled = true;
            MaximumSample.Enabled = true;
            SampleAverage.Enabled = true;

            btnSamplePressure.Enabled = !offlineMode;
            btnSetPressureToDefaults.Enabled = !offlineMode;
            btnRefreshPressure.Enabled = !offlineMode;

            // "HART Sensor" panel
            cbHARTSensorVoltage.Enabled = true;
            cbHARTSensorVoltage.ForeColor = SystemColors.WindowText;
            // HART on-time uses the same stopSensor and Always On rule as the main sensor panel.
            tbHARTSensorOnTime.Enabled = !stopSensor && !cbHARTSensorAlwaysOn.Checked;
            cbHARTSensorAlwaysOn.Enabled = !stopSensor;

            // HART DIN port features
            cbDIN3HARTReportOnChange.Enabled = !ranger.EdgeNode.DIN3FlowEnabled;
            tbDIN3HARTDebounceDelay.Enabled = !ranger.EdgeNode.DIN3FlowEnabled || ranger.Sensor.SupportsDINFlowDebounce || offlineMode;

            DIN3HARTCount.Enabled = true;
            DIN3HARTFrequency.Enabled = true;
            btnSetDIN3HARTCount.Enabled = !offlineMode;
            btnResetDIN3HARTCount.Enabled = !offlineMode;

            // HART ports
            cbHART14.Enabled = cbHART15.Enabled = true;
            cbHART13.Enabled = true;
            cbHART12.Enabled = true;
            cbHART11.Enabled = true;
            cbHART10.Enabled = true;
            cbHART9.Enabled = true;
            cbHART8.Enabled = true;
            cbHART7.Enabled = true;
            cbHART6.Enabled = true;
            cbHART5.Enabled = true;
            cbHART4.Enabled = true;
            cbHART3.Enabled = true;
            cbHART2.Enabled = true;
            cbHART1.Enabled = true;
            cbHART0.Enabled = true;

            // HART buttons
            cbHARTMultimasterSupport.Enabled = ranger.HART.SupportsMultimaster || offlineMode;
            btnHARTConfigure.Enabled = !offlineMode;
            btnSetHARTToDefaults.Enabled = !offlineMode;
            btnRefreshHART.Enabled = !offlineMode;

            // "SDI12 Sensor"
            tbSDI12SensorOnTime.Enabled = !stopSensor && !cbSDI12SensorAlwaysOn.Checked;
            cbSDI12SensorAlwaysOn.Enabled = !stopSensor;
            btnSDI12Map.Enabled = true;
            // panel buttons
            btnSDI12Configure.Enabled = !offlineMode;
            btnSetSDI12ToDefaults.Enabled = !offlineMode;
            btnRefreshSDI12.Enabled = !offlineMode;

            // "RTD Sensor" panel
            btnZeroRTD_degC.Enabled = !offlineMode;
            btnZeroRTD_degF.Enabled = !offlineMode;
            btnReadRTD.Enabled = !offlineMode;
            btnSetRTDToDefaults.Enabled = !offlineMode;
            btnRefreshRTD.Enabled = !offlineMode;
        }

        /// <summary>
        /// A reduced pass that sets only connection buttons, status refresh and three device menu
        /// items; every other control keeps its current state.
        /// </summary>
        void EnableMinimalUI()
        {
            // Same open/closed rule as EnableUI, but with no offline branch: with the port closed,
            // Open, Refresh Ports and Offline are all offered.
            if (console.IsOpen)
            {
                btnOpen.Enabled = false;
                btnRefreshPorts.Enabled = false;
                cbShowAllCOMPorts.Enabled = false;
                btnClose.Enabled = true;
                btnOffline.Enabled = false;
            }
            else
            {
                btnOpen.Enabled = true;
                btnRefreshPorts.Enabled = true;
                cbShowAllCOMPorts.Enabled = true;
                btnClose.Enabled = false;
                btnOffline.Enabled = true;
            }

            btnRefreshStatus.Enabled = true;

            // global
            updateFirmwareMenuItem.Visible = true;
            rebootRangerMenuItem.Visible = true;
            factoryResetRangerMenuItem.Visible = true;
        }

        /// <summary>
        /// These helpers return the control's current value directly, with no trimming or
        /// conversion.
        /// </summary>
        string getTextBoxText(TextBox tb)
        {
            return tb.Text;
        }

        string getComboBoxText(ComboBox cb)
        {
            return cb.Text;
        }

        public bool getCheckBoxState(CheckBox cb)
        {
            return cb.Checked;
        }

        bool getRadioButtonState(RadioButton rb)
        {
            return rb.Checked;
        }

        /// <summary>
        /// Refreshes the status from the device; the handler does nothing when the ranger is not
        /// connected.
        /// </summary>
        private void btnRefreshStatus_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                // asynchronous polling loop to update the displayed status in the form
                busyWait = new frmBusyWait(ranger);
                // The refresh task starts before the dialog opens and receives busyWait.
                // ShowDialog blocks until the dialog closes, and Result then waits for the task if
                // it has not yet finished.
                Task<CommandStatus> t1 = RefreshStatusTask(busyWait);
                busyWait.ShowDialog(this);
                // Connection is checked again because it may drop while the refresh runs; the
                // dependent forms are filled only after a connected, successful refresh.
                if (ranger.IsConnected && (t1.Result == CommandStatus.Succeeded))
                {
                    if (ranger.ReportTriggers.Supported)
                    {
                        // Invoke runs the fill method on the form's thread and waits for it; each
                        // form is filled only when the device reports that feature as supported.
                        this.Invoke(new VoidDelegate(reportTriggers.FillReportTriggersForm));
                    }
                    if (ranger.RelayControl.Supported)
                    {
                        this.Invoke(new VoidDelegate(relayControl.FillRelayControlForm));
                    }
                }
            }
        }
    }
}
