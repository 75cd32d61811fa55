/*
 * Copies device settings between a tree of setting nodes and the form's controls for offline
 * configuration. The Apply…Offline methods look up named child nodes through
 * GetSelectedTreeNodeSetting. Each value found goes into the matching control, and most tick boxes
 * are ticked only for the exact text "Enabled". Group nodes such as ModbusMap, SDI12Map and the
 * trigger lists are imported whole, and only when they are present and checked. The save…Offline
 * methods work the other way: they add one checked child per filled-in control, with text made of
 * an XMLSettings label plus the value, then expand the tab node or remove it if it stayed empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Windows.Forms;

namespace rucksack {
	public partial class frmMain : Form {

		/// <summary>
		/// Fills the AIN2, AIN3 and DIN3 controls from the given nodes. Each key is handled on its
		/// own, so a missing or unselected key leaves its control unchanged rather than cleared.
		/// DIN3ReportOnChange is ticked only for the exact, case-sensitive text "Enabled".
		/// "enabled", "Disabled" or any other text unticks it.
		/// </summary>
		public void ApplyA2SettingsOffline(TreeNodeCollection nodes) {
			string strValue;
			if(GetSelectedTreeNodeSetting(nodes, "AIN2AnalogMode", out strValue))               { cbAIN2AnalogMode.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN2ScaleUnits", out strValue))               { tbAIN2ScaleUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN2ScaleLow", out strValue))                 { tbAIN2ScaleLow.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN2ScaleHigh", out strValue))                { tbAIN2ScaleHigh.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN2LowAlarmThreshold", out strValue))        { tbAIN2LowAlarmThreshold.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN2HighAlarmThreshold", out strValue))       { tbAIN2HighAlarmThreshold.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN3AnalogMode", out strValue))               { cbAIN3AnalogMode.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN3ScaleUnits", out strValue))               { tbAIN3ScaleUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN3ScaleLow", out strValue))                 { tbAIN3ScaleLow.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN3ScaleHigh", out strValue))                { tbAIN3ScaleHigh.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN3LowAlarmThreshold", out strValue))        { tbAIN3LowAlarmThreshold.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN3HighAlarmThreshold", out strValue))       { tbAIN3HighAlarmThreshold.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN3ReportOnChange", out strValue))           { cbDIN3ReportOnChange.CheckState  = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN3DebounceDelay", out strValue))            { tbDIN3DebounceDelay.Text = strValue; }
		}

		/// <summary>
		/// Applies the DIN3 settings to the HART-specific controls rather than the ones
		/// ApplyA2SettingsOffline fills, so the same keys can feed either page. The polling-address
		/// block only runs when its group node exists and is checked. Its children are then read
		/// from that group's own collection, not from nodes.
		/// </summary>
		public void ApplyHARTSettingsOffline(TreeNodeCollection nodes) {
			string strValue;
			if(GetSelectedTreeNodeSetting(nodes, "DIN3ReportOnChange", out strValue))           { cbDIN3HARTReportOnChange.CheckState  = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN3DebounceDelay", out strValue))            { tbDIN3HARTDebounceDelay.Text = strValue; }
			if(nodes.ContainsKey("HARTDevicePollingAddresses") && nodes["HARTDevicePollingAddresses"].Checked) {
				// The array position must match the key suffix: cbHART[5] is set from the child
				// keyed "HART5". The loop bound of 16 equals the array length, so adding a box
				// means extending both.
				CheckBox[] cbHART = { cbHART0, cbHART1, cbHART2, cbHART3, cbHART4, cbHART5, cbHART6, cbHART7, cbHART8, cbHART9, cbHART10, cbHART11, cbHART12, cbHART13, cbHART14, cbHART15 };
				for(int index = 0; index < 16; index++) {
					// The handler is called by hand after each box is set, so whatever it keeps in
					// step with the boxes follows the imported state. It passes the box itself as
					// sender, so the handler can tell which address changed.
					if(GetSelectedTreeNodeSetting(nodes["HARTDevicePollingAddresses"].Nodes, "HART"+index, out strValue)) { cbHART[index].CheckState = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; cbHART_CheckedChanged(cbHART[index], new EventArgs()); }
				}
			}
			if(GetSelectedTreeNodeSetting(nodes, "HARTMultimasterSupport", out strValue))       { cbHARTMultimasterSupport.CheckState = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; }
		}

		/// <summary>
		/// Fills the Modbus page. The map import only happens when the ModbusMap group node is
		/// present and checked. The "--" passed to ClearModbusAddressListCurrentValues comes after
		/// the import, so that call works on the newly imported entries rather than on the old
		/// ones.
		/// </summary>
		public void ApplyModbusSettingsOffline(TreeNodeCollection nodes) {
			string strValue;
			if(GetSelectedTreeNodeSetting(nodes, "RS485BaudRate", out strValue))                { cbModbusBaudRate.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "RS485UARTMode", out strValue))                { cbModbusMode.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "RequestDelay", out strValue))                 { tbModbusRequestDelay.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "ResponseTimeout", out strValue))              { tbModbusResponseTimeout.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "RegisterFormat", out strValue))               { cbModbusRegisterFormat.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "ForceWriteMultiple", out strValue))           { cbModbusForceWriteMultiple.CheckState = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; }
			if(nodes.ContainsKey("ModbusMap") && nodes["ModbusMap"].Checked) { modbusMap.ImportTreeNodeToModbusMap(nodes["ModbusMap"]); modbusMap.ClearModbusAddressListCurrentValues("--"); }
		}


		/// <summary>
		/// Fills the flow page for DIN1 to DIN3 and AIN1 to AIN3. Keys that are absent leave their
		/// controls as they were, so applying a partial tree only changes the channels it contains.
		/// </summary>
		public void ApplyFlowSettingsOffline(TreeNodeCollection nodes) {
			string strValue;
			// "Daily" is tested before "Hourly", so a value containing both selects Daily. A value
			// containing neither changes nothing. The radio handler is called directly so the
			// controls that depend on the mode are updated even if the button was already checked.
			if(GetSelectedTreeNodeSetting(nodes, "ContractMode", out strValue)) { if(strValue.Contains("Daily"))  { rbDaily.Checked  = true; rbDaily_CheckedChanged(this,  new EventArgs()); } else if(strValue.Contains("Hourly")) { rbHourly.Checked = true; rbHourly_CheckedChanged(this, new EventArgs()); } }
			if(GetSelectedTreeNodeSetting(nodes, "ContractHour", out strValue)) { tbContractHour.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "ContractMinute", out strValue)) { tbContractMin.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN1FlowMeasurement", out strValue)) { cbDIN1FlowMeasurement.CheckState = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; }
			// The K-factor is stored as number and unit separated by one space, for example "2.5
			// X" splits into "2.5" and "X". Any other number of parts, including a double space
			// that yields an empty part, leaves both controls unchanged.
			if(GetSelectedTreeNodeSetting(nodes, "DIN1FlowKFactor", out strValue)) { string[] strSplit = strValue.Split(' '); if(strSplit.Length == 2) { tbDIN1Kfactor.Text = strSplit[0].Trim(); cbDIN1KfactorUnits.Text = strSplit[1].Trim(); } }
			if(GetSelectedTreeNodeSetting(nodes, "DIN1VolumeUnits", out strValue)) { cbDIN1VolumeUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN1FlowRateUnits", out strValue)) { cbDIN1FlowRateUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN1TimebaseUnits", out strValue)) { cbDIN1TimebaseUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN2FlowMeasurement", out strValue)) { cbDIN2FlowMeasurement.CheckState = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN2FlowKFactor", out strValue)) { string[] strSplit = strValue.Split(' '); if(strSplit.Length == 2) { tbDIN2Kfactor.Text = strSplit[0].Trim(); cbDIN2KfactorUnits.Text = strSplit[1].Trim(); } }
			if(GetSelectedTreeNodeSetting(nodes, "DIN2VolumeUnits", out strValue)) { cbDIN2VolumeUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN2FlowRateUnits", out strValue)) { cbDIN2FlowRateUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN2TimebaseUnits", out strValue)) { cbDIN2TimebaseUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN3FlowMeasurement", out strValue)) { cbDIN3FlowMeasurement.CheckState = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN3FlowKFactor", out strValue)) { string[] strSplit = strValue.Split(' '); if(strSplit.Length == 2) { tbDIN3Kfactor.Text = strSplit[0].Trim(); cbDIN3KfactorUnits.Text = strSplit[1].Trim(); } }
			if(GetSelectedTreeNodeSetting(nodes, "DIN3VolumeUnits", out strValue)) { cbDIN3VolumeUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN3FlowRateUnits", out strValue)) { cbDIN3FlowRateUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "DIN3TimebaseUnits", out strValue)) { cbDIN3TimebaseUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN1FlowMeasurement", out strValue)) { cbAIN1FlowMeasurement.CheckState = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; }
			// Dashes in the stored AIN volume unit become spaces before display, for example "A-B"
			// is shown as "A B". The DIN unit boxes above take their value unchanged.
			if(GetSelectedTreeNodeSetting(nodes, "AIN1VolumeUnits", out strValue)) { cbAIN1VolumeUnits.Text = strValue.Replace("-", " "); }
			if(GetSelectedTreeNodeSetting(nodes, "AIN1TimebaseUnits", out strValue)) { cbAIN1TimebaseUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN1FlowRateUnits", out strValue)) { cbAIN1FlowRateUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN2FlowMeasurement", out strValue)) { cbAIN2FlowMeasurement.CheckState = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN2VolumeUnits", out strValue)) { cbAIN2VolumeUnits.Text = strValue.Replace("-", " "); }
			if(GetSelectedTreeNodeSetting(nodes, "AIN2TimebaseUnits", out strValue)) { cbAIN2TimebaseUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN2FlowRateUnits", out strValue)) { cbAIN2FlowRateUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN3FlowMeasurement", out strValue)) { cbAIN3FlowMeasurement.CheckState = (strValue == "Enabled") ? CheckState.Checked : CheckState.Unchecked; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN3VolumeUnits", out strValue)) { cbAIN3VolumeUnits.Text = strValue.Replace("-", " "); }
			if(GetSelectedTreeNodeSetting(nodes, "AIN3TimebaseUnits", out strValue)) { cbAIN3TimebaseUnits.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "AIN3FlowRateUnits", out strValue)) { cbAIN3FlowRateUnits.Text = strValue; }
		}

		/// <summary>
		/// SDI-12 has no single-value settings here, only the map. It is imported when the SDI12Map
		/// node is present and checked, and its current-value column is then filled with "--".
		/// </summary>
		public void ApplySDI12SettingsOffline(TreeNodeCollection nodes) {
			if(nodes.ContainsKey("SDI12Map") && nodes["SDI12Map"].Checked) { sdi12Map.ImportTreeNodeToSDI12Map(nodes["SDI12Map"]); sdi12Map.ClearSDI12MapCurrentValues("--"); }
		}

		/// <summary>
		/// Fills the fast-reporting trigger control. The order matters for the last step: the
		/// sensor on-time handler runs after the other fields are set.
		/// </summary>
		public void ApplyFastReportingSettingsOffline(TreeNodeCollection nodes) {
			string strValue;
			// Both radio buttons are set explicitly, so exactly one ends up checked. Any value
			// other than "Enabled", including an empty one, selects Disable.
			if (GetSelectedTreeNodeSetting(nodes, "FastReportingEnabled", out strValue)) { reportTriggers.rbTriggersEnable.Checked = (strValue == "Enabled"); reportTriggers.rbTriggersDisable.Checked = (strValue != "Enabled"); }
			// After the trigger list is imported, current values are replaced by "--" and change
			// indications are cleared. The imported rows therefore do not show up as user edits.
			if(nodes.ContainsKey("FastReportingTriggers") && nodes["FastReportingTriggers"].Checked) { reportTriggers.ImportTreeNodeToFastReportingTriggers(nodes["FastReportingTriggers"]); reportTriggers.ClearReportTriggersCurrentValues("--"); reportTriggers.ClearChangeIndications(); }
			// Only "Any"/"ANY" and "All"/"ALL" are recognised, mapping to indexes 0 and 1. Any
			// other spelling sets SelectedIndex to -1, which leaves the combo box with no
			// selection.
			if(GetSelectedTreeNodeSetting(nodes, "FastReportingCondition", out strValue)) { switch(strValue) { case "Any": case "ANY": reportTriggers.cbTriggerCondition.SelectedIndex = 0; break; case "All": case "ALL": reportTriggers.cbTriggerCondition.SelectedIndex = 1; break; default: reportTriggers.cbTriggerCondition.SelectedIndex = -1; break; } }
			// Matching is by substring, so "Until Cleared" anywhere in the value selects index 0.
			// It is tested before "Duration", and a value with neither clears the selection.
			if(GetSelectedTreeNodeSetting(nodes, "FastReportingMode", out strValue)) { if(strValue.Contains("Until Cleared")) { reportTriggers.cbTriggerMode.SelectedIndex = 0; } else if(strValue.Contains("Duration")) { reportTriggers.cbTriggerMode.SelectedIndex = 1; } else { reportTriggers.cbTriggerMode.SelectedIndex = -1; } }
			if(GetSelectedTreeNodeSetting(nodes, "FastReportingDuration", out strValue)) { reportTriggers.tbTriggerDuration.Text = strValue; }
			if(GetSelectedTreeNodeSetting(nodes, "FastReportingReportInterval", out strValue)) { reportTriggers.tbTriggerReportInterval.Text = strValue; }
			// The analog sensor on-time is not applied for the Pressure variant. "Always On" ticks
			// the box. Any other value is taken as an on-time and goes into the text box only
			// while the box is unticked. The handler is called directly so the dependent controls
			// follow the new state before that check.
			if(offlineVariant != SFCore.Ranger.Variant.Pressure && GetSelectedTreeNodeSetting(nodes, "FastReportingAnalogSensorOnTime", out strValue)) { reportTriggers.cbTriggerSensorAlwaysOn.CheckState = (strValue == "Always On") ? CheckState.Checked : CheckState.Unchecked; reportTriggers.cbTriggerSensorAlwaysOn_CheckedChanged(this, new EventArgs()); if(!reportTriggers.cbTriggerSensorAlwaysOn.Checked) { reportTriggers.tbTriggerSensorOnTime.Text = strValue; } }
		}

		/// <summary>
		/// Fills the relay control page using the same pattern as fast reporting: an enable radio
		/// pair, a trigger list imported only when its node is checked, then the condition and
		/// timing fields.
		/// </summary>
		public void ApplyRelayControlSettingsOffline(TreeNodeCollection nodes) {
			string strValue;
			if (GetSelectedTreeNodeSetting(nodes, "RelayControlEnabled", out strValue)) { relayControl.rbRelayControlEnable.Checked = (strValue == "Enabled"); relayControl.rbRelayControlDisable.Checked = (strValue != "Enabled"); }
			if (nodes.ContainsKey("RelayControlTriggers") && nodes["RelayControlTriggers"].Checked) { relayControl.ImportTreeNodeToRelayControlTriggers(nodes["RelayControlTriggers"]); relayControl.ClearRelayTriggersCurrentValues("--"); relayControl.ClearChangeIndications(); }
			// Same mapping as the fast-reporting condition: Any/ANY to 0, All/ALL to 1, and
			// anything else to -1 with no selection.
			if (GetSelectedTreeNodeSetting(nodes, "RelayControlCondition", out strValue)) { switch(strValue) { case "Any": case "ANY": relayControl.cbTriggerCondition.SelectedIndex = 0; break; case "All": case "ALL": relayControl.cbTriggerCondition.SelectedIndex = 1; break; default: relayControl.cbTriggerCondition.SelectedIndex = -1; break; } }
			if (GetSelectedTreeNodeSetting(nodes, "RelayControlMinEnergizeTime", out strValue)) { relayControl.tbMinEnergizeSeconds.Text = strValue; }
			// Unlike the other tick boxes in this file, failsafe and latch compare against the
			// lower-case text "true". A value of "Enabled" or "True" therefore leaves them
			// unticked.
			if (GetSelectedTreeNodeSetting(nodes, "RelayControlFailsafe", out strValue)) { relayControl.cbRelayControlFailsafe.CheckState = (strValue == "true") ? CheckState.Checked : CheckState.Unchecked; }
			if (GetSelectedTreeNodeSetting(nodes, "RelayControlLatch", out strValue)) { relayControl.cbRelayControlLatch.CheckState = (strValue == "true") ? CheckState.Checked : CheckState.Unchecked; }
		}
		#region Settings

		#region Settings Tab Events

		/// <summary>
		/// Thin wrapper that ticks the child with the given key. Like UncheckTreeNode, it does
		/// nothing when the key is absent.
		/// </summary>
		private void CheckTreeNode(TreeNodeCollection nodes, string key) {
			CheckUncheckTreeNode(nodes, key, true);
		}

		private void UncheckTreeNode(TreeNodeCollection nodes, string key) {
			CheckUncheckTreeNode(nodes, key, false);
		}

		/// <summary>
		/// Setting TreeNode.Checked raises the tree's check events as usual. A key that is not in
		/// the collection is ignored silently rather than throwing.
		/// </summary>
		private void CheckUncheckTreeNode(TreeNodeCollection nodes, string key, bool Checked) {
			if (nodes.ContainsKey(key)) {
				nodes[key].Checked = Checked;
			}
		}

		/// <summary>
		/// Returns true when the AIN1 scale limits differ from the native range of the selected
		/// mode. For example, "0-10 Volts" with low "0" and high "100" returns true, while "0" and
		/// "10" return false. The comparison is on trimmed text, so "0.0" counts as different from
		/// "0".
		/// </summary>
		private bool AIN1ScalingIsEnabledOffline() {
			switch(cbAIN1AnalogMode.Text) {
				// The default label shares the "1-5 Volts" section, so an unknown or empty mode is
				// checked against 1 and 5.
				default:
				case "1-5 Volts":     if("1"     != tbAIN1ScaleLow.Text.Trim() || "5"  != tbAIN1ScaleHigh.Text.Trim()) { return true; } break;
				case "0-5 Volts":     if("0"     != tbAIN1ScaleLow.Text.Trim() || "5"  != tbAIN1ScaleHigh.Text.Trim()) { return true; } break;
				case "0-10 Volts":    if("0"     != tbAIN1ScaleLow.Text.Trim() || "10" != tbAIN1ScaleHigh.Text.Trim()) { return true; } break;
				case "0-15 Volts":    if("0"     != tbAIN1ScaleLow.Text.Trim() || "15" != tbAIN1ScaleHigh.Text.Trim()) { return true; } break;
				case "0.5-2.5 Volts": if("0.5"   != tbAIN1ScaleLow.Text.Trim() || "2.5"!= tbAIN1ScaleHigh.Text.Trim()) { return true; } break;
				case "4-20 milliamps":if("4"     != tbAIN1ScaleLow.Text.Trim() || "20" != tbAIN1ScaleHigh.Text.Trim()) { return true; } break;
			}
			return false;
		}

		#endregion

		#region Main Tab

		// Saves the settings from the main tab
		public void saveMainSettingsOffline(TreeNode mainNode) {
			// Each child's key is the setting name, and its text is the XMLSettings label followed
			// by the trimmed value. Fields that are blank or only whitespace add nothing.
			if (!String.IsNullOrEmpty(tbNodeName.Text.Trim())) { mainNode.Nodes.Add("NodeName", XMLSettings.Main["NodeName"].Text + tbNodeName.Text.Trim()).Checked = true; }
			if (!String.IsNullOrEmpty(tbReportInterval.Text.Trim())) { mainNode.Nodes.Add("ReportInterval", XMLSettings.Main["ReportInterval"].Text + tbReportInterval.Text.Trim()).Checked = true; }
			if (!String.IsNullOrEmpty(cbSampleInterval.Text.Trim())) { mainNode.Nodes.Add("SampleInterval", XMLSettings.Main["SampleInterval"].Text + cbSampleInterval.Text.Trim()).Checked = true; }
			if (!String.IsNullOrEmpty(tbNTPServer.Text.Trim()))      { mainNode.Nodes.Add("NTPServer", XMLSettings.Main["NTPServer"].Text + tbNTPServer.Text.Trim()).Checked = true; }
			// An empty tab node is removed from its parent so only tabs with settings remain.
			// mainNode must already be in a tree, and callers must not use it after it has been
			// removed.
			if(mainNode.Nodes.Count > 0) { mainNode.Expand(); } else { mainNode.Remove(); }
		}
		#endregion

		#region Modem Tab
		// Saves the settings from the modem tab
		public void saveModemSettingsOffline(TreeNode modemNode) {
			// Same pattern as the main tab: one checked child per non-blank modem field, keyed by
			// setting name. The power-saving combo box is saved under the key "LTEMNBIoTMode".
			if (!String.IsNullOrEmpty(tbModemAPN.Text.Trim()))            { modemNode.Nodes.Add("APN", XMLSettings.Modem["APN"].Text + tbModemAPN.Text.Trim()).Checked = true; }
			if (!String.IsNullOrEmpty(cbModemRadioMode.Text.Trim()))      { modemNode.Nodes.Add("RadioMode", XMLSettings.Modem["RadioMode"].Text + cbModemRadioMode.Text.Trim()).Checked = true; }
			if (!String.IsNullOrEmpty(cbModemPowerSavingMode.Text.Trim())){ modemNode.Nodes.Add("LTEMNBIoTMode", XMLSettings.Modem["LTEMNBIoTMode"].Text + cbModemPowerSavingMode.Text.Trim()).Checked = true; }
			if (!String.IsNullOrEmpty(tbFallbackDNS.Text.Trim()))         { modemNode.Nodes.Add("FallbackDNSServer", XMLSettings.Modem["FallbackDNSServer"].Text + tbFallbackDNS.Text.Trim()).Checked = true; }
			if(modemNode.Nodes.Count > 0) { modemNode.Expand(); } else { modemNode.Remove(); }
		}
		#endregion

		#region MQTT Tab
		// Saves the settings from the MQTT tab
		public void saveMQTTSettingsOffline(TreeNode mqttNode) {
			// The cloud service is written only when one of the two radio buttons is checked. The
			// text is either Skin.cloud_name followed by " Cloud", or "Custom".
			if (rbFenleTecCloud.Checked || rbCustomCloud.Checked) { mqttNode.Nodes.Add("CloudService", XMLSettings.MQTT["CloudService"].Text + (rbFenleTecCloud.Checked ? Skin.cloud_name + " Cloud" : "Custom")).Checked = true; }
			// Broker, credential and TLS fields are saved only in custom mode. With the other
			// cloud choice the node holds at most the CloudService entry.
			if (rbCustomCloud.Checked) {
				if (!String.IsNullOrEmpty(tbBrokerHostname1.Text.Trim()))   { mqttNode.Nodes.Add("BrokerHostname", XMLSettings.MQTT["BrokerHostname"].Text + tbBrokerHostname1.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(tbBrokerPort1.Text.Trim()))       { mqttNode.Nodes.Add("BrokerPort", XMLSettings.MQTT["BrokerPort"].Text + tbBrokerPort1.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(tbBrokerHostname2.Text.Trim()))   { mqttNode.Nodes.Add("BrokerHostname2", XMLSettings.MQTT["BrokerHostname2"].Text + tbBrokerHostname2.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(tbBrokerPort2.Text.Trim()))       { mqttNode.Nodes.Add("BrokerPort2", XMLSettings.MQTT["BrokerPort2"].Text + tbBrokerPort2.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(tbBrokerHostname3.Text.Trim()))   { mqttNode.Nodes.Add("BrokerHostname3", XMLSettings.MQTT["BrokerHostname3"].Text + tbBrokerHostname3.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(tbBrokerPort3.Text.Trim()))       { mqttNode.Nodes.Add("BrokerPort3", XMLSettings.MQTT["BrokerPort3"].Text + tbBrokerPort3.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(tbUsername.Text.Trim()))          { mqttNode.Nodes.Add("Username", XMLSettings.MQTT["Username"].Text + tbUsername.Text.Trim()).Checked = true; }
				// The password is written as asterisks of the same length, not as the text itself.
				// The node is left unchecked and greyed, so it is shown for information but not
				// marked as a selected setting.
				if (!String.IsNullOrEmpty(tbPassword.Text.Trim()))          { mqttNode.Nodes.Add("Password", XMLSettings.MQTT["Password"].Text + new string('*', tbPassword.Text.Length)).Checked = false; mqttNode.Nodes["Password"].ForeColor = System.Drawing.SystemColors.GrayText; }
				if (!String.IsNullOrEmpty(tbClientID.Text.Trim()))          { mqttNode.Nodes.Add("ClientID", XMLSettings.MQTT["ClientID"].Text + tbClientID.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(tbKeepalive.Text.Trim()))         { mqttNode.Nodes.Add("Keepalive", XMLSettings.MQTT["Keepalive"].Text + tbKeepalive.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(cbTLSLevel.Text.Trim()))          { mqttNode.Nodes.Add("TLSLevel", XMLSettings.MQTT["TLSLevel"].Text + cbTLSLevel.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(cbTLSCertificate.Text.Trim()))    { mqttNode.Nodes.Add("TLSCertificate", XMLSettings.MQTT["TLSCertificate"].Text + cbTLSCertificate.Text.Trim()).Checked = true; }
			}
			if (mqttNode.Nodes.Count > 0) { mqttNode.Expand(); } else { mqttNode.Remove(); }
		}
		#endregion

		#region Sparkplug Tab
		// Saves the settings from the Sparkplug tab
		public void saveSparkplugSettingsOffline(TreeNode sparkplugNode) {
			// The Sparkplug fields depend on the MQTT tab's custom-cloud radio button. Without it
			// this node stays empty and is removed below.
			if (rbCustomCloud.Checked) {
				if (!String.IsNullOrEmpty(tbGroupID.Text.Trim()))        { sparkplugNode.Nodes.Add("GroupID", XMLSettings.Sparkplug["GroupID"].Text + tbGroupID.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(tbEdgeNodeID.Text.Trim()))     { sparkplugNode.Nodes.Add("EdgeNodeID", XMLSettings.Sparkplug["EdgeNodeID"].Text + tbEdgeNodeID.Text.Trim()).Checked = true; }
				// An Indeterminate box means no choice was made, so nothing is saved for it.
				// Otherwise it is saved as "Enabled" or "Disabled", matching the text that the
				// apply methods test for.
				if(RequireServerState.CheckState != CheckState.Indeterminate) { sparkplugNode.Nodes.Add("RequireServerState", XMLSettings.Sparkplug["RequireServerState"].Text + (RequireServerState.Checked ? "Enabled" : "Disabled")).Checked = true; }
				if (!String.IsNullOrEmpty(tbPrimaryHostIDList.Text.Trim())) { sparkplugNode.Nodes.Add("PrimaryHostIDList", XMLSettings.Sparkplug["PrimaryHostIDList"].Text + tbPrimaryHostIDList.Text.Trim()).Checked = true; }
			}
			if (sparkplugNode.Nodes.Count > 0) { sparkplugNode.Expand(); } else { sparkplugNode.Remove(); }
		}
		#endregion

		#region GPS Tab

		// Saves the settings from the GPS tab
		public void saveGPSSettingsOffline(TreeNode gpsNode) {
			// The GPS tab contributes a single setting. The node is therefore removed whenever the
			// update interval box is blank.
			if (!String.IsNullOrEmpty(cbGPSAutomaticUpdateInterval.Text.Trim())) { gpsNode.Nodes.Add("UpdateInterval", XMLSettings.GPS["UpdateInterval"].Text + cbGPSAutomaticUpdateInterval.Text.Trim()).Checked = true; }
			if (gpsNode.Nodes.Count > 0) { gpsNode.Expand(); } else { gpsNode.Remove(); }
		}
		#endregion

		#region Pressure Tab

		// Saves the settings from the pressure tab
		public void savePressureSettingsOffline(TreeNode pressureNode) {
			// The units are saved whenever they are filled in. The three custom scale fields below
			// are added only when the trimmed units text is exactly "Custom", compared with case
			// sensitivity.
			if (!String.IsNullOrEmpty(cbPressureUnits.Text.Trim()))             { pressureNode.Nodes.Add("PressureScaleUnits", XMLSettings.Pressure["PressureScaleUnits"].Text + cbPressureUnits.Text.Trim()).Checked = true; }
			if (cbPressureUnits.Text.Trim() =="Custom") {
				if (!String.IsNullOrEmpty(tbPressureScaleLow.Text.Trim()))      { pressureNode.Nodes.Add("ScaleLowValue", XMLSettings.Pressure["ScaleLowValue"].Text + tbPressureScaleLow.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(tbPressureScaleHigh.Text.Trim()))     { pressureNode.Nodes.Add("ScaleHighValue", XMLSettings.Pressure["ScaleHighValue"].Text + tbPressureScaleHigh.Text.Trim()).Checked = true; }
				if (!String.IsNullOrEmpty(tbPressureScaleUnits.Text.Trim()))    { pressureNode.Nodes.Add("ScaleUnits", XMLSettings.Pressure["ScaleUnits"].Text + tbPressureScaleUnits.Text.Trim()).Checked = true; }
			}
			if (!String.IsNullOrEmpty(tbPressureScaleAdjustment.Text.Trim()))   { pressureNode.Nodes.Add("ScaleAdjustment", XMLSettings.Pressure["ScaleAdjustment"].Text + tbPressureScaleAdjustment.Text.Trim()).Checked = true; }
			if (!String.IsNullOrEmpty(tbPressureSpecificGravity.Text.Trim()))   { pressureNode.Nodes.Add("SpecificGravity", XMLSettings.Pressure["SpecificGravity"].Text + tbPressureSpecificGravity.Text.Trim()).Checked = true; }
			if (!String.IsNullOrEmpty(cbPressureSampleInterval.Text.Trim()))    { pressureNode.Nodes.Add("PressureSampleInterval", XMLSettings.Pressure["PressureSampleInterval"].Text + cbPressureSampleInterval.Text.Trim()).Checked = true; }
			// Each alarm enable is saved only when the box is not Indeterminate. Its threshold is
			// saved separately whenever the text box is filled in, even if the enable is absent or
			// disabled.
			if(cbPressureLowAlarmEnabled.CheckState != CheckState.Indeterminate) { pressureNode.Nodes.Add("LowAlarmEnable", XMLSettings.Pressure["LowAlarmEnable"].Text + (cbPressureLowAlarmEnabled.Checked ? "Enabled" : "Disabled")).Checked = true; }
			if (!String.IsNullOrEmpty(tbPressureLowAlarmThreshold.Text.Trim())) { pressureNode.Nodes.Add("LowAlarmThreshold", XMLSettings.Pressure["LowAlarmThreshold"].Text + tbPressureLowAlarmThreshold.Text.Trim()).Checked = true; }
			if (cbPressureHighAlarmEnabled.CheckState != CheckState.Indeterminate) { pressureNode.Nodes.Add("HighAlarmEnable", XMLSettings.Pressure["HighAlarmEnable"].Text + (cbPressureHighAlarmEnabled.Checked ? "Enabled" : "Disabled")).Checked = true; }
			if (!String.IsNullOrEmpty(tbPressureHighAlarmThreshold.Text.Trim())) { pressureNode.Nodes.Add("HighAlarmThreshold", XMLSettings.Pressure["HighAlarmThreshold"].Text + tbPressureHighAlarmThreshold.Text.Trim()).Checked = true; }
			// Same ending as the other save methods: expand if anything was added, otherwise
			// remove the empty Pressure node from its parent.
			if (pressureNode.Nodes.Count > 0) { pressureNode.Expand(); } else { pressureNode.Remove(); }
		}
		#endregion

		#endregion
	}
}
