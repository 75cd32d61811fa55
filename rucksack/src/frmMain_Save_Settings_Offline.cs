/*
 * Builds the offline settings preview tree from the form's controls, with one save method per
 * settings group, each taking a group node and adding a child for each field the user filled in.
 * Most children get the settings key as their Name and, as their text, the label from the matching
 * XMLSettings table followed by the control's trimmed value, and are added already checked. Text
 * fields count as set when non-blank, and tri-state check boxes count as set when not
 * Indeterminate. The AIN2 and AIN3 helpers decide whether scaling values are shown as entered or
 * as " (Default)". After filling, a group node is expanded if it has children and removed from its
 * parent otherwise, so empty groups drop out of the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;

namespace rucksack
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Returns true when AIN2 scaling differs from the defaults: the trimmed low or high scale
        /// text is not the default range of the selected analog mode. The comparison is on exact
        /// text, so "0.50" against a default of "0.5", or "05" against "5", counts as different.
        /// Example: mode "0-10 Volts" with low "0" and high "10" gives false, while high "12" gives
        /// true.
        /// </summary>
        private bool AIN2ScalingIsEnabledOffline()
        {
            // The combo box text is matched as a string, so a mode that differs only in case or
            // spacing misses every named case and lands in default.
            switch (cbAIN2AnalogMode.Text)
            {
                case "0-5 Volts":
                    if ("0" != tbAIN2ScaleLow.Text.Trim() || "5" != tbAIN2ScaleHigh.Text.Trim())
                        return true;
                    break;

                // default shares the "1-5 Volts" branch, so a blank or unrecognised mode is judged
                // against the 1 to 5 range. The order of labels inside one switch section does not
                // change which code runs.
                default:
                case "1-5 Volts":
                    if ("1" != tbAIN2ScaleLow.Text.Trim() || "5" != tbAIN2ScaleHigh.Text.Trim())
                        return true;
                    break;

                case "0-10 Volts":
                    if ("0" != tbAIN2ScaleLow.Text.Trim() || "10" != tbAIN2ScaleHigh.Text.Trim())
                        return true;
                    break;

                case "0-15 Volts":
                    if ("0" != tbAIN2ScaleLow.Text.Trim() || "15" != tbAIN2ScaleHigh.Text.Trim())
                        return true;
                    break;

                case "0.5-2.5 Volts":
                    if ("0.5" != tbAIN2ScaleLow.Text.Trim() || "2.5" != tbAIN2ScaleHigh.Text.Trim())
                        return true;
                    break;

                case "4-20 milliamps":
                    if ("4" != tbAIN2ScaleLow.Text.Trim() || "20" != tbAIN2ScaleHigh.Text.Trim())
                        return true;
                    break;
            }

            // Reached only when the mode's low and high defaults both matched the text boxes
            // exactly.
            return false;
        }

        /// <summary>
        /// Applies the same test as the AIN2 helper to the AIN3 controls. Each case carries its own
        /// default pair, so a new mode has to be added to both tables to keep the channels
        /// consistent.
        /// </summary>
        private bool AIN3ScalingIsEnabledOffline()
        {
            switch (cbAIN3AnalogMode.Text)
            {
                case "0-5 Volts":
                    if ("0" != tbAIN3ScaleLow.Text.Trim() || "5" != tbAIN3ScaleHigh.Text.Trim())
                        return true;
                    break;

                // As for AIN2, unknown or blank mode text falls back to the 1 to 5 Volts defaults.
                default:
                case "1-5 Volts":
                    if ("1" != tbAIN3ScaleLow.Text.Trim() || "5" != tbAIN3ScaleHigh.Text.Trim())
                        return true;
                    break;

                case "0-10 Volts":
                    if ("0" != tbAIN3ScaleLow.Text.Trim() || "10" != tbAIN3ScaleHigh.Text.Trim())
                        return true;
                    break;

                case "0-15 Volts":
                    if ("0" != tbAIN3ScaleLow.Text.Trim() || "15" != tbAIN3ScaleHigh.Text.Trim())
                        return true;
                    break;

                case "0.5-2.5 Volts":
                    if ("0.5" != tbAIN3ScaleLow.Text.Trim() || "2.5" != tbAIN3ScaleHigh.Text.Trim())
                        return true;
                    break;

                case "4-20 milliamps":
                    if ("4" != tbAIN3ScaleLow.Text.Trim() || "20" != tbAIN3ScaleHigh.Text.Trim())
                        return true;
                    break;
            }

            return false;
        }

        /// <summary>
        /// Fills the IO group from the sensor power, AIN1, DIN1, DIN2 and DOUT1 controls. Children
        /// are added in a fixed order, and that order is how they appear under the node.
        /// </summary>
        public void saveIOSettingsOffline(TreeNode ioNode)
        {
            // The combo box's text, not its selected index, is what gets shown, so a value typed
            // into an editable combo appears as typed.
            if (!string.IsNullOrEmpty(cbSensorVoltage.Text.Trim()))
                ioNode.Nodes.Add("AnalogSensorVoltage",
                                    XMLSettings.IO["AnalogSensorVoltage"].Text + cbSensorVoltage.Text.Trim()).Checked = true;

            // The node is added if either control holds a value. "Always On" takes precedence over
            // any text left in the on-time box.
            if (cbSensorAlwaysOn.Checked || !string.IsNullOrEmpty(tbSensorOnTime.Text.Trim()))
                ioNode.Nodes.Add("AnalogSensorOnTime",
                                    XMLSettings.IO["AnalogSensorOnTime"].Text +
                                    (cbSensorAlwaysOn.Checked ? "Always On" : tbSensorOnTime.Text.Trim())).Checked = true;

            // The AIN1 mode is shown as its raw text even when it matches none of the modes the
            // scaling check knows.
            if (!string.IsNullOrEmpty(cbAIN1AnalogMode.Text.Trim()))
                ioNode.Nodes.Add("AIN1AnalogMode", XMLSettings.IO["AIN1AnalogMode"].Text + cbAIN1AnalogMode.Text.Trim()).Checked = true;

            // A scaling node appears only when its text box is non-blank. The shown value is
            // replaced by " (Default)" unless scaling differs from the mode defaults or flow
            // measurement is ticked.
            if (!string.IsNullOrEmpty(tbAIN1ScaleUnits.Text.Trim()))
                ioNode.Nodes.Add("AIN1ScaleUnits",
                                    XMLSettings.IO["AIN1ScaleUnits"].Text +
                                        (AIN1ScalingIsEnabledOffline() || cbAIN1FlowMeasurement.Checked ? tbAIN1ScaleUnits.Text.Trim() : " (Default)")).Checked = true;

            // Example: with the scaling check false and flow unticked, a low of "1" still produces
            // a node, but its text reads label + " (Default)".
            if (!string.IsNullOrEmpty(tbAIN1ScaleLow.Text.Trim()))
                ioNode.Nodes.Add("AIN1ScaleLow",
                                    XMLSettings.IO["AIN1ScaleLow"].Text +
                                        (AIN1ScalingIsEnabledOffline() || cbAIN1FlowMeasurement.Checked ? tbAIN1ScaleLow.Text.Trim() : " (Default)")).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN1ScaleHigh.Text.Trim()))
                ioNode.Nodes.Add("AIN1ScaleHigh",
                                    XMLSettings.IO["AIN1ScaleHigh"].Text +
                                        (AIN1ScalingIsEnabledOffline() || cbAIN1FlowMeasurement.Checked ? tbAIN1ScaleHigh.Text.Trim() : " (Default)")).Checked = true;

            // Alarm thresholds are shown as typed, whatever the scaling state.
            if (!string.IsNullOrEmpty(tbAIN1LowAlarmThreshold.Text.Trim()))
                ioNode.Nodes.Add("AIN1LowAlarmThreshold",
                                    XMLSettings.IO["AIN1LowAlarmThreshold"].Text + tbAIN1LowAlarmThreshold.Text.Trim()).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN1HighAlarmThreshold.Text.Trim()))
                ioNode.Nodes.Add("AIN1HighAlarmThreshold",
                                    XMLSettings.IO["AIN1HighAlarmThreshold"].Text + tbAIN1HighAlarmThreshold.Text.Trim()).Checked = true;

            // Indeterminate means "not set" for these tri-state boxes. Checked maps to "Enabled"
            // and Unchecked to "Disabled".
            if (cbDIN1ReportOnChange.CheckState != CheckState.Indeterminate)
                ioNode.Nodes.Add("DIN1ReportOnChange",
                                    XMLSettings.IO["DIN1ReportOnChange"].Text +
                                        (cbDIN1ReportOnChange.Checked ? "Enabled" : "Disabled")).Checked = true;

            // Debounce text is passed through untrimmed of units and is not validated here.
            if (!string.IsNullOrEmpty(tbDIN1DebounceDelay.Text.Trim()))
                ioNode.Nodes.Add("DIN1DebounceDelay",
                                    XMLSettings.IO["DIN1DebounceDelay"].Text + tbDIN1DebounceDelay.Text.Trim()).Checked = true;

            if (cbDIN2ReportOnChange.CheckState != CheckState.Indeterminate)
                ioNode.Nodes.Add("DIN2ReportOnChange",
                                    XMLSettings.IO["DIN2ReportOnChange"].Text +
                                        (cbDIN2ReportOnChange.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (!string.IsNullOrEmpty(tbDIN2DebounceDelay.Text.Trim()))
                ioNode.Nodes.Add("DIN2DebounceDelay",
                                    XMLSettings.IO["DIN2DebounceDelay"].Text + tbDIN2DebounceDelay.Text.Trim()).Checked = true;

            // The failsafe timer comes from combo box text, so blank text means no node.
            if (!string.IsNullOrEmpty(cbDOUT1FailsafeTimer.Text.Trim()))
                ioNode.Nodes.Add("DOUT1FailsafeTimer",
                                    XMLSettings.IO["DOUT1FailsafeTimer"].Text + cbDOUT1FailsafeTimer.Text.Trim()).Checked = true;

            // Count includes any children the node already had before the call, not only those
            // added above.
            if (ioNode.Nodes.Count > 0)
            {
                // Expanding happens before the check-state calls below, so the children are
                // visible while their state is adjusted.
                ioNode.Expand();

                // Each call gets the same expression that chose between the entered value and "
                // (Default)" above, recomputed from the controls. A node skipped earlier for blank
                // text has no entry under that name in this call.
                CheckUncheckTreeNode(ioNode.Nodes,
                                        "AIN1ScaleUnits",
                                        AIN1ScalingIsEnabledOffline() || cbAIN1FlowMeasurement.Checked);

                CheckUncheckTreeNode(ioNode.Nodes,
                                        "AIN1ScaleLow",
                                        AIN1ScalingIsEnabledOffline() || cbAIN1FlowMeasurement.Checked);

                CheckUncheckTreeNode(ioNode.Nodes,
                                        "AIN1ScaleHigh",
                                        AIN1ScalingIsEnabledOffline() || cbAIN1FlowMeasurement.Checked);
            }
            else ioNode.Remove();
        }

        /// <summary>
        /// Fills the A2 group with the AIN2 and AIN3 channel settings and DIN3, taking labels from
        /// XMLSettings.A2.
        /// </summary>
        public void saveA2SettingsOffline(TreeNode a2Node)
        {
            // The same pattern as AIN1 in the IO group, using this channel's own controls and
            // label table.
            if (!string.IsNullOrEmpty(cbAIN2AnalogMode.Text.Trim()))
                a2Node.Nodes.Add("AIN2AnalogMode", XMLSettings.A2["AIN2AnalogMode"].Text + cbAIN2AnalogMode.Text.Trim()).Checked = true;

            // Example: mode "4-20 milliamps", low "4", high "20", flow unticked gives three scale
            // nodes reading label + " (Default)". Changing high to "25" makes each of the three
            // show its entered text.
            if (!string.IsNullOrEmpty(tbAIN2ScaleUnits.Text.Trim()))
                a2Node.Nodes.Add("AIN2ScaleUnits",
                                    XMLSettings.A2["AIN2ScaleUnits"].Text +
                                        (AIN2ScalingIsEnabledOffline() || cbAIN2FlowMeasurement.Checked ? tbAIN2ScaleUnits.Text.Trim() : " (Default)")).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN2ScaleLow.Text.Trim()))
                a2Node.Nodes.Add("AIN2ScaleLow",
                                    XMLSettings.A2["AIN2ScaleLow"].Text +
                                        (AIN2ScalingIsEnabledOffline() || cbAIN2FlowMeasurement.Checked ? tbAIN2ScaleLow.Text.Trim() : " (Default)")).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN2ScaleHigh.Text.Trim()))
                a2Node.Nodes.Add("AIN2ScaleHigh",
                                    XMLSettings.A2["AIN2ScaleHigh"].Text +
                                        (AIN2ScalingIsEnabledOffline() || cbAIN2FlowMeasurement.Checked ? tbAIN2ScaleHigh.Text.Trim() : " (Default)")).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN2LowAlarmThreshold.Text.Trim()))
                a2Node.Nodes.Add("AIN2LowAlarmThreshold",
                                    XMLSettings.A2["AIN2LowAlarmThreshold"].Text + tbAIN2LowAlarmThreshold.Text.Trim()).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN2HighAlarmThreshold.Text.Trim()))
                a2Node.Nodes.Add("AIN2HighAlarmThreshold",
                                    XMLSettings.A2["AIN2HighAlarmThreshold"].Text + tbAIN2HighAlarmThreshold.Text.Trim()).Checked = true;

            // The AIN3 fields use the AIN3 helper and flow box, independent of AIN2's result.
            if (!string.IsNullOrEmpty(cbAIN3AnalogMode.Text.Trim()))
                a2Node.Nodes.Add("AIN3AnalogMode", XMLSettings.A2["AIN3AnalogMode"].Text + cbAIN3AnalogMode.Text.Trim()).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN3ScaleUnits.Text.Trim()))
                a2Node.Nodes.Add("AIN3ScaleUnits",
                                    XMLSettings.A2["AIN3ScaleUnits"].Text +
                                        (AIN3ScalingIsEnabledOffline() || cbAIN3FlowMeasurement.Checked ? tbAIN3ScaleUnits.Text.Trim() : " (Default)")).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN3ScaleLow.Text.Trim()))
                a2Node.Nodes.Add("AIN3ScaleLow",
                                    XMLSettings.A2["AIN3ScaleLow"].Text +
                                        (AIN3ScalingIsEnabledOffline() || cbAIN3FlowMeasurement.Checked ? tbAIN3ScaleLow.Text.Trim() : " (Default)")).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN3ScaleHigh.Text.Trim()))
                a2Node.Nodes.Add("AIN3ScaleHigh",
                                    XMLSettings.A2["AIN3ScaleHigh"].Text +
                                        (AIN3ScalingIsEnabledOffline() || cbAIN3FlowMeasurement.Checked ? tbAIN3ScaleHigh.Text.Trim() : " (Default)")).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN3LowAlarmThreshold.Text.Trim()))
                a2Node.Nodes.Add("AIN3LowAlarmThreshold",
                                    XMLSettings.A2["AIN3LowAlarmThreshold"].Text + tbAIN3LowAlarmThreshold.Text.Trim()).Checked = true;

            if (!string.IsNullOrEmpty(tbAIN3HighAlarmThreshold.Text.Trim()))
                a2Node.Nodes.Add("AIN3HighAlarmThreshold",
                                    XMLSettings.A2["AIN3HighAlarmThreshold"].Text + tbAIN3HighAlarmThreshold.Text.Trim()).Checked = true;

            // This reads cbDIN3ReportOnChange. The HART group writes the same key name from
            // different controls and a different label table.
            if (cbDIN3ReportOnChange.CheckState != CheckState.Indeterminate)
                a2Node.Nodes.Add("DIN3ReportOnChange",
                                    XMLSettings.A2["DIN3ReportOnChange"].Text +
                                        (cbDIN3ReportOnChange.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (!string.IsNullOrEmpty(tbDIN3DebounceDelay.Text.Trim()))
                a2Node.Nodes.Add("DIN3DebounceDelay",
                                    XMLSettings.A2["DIN3DebounceDelay"].Text + tbDIN3DebounceDelay.Text.Trim()).Checked = true;

            // As in the IO group, the count also covers children present before the call.
            if (a2Node.Nodes.Count > 0)
            {
                a2Node.Expand();

                // Six calls follow, one for each scaling node of AIN2 and AIN3, and each gets the
                // flag for its own channel.
                CheckUncheckTreeNode(a2Node.Nodes,
                                        "AIN2ScaleUnits",
                                        AIN2ScalingIsEnabledOffline() || cbAIN2FlowMeasurement.Checked);

                CheckUncheckTreeNode(a2Node.Nodes,
                                        "AIN2ScaleLow",
                                        AIN2ScalingIsEnabledOffline() || cbAIN2FlowMeasurement.Checked);

                CheckUncheckTreeNode(a2Node.Nodes,
                                        "AIN2ScaleHigh",
                                        AIN2ScalingIsEnabledOffline() || cbAIN2FlowMeasurement.Checked);

                CheckUncheckTreeNode(a2Node.Nodes,
                                        "AIN3ScaleUnits",
                                        AIN3ScalingIsEnabledOffline() || cbAIN3FlowMeasurement.Checked);

                CheckUncheckTreeNode(a2Node.Nodes,
                                        "AIN3ScaleLow",
                                        AIN3ScalingIsEnabledOffline() || cbAIN3FlowMeasurement.Checked);

                CheckUncheckTreeNode(a2Node.Nodes,
                                        "AIN3ScaleHigh",
                                        AIN3ScalingIsEnabledOffline() || cbAIN3FlowMeasurement.Checked);
            }
            else a2Node.Remove();
        }

        /// <summary>
        /// Fills the HART group with DIN3 settings, a nested list of polling addresses HART0 to
        /// HART15, and multimaster support.
        /// </summary>
        public void saveHARTSettingsOffline(TreeNode hartNode)
        {
            // The keys match the A2 group's DIN3 keys, but the values come from the separate HART
            // check box and text box.
            if (cbDIN3HARTReportOnChange.CheckState != CheckState.Indeterminate)
                hartNode.Nodes.Add("DIN3ReportOnChange",
                                    XMLSettings.HART["DIN3ReportOnChange"].Text +
                                        (cbDIN3HARTReportOnChange.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (!string.IsNullOrEmpty(tbDIN3HARTDebounceDelay.Text.Trim()))
                hartNode.Nodes.Add("DIN3DebounceDelay",
                                    XMLSettings.HART["DIN3DebounceDelay"].Text +
                                        tbDIN3HARTDebounceDelay.Text.Trim()).Checked = true;

            // The address list node is created first so that device entries have a parent, and it
            // is pruned below if none were set. Its text is only the label, with no value
            // appended.
            TreeNode devListNode = hartNode.Nodes.Add("HARTDevicePollingAddresses",
                                                        XMLSettings.HART["HARTDevicePollingAddresses"].Text);

            // All sixteen address boxes are handled the same way, and only determinate ones add an
            // entry, taking labels from XMLSettings.HARTDevices.
            if (cbHART0.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART0",
                                        XMLSettings.HARTDevices["HART0"].Text +
                                            (cbHART0.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART1.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART1",
                                        XMLSettings.HARTDevices["HART1"].Text +
                                            (cbHART1.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART2.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART2",
                                        XMLSettings.HARTDevices["HART2"].Text +
                                            (cbHART2.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART3.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART3",
                                        XMLSettings.HARTDevices["HART3"].Text +
                                            (cbHART3.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART4.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART4",
                                        XMLSettings.HARTDevices["HART4"].Text +
                                            (cbHART4.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART5.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART5",
                                        XMLSettings.HARTDevices["HART5"].Text +
                                            (cbHART5.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART6.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART6",
                                        XMLSettings.HARTDevices["HART6"].Text +
                                            (cbHART6.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART7.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART7",
                                        XMLSettings.HARTDevices["HART7"].Text +
                                            (cbHART7.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART8.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART8",
                                        XMLSettings.HARTDevices["HART8"].Text +
                                            (cbHART8.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART9.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART9",
                                        XMLSettings.HARTDevices["HART9"].Text +
                                            (cbHART9.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART10.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART10",
                                        XMLSettings.HARTDevices["HART10"].Text +
                                            (cbHART10.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART11.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART11",
                                        XMLSettings.HARTDevices["HART11"].Text +
                                            (cbHART11.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART12.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART12",
                                        XMLSettings.HARTDevices["HART12"].Text +
                                            (cbHART12.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART13.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART13",
                                        XMLSettings.HARTDevices["HART13"].Text +
                                            (cbHART13.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART14.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART14",
                                        XMLSettings.HARTDevices["HART14"].Text +
                                            (cbHART14.Checked ? "Enabled" : "Disabled")).Checked = true;

            if (cbHART15.CheckState != CheckState.Indeterminate)
                devListNode.Nodes.Add("HART15",
                                        XMLSettings.HARTDevices["HART15"].Text +
                                            (cbHART15.Checked ? "Enabled" : "Disabled")).Checked = true;

            // The list node is checked only when it has entries. It must be removed before the
            // hartNode count test below, otherwise an empty list would keep the HART group alive.
            if (devListNode.Nodes.Count > 0)
            {
                devListNode.Checked = true;
                devListNode.Expand();
            }
            else devListNode.Remove();

            // This is added after the address list, so it appears below it in the tree.
            if (cbHARTMultimasterSupport.CheckState != CheckState.Indeterminate)
                hartNode.Nodes.Add("HARTMultimasterSupport",
                                    XMLSettings.HART["HARTMultimasterSupport"].Text +
                                        (cbHARTMultimasterSupport.Checked ? "Enabled" : "Disabled")).Checked = true;

            // This count covers the DIN3 nodes, the kept address list and multimaster support,
            // plus any prior children.
            if (hartNode.Nodes.Count > 0) hartNode.Expand();
            else hartNode.Remove();
        }

        /// <summary>
        /// Fills the Modbus group with RS485 line settings, request delay, response timeout,
        /// register format, force-write-multiple and the register map.
        /// </summary>
        public void saveModbusSettingsOffline(TreeNode modbusNode)
        {
            // Baud rate and UART mode are shown as the combo box text, without any parsing.
            if (!string.IsNullOrEmpty(cbModbusBaudRate.Text.Trim()))
                modbusNode.Nodes.Add("RS485BaudRate",
                                        XMLSettings.Modbus["RS485BaudRate"].Text +
                                            cbModbusBaudRate.Text.Trim()).Checked = true;

            if (!string.IsNullOrEmpty(cbModbusMode.Text.Trim()))
                modbusNode.Nodes.Add("RS485UARTMode",
                                        XMLSettings.Modbus["RS485UARTMode"].Text +
                                            cbModbusMode.Text.Trim()).Checked = true;

            if (!string.IsNullOrEmpty(tbModbusRequestDelay.Text.Trim()))
                modbusNode.Nodes.Add("RequestDelay",
                                        XMLSettings.Modbus["RequestDelay"].Text +
                                            tbModbusRequestDelay.Text.Trim()).Checked = true;

            if (!string.IsNullOrEmpty(tbModbusResponseTimeout.Text.Trim()))
                modbusNode.Nodes.Add("ResponseTimeout",
                                        XMLSettings.Modbus["ResponseTimeout"].Text +
                                            tbModbusResponseTimeout.Text.Trim()).Checked = true;

            if (!string.IsNullOrEmpty(cbModbusRegisterFormat.Text.Trim()))
                modbusNode.Nodes.Add("RegisterFormat",
                                        XMLSettings.Modbus["RegisterFormat"].Text +
                                            cbModbusRegisterFormat.Text.Trim()).Checked = true;

            // Indeterminate again means "not set", so a box never touched by the user adds
            // nothing.
            if (cbModbusForceWriteMultiple.CheckState != CheckState.Indeterminate)
                modbusNode.Nodes.Add("ForceWriteMultiple",
                                        XMLSettings.Modbus["ForceWriteMultiple"].Text +
                                            (cbModbusForceWriteMultiple.Checked ? "Enabled" : "Disabled")).Checked = true;

            // The map node is always added and then handed to modbusMap, which may place entries
            // under it. An empty result is pruned below.
            TreeNode mapNode = modbusNode.Nodes.Add("ModbusMap", XMLSettings.Modbus["ModbusMap"].Text);
            modbusMap.ExportModbusMapToTreeNode(mapNode);

            // As with the HART list, pruning the map node first lets an otherwise empty Modbus
            // group be removed.
            if (mapNode.Nodes.Count > 0)
            {
                mapNode.Checked = true;
                mapNode.Expand();
            }
            else mapNode.Remove();

            // This is the last step, so the group's fate depends on everything added above,
            // including the map.
            if (modbusNode.Nodes.Count > 0)
                modbusNode.Expand();
            else modbusNode.Remove();
        }

        /// <summary>
        /// The SDI12 group holds only the map exported by sdi12Map, so the group survives only if
        /// that map produced children or the node already had some.
        /// </summary>
        public void saveSDI12SettingsOffline(TreeNode sdi12Node)
        {
            TreeNode mapNode = sdi12Node.Nodes.Add("SDI12Map", XMLSettings.SDI12["SDI12Map"].Text);
            sdi12Map.ExportSDI12MapToTreeNode(mapNode);

            // The map node is checked and expanded only when the export added entries.
            if (mapNode.Nodes.Count > 0)
            {
                mapNode.Checked = true;
                mapNode.Expand();
            }
            else mapNode.Remove();

            // Once an empty map node has been removed, an SDI12 node with no prior children is
            // itself removed here.
            if (sdi12Node.Nodes.Count > 0)
                sdi12Node.Expand();
            else sdi12Node.Remove();
        }
    }
}
