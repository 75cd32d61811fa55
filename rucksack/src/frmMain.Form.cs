using System;
using System.Drawing;
using System.Windows.Forms;
using SFCore;

namespace rucksack
{
    public partial class frmMain : Form
    {
        //***********************************************
        #region Main form

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer would otherwise keep invoking onto a form that is going away.
            uptimeTimer.Stop();

            // Same as the Close button: a password-protected console is locked again before the
            // port is released. Closing the port also ends the console's sender and reader
            // threads, which would otherwise keep the program running.
            if (console.IsOpen)
            {
                btnClose_Click(this, new EventArgs());
            }

            Logger_Close();
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing like the window's own close button.
            Close();
        }

        private void comList_KeyDown(object sender, KeyEventArgs e)
        {
            // Plain Enter opens the selected port, as the Open button does, while Open is available.
            if (e.Modifiers == Keys.None && e.KeyCode == Keys.Return)
            {
                if (btnOpen.Enabled)
                {
                    btnOpen_Click(this, new EventArgs());
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The counterpart of EnableUI for a closed port: every control that EnableUI enables is
        /// disabled, the device menus are hidden and no Apply button is left enabled. The port
        /// controls are disabled too; callers enable the ones their state allows.
        /// </summary>
        void DisableUI()
        {
            comList.Enabled = false;
            btnOpen.Enabled = false;
            btnRefreshPorts.Enabled = false;
            cbShowAllCOMPorts.Enabled = false;
            btnClose.Enabled = false;
            btnOffline.Enabled = false;
            btnRefreshStatus.Enabled = false;
            btnUpdateReportedMetrics.Enabled = false;
            tbAverageSensorCurrent.Enabled = false;

            // global
            settingsToolStripMenuItem.Visible = false;
            reportTriggersMenuItem.Visible = false;
            relayControlMenuItem.Visible = false;
            selectDaughtercardToolStripMenuItem.Visible = false;
            setUSBPasswordToolStripMenuItem.Visible = false;
            removeUSBPasswordToolStripMenuItem.Visible = false;
            updateFirmwareMenuItem.Visible = false;
            rebootRangerMenuItem.Visible = false;
            factoryResetRangerMenuItem.Visible = false;
            // The terminal shows the closed console too; offline mode hides it.
            terminalMenuItem.Visible = true;

            // "Ranger" panel
            tbNodeName.Enabled = false;
            tbReportInterval.Enabled = false;
            cbSampleInterval.Enabled = false;
            cbSampleInterval.ForeColor = SystemColors.GrayText;
            tbNTPServer.Enabled = false;
            btnTestNTPServer.Enabled = false;
            btnSetRangerToDefaults.Enabled = false;
            btnRefreshRanger.Enabled = false;
            btnApplyRanger.Enabled = false;

            // "Modem" panel
            tbModemAPN.Enabled = false;
            cbModemRadioMode.Enabled = false;
            cbModemRadioMode.ForeColor = SystemColors.GrayText;
            cbModemPowerSavingMode.Enabled = false;
            cbModemPowerSavingMode.ForeColor = SystemColors.GrayText;
            tbFallbackDNS.Enabled = false;
            btnSetModemToDefaults.Enabled = false;
            btnRefreshModem.Enabled = false;
            btnApplyModem.Enabled = false;
            btnModemGoOnline.Enabled = false;

            // "MQTT & SparkPlug B" panel
            rbFenleTecCloud.Enabled = false;
            rbCustomCloud.Enabled = false;
            tbBrokerHostname1.Enabled = false;
            tbBrokerPort1.Enabled = false;
            tbBrokerHostname2.Enabled = false;
            tbBrokerPort2.Enabled = false;
            tbBrokerHostname3.Enabled = false;
            tbBrokerPort3.Enabled = false;
            tbUsername.Enabled = false;
            tbPassword.Enabled = false;
            showPassword.Visible = false;
            tbClientID.Enabled = false;
            tbKeepalive.Enabled = false;
            cbTLSLevel.Enabled = false;
            cbTLSLevel.ForeColor = SystemColors.GrayText;
            cbTLSCertificate.Enabled = false;
            cbTLSCertificate.ForeColor = SystemColors.GrayText;
            btnManageTLSCertificates.Enabled = false;
            btnSetMQTTToDefaults.Enabled = false;
            btnRefreshMQTT.Enabled = false;
            btnApplyMQTT.Enabled = false;
            btnReconnectMQTT.Enabled = false;

            tbGroupID.Enabled = false;
            tbEdgeNodeID.Enabled = false;
            RequireServerState.Enabled = false;
            tbPrimaryHostIDList.Enabled = false;
            btnSetSparkPlugToDefaults.Enabled = false;
            btnRefreshSparkPlug.Enabled = false;
            btnApplySparkPlug.Enabled = false;

            // "GPS" panel
            tbGPSUTCTime.Enabled = false;
            tbGPSLatitude.Enabled = false;
            tbGPSLongitude.Enabled = false;
            tbGPSNumberofSatellites.Enabled = false;
            tbGPSAltitude.Enabled = false;
            cbGPSAutomaticUpdateInterval.Enabled = false;
            cbGPSAutomaticUpdateInterval.ForeColor = SystemColors.GrayText;
            btnForceGPSFix.Enabled = false;
            btnSetGPSToDefaults.Enabled = false;
            btnRefreshGPS.Enabled = false;
            btnApplyGPS.Enabled = false;
            showOnMap.Visible = false;

            // "Sensor" panel
            cbSensorVoltage.Enabled = false;
            cbSensorVoltage.ForeColor = SystemColors.GrayText;
            tbSensorOnTime.Enabled = false;
            cbSensorAlwaysOn.Enabled = false;

            cbAIN1AnalogMode.Enabled = false;
            cbAIN1AnalogMode.ForeColor = SystemColors.GrayText;
            tbAIN1ScaleUnits.Enabled = false;
            tbAIN1ScaleLow.Enabled = false;
            tbAIN1ScaleHigh.Enabled = false;
            btnCalibrateAIN1.Enabled = false;
            btnZeroAIN1.Enabled = false;
            tbAIN1LowAlarmThreshold.Enabled = false;
            tbAIN1HighAlarmThreshold.Enabled = false;

            cbDIN1ReportOnChange.Enabled = false;
            tbDIN1DebounceDelay.Enabled = false;
            DIN1Count.Enabled = false;
            DIN1Frequency.Enabled = false;
            btnSetDIN1Count.Enabled = false;
            btnResetDIN1Count.Enabled = false;

            cbDIN2ReportOnChange.Enabled = false;
            tbDIN2DebounceDelay.Enabled = false;
            DIN2Count.Enabled = false;
            DIN2Frequency.Enabled = false;
            btnSetDIN2Count.Enabled = false;
            btnResetDIN2Count.Enabled = false;

            DOUT1State.Enabled = false;
            btnDOUT1.Enabled = false;
            tbDOUT1Pulse.Enabled = false;
            btnDOUT1Pulse.Enabled = false;
            cbDOUT1FailsafeTimer.Enabled = false;
            cbDOUT1FailsafeTimer.ForeColor = SystemColors.GrayText;
            btnSetSensorToDefaults.Enabled = false;
            btnRefreshSensor.Enabled = false;
            btnApplySensor.Enabled = false;

            // "A2" panel
            cbAIN2AnalogMode.Enabled = false;
            cbAIN2AnalogMode.ForeColor = SystemColors.GrayText;
            tbAIN2ScaleUnits.Enabled = false;
            tbAIN2ScaleLow.Enabled = false;
            tbAIN2ScaleHigh.Enabled = false;
            btnCalibrateAIN2.Enabled = false;
            btnZeroAIN2.Enabled = false;
            tbAIN2LowAlarmThreshold.Enabled = false;
            tbAIN2HighAlarmThreshold.Enabled = false;

            cbAIN3AnalogMode.Enabled = false;
            cbAIN3AnalogMode.ForeColor = SystemColors.GrayText;
            tbAIN3ScaleUnits.Enabled = false;
            tbAIN3ScaleLow.Enabled = false;
            tbAIN3ScaleHigh.Enabled = false;
            btnCalibrateAIN3.Enabled = false;
            btnZeroAIN3.Enabled = false;
            tbAIN3LowAlarmThreshold.Enabled = false;
            tbAIN3HighAlarmThreshold.Enabled = false;

            cbDIN3ReportOnChange.Enabled = false;
            tbDIN3DebounceDelay.Enabled = false;
            DIN3Count.Enabled = false;
            DIN3Frequency.Enabled = false;
            btnSetDIN3Count.Enabled = false;
            btnResetDIN3Count.Enabled = false;

            btnSetA2ToDefaults.Enabled = false;
            btnRefreshA2.Enabled = false;
            btnApplyA2.Enabled = false;

            // "Modbus" panel
            cbModbusBaudRate.Enabled = false;
            cbModbusBaudRate.ForeColor = SystemColors.GrayText;
            cbModbusMode.Enabled = false;
            cbModbusMode.ForeColor = SystemColors.GrayText;
            tbModbusRequestDelay.Enabled = false;
            tbModbusResponseTimeout.Enabled = false;
            cbModbusRegisterFormat.Enabled = false;
            cbModbusRegisterFormat.ForeColor = SystemColors.GrayText;
            cbModbusForceWriteMultiple.Enabled = false;
            btnViewEditModbusAddressList.Enabled = false;
            btnSetModbusToDefaults.Enabled = false;
            btnRefreshModbus.Enabled = false;
            btnApplyModbus.Enabled = false;

            // "Contract Period" panel
            ContractPeriodPanel.Enabled = false;
            rbDaily.ForeColor = SystemColors.GrayText;
            rbHourly.ForeColor = SystemColors.GrayText;
            tbContractHour.ForeColor = SystemColors.GrayText;
            tbContractMin.ForeColor = SystemColors.GrayText;

            // "Flow" panel
            DIN1FlowPanel.Enabled = false;
            cbDIN1KfactorUnits.ForeColor = SystemColors.GrayText;
            cbDIN1VolumeUnits.ForeColor = SystemColors.GrayText;
            cbDIN1TimebaseUnits.ForeColor = SystemColors.GrayText;
            cbDIN1FlowRateUnits.ForeColor = SystemColors.GrayText;

            DIN2FlowPanel.Enabled = false;
            cbDIN2KfactorUnits.ForeColor = SystemColors.GrayText;
            cbDIN2VolumeUnits.ForeColor = SystemColors.GrayText;
            cbDIN2TimebaseUnits.ForeColor = SystemColors.GrayText;
            cbDIN2FlowRateUnits.ForeColor = SystemColors.GrayText;

            DIN3FlowPanel.Enabled = false;
            cbDIN3KfactorUnits.ForeColor = SystemColors.GrayText;
            cbDIN3VolumeUnits.ForeColor = SystemColors.GrayText;
            cbDIN3TimebaseUnits.ForeColor = SystemColors.GrayText;
            cbDIN3FlowRateUnits.ForeColor = SystemColors.GrayText;

            AIN1FlowPanel.Enabled = false;
            cbAIN1FlowRateUnits.ForeColor = SystemColors.GrayText;
            cbAIN1VolumeUnits.ForeColor = SystemColors.GrayText;
            cbAIN1TimebaseUnits.ForeColor = SystemColors.GrayText;

            AIN2FlowPanel.Enabled = false;
            cbAIN2FlowRateUnits.ForeColor = SystemColors.GrayText;
            cbAIN2VolumeUnits.ForeColor = SystemColors.GrayText;
            cbAIN2TimebaseUnits.ForeColor = SystemColors.GrayText;

            AIN3FlowPanel.Enabled = false;
            cbAIN3FlowRateUnits.ForeColor = SystemColors.GrayText;
            cbAIN3VolumeUnits.ForeColor = SystemColors.GrayText;
            cbAIN3TimebaseUnits.ForeColor = SystemColors.GrayText;

            btnSetFlowToDefaults.Enabled = false;
            btnRefreshFlow.Enabled = false;
            btnApplyFlow.Enabled = false;
            enableFlowSetButtons(false);

            // "BP3100" panel
            PressureSpanPSI.Enabled = false;
            cbPressureUnits.Enabled = false;
            cbPressureUnits.ForeColor = SystemColors.GrayText;
            tbPressureScaleLow.Enabled = false;
            tbPressureScaleHigh.Enabled = false;
            tbPressureScaleUnits.Enabled = false;
            tbPressureScaleAdjustment.Enabled = false;
            tbPressureSpecificGravity.Enabled = false;
            btnCalibrateSensor.Enabled = false;
            btnZeroPressureSensor.Enabled = false;
            cbPressureSampleInterval.Enabled = false;
            cbPressureSampleInterval.ForeColor = SystemColors.GrayText;
            cbPressureLowAlarmEnabled.Enabled = false;
            tbPressureLowAlarmThreshold.Enabled = false;
            cbPressureHighAlarmEnabled.Enabled = false;
            tbPressureHighAlarmThreshold.Enabled = false;
            LastSample.Enabled = false;
            MinimumSample.Enabled = false;
            MaximumSample.Enabled = false;
            SampleAverage.Enabled = false;
            btnSamplePressure.Enabled = false;
            btnSetPressureToDefaults.Enabled = false;
            btnRefreshPressure.Enabled = false;
            btnApplyPressure.Enabled = false;

            // "HART Sensor" panel
            cbHARTSensorVoltage.Enabled = false;
            cbHARTSensorVoltage.ForeColor = SystemColors.GrayText;
            tbHARTSensorOnTime.Enabled = false;
            cbHARTSensorAlwaysOn.Enabled = false;
            cbDIN3HARTReportOnChange.Enabled = false;
            tbDIN3HARTDebounceDelay.Enabled = false;
            DIN3HARTCount.Enabled = false;
            DIN3HARTFrequency.Enabled = false;
            btnSetDIN3HARTCount.Enabled = false;
            btnResetDIN3HARTCount.Enabled = false;
            foreach (CheckBox cb in new CheckBox[] { cbHART0, cbHART1, cbHART2, cbHART3, cbHART4, cbHART5, cbHART6, cbHART7,
                cbHART8, cbHART9, cbHART10, cbHART11, cbHART12, cbHART13, cbHART14, cbHART15 })
            {
                cb.Enabled = false;
            }
            cbHARTMultimasterSupport.Enabled = false;
            btnHARTConfigure.Enabled = false;
            btnSetHARTToDefaults.Enabled = false;
            btnRefreshHART.Enabled = false;
            btnApplyHART.Enabled = false;

            // "SDI12 Sensor" panel
            tbSDI12SensorOnTime.Enabled = false;
            cbSDI12SensorAlwaysOn.Enabled = false;
            btnSDI12Map.Enabled = false;
            btnSDI12Configure.Enabled = false;
            btnSetSDI12ToDefaults.Enabled = false;
            btnRefreshSDI12.Enabled = false;
            btnApplySDI12.Enabled = false;

            // "RTD Sensor" panel
            btnZeroRTD_degC.Enabled = false;
            btnZeroRTD_degF.Enabled = false;
            btnReadRTD.Enabled = false;
            btnSetRTDToDefaults.Enabled = false;
            btnRefreshRTD.Enabled = false;
            btnApplyRTD.Enabled = false;
        }

        #endregion

        //***********************************************
        #region Flow tab items

        /// <summary>
        /// Enables or disables the flow total set and reset buttons of every input; FillFlowTab
        /// decides which of them are visible. The this-period and last-period resets also need a
        /// unit with a contract period.
        /// </summary>
        void enableFlowSetButtons(bool enable)
        {
            bool enablePeriods = enable && ranger.Sensor.SupportsContractPeriod;

            btnSetDIN1Flow.Enabled = enable;
            btnResetDIN1Flow.Enabled = enable;
            btnResetDIN1FlowThis.Enabled = enablePeriods;
            btnResetDIN1FlowLast.Enabled = enablePeriods;

            btnSetDIN2Flow.Enabled = enable;
            btnResetDIN2Flow.Enabled = enable;
            btnResetDIN2FlowThis.Enabled = enablePeriods;
            btnResetDIN2FlowLast.Enabled = enablePeriods;

            btnSetDIN3Flow.Enabled = enable;
            btnResetDIN3Flow.Enabled = enable;
            btnResetDIN3FlowThis.Enabled = enablePeriods;
            btnResetDIN3FlowLast.Enabled = enablePeriods;

            btnSetAIN1Flow.Enabled = enable;
            btnResetAIN1Flow.Enabled = enable;
            btnResetAIN1FlowThis.Enabled = enablePeriods;
            btnResetAIN1FlowLast.Enabled = enablePeriods;

            btnSetAIN2Flow.Enabled = enable;
            btnResetAIN2Flow.Enabled = enable;
            btnResetAIN2FlowThis.Enabled = enablePeriods;
            btnResetAIN2FlowLast.Enabled = enablePeriods;

            btnSetAIN3Flow.Enabled = enable;
            btnResetAIN3Flow.Enabled = enable;
            btnResetAIN3FlowThis.Enabled = enablePeriods;
            btnResetAIN3FlowLast.Enabled = enablePeriods;
        }

        /// <summary>
        /// Empties every flow and contract setting and marks the readings "--". Checkboxes are left
        /// Indeterminate, so the offline save skips what was never set; the combo box lists are
        /// kept.
        /// </summary>
        private void ClearFlowTab()
        {
            tbContractHour.Text = string.Empty;
            tbContractHour.BackColor = Color.White;
            tbContractMin.Text = string.Empty;
            tbContractMin.BackColor = Color.White;
            rbDaily.Checked = false;
            rbDaily.BackColor = Color.White;
            rbHourly.Checked = false;
            rbHourly.BackColor = Color.White;

            foreach (CheckBox cb in new CheckBox[] { cbDIN1FlowMeasurement, cbDIN2FlowMeasurement, cbDIN3FlowMeasurement,
                cbAIN1FlowMeasurement, cbAIN2FlowMeasurement, cbAIN3FlowMeasurement })
            {
                cb.Checked = false;
                cb.CheckState = CheckState.Indeterminate;
                cb.BackColor = Color.White;
            }

            foreach (TextBox tb in new TextBox[] { tbDIN1Kfactor, tbDIN2Kfactor, tbDIN3Kfactor })
            {
                tb.Text = string.Empty;
                tb.BackColor = Color.White;
            }

            // The volume and flow rate boxes may be editable, where SelectedIndex alone would
            // leave typed text behind.
            foreach (ComboBox cb in new ComboBox[] {
                cbDIN1KfactorUnits, cbDIN1VolumeUnits, cbDIN1TimebaseUnits, cbDIN1FlowRateUnits,
                cbDIN2KfactorUnits, cbDIN2VolumeUnits, cbDIN2TimebaseUnits, cbDIN2FlowRateUnits,
                cbDIN3KfactorUnits, cbDIN3VolumeUnits, cbDIN3TimebaseUnits, cbDIN3FlowRateUnits,
                cbAIN1VolumeUnits, cbAIN1TimebaseUnits, cbAIN1FlowRateUnits,
                cbAIN2VolumeUnits, cbAIN2TimebaseUnits, cbAIN2FlowRateUnits,
                cbAIN3VolumeUnits, cbAIN3TimebaseUnits, cbAIN3FlowRateUnits })
            {
                cb.SelectedIndex = -1;
                if (cb.DropDownStyle != ComboBoxStyle.DropDownList)
                    cb.Text = string.Empty;
                cb.BackColor = Color.White;
            }

            foreach (Label lbl in new Label[] {
                DIN1FlowTotal, DIN1FlowThis, DIN1FlowLast, DIN1FlowRate,
                DIN2FlowTotal, DIN2FlowThis, DIN2FlowLast, DIN2FlowRate,
                DIN3FlowTotal, DIN3FlowThis, DIN3FlowLast, DIN3FlowRate,
                AIN1FlowTotal, AIN1FlowThis, AIN1FlowLast, AIN1FlowRate,
                AIN2FlowTotal, AIN2FlowThis, AIN2FlowLast, AIN2FlowRate,
                AIN3FlowTotal, AIN3FlowThis, AIN3FlowLast, AIN3FlowRate })
            {
                lbl.Text = "--";
            }

            btnApplyFlow_refresh();
        }

        #endregion
    }
}
