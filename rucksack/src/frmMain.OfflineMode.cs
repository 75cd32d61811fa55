/*
 * Lets the main form work without a device: a button toggles offline mode, the port list then
 * offers device variants, and each choice rebuilds the configuration tabs and resets their
 * controls. The ApplyXSettingsOffline methods then copy checked name/value tree nodes into those
 * controls through GetSelectedTreeNodeSetting. Online, the same form drives the device's USB
 * console password and its SDI12 map window. Contract mode, hour and minute fields are coloured
 * against the device's current values. The offlineMode, offlineVariant and
 * offlineDaughtercardSelection fields carry the offline state between these handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using SFCore;

namespace rucksack
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Acts only when a device is connected or offline mode is on. HasBeenShown makes the
		/// centring run once, so later openings keep wherever the user moved the window.
		/// </summary>
		private void btnSDI12Map_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected || offlineMode)
			{
				if (!sdi12Map.HasBeenShown)
				{
					sdi12Map.HasBeenShown = true;
					sdi12Map.ShowInTaskbar = true;
					sdi12Map.StartPosition = FormStartPosition.Manual;
					// Centres the map over this form, e.g. form at X=100 and width 800 with a map
					// 400 wide gives X = 100 + (800 - 400) / 2 = 300; Y is worked out the same
					// way.
					sdi12Map.Location = new Point(Location.X + (this.Width - sdi12Map.Width) / 2, Location.Y + (this.Height - sdi12Map.Height) / 2);
				}

				sdi12Map.Show();
				if (sdi12Map.WindowState == FormWindowState.Minimized)
				{
					sdi12Map.WindowState = FormWindowState.Normal;
				}
				sdi12Map.BringToFront();

				// Refreshed on every press, after the window is shown and raised, not only on the
				// first opening.
				sdi12Map.RefreshSDI12Map();
			}
		}

		private void setUSBPasswordToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Captured before the dialog runs, so the messages below reflect the state the user
			// started from: "changed" if a password already existed, otherwise "set".
			bool passwordWasEnabled = ranger.ConsolePasswordEnabled;

			frmPasswordConfig frmPasswordConfig = new frmPasswordConfig(ranger, this);
			// Any result other than OK, including a cancel, takes the warning branch.
			if (frmPasswordConfig.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				frmDialog infoDialog = new frmDialog("Your " + Skin.device_name + "'s USB Password has been " + (passwordWasEnabled ? "changed." : "set."), "USB Password " + (passwordWasEnabled ? "Changed" : "Set"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				infoDialog.ShowDialog(this);
			}
			else
			{
				frmDialog infoDialog = new frmDialog("Your " + Skin.device_name + "'s USB Password has not been " + (passwordWasEnabled ? "changed." : "set."), "USB Password " + (passwordWasEnabled ? "Unchanged" : "Not Set"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				infoDialog.ShowDialog(this);
			}

			// Menu state is rebuilt from the device after the dialog.
			// ConsolePasswordDisabledDialog repeats these three lines, so change both together.
			setUSBPasswordToolStripMenuItem.Visible = ranger.SupportsConsolePassword;
			setUSBPasswordToolStripMenuItem.Text = ranger.ConsolePasswordEnabled ? "Change USB Password" : "Set USB Password";
			removeUSBPasswordToolStripMenuItem.Visible = ranger.SupportsConsolePassword && ranger.ConsolePasswordEnabled;
		}

		private void removeUSBPasswordToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The returned task is not awaited, so the click handler returns at once and the
			// outcome is reported later by ConsolePasswordDisabledDialog.
			if (ranger.IsConnected)
				DisableConsolePasswordTask();
		}

		/// <summary>
		/// Runs the device exchange on a background task so the form stays responsive. The console
		/// is woken and reset before the disable command is sent.
		/// </summary>
		public Task<CommandStatus> DisableConsolePasswordTask()
		{
			return Task.Factory.StartNew(() =>
			{
				// Wake and reset the console
				ranger.WakeAndResetConsole();

				CommandStatus result = ranger.DisableConsolePassword();

				// Controls can only be touched on the UI thread, so the dialog runs through
				// Invoke. Invoke blocks, so the task returns its result only after the user closes
				// the dialog.
				this.Invoke(new TaskDoneDelegate(ConsolePasswordDisabledDialog), new object[] { result });

				return result;
			});
		}

		private bool ConsolePasswordDisabledDialog(CommandStatus status)
		{
			frmDialog infoDialog;
			// The message depends on whether the device still reports a password after the
			// command.
			if (!ranger.ConsolePasswordEnabled)
				infoDialog = new frmDialog("Your Ranger's USB Password has been removed.", "USB Password Disabled", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				infoDialog = new frmDialog("Your Ranger's USB Password has not been removed.", "USB Password Not Removed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			infoDialog.ShowDialog(this);

			setUSBPasswordToolStripMenuItem.Visible = ranger.SupportsConsolePassword;
			setUSBPasswordToolStripMenuItem.Text = ranger.ConsolePasswordEnabled ? "Change USB Password" : "Set USB Password";
			removeUSBPasswordToolStripMenuItem.Visible = ranger.SupportsConsolePassword && ranger.ConsolePasswordEnabled;

			// Always returns true.
			return true;
		}

		private void rbDaily_CheckedChanged(object sender, EventArgs e)
		{
			// Yellow marks a pending change against the device's mode, and there is no highlight
			// offline. Example: device Hourly with Daily checked gives true == true, so yellow;
			// device Daily with Daily checked gives true == false, so white.
			if (!offlineMode && rbDaily.Checked == (ranger.Sensor.ContractMode != SFCore.Sensor.CONTRACT_MODE.Daily))
				rbDaily.BackColor = Color.Yellow;
			else
				rbDaily.BackColor = Color.White;

			// The hour entry is enabled only while Hourly is not selected. Both radio handlers set
			// it, so whichever fires last still leaves it correct.
			lblContractHour.Enabled = !rbHourly.Checked;
			tbContractHour.Enabled = !rbHourly.Checked;

			btnApplyFlow_refresh();
		}

		private void rbHourly_CheckedChanged(object sender, EventArgs e)
		{
			// Same rule as the Daily handler: yellow when the selection disagrees with whether the
			// device is Hourly.
			if (!offlineMode && rbHourly.Checked != (ranger.Sensor.ContractMode == SFCore.Sensor.CONTRACT_MODE.Hourly))
				rbHourly.BackColor = Color.Yellow;
			else
				rbHourly.BackColor = Color.White;

			lblContractHour.Enabled = !rbHourly.Checked;
			tbContractHour.Enabled = !rbHourly.Checked;

			btnApplyFlow_refresh();
		}

		private void tbContractMin_TextChanged(object sender, EventArgs e)
		{
			int setting;

			// Online, an empty box or a valid minute (0-59) different from the device counts as a
			// pending change. Example with the device at 15: "30" gives yellow, "15" falls through
			// to white, and "75" fails here and turns red below.
			if (!offlineMode && 
				(String.IsNullOrEmpty(tbContractMin.Text.Trim()) ||
				(Int32.TryParse(tbContractMin.Text.Trim(), out setting) && setting >= 0 && setting <= 59 && setting != ranger.Sensor.ContractMinute)))
			{
					tbContractMin.BackColor = Color.Yellow;
			}
			else if (offlineMode && String.IsNullOrEmpty(tbContractMin.Text.Trim()))
			{
				tbContractMin.BackColor = Color.White;
			}
			else if (!Int32.TryParse(tbContractMin.Text.Trim(), out setting) || setting < 0 || setting > 59)
			{
				tbContractMin.BackColor = Color.Red;
			}
			else
			{
				tbContractMin.BackColor = Color.White;
			}

			btnApplyFlow_refresh();
		}

		private void tbContractHour_TextChanged(object sender, EventArgs e)
		{
			int setting;

			// Same rule as the minute field, with the range 0-23. Online "24" fails the range
			// check and turns red, and "" turns yellow.
			if (!offlineMode &&
				(String.IsNullOrEmpty(tbContractHour.Text.Trim()) ||
				(Int32.TryParse(tbContractHour.Text.Trim(), out setting) && setting >= 0 && setting <= 23 && setting != ranger.Sensor.ContractHour)))
			{
				tbContractHour.BackColor = Color.Yellow;
			}
			else if (offlineMode && String.IsNullOrEmpty(tbContractHour.Text.Trim()))
			{
				tbContractHour.BackColor = Color.White;
			}
			else if (!Int32.TryParse(tbContractHour.Text.Trim(), out setting) || setting < 0 || setting > 23)
			{
				tbContractHour.BackColor = Color.Red;
			}
			else
			{
				tbContractHour.BackColor = Color.White;
			}

			btnApplyFlow_refresh();
		}

		private void btnOffline_Click(object sender, EventArgs e)
		{
			// Initialize runs in both directions, before the mode switches. The button caption
			// holds the current mode, so its text must stay exactly "Offline" or "Online".
			ranger.Initialize();

			if (btnOffline.Text == "Offline")
			{
				offlineMode = true;
				// Each entry to offline mode starts with no daughtercard chosen.
				offlineDaughtercardSelection = string.Empty;

				btnOffline.Text = "Online";

				setComStatusText("Offline Mode");

				// offlineMode is already true here, so any selection change raised while the list
				// refills goes through the offline variant handler.
				FillComList();

				showOfflineTabs();

				EnableUI();

				applyOfflineUI();
			}
			else
			{
				// Cleared before FillComList, so selection changes in the refilled list are
				// ignored by comList_SelectedIndexChanged.
				offlineMode = false;

				btnOffline.Text = "Offline";

				setComStatusText("USB Connection Closed");

				// Everything is disabled, then only the port controls come back, so the user can
				// open a port or return to offline mode.
				DisableUI();
				comList.Enabled = true;
				btnOpen.Enabled = true;
				btnClose.Enabled = false;
				btnRefreshPorts.Enabled = true;
				btnOffline.Enabled = true;
				cbShowAllCOMPorts.Enabled = true;

				FillComList();
			}
		}

		/// <summary>
		/// Every Insert is guarded by Contains, so repeated calls never duplicate a page. Pages
		/// inserted at IOPage + 1 land before pages inserted there earlier. Example starting
		/// without these pages: Standard ends with IO, A2, flow, RTD; DIN ends with IO, A2, flow,
		/// Modbus. If GPSPage is absent, IndexOf returns -1 and the insert goes to index 0.
		/// </summary>
		private void showOfflineTabs()
		{
			// Pressure has no IO, HART, SDI12, RTD, A2, Modbus or flow pages, and it is the only
			// variant that shows the pressure page.
			if (offlineVariant == Ranger.Variant.Pressure)
			{
				configurationTabControl.TabPages.Remove(IOPage);
				configurationTabControl.TabPages.Remove(A2Page);
				configurationTabControl.TabPages.Remove(ModbusPage);
				configurationTabControl.TabPages.Remove(flowPage);
				configurationTabControl.TabPages.Remove(HARTPage);
				configurationTabControl.TabPages.Remove(SDI12Page);
				configurationTabControl.TabPages.Remove(RTDPage);

				// The pressure page goes directly after the GPS page.
				if (!configurationTabControl.TabPages.Contains(PressurePage))
					configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(GPSPage) + 1, PressurePage);
			}
			else
			{
				if (!configurationTabControl.TabPages.Contains(IOPage))
					configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(GPSPage) + 1, IOPage);

				if (offlineVariant == Ranger.Variant.HART)
				{
					if (!configurationTabControl.TabPages.Contains(HARTPage))
						configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, HARTPage);
				}
				else
					configurationTabControl.TabPages.Remove(HARTPage);

				if (offlineVariant == Ranger.Variant.SDI12)
				{
					if (!configurationTabControl.TabPages.Contains(SDI12Page))
						configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, SDI12Page);
				}
				else
					configurationTabControl.TabPages.Remove(SDI12Page);

				if (offlineVariant == Ranger.Variant.Standard)
				{
					if (!configurationTabControl.TabPages.Contains(RTDPage))
						configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, RTDPage);
				}
				else
					configurationTabControl.TabPages.Remove(RTDPage);

				if (offlineVariant == Ranger.Variant.Standard || offlineVariant == Ranger.Variant.DIN)
				{
					if (!configurationTabControl.TabPages.Contains(A2Page))
						configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, A2Page);
				}
				else
					configurationTabControl.TabPages.Remove(A2Page);

				if (offlineVariant == Ranger.Variant.Modbus || offlineVariant == Ranger.Variant.DIN)
				{
					if (!configurationTabControl.TabPages.Contains(ModbusPage))
					{
						// Modbus follows A2 when A2 is present (DIN), otherwise it follows IO
						// (Modbus variant).
						if (configurationTabControl.TabPages.Contains(A2Page))
							configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(A2Page) + 1, ModbusPage);
						else
							configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, ModbusPage);
					}
				}
				else
					configurationTabControl.TabPages.Remove(ModbusPage);

				// The flow page is placed only when it is missing, after the first present page
				// among A2, Modbus, HART, SDI12 and RTD, otherwise after IO. If it is already
				// present it keeps its position even when its neighbours change.
				if (!configurationTabControl.TabPages.Contains(flowPage))
				{
					if (configurationTabControl.TabPages.Contains(A2Page))
						configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(A2Page) + 1, flowPage);
					else if (configurationTabControl.TabPages.Contains(ModbusPage))
						configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(ModbusPage) + 1, flowPage);
					else if (configurationTabControl.TabPages.Contains(HARTPage))
						configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(HARTPage) + 1, flowPage);
					else if (configurationTabControl.TabPages.Contains(SDI12Page))
						configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(SDI12Page) + 1, flowPage);
					else if (configurationTabControl.TabPages.Contains(RTDPage))
						configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(RTDPage) + 1, flowPage);
					else
						configurationTabControl.TabPages.Insert(configurationTabControl.TabPages.IndexOf(IOPage) + 1, flowPage);
				}

				// The pressure page is removed for every non-pressure variant.
				configurationTabControl.TabPages.Remove(PressurePage);
			}
		}

		/// <summary>
		/// Resets the controls for offline editing. It rebinds unit lists from the first three DIN
		/// and AIN entries of ranger.Sensor, shows the third flow panels, fills status panels with
		/// "--" and clears each tab. It is called after showOfflineTabs both on entering offline
		/// mode and on each variant change.
		/// </summary>
		private void applyOfflineUI()
		{
			// Only the Standard variant offers daughtercard selection.
			selectDaughtercardToolStripMenuItem.Visible = (offlineVariant == Ranger.Variant.Standard);

			// Each rebinding sits between BeginUpdate and EndUpdate, so the list is not redrawn
			// while its items are replaced.
			cbDIN1KfactorUnits.BeginUpdate();
				cbDIN1KfactorUnits.DataSource = ranger.Sensor.DIN[0].AllKfactorUnits;
		cbDIN1KfactorUnits.EndUpdate();
			cbDIN1VolumeUnits.BeginUpdate();
				// DropDown style lets the user type a unit that is not in the bound list.
				cbDIN1VolumeUnits.DropDownStyle = ComboBoxStyle.DropDown;
				cbDIN1VolumeUnits.DataSource = ranger.Sensor.DIN[0].AllVolumeUnitsCustom;
		cbDIN1VolumeUnits.EndUpdate();

			cbDIN2KfactorUnits.BeginUpdate();
				cbDIN2KfactorUnits.DataSource = ranger.Sensor.DIN[1].AllKfactorUnits;
		cbDIN2KfactorUnits.EndUpdate();
			cbDIN2VolumeUnits.BeginUpdate();
				cbDIN2VolumeUnits.DropDownStyle = ComboBoxStyle.DropDown;
				cbDIN2VolumeUnits.DataSource = ranger.Sensor.DIN[1].AllVolumeUnitsCustom;
		cbDIN2VolumeUnits.EndUpdate();

			DIN3FlowPanel.Visible = true;

			cbDIN3KfactorUnits.BeginUpdate();
				cbDIN3KfactorUnits.DataSource = ranger.Sensor.DIN[2].AllKfactorUnits;
		cbDIN3KfactorUnits.EndUpdate();
			cbDIN3VolumeUnits.BeginUpdate();
				cbDIN3VolumeUnits.DropDownStyle = ComboBoxStyle.DropDown;
				cbDIN3VolumeUnits.DataSource = ranger.Sensor.DIN[2].AllVolumeUnitsCustom;
		cbDIN3VolumeUnits.EndUpdate();

			cbAIN1VolumeUnits.BeginUpdate();
				cbAIN1VolumeUnits.DataSource = ranger.Sensor.AIN[0].AllVolumeUnits;
		cbAIN1VolumeUnits.EndUpdate();
			cbAIN1FlowRateUnits.BeginUpdate();
				cbAIN1FlowRateUnits.DropDownStyle = ComboBoxStyle.DropDown;
				cbAIN1FlowRateUnits.DataSource = ranger.Sensor.AIN[0].AllFlowrateUnits;
		cbAIN1FlowRateUnits.EndUpdate();
			cbAIN1TimebaseUnits.BeginUpdate();
				cbAIN1TimebaseUnits.DataSource = ranger.Sensor.AIN[0].AllTimebaseUnits;
		cbAIN1TimebaseUnits.EndUpdate();

			AIN2FlowPanel.Visible = true;

			cbAIN2VolumeUnits.BeginUpdate();
				cbAIN2VolumeUnits.DataSource = ranger.Sensor.AIN[1].AllVolumeUnits;
		cbAIN2VolumeUnits.EndUpdate();
			cbAIN2FlowRateUnits.BeginUpdate();
				cbAIN2FlowRateUnits.DropDownStyle = ComboBoxStyle.DropDown;
				cbAIN2FlowRateUnits.DataSource = ranger.Sensor.AIN[1].AllFlowrateUnits;
		cbAIN2FlowRateUnits.EndUpdate();
			cbAIN2TimebaseUnits.BeginUpdate();
				cbAIN2TimebaseUnits.DataSource = ranger.Sensor.AIN[1].AllTimebaseUnits;
		cbAIN2TimebaseUnits.EndUpdate();

			AIN3FlowPanel.Visible = true;

			cbAIN3VolumeUnits.BeginUpdate();
				cbAIN3VolumeUnits.DataSource = ranger.Sensor.AIN[2].AllVolumeUnits;
		cbAIN3VolumeUnits.EndUpdate();
			cbAIN3FlowRateUnits.BeginUpdate();
				cbAIN3FlowRateUnits.DropDownStyle = ComboBoxStyle.DropDown;
				cbAIN3FlowRateUnits.DataSource = ranger.Sensor.AIN[2].AllFlowrateUnits;
		cbAIN3FlowRateUnits.EndUpdate();
			cbAIN3TimebaseUnits.BeginUpdate();
				cbAIN3TimebaseUnits.DataSource = ranger.Sensor.AIN[2].AllTimebaseUnits;
		cbAIN3TimebaseUnits.EndUpdate();

			FlowPanel.AutoScroll = true;

			cbAIN1AnalogMode.BeginUpdate();
				// Each analog mode box gets its own array. Text is then set empty, and
				// ApplyIOSettingsOffline can fill it later from the AIN1AnalogMode node.
				cbAIN1AnalogMode.DataSource = new string[] { "1-5 Volts", "0-5 Volts", "0-10 Volts", "0-15 Volts", "0.5-2.5 Volts", "4-20 milliamps" };
				cbAIN1AnalogMode.Text = string.Empty;
		cbAIN1AnalogMode.EndUpdate();
			cbAIN2AnalogMode.BeginUpdate();
				cbAIN2AnalogMode.DataSource = new string[] { "1-5 Volts", "0-5 Volts", "0-10 Volts", "0-15 Volts", "0.5-2.5 Volts", "4-20 milliamps" };
				cbAIN2AnalogMode.Text = string.Empty;
		cbAIN2AnalogMode.EndUpdate();
			cbAIN3AnalogMode.BeginUpdate();
				cbAIN3AnalogMode.DataSource = new string[] { "1-5 Volts", "0-5 Volts", "0-10 Volts", "0-15 Volts", "0.5-2.5 Volts", "4-20 milliamps" };
				cbAIN3AnalogMode.Text = string.Empty;
		cbAIN3AnalogMode.EndUpdate();
			// "--" is the placeholder in every status panel, since no device is read offline.
			ClearReportedMetrics("--");
			ClearSystemStatus("--");
			ClearModemStatus("--");
			ClearMQTTStatus("--");
			ClearPowerConsumption("--");
			FillSensorPower();
			ClearRangerTab();
			ClearModemTab();
			ClearMQTTTab();
			ClearSparkPlugTab();
			ClearGPSTab();
			ClearIOTab();
			ClearHARTTab();
			ClearA2Tab();
			ClearModbusTab();
			ClearFlowTab();
			ClearPressureTab();
			ClearSDI12Tab();
			relayControl.ClearRelayControlForm();
			// Pressure gets no relay control, and its sensor on-time fields are cleared and locked.
			// Every other variant defaults the trigger sensor to always on.
			relayControlMenuItem.Visible = (offlineVariant != Ranger.Variant.Pressure);
			// Trigger lists are refilled with their offline contents after the relay form is
			// cleared.
			relayControl.FillRelayTriggersListOffline();
			reportTriggers.ClearReportTriggersForm();
			reportTriggers.tbTriggerSensorOnTime.Enabled = (offlineVariant != Ranger.Variant.Pressure);
			// Checking always-on and disabling the box leaves the pressure variant with the
			// always-on option off and locked.
			reportTriggers.cbTriggerSensorAlwaysOn.Checked = (offlineVariant != Ranger.Variant.Pressure);
			reportTriggers.cbTriggerSensorAlwaysOn.Enabled = (offlineVariant != Ranger.Variant.Pressure);
			reportTriggers.FillReportTriggersListOffline();
		}

		private void comList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// In offline mode the list holds name/variant pairs; online this handler does nothing.
			if (offlineMode)
			{
				offlineVariant = ((KeyValuePair<String, Ranger.Variant>)comList.SelectedItem).Value;
				showOfflineTabs();
				applyOfflineUI();
			}
		}

		public bool getOfflineMode()
		{
			// Accessors for the offline state used elsewhere in the program; the daughtercard
			// selection is reset to empty each time offline mode starts.
			return offlineMode;
		}

		public Ranger.Variant getOfflineVariant()
		{
			return offlineVariant;
		}

		public string getOfflineDaughtercardSelection()
		{
			return offlineDaughtercardSelection;
		}

		public void setOfflineDaughtercardSelection(string daughtercard_string)
		{
			offlineDaughtercardSelection = daughtercard_string;
		}

		/// <summary>
		/// A node counts only when its key exists, it is checked, and its text holds a tab. The
		/// value is the text after the first tab, with " (Default)" removed and trimmed. Example:
		/// "Report Interval\t60 (Default)" gives "60". Replace is case-sensitive, so "(default)" in
		/// lower case stays, which is why the switches below list such spellings.
		/// </summary>
		private bool GetSelectedTreeNodeSetting(TreeNodeCollection nodes, string key, out string value)
		{
			if (nodes.ContainsKey(key) && nodes[key].Checked && nodes[key].Text.Contains('\t'))
			{
				value = nodes[key].Text.Substring(nodes[key].Text.IndexOf('\t') + 1);
				value = value.Replace(" (Default)", "").Trim();
				return true;
			}
			else
			{
				// A skipped node yields an empty string and false; callers then leave the control
				// unchanged.
				value = String.Empty;
				return false;
			}
		}

		/// <summary>
		/// Every setting is copied only when its node is checked, so unchecked settings keep
		/// whatever the form already shows.
		/// </summary>
		public void ApplyMainSettingsOffline(TreeNodeCollection nodes)
		{
			string sval;

			if (GetSelectedTreeNodeSetting(nodes, "NodeName", out sval))
				tbNodeName.Text = sval;
			if (GetSelectedTreeNodeSetting(nodes, "ReportInterval", out sval))
				tbReportInterval.Text = sval;
			if (GetSelectedTreeNodeSetting(nodes, "SampleInterval", out sval))
				cbSampleInterval.Text = sval;
			if (GetSelectedTreeNodeSetting(nodes, "NTPServer", out sval))
				tbNTPServer.Text = sval;
		}

		public void ApplyModemSettingsOffline(TreeNodeCollection nodes)
		{
			string sval;

			if (GetSelectedTreeNodeSetting(nodes, "APN", out sval))
				tbModemAPN.Text = sval;
			if (GetSelectedTreeNodeSetting(nodes, "RadioMode", out sval))
				cbModemRadioMode.Text = sval;
			if (GetSelectedTreeNodeSetting(nodes, "LTEMNBIoTMode", out sval))
				cbModemPowerSavingMode.Text = sval;
			if (GetSelectedTreeNodeSetting(nodes, "FallbackDNSServer", out sval))
				tbFallbackDNS.Text = sval;

		}

		public void ApplyMQTTSettingsOffline(TreeNodeCollection nodes)
		{
			string sval;

			if (GetSelectedTreeNodeSetting(nodes, "CloudService", out sval))
			{
				// Matched by substring, so any value containing the skin's cloud name followed by
				// " Cloud" selects that service. Only the Custom branch copies broker, credential
				// and TLS settings.
				if (sval.Contains(Skin.cloud_name + " Cloud"))
				{
					rbFenleTecCloud.Checked = true;
					// The radio handler is called directly after each programmatic selection.
					rbCloud_CheckedChanged(this, new EventArgs());
				}
				else if (sval.Contains("Custom"))
				{
					rbCustomCloud.Checked = true;
					rbCloud_CheckedChanged(this, new EventArgs());
					string hval;
					if (GetSelectedTreeNodeSetting(nodes, "BrokerHostname", out hval))
						tbBrokerHostname1.Text = hval;
					string pval;
					if (GetSelectedTreeNodeSetting(nodes, "BrokerPort", out pval))
						tbBrokerPort1.Text = pval;

					if (GetSelectedTreeNodeSetting(nodes, "BrokerHostname2", out hval))
						tbBrokerHostname2.Text = hval;
					if (GetSelectedTreeNodeSetting(nodes, "BrokerPort2", out pval))
						tbBrokerPort2.Text = pval;

					if (GetSelectedTreeNodeSetting(nodes, "BrokerHostname3", out hval))
						tbBrokerHostname3.Text = hval;
					if (GetSelectedTreeNodeSetting(nodes, "BrokerPort3", out pval))
						tbBrokerPort3.Text = pval;

					string uval;
					if (GetSelectedTreeNodeSetting(nodes, "Username", out uval))
						tbUsername.Text = uval;
					string pass;
					if (GetSelectedTreeNodeSetting(nodes, "Password", out pass))
						tbPassword.Text = pass;
					string id;
					if (GetSelectedTreeNodeSetting(nodes, "ClientID", out id)) 
						tbClientID.Text = id;

					string kval;
					if (GetSelectedTreeNodeSetting(nodes, "Keepalive", out kval))
						tbKeepalive.Text = kval;

					string tlvl;
					if (GetSelectedTreeNodeSetting(nodes, "TLSLevel", out tlvl))
					{
						// Several spellings map to the same index; any other text sets -1, which
						// clears the selection rather than keeping the old one.
						switch (tlvl)
						{
							case "Disabled": cbTLSLevel.SelectedIndex = 0; break;
							case "Enabled": case "No Validation": cbTLSLevel.SelectedIndex = 1; break;
							case "Enabled, Verify CA": case "CA Validation": cbTLSLevel.SelectedIndex = 2; break;

							case "Enabled, Verify CA and Hostname": case "Full Validation": case "Full Validation (default)":
								cbTLSLevel.SelectedIndex = 3; break;
							default: cbTLSLevel.SelectedIndex = -1; break;
						}
					}
					string tlsc;
					if (GetSelectedTreeNodeSetting(nodes, "TLSCertificate", out tlsc))
					{
						switch (tlsc)
						{
							case "No Certificate": cbTLSCertificate.SelectedIndex = 0; break;
							// Both the plain and the "(default)" spelling select the factory
							// certificate.
							case "Factory Certificate": case "Factory Certificate (default)": cbTLSCertificate.SelectedIndex = 1; break;
							case "User Certificate": cbTLSCertificate.SelectedIndex = 2; break;

							default: cbTLSCertificate.SelectedIndex = -1; break;
						}
					}
				}
			}			
		}

		public void ApplySparkplugSettingsOffline(TreeNodeCollection nodes)
		{
			// Reads the custom-cloud radio, so ApplyMQTTSettingsOffline must run first for a
			// custom-cloud tree to reach these fields.
			if (rbCustomCloud.Checked)
			{
				string gid;
				if (GetSelectedTreeNodeSetting(nodes, "GroupID", out gid))
					tbGroupID.Text = gid;

				string nodeid;
				if (GetSelectedTreeNodeSetting(nodes, "EdgeNodeID", out nodeid))
					tbEdgeNodeID.Text = nodeid;

				string reqserver;
				if (GetSelectedTreeNodeSetting(nodes, "RequireServerState", out reqserver))
					RequireServerState.CheckState = reqserver == "Enabled" ? CheckState.Checked : CheckState.Unchecked;

				string primary;
				if (GetSelectedTreeNodeSetting(nodes, "PrimaryHostIDList", out primary))
					tbPrimaryHostIDList.Text = primary;
			}
		}

		public void ApplyGPSSettingsOffline(TreeNodeCollection nodes)
		{
			string upinterval;
			if (GetSelectedTreeNodeSetting(nodes, "UpdateInterval", out upinterval))
			{
				// Example: "3 hours" selects index 2, and an unlisted interval such as "2 hours"
				// clears the selection.
				switch (upinterval)
				{
					case "Disabled": case "Disabled (default)": cbGPSAutomaticUpdateInterval.SelectedIndex = 0; break;
					case "1 hour": cbGPSAutomaticUpdateInterval.SelectedIndex = 1; break;
					case "3 hours": cbGPSAutomaticUpdateInterval.SelectedIndex = 2; break;
					case "6 hours": cbGPSAutomaticUpdateInterval.SelectedIndex = 3; break;
					case "12 hours": cbGPSAutomaticUpdateInterval.SelectedIndex = 4; break;
					default: cbGPSAutomaticUpdateInterval.SelectedIndex = -1; break;
				}
			}
		}

		public void ApplyPressureSettingsOffline(TreeNodeCollection nodes)
		{
			string var;
			if (GetSelectedTreeNodeSetting(nodes, "PressureScaleUnits", out var))
			{
				cbPressureUnits.Text = var;
			}
			// Tested after the units are applied, so the custom scale fields are copied when the
			// tree selects Custom, or when Custom is still shown because the units node was
			// unchecked.
			if (cbPressureUnits.Text == "Custom")
			{
				string sval;
				if (GetSelectedTreeNodeSetting(nodes, "ScaleLowValue", out sval))
					tbPressureScaleLow.Text = sval;
				if (GetSelectedTreeNodeSetting(nodes, "ScaleHighValue", out sval))
					tbPressureScaleHigh.Text = sval;
				if (GetSelectedTreeNodeSetting(nodes, "ScaleUnits", out sval))
					tbPressureScaleUnits.Text = sval;
			}
			if (GetSelectedTreeNodeSetting(nodes, "ScaleAdjustment", out var))
				tbPressureScaleAdjustment.Text = var;
			if (GetSelectedTreeNodeSetting(nodes, "SpecificGravity", out var))
				tbPressureSpecificGravity.Text = var;
			if (GetSelectedTreeNodeSetting(nodes, "PressureSampleInterval", out var))
				cbPressureSampleInterval.Text = var;
			if (GetSelectedTreeNodeSetting(nodes, "LowAlarmEnable", out var))
				cbPressureLowAlarmEnabled.CheckState = var == "Enabled" ? CheckState.Checked : CheckState.Unchecked;
			if (GetSelectedTreeNodeSetting(nodes, "LowAlarmThreshold", out var))
				tbPressureLowAlarmThreshold.Text = var;
			if (GetSelectedTreeNodeSetting(nodes, "HighAlarmEnable", out var))
				cbPressureHighAlarmEnabled.CheckState = var == "Enabled" ? CheckState.Checked : CheckState.Unchecked;
			if (GetSelectedTreeNodeSetting(nodes, "HighAlarmThreshold", out var))
				tbPressureHighAlarmThreshold.Text = var;
		}

		public void ApplyIOSettingsOffline(TreeNodeCollection nodes)
		{
			string volt;
			if (GetSelectedTreeNodeSetting(nodes, "AnalogSensorVoltage", out volt))
			{
				switch (volt)
				{
					// The bare number and the labelled form both map to the same index.
					case "13": case "13 VDC (default)": cbSensorVoltage.SelectedIndex = 0; break;
					case "18": case "18 VDC": cbSensorVoltage.SelectedIndex = 1; break;
					default: cbSensorVoltage.SelectedIndex = -1; break;
				}
			}

				string ontime;
				if (GetSelectedTreeNodeSetting(nodes, "AnalogSensorOnTime", out ontime))
				{
					// "Always On" checks the box. Any other text is treated as an on-time, e.g.
					// "30" unchecks the box and, after the handler runs, goes into tbSensorOnTime.
					cbSensorAlwaysOn.CheckState = ontime == "Always On" ? CheckState.Checked : CheckState.Unchecked;
					cbSensorAlwaysOn_CheckedChanged(this, new EventArgs());
					if (!cbSensorAlwaysOn.Checked)
						tbSensorOnTime.Text = ontime;
				}



				string amode;
				if (GetSelectedTreeNodeSetting(nodes, "AIN1AnalogMode", out amode))
					cbAIN1AnalogMode.Text = amode;
				string sval;
				if (GetSelectedTreeNodeSetting(nodes, "AIN1ScaleUnits", out sval))
					tbAIN1ScaleUnits.Text = sval;
				if (GetSelectedTreeNodeSetting(nodes, "AIN1ScaleLow", out sval))
					tbAIN1ScaleLow.Text = sval;
				if (GetSelectedTreeNodeSetting(nodes, "AIN1ScaleHigh", out sval))
					tbAIN1ScaleHigh.Text = sval;
				if (GetSelectedTreeNodeSetting(nodes, "AIN1LowAlarmThreshold", out sval))
					tbAIN1LowAlarmThreshold.Text = sval;
				if (GetSelectedTreeNodeSetting(nodes, "AIN1HighAlarmThreshold", out sval))
					tbAIN1HighAlarmThreshold.Text = sval;

				string din;
				// Only "Enabled" checks a report-on-change box; "Disabled" or any other text
				// unchecks it.
				if (GetSelectedTreeNodeSetting(nodes, "DIN1ReportOnChange", out din))
					cbDIN1ReportOnChange.CheckState = din == "Enabled" ? CheckState.Checked : CheckState.Unchecked;
				string dval;
				if (GetSelectedTreeNodeSetting(nodes, "DIN1DebounceDelay", out dval))
					tbDIN1DebounceDelay.Text = dval;
				if (GetSelectedTreeNodeSetting(nodes, "DIN2ReportOnChange", out din))
					cbDIN2ReportOnChange.CheckState = din == "Enabled" ? CheckState.Checked : CheckState.Unchecked;
				if (GetSelectedTreeNodeSetting(nodes, "DIN2DebounceDelay", out dval))
					tbDIN2DebounceDelay.Text = dval;

				string dout;
				// Copied as free text, with no mapping to an index as the switches above use.
				if (GetSelectedTreeNodeSetting(nodes, "DOUT1FailsafeTimer", out dout))
					cbDOUT1FailsafeTimer.Text = dout;
		}
	}
}
