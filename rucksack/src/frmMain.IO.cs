using SFCore;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace rucksack
{
	public partial class frmMain : Form
	{
		#region Config:IO Tab handlers

		//** Sensor power

		private void cbSensorVoltage_Changed(object sender, EventArgs e)
		{
			// Same test as the HART tab: the combo text must contain "<voltage> VDC" to match the
			// unit. An empty selection, or offline mode, stays white.
			if (!offlineMode && !string.IsNullOrEmpty(cbSensorVoltage.Text))
			{
				if (!cbSensorVoltage.Text.Contains(ranger.Sensor.SensorVoltage.ToString() + " VDC"))
					cbSensorVoltage.BackColor = Color.Yellow;
				else
					cbSensorVoltage.BackColor = Color.White;
			}
			else
			{
				cbSensorVoltage.BackColor = Color.White;
			}

			btnApplySensor_refresh();
			FillPowerConsumption();
		}

		/// <summary>
		/// Red means invalid (not a number, or outside 0 to 120 seconds), yellow a valid value that
		/// differs from the unit, white a match or a disabled box. Offline only red or white.
		/// </summary>
		private void tbSensorOnTime_TextChanged(object sender, EventArgs e)
		{
			if (tbSensorOnTime.Enabled)
			{
				decimal val;

				if (offlineMode)
				{
					if (string.IsNullOrEmpty(tbSensorOnTime.Text.Trim()))
						tbSensorOnTime.BackColor = Color.White;  // OK when doing Apply
					else if (!decimal.TryParse(tbSensorOnTime.Text.Trim(), out val) || val < 0 || val > 120)
						tbSensorOnTime.BackColor = Color.Red;
					else
						tbSensorOnTime.BackColor = Color.White;
				}
				else if (decimal.TryParse(tbSensorOnTime.Text.Trim(), out val) && val >= 0 && val <= 120 && ranger.Sensor.SensorOnTime_ms != (int)(val * 1000))
					tbSensorOnTime.BackColor = Color.Yellow;
				else if (!decimal.TryParse(tbSensorOnTime.Text.Trim(), out val) || val < 0 || val > 120)
					tbSensorOnTime.BackColor = Color.Red;
				else
					tbSensorOnTime.BackColor = Color.White;
			}
			else
			{
				tbSensorOnTime.BackColor = Color.White;
			}

			// Keep HART and SDI-12 tabs in sync; assigning an unchanged Text raises no event, so
			// the mirrored handlers do not loop.
			tbHARTSensorOnTime.Enabled = tbSensorOnTime.Enabled;
			tbHARTSensorOnTime.Text = tbSensorOnTime.Text;
			tbSDI12SensorOnTime.Enabled = tbSensorOnTime.Enabled;
			tbSDI12SensorOnTime.Text = tbSensorOnTime.Text;

			btnApplySensor_refresh();
			FillPowerConsumption();
		}

		private void cbSensorAlwaysOn_CheckedChanged(object sender, EventArgs e)
		{
			if (cbSensorAlwaysOn.Checked)
			{
				cbSensorAlwaysOn.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
				tbSensorOnTime.Enabled = false;
				tbSensorOnTime.Text = "";
			}
			else
			{
				cbSensorAlwaysOn.Font = new Font("Segoe UI", 9, FontStyle.Regular);
				tbSensorOnTime.Enabled = true;
				// 2 seconds is offered when there is no stored on-time to show.
				if (offlineMode || ranger.Sensor.SensorAlwaysOn)
					tbSensorOnTime.Text = "2";
				else
					tbSensorOnTime.Text = ((decimal)ranger.Sensor.SensorOnTime_ms / 1000).ToString("0.###");
			}

			if (!offlineMode && ranger.Sensor.SensorAlwaysOn != cbSensorAlwaysOn.Checked)
				cbSensorAlwaysOn.BackColor = Color.Yellow;
			else
				cbSensorAlwaysOn.BackColor = Color.White;

			// Keep HART and SDI-12 tabs in sync
			cbHARTSensorAlwaysOn.Checked = cbSensorAlwaysOn.Checked;
			cbSDI12SensorAlwaysOn.Checked = cbSensorAlwaysOn.Checked;

			btnApplySensor_refresh();
			FillPowerConsumption();
		}

		//** AIN1

		/// <summary>
		/// Maps the selected text to a mode and range, colours the combo, and refreshes the raw
		/// labels and, when unscaled, the scale fields.
		/// </summary>
		private void cbAIN1AnalogMode_Changed(object sender, EventArgs e)
		{
			Sensor.AIN_MODE mode = Sensor.AIN_MODE.VOLTAGE_MODE;
			Sensor.VOLTAGE_RANGE range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;

			// check if this analog mode has changed from the actual value read from the Ranger
			if (!offlineMode && !cbAIN1AnalogMode.Text.Contains(ranger.Sensor.AIN[0].ModeString))
				cbAIN1AnalogMode.BackColor = Color.Yellow;
			else
				cbAIN1AnalogMode.BackColor = Color.White;

			switch (cbAIN1AnalogMode.Text)
			{
				case "1-5 Volts":
				default:
					mode = Sensor.AIN_MODE.VOLTAGE_MODE;
					range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
					break;
				case "0-15 Volts":
					mode = Sensor.AIN_MODE.VOLTAGE_MODE;
					range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_15;
					break;
				case "0-5 Volts":
					mode = Sensor.AIN_MODE.VOLTAGE_MODE;
					range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_5;
					break;
				case "0-10 Volts":
					mode = Sensor.AIN_MODE.VOLTAGE_MODE;
					range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_10;
					break;
				case "0.5-2.5 Volts":
					mode = Sensor.AIN_MODE.VOLTAGE_MODE;
					range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5;
					break;
				case "4-20 milliamps":
					mode = Sensor.AIN_MODE.CURRENT_MODE;
					break;
			}

			if (offlineMode)
			{
				lblAIN1ScaleLowRawUnits.Text = Sensor.AIN_Config.GetRawLow(mode, range).ToString() + " " + (mode == Sensor.AIN_MODE.CURRENT_MODE ? "mA" : "V") + " =";
				lblAIN1ScaleHighRawUnits.Text = Sensor.AIN_Config.GetRawHigh(mode, range).ToString() + " " + (mode == Sensor.AIN_MODE.CURRENT_MODE ? "mA" : "V") + " =";
			}
			else
			{
				lblAIN1ScaleLowRawUnits.Text = Sensor.AIN_Config.GetRawLow(mode, range).ToString() + " " + ranger.Sensor.AIN[0].ScaleUnitsRaw + " =";
				lblAIN1ScaleHighRawUnits.Text = Sensor.AIN_Config.GetRawHigh(mode, range).ToString() + " " + ranger.Sensor.AIN[0].ScaleUnitsRaw + " =";
			}
			if ((!ranger.Sensor.AIN[0].ScalingEnabled && !ranger.EdgeNode.AIN1FlowEnabled) || offlineMode)
			{
				// Raw defaults replace the scale fields only while all three are white, so a
				// pending or invalid edit is never overwritten by a mode switch.
				if (tbAIN1ScaleUnits.BackColor == Color.White && tbAIN1ScaleLow.BackColor == Color.White && tbAIN1ScaleHigh.BackColor == Color.White)
				{
					tbAIN1ScaleUnits.Text = Sensor.AIN_Config.GetRawUnits(mode);
					tbAIN1ScaleUnits_TextChanged(this, new EventArgs());
					tbAIN1ScaleLow.Text = Sensor.AIN_Config.GetRawLow(mode, range).ToString();
					tbAIN1ScaleLow_TextChanged(this, new EventArgs());
					tbAIN1ScaleHigh.Text = Sensor.AIN_Config.GetRawHigh(mode, range).ToString();
					tbAIN1ScaleHigh_TextChanged(this, new EventArgs());
				}
			}

			btnApplySensor_refresh();
		}

		/// <summary>
		/// Colours the AIN1 units, low and high fields: yellow for a change from the reading, red
		/// for text that is not a float, white otherwise.
		/// </summary>
		private void AIN1Scale_Changed()
		{
			float temp;
			// Scaled, flow or offline: compare each field with the stored scale values. Otherwise
			// the fields mirror raw units and are compared with the selected range's raw defaults.
			if (ranger.Sensor.AIN[0].ScalingEnabled || ranger.EdgeNode.AIN1FlowEnabled || offlineMode)
			{
				if (!offlineMode && !ranger.EdgeNode.AIN1FlowEnabled && ranger.Sensor.AIN[0].ScaleUnits != tbAIN1ScaleUnits.Text.Trim())
					tbAIN1ScaleUnits.BackColor = Color.Yellow;
				else
					tbAIN1ScaleUnits.BackColor = Color.White;

				// can be blank (implies 0)
				if (!offlineMode && (string.IsNullOrEmpty(tbAIN1ScaleLow.Text.Trim()) || (float.TryParse(tbAIN1ScaleLow.Text.Trim(), out temp) && ranger.Sensor.AIN[0].ScaleLow != temp)))
					tbAIN1ScaleLow.BackColor = Color.Yellow;
				else if (offlineMode && string.IsNullOrEmpty(tbAIN1ScaleLow.Text.Trim()))
					tbAIN1ScaleLow.BackColor = Color.White;
				else if (!float.TryParse(tbAIN1ScaleLow.Text.Trim(), out temp))
					tbAIN1ScaleLow.BackColor = Color.Red;
				else
					tbAIN1ScaleLow.BackColor = Color.White;

				if (!offlineMode && (string.IsNullOrEmpty(tbAIN1ScaleHigh.Text.Trim()) || (float.TryParse(tbAIN1ScaleHigh.Text.Trim(), out temp) && ranger.Sensor.AIN[0].ScaleHigh != temp)))
					tbAIN1ScaleHigh.BackColor = Color.Yellow;
				else if (offlineMode && string.IsNullOrEmpty(tbAIN1ScaleHigh.Text.Trim()))
					tbAIN1ScaleHigh.BackColor = Color.White;
				else if (!float.TryParse(tbAIN1ScaleHigh.Text.Trim(), out temp))
					tbAIN1ScaleHigh.BackColor = Color.Red;
				else
					tbAIN1ScaleHigh.BackColor = Color.White;
			}
			else
			{
				float temp2;
				Sensor.AIN_MODE mode = Sensor.AIN_MODE.VOLTAGE_MODE;
				Sensor.VOLTAGE_RANGE range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;

				switch (cbAIN1AnalogMode.Text)
				{
					case "1-5 Volts":
					default:
						mode = Sensor.AIN_MODE.VOLTAGE_MODE;
						range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;
						break;
					case "0-15 Volts":
						mode = Sensor.AIN_MODE.VOLTAGE_MODE;
						range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_15;
						break;
					case "0-5 Volts":
						mode = Sensor.AIN_MODE.VOLTAGE_MODE;
						range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_5;
						break;
					case "0-10 Volts":
						mode = Sensor.AIN_MODE.VOLTAGE_MODE;
						range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_10;
						break;
					case "0.5-2.5 Volts":
						mode = Sensor.AIN_MODE.VOLTAGE_MODE;
						range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_0_5_2_5;
						break;
					case "4-20 milliamps":
						mode = Sensor.AIN_MODE.CURRENT_MODE;
						break;
				}

				// Unscaled values are linked: a change to any one of units, low or high marks all
				// three yellow, since they are written together.
				bool units, low, high;
				units = (Sensor.AIN_Config.GetRawUnits(mode) != tbAIN1ScaleUnits.Text.Trim());
				low = string.IsNullOrEmpty(tbAIN1ScaleLow.Text.Trim()) || (float.TryParse(tbAIN1ScaleLow.Text.Trim(), out temp) && Sensor.AIN_Config.GetRawLow(mode, range) != temp);
				high = string.IsNullOrEmpty(tbAIN1ScaleHigh.Text.Trim()) || (float.TryParse(tbAIN1ScaleHigh.Text.Trim(), out temp2) && Sensor.AIN_Config.GetRawHigh(mode, range) != temp2);

				if (offlineMode)
					tbAIN1ScaleUnits.BackColor = Color.White;
				else if (units || low || high)
					tbAIN1ScaleUnits.BackColor = Color.Yellow;
				else
					tbAIN1ScaleUnits.BackColor = Color.White;

				if (!offlineMode && (units || low || high))
					tbAIN1ScaleLow.BackColor = Color.Yellow;
				else if (offlineMode && string.IsNullOrEmpty(tbAIN1ScaleLow.Text.Trim()))
					tbAIN1ScaleLow.BackColor = Color.White;
				else if (!float.TryParse(tbAIN1ScaleLow.Text.Trim(), out temp))
					tbAIN1ScaleLow.BackColor = Color.Red;
				else
					tbAIN1ScaleLow.BackColor = Color.White;

				if (!offlineMode && (units || low || high))
					tbAIN1ScaleHigh.BackColor = Color.Yellow;
				else if (offlineMode && string.IsNullOrEmpty(tbAIN1ScaleHigh.Text.Trim()))
					tbAIN1ScaleHigh.BackColor = Color.White;
				else if (!float.TryParse(tbAIN1ScaleHigh.Text.Trim(), out temp))
					tbAIN1ScaleHigh.BackColor = Color.Red;
				else
					tbAIN1ScaleHigh.BackColor = Color.White;
			}
		}

		private void tbAIN1ScaleUnits_TextChanged(object sender, EventArgs e)
		{
			AIN1Scale_Changed();

			// Every AIN1 unit label mirrors the units box.
			lblAIN1ScaleLowUnits.Text = tbAIN1ScaleUnits.Text;
			lblAIN1ScaleLowUnits.Visible = true;
			lblAIN1ScaleHighUnits.Text = tbAIN1ScaleUnits.Text;
			lblAIN1ScaleHighUnits.Visible = true;
			lblAIN1LowAlarmUnits.Text = tbAIN1ScaleUnits.Text;
			lblAIN1LowAlarmUnits.Visible = true;
			lblAIN1HighAlarmUnits.Text = tbAIN1ScaleUnits.Text;
			lblAIN1HighAlarmUnits.Visible = true;

			btnApplySensor_refresh();
		}

		private void tbAIN1ScaleLow_TextChanged(object sender, EventArgs e)
		{
			AIN1Scale_Changed();
			btnApplySensor_refresh();
		}

		private void tbAIN1ScaleHigh_TextChanged(object sender, EventArgs e)
		{
			AIN1Scale_Changed();
			btnApplySensor_refresh();
		}

		/// <summary>
		/// Blank online counts as a change (implies 0), blank offline stays white, unparsable text
		/// is red.
		/// </summary>
		private void tbAIN1LowAlarmThreshold_TextChanged(object sender, EventArgs e)
		{
			float temp;
			if (!offlineMode && (string.IsNullOrEmpty(tbAIN1LowAlarmThreshold.Text.Trim()) || (float.TryParse(tbAIN1LowAlarmThreshold.Text.Trim(), out temp) && ranger.Sensor.AIN[0].AlarmLowThreshold != temp)))
				tbAIN1LowAlarmThreshold.BackColor = Color.Yellow;
			else if (offlineMode && string.IsNullOrEmpty(tbAIN1LowAlarmThreshold.Text.Trim()))
				tbAIN1LowAlarmThreshold.BackColor = Color.White;
			else if (!float.TryParse(tbAIN1LowAlarmThreshold.Text.Trim(), out temp))
				tbAIN1LowAlarmThreshold.BackColor = Color.Red;
			else
				tbAIN1LowAlarmThreshold.BackColor = Color.White;
			btnApplySensor_refresh();
		}

		private void tbAIN1HighAlarmThreshold_TextChanged(object sender, EventArgs e)
		{
			float temp;
			if (!offlineMode && (string.IsNullOrEmpty(tbAIN1HighAlarmThreshold.Text.Trim()) || (float.TryParse(tbAIN1HighAlarmThreshold.Text.Trim(), out temp) && ranger.Sensor.AIN[0].AlarmHighThreshold != temp)))
				tbAIN1HighAlarmThreshold.BackColor = Color.Yellow;
			else if (offlineMode && string.IsNullOrEmpty(tbAIN1HighAlarmThreshold.Text.Trim()))
				tbAIN1HighAlarmThreshold.BackColor = Color.White;
			else if (!float.TryParse(tbAIN1HighAlarmThreshold.Text.Trim(), out temp))
				tbAIN1HighAlarmThreshold.BackColor = Color.Red;
			else
				tbAIN1HighAlarmThreshold.BackColor = Color.White;
			btnApplySensor_refresh();
		}

		private void btnZeroAIN1_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				ainZeroing = new frmAINZeroing(ranger, this, 0u);
				ainZeroing.ShowDialog(this);
			}
		}

		private void btnCalibrateAIN1_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				ainCalibrate = new frmAINCalibrate(ranger, this, 0u);
				ainCalibrate.ShowDialog(this);
			}
		}

		//** DIN1 / DIN2

		private void cbDIN1ReportOnChange_CheckedChanged(object sender, EventArgs e)
		{
			if (!offlineMode && ranger.Sensor.DIN[0].ReportOnChange != cbDIN1ReportOnChange.Checked)
				cbDIN1ReportOnChange.BackColor = Color.Yellow;
			else
				cbDIN1ReportOnChange.BackColor = Color.White;

			btnApplySensor_refresh();
		}

		/// <summary>
		/// Valid delays are 0 to 5000 ms. An empty box is red online and white offline.
		/// </summary>
		private void tbDIN1DebounceDelay_TextChanged(object sender, EventArgs e)
		{
			uint val;

			if (offlineMode)
			{
				if (string.IsNullOrEmpty(tbDIN1DebounceDelay.Text.Trim()))
					tbDIN1DebounceDelay.BackColor = Color.White;
				else if (!uint.TryParse(tbDIN1DebounceDelay.Text.Trim(), out val) || val > 5000)
					tbDIN1DebounceDelay.BackColor = Color.Red;
				else
					tbDIN1DebounceDelay.BackColor = Color.White;
			}
			else if (uint.TryParse(tbDIN1DebounceDelay.Text.Trim(), out val) && val <= 5000 && ranger.Sensor.DIN[0].DebounceDelay_msec != val)
				tbDIN1DebounceDelay.BackColor = Color.Yellow;
			else if (!uint.TryParse(tbDIN1DebounceDelay.Text.Trim(), out val) || val > 5000)
				tbDIN1DebounceDelay.BackColor = Color.Red;
			else
				tbDIN1DebounceDelay.BackColor = Color.White;

			btnApplySensor_refresh();
		}

		private void cbDIN2ReportOnChange_CheckedChanged(object sender, EventArgs e)
		{
			if (!offlineMode && ranger.Sensor.DIN[1].ReportOnChange != cbDIN2ReportOnChange.Checked)
				cbDIN2ReportOnChange.BackColor = Color.Yellow;
			else
				cbDIN2ReportOnChange.BackColor = Color.White;

			btnApplySensor_refresh();
		}

		private void tbDIN2DebounceDelay_TextChanged(object sender, EventArgs e)
		{
			uint val;

			if (offlineMode)
			{
				if (string.IsNullOrEmpty(tbDIN2DebounceDelay.Text.Trim()))
					tbDIN2DebounceDelay.BackColor = Color.White;
				else if (!uint.TryParse(tbDIN2DebounceDelay.Text.Trim(), out val) || val > 5000)
					tbDIN2DebounceDelay.BackColor = Color.Red;
				else
					tbDIN2DebounceDelay.BackColor = Color.White;
			}
			else if (uint.TryParse(tbDIN2DebounceDelay.Text.Trim(), out val) && val <= 5000 && ranger.Sensor.DIN[1].DebounceDelay_msec != val)
				tbDIN2DebounceDelay.BackColor = Color.Yellow;
			else if (!uint.TryParse(tbDIN2DebounceDelay.Text.Trim(), out val) || val > 5000)
				tbDIN2DebounceDelay.BackColor = Color.Red;
			else
				tbDIN2DebounceDelay.BackColor = Color.White;

			btnApplySensor_refresh();
		}

		private void btnSetDIN1Count_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				dinSetCount = new frmDINSetCount(ranger, this, 0u, FillIOTabStatistics);
				dinSetCount.ShowDialog(this);
				FillIOTabStatistics();
			}
		}

		private void btnResetDIN1Count_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN1 Count to zero?", "Reset Count?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == dialog.ShowDialog(this))
				{
					ResetDINCountTask(0u);
				}
			}
		}

		private void btnSetDIN2Count_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				dinSetCount = new frmDINSetCount(ranger, this, 1u, FillIOTabStatistics);
				dinSetCount.ShowDialog(this);
				FillIOTabStatistics();
			}
		}

		private void btnResetDIN2Count_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN2 Count to zero?", "Reset Count?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == dialog.ShowDialog(this))
				{
					ResetDINCountTask(1u);
				}
			}
		}

		/// <summary>
		/// Not awaited by the callers. DIN1 and DIN2 counts show on the I/O tab, the DIN3 count on
		/// the A2 and HART tabs.
		/// </summary>
		private Task<CommandStatus> ResetDINCountTask(uint din_id)
		{
			return Task.Factory.StartNew<CommandStatus>(() =>
			{
				ranger.WakeAndResetConsole();
				CommandStatus status = ranger.Sensor.ResetDINCount(din_id);
				if (din_id == 2u)
				{
					this.Invoke(new VoidDelegate(FillA2TabStatistics));
					this.Invoke(new VoidDelegate(FillHARTTabStatistics));
				}
				else
				{
					this.Invoke(new VoidDelegate(FillIOTabStatistics));
				}
				return status;
			});
		}

		//** DOUT1

		private void cbDOUT1FailsafeTimer_Changed(object sender, EventArgs e)
		{
			// An empty selection (unsupported, or not loaded) is never a change.
			if (!offlineMode && !string.IsNullOrEmpty(cbDOUT1FailsafeTimer.Text) &&
				cbDOUT1FailsafeTimer.Text != ranger.Sensor.DOUT[0].FailsafeTimerString)
				cbDOUT1FailsafeTimer.BackColor = Color.Yellow;
			else
				cbDOUT1FailsafeTimer.BackColor = Color.White;

			btnApplySensor_refresh();
		}

		/// <summary>
		/// While relay control drives the output the button reads "Relay Control" and opens that
		/// window; otherwise it toggles DOUT1.
		/// </summary>
		private void btnDOUT1_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				if (ranger.RelayControl.Enabled)
					relayControlMenuItem_Click(sender, e);
				else
					ToggleDOUT1Task();
			}
		}

		public Task<CommandStatus> ToggleDOUT1Task()
		{
			return Task.Factory.StartNew<CommandStatus>(() =>
			{
				ranger.WakeAndResetConsole();
				CommandStatus status = ranger.Sensor.SetDOUTState(0u, !ranger.Sensor.DOUT[0].State);
				this.Invoke(new VoidDelegate(RefreshIOTabDOUT1));
				this.Invoke(new VoidDelegate(relayControl.FillRelayControlState));
				return status;
			});
		}

		/// <summary>
		/// The pulse button follows the box: enabled only while the box is enabled and holds a
		/// UInt16 (0 to 65535 ms); other non-empty text is red.
		/// </summary>
		private void tbDOUT1Pulse_Changed(object sender, EventArgs e)
		{
			ushort pulse_ms;
			bool valid = ushort.TryParse(tbDOUT1Pulse.Text.Trim(), out pulse_ms);

			if (tbDOUT1Pulse.Enabled && !valid && !string.IsNullOrEmpty(tbDOUT1Pulse.Text.Trim()))
				tbDOUT1Pulse.BackColor = Color.Red;
			else
				tbDOUT1Pulse.BackColor = Color.White;

			btnDOUT1Pulse.Enabled = tbDOUT1Pulse.Enabled && valid;
		}

		private void btnDOUT1Pulse_Click(object sender, EventArgs e)
		{
			ushort pulse_ms;
			if (ranger.IsConnected && ushort.TryParse(tbDOUT1Pulse.Text.Trim(), out pulse_ms))
			{
				PulseDOUT1Task(pulse_ms);
			}
		}

		private Task<CommandStatus> PulseDOUT1Task(ushort pulse_ms)
		{
			return Task.Factory.StartNew<CommandStatus>(() =>
			{
				ranger.WakeAndResetConsole();
				CommandStatus status = ranger.Sensor.PulseDOUT(0u, pulse_ms);
				this.Invoke(new VoidDelegate(RefreshIOTabDOUT1));
				return status;
			});
		}

		//** Button Apply/Refresh state tracking

		private void btnApplySensor_refresh()
		{
			// Apply is enabled only while connected and at least one control is yellow. Any new
			// control on this tab must be added here and in the apply task.
			btnApplySensor.Enabled =
				ranger.IsConnected && (
				cbSensorVoltage.BackColor == Color.Yellow || tbSensorOnTime.BackColor == Color.Yellow || cbSensorAlwaysOn.BackColor == Color.Yellow
				|| cbAIN1AnalogMode.BackColor == Color.Yellow || tbAIN1ScaleUnits.BackColor == Color.Yellow
				|| tbAIN1ScaleLow.BackColor == Color.Yellow || tbAIN1ScaleHigh.BackColor == Color.Yellow
				|| tbAIN1LowAlarmThreshold.BackColor == Color.Yellow || tbAIN1HighAlarmThreshold.BackColor == Color.Yellow
				|| cbDIN1ReportOnChange.BackColor == Color.Yellow || tbDIN1DebounceDelay.BackColor == Color.Yellow
				|| cbDIN2ReportOnChange.BackColor == Color.Yellow || tbDIN2DebounceDelay.BackColor == Color.Yellow
				|| cbDOUT1FailsafeTimer.BackColor == Color.Yellow);
		}

		//** Button Click handlers

		private void btnRefreshSensor_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				busyWait = new frmBusyWait(ranger);
				ApplyRefreshSensorTask(false, false);
				busyWait.ShowDialog(this);
			}
		}

		private void btnSetSensorToDefaults_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				frmDialog dialog = new frmDialog(
					"Are you sure you want to set factory defaults?" +
						"\n\n" +
						"The following settings will be restored to their factory default values:" +
						"\n\n" +
						"  -Analog Sensor Voltage\n" +
						"  -Analog Sensor On Time\n" +
						"  -AIN1 Analog Mode\n" +
						"  -AIN1 Scale Units\n" +
						"  -AIN1 Scale Low\n" +
						"  -AIN1 Scale High\n" +
						"  -AIN1 Zero Offset\n" +
						"  -AIN1 Low Alarm Threshold\n" +
						"  -AIN1 High Alarm Threshold\n" +
						"  -DIN1 Report On Change\n" +
						"  -DIN1 Debounce Delay\n" +
						"  -DIN2 Report On Change\n" +
						"  -DIN2 Debounce Delay\n" +
						"  -DOUT1 Failsafe Timer",
					"Set Factory Defaults?",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == dialog.ShowDialog(this))
				{
					busyWait = new frmBusyWait(ranger);
					ApplyRefreshSensorTask(true, true);
					busyWait.ShowDialog(this);
				}
			}
		}

		private void btnApplySensor_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				busyWait = new frmBusyWait(ranger);
				ApplyRefreshSensorTask(true, false);
				busyWait.ShowDialog(this);
			}
		}

		/// <summary>
		/// Writes the yellow I/O settings (or every factory default), then reads the sensor back
		/// and refills the tab. Runs on a worker thread; the caller shows busyWait modally.
		/// </summary>
		public Task<CommandStatus> ApplyRefreshSensorTask(bool apply, bool setDefaults)
		{
			return Task<CommandStatus>.Factory.StartNew(() =>
			{
				bool sensorTimeChanged = false;
				CommandStatus status = CommandStatus.Succeeded;

				// Each pass runs the whole sequence once; a failed step jumps via continue to the
				// busyWait.Done check, which retries the pass or finishes.
				do
				{
					this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
					this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
					ranger.WakeAndResetConsole();

					if (apply)
					{
						// Sensor power
						if (setDefaults)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Analog Sensor Voltage to Factory Default");
							status = ranger.Sensor.SetSensorVoltageFactoryDefault();
							if (status != CommandStatus.Succeeded) continue;
						}
						else if (cbSensorVoltage.BackColor == Color.Yellow)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Analog Sensor Voltage");
							string sval = (string)this.Invoke(new ComboBoxDelegate(getComboBoxText), cbSensorVoltage);
							status = ranger.Sensor.SetSensorVoltage(sval);
							if (status != CommandStatus.Succeeded) continue;
						}

						if (setDefaults)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Analog Sensor On Time to Factory Default");
							status = ranger.Sensor.SetSensorOnTimeFactoryDefault();
							if (status != CommandStatus.Succeeded) continue;
							sensorTimeChanged = true;
						}
						else if (tbSensorOnTime.BackColor == Color.Yellow || cbSensorAlwaysOn.BackColor == Color.Yellow)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Analog Sensor On Time");
							if ((bool)this.Invoke(new CheckBoxDelegate(getCheckBoxState), cbSensorAlwaysOn))
							{
								status = ranger.Sensor.SetSensorAlwaysOn();
							}
							else
							{
								// Seconds to whole milliseconds: "2.5" becomes 2500.
								decimal val;
								decimal.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbSensorOnTime)).Trim(), out val);
								status = ranger.Sensor.SetSensorOnTime((int)(val * 1000));
							}
							if (status != CommandStatus.Succeeded) continue;
							sensorTimeChanged = true;
						}

						status = ApplyAINSettings(0u, setDefaults, cbAIN1AnalogMode, tbAIN1ScaleUnits, tbAIN1ScaleLow, tbAIN1ScaleHigh, tbAIN1LowAlarmThreshold, tbAIN1HighAlarmThreshold);
						if (status != CommandStatus.Succeeded) continue;

						// DIN1
						if (setDefaults)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 Report On Change to Factory Default");
							status = ranger.Sensor.SetDINReportOnChangeFactoryDefault(0u);
							if (status != CommandStatus.Succeeded) continue;
						}
						else if (cbDIN1ReportOnChange.BackColor == Color.Yellow)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 Report On Change");
							bool bval = (bool)this.Invoke(new CheckBoxDelegate(getCheckBoxState), cbDIN1ReportOnChange);
							status = ranger.Sensor.SetDINReportOnChange(0u, bval);
							if (status != CommandStatus.Succeeded) continue;
						}

						if (setDefaults)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 Debounce Delay to Factory Default");
							status = ranger.Sensor.SetDINDebounceDelayFactoryDefault(0u);
							if (status != CommandStatus.Succeeded) continue;
						}
						else if (tbDIN1DebounceDelay.BackColor == Color.Yellow)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN1 Debounce Delay");
							uint uval;
							uint.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbDIN1DebounceDelay)).Trim(), out uval);
							status = ranger.Sensor.SetDINDebounceDelay(0u, uval);
							if (status != CommandStatus.Succeeded) continue;
						}

						// DIN2
						if (setDefaults)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 Report On Change to Factory Default");
							status = ranger.Sensor.SetDINReportOnChangeFactoryDefault(1u);
							if (status != CommandStatus.Succeeded) continue;
						}
						else if (cbDIN2ReportOnChange.BackColor == Color.Yellow)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 Report On Change");
							bool bval = (bool)this.Invoke(new CheckBoxDelegate(getCheckBoxState), cbDIN2ReportOnChange);
							status = ranger.Sensor.SetDINReportOnChange(1u, bval);
							if (status != CommandStatus.Succeeded) continue;
						}

						if (setDefaults)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 Debounce Delay to Factory Default");
							status = ranger.Sensor.SetDINDebounceDelayFactoryDefault(1u);
							if (status != CommandStatus.Succeeded) continue;
						}
						else if (tbDIN2DebounceDelay.BackColor == Color.Yellow)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN2 Debounce Delay");
							uint uval;
							uint.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbDIN2DebounceDelay)).Trim(), out uval);
							status = ranger.Sensor.SetDINDebounceDelay(1u, uval);
							if (status != CommandStatus.Succeeded) continue;
						}

						// DOUT1
						if (setDefaults)
						{
							if (ranger.Sensor.SupportsDOUTFailsafe)
							{
								this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DOUT1 Failsafe Timer to Factory Default");
								status = ranger.Sensor.SetDOUTFailsafeTimerFactoryDefault(0u);
								if (status != CommandStatus.Succeeded) continue;
							}
						}
						else if (cbDOUT1FailsafeTimer.BackColor == Color.Yellow)
						{
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DOUT1 Failsafe Timer");
							string sval = (string)this.Invoke(new ComboBoxDelegate(getComboBoxText), cbDOUT1FailsafeTimer);
							status = ranger.Sensor.SetDOUTFailsafeTimer(0u, sval);
							if (status != CommandStatus.Succeeded) continue;
						}
					}

					// The refresh is done even if there was nothing to apply, and refilling the
					// tab recomputes every colour against the values read back.
					this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading I/O Settings");
					status = ranger.Sensor.Refresh();
					if (status == CommandStatus.Succeeded)
					{
						this.Invoke(new VoidDelegate(FillIOTabSettings));
						this.Invoke(new VoidDelegate(FillFlowTab));
						this.Invoke(new VoidDelegate(FillSensorPower));
					}
				} while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

				// A Sensor Time change requires the Report Triggers page to be reloaded.
				if (ranger.ReportTriggers.Supported && sensorTimeChanged && reportTriggers.Visible)
					this.Invoke(new VoidDelegate(reportTriggers.RefreshReportTriggers));

				return status;
			});
		}

		/// <summary>
		/// One analog input of the I/O or A2 apply pass, run on its worker thread: the range
		/// first, since the scale fields are judged against it, then units, low, high, the zero
		/// offset (defaults only) and the alarm thresholds. Stops at the first failure.
		/// </summary>
		private CommandStatus ApplyAINSettings(uint ain_id, bool setDefaults, ComboBox mode, TextBox units, TextBox low, TextBox high, TextBox lowAlarm, TextBox highAlarm)
		{
			string name = "AIN" + (ain_id + 1);
			CommandStatus status = CommandStatus.Succeeded;
			float fval;

			if (setDefaults)
			{
				if (ranger.Sensor.SupportsAINRange)
				{
					this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Analog Mode to Factory Default");
					status = ranger.Sensor.SetAINVoltageRangeFactoryDefault(ain_id);
					if (status != CommandStatus.Succeeded) return status;
				}
			}
			else if (mode.BackColor == Color.Yellow)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Analog Mode");
				string sval = (string)this.Invoke(new ComboBoxDelegate(getComboBoxText), mode);
				status = ranger.Sensor.SetAINVoltageRange(ain_id, sval);
				if (status != CommandStatus.Succeeded) return status;
			}

			if (setDefaults)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Scale Units to Factory Default");
				status = ranger.Sensor.SetAINScaleUnitsFactoryDefault(ain_id);
				if (status != CommandStatus.Succeeded) return status;
			}
			else if (units.BackColor == Color.Yellow)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Scale Units");
				string sval = (string)this.Invoke(new TextBoxDelegate(getTextBoxText), units);
				status = ranger.Sensor.SetAINScaleUnits(ain_id, sval.Trim());
				if (status != CommandStatus.Succeeded) return status;
			}

			if (setDefaults)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Scale Low to Factory Default");
				status = ranger.Sensor.SetAINScaleLowFactoryDefault(ain_id);
				if (status != CommandStatus.Succeeded) return status;
			}
			else if (low.BackColor == Color.Yellow)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Scale Low");
				// A blank box is yellow and sends 0.
				float.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), low)).Trim(), out fval);
				status = ranger.Sensor.SetAINScaleLow(ain_id, fval);
				if (status != CommandStatus.Succeeded) return status;
			}

			if (setDefaults)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Scale High to Factory Default");
				status = ranger.Sensor.SetAINScaleHighFactoryDefault(ain_id);
				if (status != CommandStatus.Succeeded) return status;
			}
			else if (high.BackColor == Color.Yellow)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Scale High");
				float.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), high)).Trim(), out fval);
				status = ranger.Sensor.SetAINScaleHigh(ain_id, fval);
				if (status != CommandStatus.Succeeded) return status;
			}

			// The zero offset has no edit box; it is only reset with the defaults.
			if (setDefaults)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Zero Offset to Factory Default");
				status = ranger.Sensor.ResetAINZeroValue(ain_id);
				if (status != CommandStatus.Succeeded) return status;
			}

			if (setDefaults)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Low Alarm Threshold to Factory Default");
				status = ranger.Sensor.SetAINAlarmLowFactoryDefault(ain_id);
				if (status != CommandStatus.Succeeded) return status;
			}
			else if (lowAlarm.BackColor == Color.Yellow)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " Low Alarm Threshold");
				float.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), lowAlarm)).Trim(), out fval);
				status = ranger.Sensor.SetAINAlarmLowThreshold(ain_id, fval);
				if (status != CommandStatus.Succeeded) return status;
			}

			if (setDefaults)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " High Alarm Threshold to Factory Default");
				status = ranger.Sensor.SetAINAlarmHighFactoryDefault(ain_id);
				if (status != CommandStatus.Succeeded) return status;
			}
			else if (highAlarm.BackColor == Color.Yellow)
			{
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting " + name + " High Alarm Threshold");
				float.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), highAlarm)).Trim(), out fval);
				status = ranger.Sensor.SetAINAlarmHighThreshold(ain_id, fval);
				if (status != CommandStatus.Succeeded) return status;
			}

			return status;
		}

		#endregion Config:IO Tab handlers
	}
}
