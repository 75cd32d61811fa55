/*
 * Drives a form's GPS tab and IO configuration tab, moving values between the connected device
 * object and the on-screen controls. Fill methods copy device state into controls and then call
 * each control's change handler, which compares the control against the device value and colors it
 * yellow when an edit is pending. The GPS Refresh, Apply and Defaults buttons open a modal busy
 * dialog and run a background task that talks to the device and marshals every UI update back
 * through Invoke. Clear methods reset controls to placeholder text when no device data is
 * available.
 */
using SFCore;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using Waymex.Gps;
using System.Management;

namespace rucksack
{
	public partial class frmMain : Form
	{
		#region GPS Tab

		/// <summary>
		/// Parses the last GGA fix string and shows time, position in degrees-minutes-seconds,
		/// satellite count and altitude; any parse failure or missing string falls back to
		/// "Unknown" and hides the map link.
		/// </summary>
		void FillGPSTabNMEAData()
		{
			if (!offlineMode)
			{
				if (!String.IsNullOrEmpty(ranger.GNSS.LastFixNMEAString))
				{
					try
					{
						string nmeaString = ranger.GNSS.LastFixNMEAString;
						string[] nmeaParts = ranger.GNSS.LastFixNMEAString.Split(',');
						// A complete GGA sentence splits into 15 comma fields; with 14, an empty
						// field is added before the last comma so the parser gets the full field
						// count.
						if (nmeaParts.Length == 14) // One field short means the string lacks a comma and its checksum needs to be adjusted to be a valid NMEA checksum
						{
							// The last field is taken as "*hh"; stripping the asterisk leaves the
							// two hex digits of the checksum.
							byte c = Byte.Parse(nmeaParts[13].Replace("*", ""), System.Globalization.NumberStyles.HexNumber);

							// Add another comma at the insert location
							nmeaString = nmeaString.Insert(nmeaString.LastIndexOf(','), ",");
							
							// An NMEA checksum is the XOR of all characters between "$" and "*",
							// so adding one comma changes it by exactly XOR with ','.
							c = (byte)(c ^ ',');
							nmeaString = nmeaString.Replace(nmeaParts[13], "*" + c.ToString("X2"));
						}

						Waymex.Gps.Nmea.SentenceGga ggaSentence = new Waymex.Gps.Nmea.SentenceGga(nmeaString);

						tbGPSUTCTime.Text = ggaSentence.Utc.ToString("T", System.Globalization.DateTimeFormatInfo.InvariantInfo);

						// Decimal degrees to D°M'S": for 45.5125, minutes = 0.5125*60 = 30.75,
						// seconds = 0.75*60 = 45.0, giving 45°30'45.0"N; the sign picks the
						// hemisphere letter.
						double latitudeDegrees = Math.Abs(ggaSentence.Latitude);
						double latitudeMinutes = (latitudeDegrees - Math.Truncate(latitudeDegrees)) * 60.0;
						double latitudeSeconds = (latitudeMinutes - Math.Truncate(latitudeMinutes)) * 60.0;
						string latitudeDir = (ggaSentence.Latitude > 0.0) ? "N" : "S";
						tbGPSLatitude.Text = String.Format("{0}°{1}'{2}\"{3}", (int)latitudeDegrees, (int)latitudeMinutes, latitudeSeconds.ToString("0.0"), latitudeDir);

						double longitudeDegrees = Math.Abs(ggaSentence.Longitude);
						double longitudeMinutes = (longitudeDegrees - Math.Truncate(longitudeDegrees)) * 60.0;
						double longitudeSeconds = (longitudeMinutes - Math.Truncate(longitudeMinutes)) * 60.0;
						string longitudeDir = (ggaSentence.Longitude > 0.0) ? "E" : "W";
						tbGPSLongitude.Text = String.Format("{0}°{1}'{2}\"{3}", (int)longitudeDegrees, (int)longitudeMinutes, longitudeSeconds.ToString("0.0"), longitudeDir);

						tbGPSNumberofSatellites.Text = ggaSentence.SatellitesInView.ToString();
						tbGPSAltitude.Text = ggaSentence.AntennaAltitude.ToString() + " m";
						// Shown only after a full successful parse, so the map link never appears
						// next to placeholder text.
						showOnMap.Visible = !offlineMode;
					}
					catch
					{
						tbGPSUTCTime.Text = "Unknown";
						tbGPSLatitude.Text = "Unknown";
						tbGPSLongitude.Text = "Unknown";
						tbGPSNumberofSatellites.Text = "Unknown";
						tbGPSAltitude.Text = "Unknown";
						showOnMap.Visible = false;
					}
				}
				else
				{
					tbGPSUTCTime.Text = "Unknown";
					tbGPSLatitude.Text = "Unknown";
					tbGPSLongitude.Text = "Unknown";
					tbGPSNumberofSatellites.Text = "Unknown";
					tbGPSAltitude.Text = "Unknown";
					showOnMap.Visible = false;
				}
			}
		}

		/// <summary>
		/// Ctrl+A selects all text; Ctrl+C copies only when something is selected and then marks
		/// the key handled so the default copy does not also run.
		/// </summary>
		private void tbLastGPSFixNMEAData_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TextBox tb = sender as TextBox;
			if (e.Modifiers == Keys.Control)
			{
				switch (e.KeyCode)
				{
					case Keys.A:
						if (tb != null)
						{
							tb.Select(0, tb.Text.Length);
						}
						break;
					case Keys.C:
						if (tb != null && tb.SelectedText.Length > 0)
						{
							Clipboard.SetText(tb.SelectedText);
							e.Handled = true;
							e.SuppressKeyPress = true;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Builds the map query from the displayed D°M'S text, so it runs only when both fields
		/// hold parsed values rather than the "Unknown" or "Updating" placeholders.
		/// </summary>
		private void showOnMap_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (!String.IsNullOrEmpty(ranger.GNSS.LastFixNMEAString) && tbGPSLatitude.Text != "Unknown" && tbGPSLatitude.Text != "Updating" && tbGPSLongitude.Text != "Unknown" && tbGPSLongitude.Text != "Updating")
			{
				Process.Start("http://maps.google.com/?q=" + tbGPSLatitude.Text + "," + tbGPSLongitude.Text);
			}
		}

		/// <summary>
		/// Resets status fields to "--" and leaves the interval box with no selection and no
		/// pending-change color.
		/// </summary>
		void ClearGPSTab()
		{
			ClearGPSTabStatus("--");

			cbGPSAutomaticUpdateInterval.SelectedIndex = -1;
			cbGPSAutomaticUpdateInterval.BackColor = Color.White;
		}

		/// <summary>
		/// Maps the device interval in seconds onto a combo entry, e.g. 10800 = 3*60*60 shows "3
		/// hours"; any other value leaves no selection.
		/// </summary>
		void FillGPSTabSettings()
		{
			if (!offlineMode)
			{
				switch (ranger.GNSS.Interval)
				{
					case 0: cbGPSAutomaticUpdateInterval.Text = "Disabled (default)"; break;
					case 60 * 60: cbGPSAutomaticUpdateInterval.Text = "1 hour"; break;
					case 3 * 60 * 60: cbGPSAutomaticUpdateInterval.Text = "3 hours"; break;
					case 6 * 60 * 60: cbGPSAutomaticUpdateInterval.Text = "6 hours"; break;
					case 12 * 60 * 60: cbGPSAutomaticUpdateInterval.Text = "12 hours"; break;
					default: cbGPSAutomaticUpdateInterval.SelectedIndex = -1; break;
				}
				// Runs the change handler by hand so the highlight, Apply button and power
				// estimate match the newly loaded value.
				cbGPSAutomaticUpdateInterval_Changed(this, new EventArgs());
			}
		}

		/// <summary>
		/// Converts the combo text back to seconds and compares it with the device value; unknown
		/// or empty text keeps the device value, so it never counts as a change.
		/// </summary>
		void cbGPSAutomaticUpdateInterval_Changed(object sender, EventArgs e)
		{
			uint tempValue = ranger.GNSS.Interval;
			switch (cbGPSAutomaticUpdateInterval.Text)
			{
				case "Disabled (default)": tempValue = 0; break;
				case "1 hour": tempValue = 60 * 60; break;
				case "3 hours": tempValue = 3 * 60 * 60; break;
				case "6 hours": tempValue = 6 * 60 * 60; break;
				case "12 hours": tempValue = 12 * 60 * 60; break;
			}
			if (!offlineMode && tempValue != ranger.GNSS.Interval)
			{
				// Yellow is the pending-change flag that both btnApplyGPS_refresh and the apply
				// task test for.
				cbGPSAutomaticUpdateInterval.BackColor = Color.Yellow;
			}
			else
			{
				cbGPSAutomaticUpdateInterval.BackColor = Color.White;
			}
			btnApplyGPS_refresh();
			FillPowerConsumption();
		}

		/// <summary>
		/// Apply is available only while connected and while the interval box differs from the
		/// device.
		/// </summary>
		void btnApplyGPS_refresh()
		{
			btnApplyGPS.Enabled =
				ranger.IsConnected &&
				(cbGPSAutomaticUpdateInterval.BackColor == Color.Yellow);
		}

		/// <summary>
		/// The busy dialog must exist before the task starts because the task reports into it;
		/// ShowDialog then runs a modal message loop so the task's Invoke calls can execute on the
		/// UI thread.
		/// </summary>
		void btnRefreshGPS_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				busyWait = new frmBusyWait(ranger);
				ApplyRefreshGPSTask(false, false);
				busyWait.ShowDialog(this);
			}
		}

		/// <summary>
		/// Asks for confirmation with No as the default button before restoring the interval to its
		/// factory value.
		/// </summary>
		void btnSetGPSToDefaults_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				frmDialog dialog = new frmDialog(
					"Are you sure you want to set factory defaults?" +
						"\n\n" +
						"The following setting will be restored to its factory default value:" +
						"\n\n" +
						"  -Automatic Update Interval",
					"Set Factory Defaults?",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == dialog.ShowDialog(this))
				{
					busyWait = new frmBusyWait(ranger);
					ApplyRefreshGPSTask(true, true);
					busyWait.ShowDialog(this);
				}
			}
		}

		void btnApplyGPS_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				busyWait = new frmBusyWait(ranger);
				ApplyRefreshGPSTask(true, false);
				busyWait.ShowDialog(this);
			}
		}

		/// <summary>
		/// Background worker for Refresh (apply false), Apply (apply true) and Defaults (both
		/// true); every control access except the yellow check goes through Invoke, and
		/// busyWait.Done decides per pass whether to stop or try again.
		/// </summary>
		public Task<CommandStatus> ApplyRefreshGPSTask(bool apply, bool setDefaults)
		{
			return Task<CommandStatus>.Factory.StartNew(() =>
			{
				CommandStatus status = CommandStatus.Succeeded;

				// To make the cancel functionality work, put the whole task in a do-while loop that either gets executed once and breaks
				// out when successful, or gets executed multiple times and breaks out when canceled
				do
				{
					this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
					this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
					// Wakes the device before each pass, including retries, so every attempt
					// starts from a ready console.
					ranger.WakeAndResetConsole();

					// Apply
					if (apply)
					{
						if (setDefaults)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Automatic Update Interval to Factory Default");
							status = ranger.GNSS.SetIntervalFactoryDefault();
							// In a do-while, continue jumps straight to the loop condition, so a
							// failed write skips the refresh and hands the failed status to
							// busyWait.Done.
							if (status != CommandStatus.Succeeded) continue;
						}
						else
						{
							if (cbGPSAutomaticUpdateInterval.BackColor == Color.Yellow)
							{
								this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Automatic Update Interval");
								// Combo text is read on the UI thread through Invoke and passed to
								// the device as the new interval.
								string setGPSInterval = (string)this.Invoke(new ComboBoxDelegate(getComboBoxText), cbGPSAutomaticUpdateInterval);
								status = ranger.GNSS.SetInterval(setGPSInterval);
								if (status != CommandStatus.Succeeded) continue;
							}
						}
					}

					// The refresh should be done even if there wasn't something to apply
					this.Invoke(new StringDelegate(ClearGPSTabStatus), "Updating");
					this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading GPS Status");
					// A failed read leaves the fields showing "Updating" and passes its status to
					// busyWait.Done.
					status = ranger.GNSS.Refresh();
					if (status == CommandStatus.Succeeded)
					{
						this.Invoke(new VoidDelegate(FillGPSTabStatus));
						try
						{
							this.Invoke(new VoidDelegate(FillGPSTabNMEAData));
						}
						catch
						{
							// A parse exception inside the NMEA fill is caught here so the pass
							// still reaches the settings fill.
							this.Invoke(new StringDelegate(ClearGPSNMEAData), "Unknown");
						}
						this.Invoke(new VoidDelegate(FillGPSTabSettings));
					}
				}
				while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));
				return status;
			});
		}

		/// <summary>
		/// Starts the fix request without waiting for its result and hides the button at once, so a
		/// second request cannot be sent from it.
		/// </summary>
		void btnForceGPSFix_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				ForceGPSTask();
				btnForceGPSFix.Visible = false;
			}
		}

		/// <summary>
		/// Wakes the device and sends the trigger command on a pool thread; the returned task's
		/// status is not checked by its caller here.
		/// </summary>
		Task<CommandStatus > ForceGPSTask()
		{
			return Task<CommandStatus>.Factory.StartNew(() =>
			{
				ranger.WakeAndResetConsole();
				return ranger.GNSS.Trigger();
			});
		}

		#endregion GPS Tab

		#region Config:IO Tab

		/// <summary>
		/// Shows "--" for the input counters and hides both output buttons until device data fills
		/// them again.
		/// </summary>
		public void ClearIOTabStatistics()
		{
			DIN1Count.Text = "--";
			DIN1Frequency.Text = "--";
			DIN2Count.Text = "--";
			DIN2Frequency.Text = "--";
			DOUT1State.Text = "--";
			btnDOUT1.Visible = false;
			btnDOUT1Pulse.Visible = false;
		}

		/// <summary>
		/// DIN index 0 and 1 feed the DIN1 and DIN2 rows; frequency is shown to one decimal, e.g.
		/// 12.34 becomes "12.3 Hz".
		/// </summary>
		public void FillIOTabStatistics()
		{
			if (!offlineMode)
			{
				DIN1Count.Text = ranger.Sensor.DIN[0].Count.ToString() + " cycles";
				DIN1Frequency.Text = ranger.Sensor.DIN[0].InstantaneousFrequency.ToString("0.0") + " Hz";
				DIN2Count.Text = ranger.Sensor.DIN[1].Count.ToString() + " cycles";
				DIN2Frequency.Text = ranger.Sensor.DIN[1].InstantaneousFrequency.ToString("0.0") + " Hz";
			}
		}

		/// <summary>
		/// Empties every IO setting, clears pending-change colors, and sets report-on-change boxes
		/// to Indeterminate as their no-value state.
		/// </summary>
		void ClearIOTab()
		{
			ClearIOTabStatistics();

			cbSensorVoltage.SelectedIndex = -1;
			cbSensorVoltage.BackColor = Color.White;

			tbSensorOnTime.Text = string.Empty;
			tbSensorOnTime.BackColor = Color.White;

			cbSensorAlwaysOn.Checked = false;
			cbSensorAlwaysOn.BackColor = Color.White;

			cbAIN1AnalogMode.SelectedIndex = -1;
			cbAIN1AnalogMode.BackColor = Color.White;

			tbAIN1ScaleUnits.Text = string.Empty;
			tbAIN1ScaleUnits.BackColor = Color.White;

			lblAIN1ScaleLowRawUnits.Text = string.Empty;
			tbAIN1ScaleLow.Text = string.Empty;
			tbAIN1ScaleLow.BackColor = Color.White;

			lblAIN1ScaleHighRawUnits.Text = string.Empty;
			tbAIN1ScaleHigh.Text = string.Empty;
			tbAIN1ScaleHigh.BackColor = Color.White;

			tbAIN1LowAlarmThreshold.Text = string.Empty;
			tbAIN1LowAlarmThreshold.BackColor = Color.White;

			tbAIN1HighAlarmThreshold.Text = string.Empty;
			tbAIN1HighAlarmThreshold.BackColor = Color.White;

			cbDIN1ReportOnChange.Checked = false;
			cbDIN1ReportOnChange.CheckState = CheckState.Indeterminate;
			cbDIN1ReportOnChange.BackColor = Color.White;

			tbDIN1DebounceDelay.Text = string.Empty;
			tbDIN1DebounceDelay.BackColor = Color.White;

			cbDIN2ReportOnChange.Checked = false;
			cbDIN2ReportOnChange.CheckState = CheckState.Indeterminate;
			cbDIN2ReportOnChange.BackColor = Color.White;

			tbDIN2DebounceDelay.Text = string.Empty;
			tbDIN2DebounceDelay.BackColor = Color.White;

			tbDOUT1Pulse.Text = String.Empty;
			tbDOUT1Pulse.BackColor = Color.White;

			cbDOUT1FailsafeTimer.SelectedIndex = -1;
			cbDOUT1FailsafeTimer.BackColor = Color.White;
		}

		/// <summary>
		/// Loads every IO setting from the device; each control is set and then its change handler
		/// is called so its color reflects the new device value.
		/// </summary>
		void FillIOTabSettings()
		{
			// Do IO
			if (!offlineMode)
			{
				// Sensor Power
				cbSensorVoltage.SelectedIndexChanged -= cbSensorVoltage_Changed;
				// The handler is detached while the list is replaced, since assigning DataSource
				// can raise SelectedIndexChanged; it is called once by hand after reattaching.
				cbSensorVoltage.BeginUpdate();
				// 3 V hardware offers only the 3.3 VDC choice; otherwise an unrecognized device
				// voltage leaves no selection.
				if (ranger.HWConfigIs3V)
				{
					cbSensorVoltage.DataSource = new String[] { "3.3 VDC" };
					cbSensorVoltage.Text = "3.3 VDC";
				}
				else
				{
					cbSensorVoltage.DataSource = new String[] { "13 VDC (default)", "18 VDC" };
					switch (ranger.Sensor.SensorVoltage)
					{
						case 13:
							cbSensorVoltage.Text = "13 VDC (default)";
							break;
						case 18:
							cbSensorVoltage.Text = "18 VDC";
							break;
						default:
							cbSensorVoltage.SelectedIndex = -1;
							break;
					}
				}
				cbSensorVoltage.EndUpdate();
				cbSensorVoltage.SelectedIndexChanged += cbSensorVoltage_Changed;
				cbSensorVoltage_Changed(this, new EventArgs());
				// Sensor Always On
				if (ranger.Sensor.SensorAlwaysOn && !ranger.HWConfigIs3V)
				{
					tbSensorOnTime.Enabled = false;
					tbSensorOnTime.Text = "";
					tbSensorOnTime_TextChanged(this, new EventArgs());
					cbSensorAlwaysOn.Checked = true;
					cbSensorAlwaysOn_CheckedChanged(this, new EventArgs());
				}
				else // Sensor On Time
				{
					tbSensorOnTime.Enabled = !ranger.HWConfigIs3V;
					// On-time is stored in milliseconds and shown in seconds, e.g. 2500 ms becomes
					// "2.5" and 3000 ms becomes "3".
					tbSensorOnTime.Text = ((decimal)ranger.Sensor.SensorOnTime_ms / 1000).ToString("0.###");
					tbSensorOnTime_TextChanged(this, new EventArgs());
					cbSensorAlwaysOn.Checked = false;
					cbSensorAlwaysOn_CheckedChanged(this, new EventArgs());
				}

				// AIN1
				cbAIN1AnalogMode.SelectedIndexChanged -= cbAIN1AnalogMode_Changed;
				cbAIN1AnalogMode.BeginUpdate();
				// Current mode has only one range, so the box is locked to it; voltage mode lists
				// five or two ranges depending on device support.
				if (ranger.Sensor.AIN[0].Mode == Sensor.AIN_MODE.CURRENT_MODE)
				{
					cbAIN1AnalogMode.Enabled = false;
					cbAIN1AnalogMode.DataSource = new String[] { "4-20 milliamps" };
				}
				else
				{
					cbAIN1AnalogMode.Enabled = ranger.Sensor.SupportsAINRange;
					if (ranger.Sensor.SupportsAllAINVoltageRanges)
					{
						cbAIN1AnalogMode.DataSource = new string[] { "1-5 Volts", "0-5 Volts", "0-10 Volts", "0-15 Volts", "0.5-2.5 Volts" };
					}
					else
					{
						cbAIN1AnalogMode.DataSource = new string[] { "1-5 Volts", "0-15 Volts" };
					}
				}
				cbAIN1AnalogMode.Text = ranger.Sensor.AIN[0].ModeString;
				cbAIN1AnalogMode.EndUpdate();
				cbAIN1AnalogMode.SelectedIndexChanged += cbAIN1AnalogMode_Changed;
				cbAIN1AnalogMode_Changed(this, new EventArgs());

				// With flow enabled the units are volume per time and read-only; otherwise they
				// are the scaled or raw units the device reports.
				if (ranger.EdgeNode.AIN1FlowEnabled)
				{
					if (ranger.Sensor.SupportsNewAINFlowUnits)
					{
						tbAIN1ScaleUnits.Text = ranger.Sensor.AIN[0].FlowRateVolumeUnitsString + "/" + Sensor.TimebaseUnitsToString(ranger.Sensor.AIN[0].TimebaseUnits);
					}
					else
					{
						tbAIN1ScaleUnits.Text = Sensor.VolumeUnitsToString(Sensor.VOLUME_UNITS.Liters, Sensor.VOLUME_UNITS.Liters, ranger.SupportsUTF8Characters, true) + "/" + Sensor.TimebaseUnitsToString(Sensor.TIMEBASE_UNITS.Minute);
					}
				}
				else
				{
					tbAIN1ScaleUnits.Text = ranger.Sensor.AIN[0].ScalingEnabled ? ranger.Sensor.AIN[0].ScaleUnits : ranger.Sensor.AIN[0].ScaleUnitsRaw;
				}
				tbAIN1ScaleUnits.ReadOnly = ranger.EdgeNode.AIN1FlowEnabled;
				tbAIN1ScaleUnits_TextChanged(this, new EventArgs());
				// Labels show the raw endpoint, e.g. "4 mA =", and the boxes beside them hold the
				// value mapped to it: scaled values when scaling or flow is on, raw values
				// otherwise.
				lblAIN1ScaleLowRawUnits.Text = ranger.Sensor.AIN[0].RawLow.ToString() + " " + ranger.Sensor.AIN[0].ScaleUnitsRaw + " =";
				tbAIN1ScaleLow.Text = ranger.Sensor.AIN[0].ScalingEnabled || ranger.EdgeNode.AIN1FlowEnabled ? ranger.Sensor.AIN[0].ScaleLow.ToString("0.###") : ranger.Sensor.AIN[0].RawLow.ToString();
				tbAIN1ScaleLow_TextChanged(this, new EventArgs());
				lblAIN1ScaleHighRawUnits.Text = ranger.Sensor.AIN[0].RawHigh.ToString() + " " + ranger.Sensor.AIN[0].ScaleUnitsRaw + " =";
				tbAIN1ScaleHigh.Text = ranger.Sensor.AIN[0].ScalingEnabled || ranger.EdgeNode.AIN1FlowEnabled ? ranger.Sensor.AIN[0].ScaleHigh.ToString("0.###") : ranger.Sensor.AIN[0].RawHigh.ToString();
				tbAIN1ScaleHigh_TextChanged(this, new EventArgs());
				tbAIN1LowAlarmThreshold.Text = ranger.Sensor.AIN[0].AlarmLowThreshold.ToString("0.###");
				tbAIN1LowAlarmThreshold_TextChanged(this, new EventArgs());
				tbAIN1HighAlarmThreshold.Text = ranger.Sensor.AIN[0].AlarmHighThreshold.ToString("0.###");
				tbAIN1HighAlarmThreshold_TextChanged(this, new EventArgs());

				// DIN1
				if (!ranger.EdgeNode.DIN1FlowEnabled)
				{
					cbDIN1ReportOnChange.Checked = ranger.Sensor.DIN[0].ReportOnChange;
					cbDIN1ReportOnChange.CheckState = cbDIN1ReportOnChange.Checked ? CheckState.Checked : CheckState.Unchecked;
					cbDIN1ReportOnChange_CheckedChanged(this, new EventArgs());
					cbDIN1ReportOnChange.Enabled = true;
				}
				else
				{
					cbDIN1ReportOnChange.Checked = false;
					cbDIN1ReportOnChange.CheckState = CheckState.Unchecked;
					cbDIN1ReportOnChange.BackColor = Color.White;
					cbDIN1ReportOnChange.Enabled = false;
				}
				if (!ranger.EdgeNode.DIN1FlowEnabled ||
				     ranger.Sensor.SupportsDINFlowDebounce)
				{
					tbDIN1DebounceDelay.Text = ranger.Sensor.DIN[0].DebounceDelay_msec.ToString();
					tbDIN1DebounceDelay_TextChanged(this, new EventArgs());
					tbDIN1DebounceDelay.Enabled = true;
				}
				else
				{
					tbDIN1DebounceDelay.Text = "";
					tbDIN1DebounceDelay.BackColor = Color.White;
					tbDIN1DebounceDelay.Enabled = false;
				}

				// Count set and reset buttons are hidden while the input is used for flow.
				btnSetDIN1Count.Visible = !ranger.EdgeNode.DIN1FlowEnabled;
				btnResetDIN1Count.Visible = !ranger.EdgeNode.DIN1FlowEnabled;

				// DIN2
				if (!ranger.EdgeNode.DIN2FlowEnabled)
				{
					cbDIN2ReportOnChange.Checked = ranger.Sensor.DIN[1].ReportOnChange;
					cbDIN2ReportOnChange.CheckState = cbDIN2ReportOnChange.Checked ? CheckState.Checked : CheckState.Unchecked;
					cbDIN2ReportOnChange_CheckedChanged(this, new EventArgs());
					cbDIN2ReportOnChange.Enabled = true;
				}
				else
				{
					cbDIN2ReportOnChange.Checked = false;
					cbDIN2ReportOnChange.CheckState = CheckState.Unchecked;
					cbDIN2ReportOnChange.BackColor = Color.White;
					cbDIN2ReportOnChange.Enabled = false;
				}
				if (!ranger.EdgeNode.DIN2FlowEnabled ||
				     ranger.Sensor.SupportsDINFlowDebounce)
				{
					tbDIN2DebounceDelay.Text = ranger.Sensor.DIN[1].DebounceDelay_msec.ToString();
					tbDIN2DebounceDelay_TextChanged(this, new EventArgs());
					tbDIN2DebounceDelay.Enabled = true;
				}
				else
				{
					tbDIN2DebounceDelay.Text = "";
					tbDIN2DebounceDelay.BackColor = Color.White;
					tbDIN2DebounceDelay.Enabled = false;
				}

				btnSetDIN2Count.Visible = !ranger.EdgeNode.DIN2FlowEnabled;
				btnResetDIN2Count.Visible = !ranger.EdgeNode.DIN2FlowEnabled;

				FillIOTabStatistics();

				// DOUT1
				RefreshIOTabDOUT1();
				RefreshIOTabDOUT1Pulse();

				// A failsafe value missing from the list leaves no selection; without device
				// support the box is disabled and grayed with no pending color.
				if (ranger.Sensor.SupportsDOUTFailsafe)
				{
					if (cbDOUT1FailsafeTimer.Items.Contains(ranger.Sensor.DOUT[0].FailsafeTimerString))
					{
						cbDOUT1FailsafeTimer.Text = ranger.Sensor.DOUT[0].FailsafeTimerString;
					}
					else
					{
						cbDOUT1FailsafeTimer.SelectedIndex = -1;
					}
					cbDOUT1FailsafeTimer.Enabled = true;
					cbDOUT1FailsafeTimer.ForeColor = SystemColors.WindowText;
					cbDOUT1FailsafeTimer_Changed(this, new EventArgs());
				}
				else
				{
					cbDOUT1FailsafeTimer.SelectedIndex = -1;
					cbDOUT1FailsafeTimer.Enabled = false;
					cbDOUT1FailsafeTimer.BackColor = Color.White;
					cbDOUT1FailsafeTimer.ForeColor = SystemColors.GrayText;
				}
			}
		}

		/// <summary>
		/// Reloads only the AIN1 range list and raw labels, using the same detach-then-refire
		/// pattern as FillIOTabSettings, and also enables the range box in offline mode.
		/// </summary>
		void RefreshIOTabAIN1Mode()
		{
			cbAIN1AnalogMode.SelectedIndexChanged -= cbAIN1AnalogMode_Changed;
			cbAIN1AnalogMode.BeginUpdate();
			if (ranger.Sensor.AIN[0].Mode == Sensor.AIN_MODE.CURRENT_MODE)
			{
				cbAIN1AnalogMode.Enabled = false;
				cbAIN1AnalogMode.DataSource = new String[] { "4-20 milliamps" };
			}
			else
			{
				cbAIN1AnalogMode.Enabled = offlineMode || ranger.Sensor.SupportsAINRange;
				if (ranger.Sensor.SupportsAllAINVoltageRanges)
				{
					cbAIN1AnalogMode.DataSource = new string[] { "1-5 Volts", "0-5 Volts", "0-10 Volts", "0-15 Volts", "0.5-2.5 Volts" };
				}
				else
				{
					cbAIN1AnalogMode.DataSource = new string[] { "1-5 Volts", "0-15 Volts" };
				}
			}
			cbAIN1AnalogMode.Text = ranger.Sensor.AIN[0].ModeString;
			cbAIN1AnalogMode.EndUpdate();
			cbAIN1AnalogMode.SelectedIndexChanged += cbAIN1AnalogMode_Changed;
			cbAIN1AnalogMode_Changed(this, new EventArgs());

			lblAIN1ScaleLowRawUnits.Text = ranger.Sensor.AIN[0].RawLow.ToString() + " " + ranger.Sensor.AIN[0].ScaleUnitsRaw + " =";
			lblAIN1ScaleHighRawUnits.Text = ranger.Sensor.AIN[0].RawHigh.ToString() + " " + ranger.Sensor.AIN[0].ScaleUnitsRaw + " =";
			// Overwrites the scale boxes with raw values only when scaling and flow are off and
			// all three boxes are white, so edits not yet applied are kept.
			if (!ranger.Sensor.AIN[0].ScalingEnabled &&
				 !ranger.EdgeNode.AIN1FlowEnabled &&
				 tbAIN1ScaleUnits.BackColor == Color.White &&
				 tbAIN1ScaleLow.BackColor == Color.White &&
				 tbAIN1ScaleHigh.BackColor == Color.White)
			{
				tbAIN1ScaleUnits.Text = ranger.Sensor.AIN[0].ScaleUnitsRaw;
				tbAIN1ScaleUnits_TextChanged(this, new EventArgs());
				tbAIN1ScaleLow.Text = ranger.Sensor.AIN[0].RawLow.ToString();
				tbAIN1ScaleLow_TextChanged(this, new EventArgs());
				tbAIN1ScaleHigh.Text = ranger.Sensor.AIN[0].RawHigh.ToString();
				tbAIN1ScaleHigh_TextChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// With relay control enabled the button reads "Relay Control" instead of offering the
		/// opposite of the current output state.
		/// </summary>
		public void RefreshIOTabDOUT1()
		{
			// DOUT1
			if (!offlineMode)
			{
				if (ranger.Sensor.DOUT[0].State)
				{
					DOUT1State.Text = "Energized";
					btnDOUT1.Text = ranger.RelayControl.Enabled ? "Relay Control" : "De-energize";
				}
				else
				{
					DOUT1State.Text = "De-energized";
					btnDOUT1.Text = ranger.RelayControl.Enabled ? "Relay Control" : "Energize";
				}
				btnDOUT1.Visible = true;
				btnDOUT1Pulse.Text = "Pulse Relay";
				btnDOUT1Pulse.Visible = true;
			}
		}

		/// <summary>
		/// Pulse entry is enabled only when the device supports pulses and relay control is off.
		/// </summary>
		public void RefreshIOTabDOUT1Pulse()
		{
			if (!offlineMode)
			{
				btnDOUT1Pulse.Text = "Pulse Relay";
				btnDOUT1Pulse.Visible = true;
				tbDOUT1Pulse.Enabled = ranger.Sensor.SupportsDOUTPulse && !ranger.RelayControl.Enabled;
			}
		}

		#endregion Config:IO Tab
	}
}
