/*
 * Loads the A2 tab from the device's second and third analog inputs and its third digital input,
 * and keeps those inputs' combo boxes and text boxes in step. Each editable field is coloured by
 * comparing it with the value read from the device: yellow for a pending change, red for text that
 * is not a number, white otherwise. FillA2Tab and the two Refresh methods write the controls and
 * then call the matching change handlers directly, so colours, raw-unit labels and the apply
 * button are recomputed the same way as after a user edit. The analog mode handler and
 * AIN2Scale_Changed map the mode text to the same mode and range enums, and each event handler
 * shown ends by calling btnApplyA2_refresh. Scale boxes are overwritten with raw defaults only
 * while all three are white, so pending edits survive a mode change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SFCore;


namespace rucksack {
	public partial class frmMain : System.Windows.Forms.Form {

		/// <summary>
		/// Does nothing in offline mode; otherwise it copies the device's AIN[1] (AIN2), AIN[2]
		/// (AIN3) and DIN[2] (DIN3) settings into the tab and finishes by filling the statistics
		/// area.
		/// </summary>
		private void FillA2Tab() {
			if(!offlineMode) {

				// AIN2
				cbAIN2AnalogMode.SelectedIndexChanged -= new System.EventHandler(this.cbAIN2AnalogMode_Changed);
				// The handler is detached before the list is replaced, since assigning DataSource
				// and Text can raise SelectedIndexChanged while the list is half built; it is
				// reattached afterwards and then run once by hand.
				cbAIN2AnalogMode.BeginUpdate();
				// CT clamp
				if(ranger.Sensor.AIN[1].Mode == Sensor.AIN_MODE.CURRENT_MODE) {
					// Current mode offers a single choice, so the box is locked; the handler maps
					// this text to CURRENT_MODE.
					cbAIN2AnalogMode.Enabled = false;
					cbAIN2AnalogMode.DataSource = new string[] { "4-20 milliamps" }; 
				// Voltage
				} else {
					// The voltage range is editable only when the sensor reports range support;
					// sensors without the full set get just the two original ranges.
					cbAIN2AnalogMode.Enabled = ranger.Sensor.SupportsAINRange;
					if(ranger.Sensor.SupportsAllAINVoltageRanges)
						cbAIN2AnalogMode.DataSource = new string[] { "1-5 Volts", "0-5 Volts", "0-10 Volts", "0-15 Volts", "0.5-2.5 Volts" }; 
					else // new AIN range options not supported
						cbAIN2AnalogMode.DataSource = new string[] { "1-5 Volts", "0-15 Volts" }; 
				}
				// Any text that the handler's switch does not recognise is treated there as 1-5
				// Volts.
				cbAIN2AnalogMode.Text= ranger.Sensor.AIN[1].ModeString;
				cbAIN2AnalogMode.EndUpdate();
				cbAIN2AnalogMode.SelectedIndexChanged += new System.EventHandler(this.cbAIN2AnalogMode_Changed);
				// Running the handler sets the mode box colour, the raw range labels and the apply
				// button; if scaling and flow are both off and the scale boxes are white, it also
				// fills them with raw defaults, which the assignments below then replace with the
				// device values.
				cbAIN2AnalogMode_Changed(this, new System.EventArgs());

				// Scale units - flow
				if(ranger.EdgeNode.AIN2FlowEnabled) {
					// With flow enabled, the units are fixed: sensors with the new flow units show
					// the input's volume units over its timebase, others always show gallons per
					// minute.
					if(ranger.Sensor.SupportsNewAINFlowUnits) // SF3X Gen5 RF, need to use the Flow Rate Volume Units and New Timebase Units
						tbAIN2ScaleUnits.Text = ranger.Sensor.AIN[1].FlowRateVolumeUnitsString + "/" + SFCore.Sensor.TimebaseUnitsToString(ranger.Sensor.AIN[1].TimebaseUnits);
					else
						tbAIN2ScaleUnits.Text = SFCore.Sensor.VolumeUnitsToString(SFCore.Sensor.VOLUME_UNITS.Gallons, SFCore.Sensor.VOLUME_UNITS.Gallons, ranger.SupportsUTF8Characters, true
							) + "/" + SFCore.Sensor.TimebaseUnitsToString(SFCore.Sensor.TIMEBASE_UNITS.Minute);
				// Scale units - normal
				} else {
					// Without flow, custom units appear only when scaling is on; otherwise the raw
					// units are shown.
					tbAIN2ScaleUnits.Text = (ranger.Sensor.AIN[1].ScalingEnabled ? ranger.Sensor.AIN[1].ScaleUnits : ranger.Sensor.AIN[1].ScaleUnitsRaw);
				}
				tbAIN2ScaleUnits.ReadOnly = ranger.EdgeNode.AIN2FlowEnabled;
				// The handler recolours the units box against the device and copies the units into
				// the four unit labels.
				tbAIN2ScaleUnits_TextChanged(this, new EventArgs());

				// The label reads as "<raw value> <raw units> =", so each scale box reads as the
				// value that raw reading maps to.
				lblAIN2ScaleLowRawUnits.Text = ranger.Sensor.AIN[1].RawLow.ToString() + " " + ranger.Sensor.AIN[1].ScaleUnitsRaw + " =";
				// Scaled values use the format 0.###, at most three decimals with trailing zeros
				// dropped: 2.5 shows as 2.5 and 1.23456 as 1.235. Unscaled inputs show the raw
				// bound instead.
				tbAIN2ScaleLow.Text = ranger.Sensor.AIN[1].ScalingEnabled || ranger.EdgeNode.AIN2FlowEnabled ? ranger.Sensor.AIN[1].ScaleLow.ToString("0.###") : ranger.Sensor.AIN[1].RawLow.ToString();
				tbAIN2ScaleLow_TextChanged(this, new EventArgs());
				lblAIN2ScaleHighRawUnits.Text = ranger.Sensor.AIN[1].RawHigh.ToString() + " " + ranger.Sensor.AIN[1].ScaleUnitsRaw + " =";
				tbAIN2ScaleHigh.Text = ranger.Sensor.AIN[1].ScalingEnabled || ranger.EdgeNode.AIN2FlowEnabled ? ranger.Sensor.AIN[1].ScaleHigh.ToString("0.###") : ranger.Sensor.AIN[1].RawHigh.ToString();
				tbAIN2ScaleHigh_TextChanged(this, new EventArgs());

				// Thresholds use the same 0.### format; their handlers then compare the parsed
				// text with the device threshold.
				tbAIN2LowAlarmThreshold.Text = ranger.Sensor.AIN[1].AlarmLowThreshold.ToString("0.###");
				tbAIN2LowAlarmThreshold_TextChanged(this, new EventArgs());
				tbAIN2HighAlarmThreshold.Text = ranger.Sensor.AIN[1].AlarmHighThreshold.ToString("0.###");
				tbAIN2HighAlarmThreshold_TextChanged(this, new EventArgs());

				// AIN3
				cbAIN3AnalogMode.SelectedIndexChanged -= new System.EventHandler(this.cbAIN3AnalogMode_Changed);
				// AIN3 repeats the AIN2 steps above, using AIN[2], AIN3FlowEnabled and its own
				// controls.
				cbAIN3AnalogMode.BeginUpdate();
				if(ranger.Sensor.AIN[2].Mode == Sensor.AIN_MODE.CURRENT_MODE) {
					cbAIN3AnalogMode.Enabled = false;
					cbAIN3AnalogMode.DataSource = new string[] { "4-20 milliamps" };
				} else {
					cbAIN3AnalogMode.Enabled = ranger.Sensor.SupportsAINRange;
					if(ranger.Sensor.SupportsAllAINVoltageRanges)
						cbAIN3AnalogMode.DataSource = new string[] { "1-5 Volts", "0-5 Volts", "0-10 Volts", "0-15 Volts", "0.5-2.5 Volts" }; 
					else // new AIN range options not supported
						cbAIN3AnalogMode.DataSource = new string[] { "1-5 Volts", "0-15 Volts" }; 
				}
				cbAIN3AnalogMode.Text= ranger.Sensor.AIN[2].ModeString;
				cbAIN3AnalogMode.EndUpdate();
				cbAIN3AnalogMode.SelectedIndexChanged += new System.EventHandler(this.cbAIN3AnalogMode_Changed);
				cbAIN3AnalogMode_Changed(this, new System.EventArgs());			

				// Scale units - flow
				if(ranger.EdgeNode.AIN3FlowEnabled) {
					if(ranger.Sensor.SupportsNewAINFlowUnits) // SF3X Gen5 RF, need to use the Flow Rate Volume Units and New Timebase Units
						tbAIN3ScaleUnits.Text = ranger.Sensor.AIN[2].FlowRateVolumeUnitsString + "/" + SFCore.Sensor.TimebaseUnitsToString(ranger.Sensor.AIN[2].TimebaseUnits);
					else
						tbAIN3ScaleUnits.Text = SFCore.Sensor.VolumeUnitsToString(SFCore.Sensor.VOLUME_UNITS.Gallons, SFCore.Sensor.VOLUME_UNITS.Gallons, ranger.SupportsUTF8Characters, true
							) + "/" + SFCore.Sensor.TimebaseUnitsToString(SFCore.Sensor.TIMEBASE_UNITS.Minute);
				// Scale units - normal
				} else { 
					tbAIN3ScaleUnits.Text = (ranger.Sensor.AIN[2].ScalingEnabled ? ranger.Sensor.AIN[2].ScaleUnits : ranger.Sensor.AIN[2].ScaleUnitsRaw);
				}
				tbAIN3ScaleUnits.ReadOnly = ranger.EdgeNode.AIN3FlowEnabled;
				tbAIN3ScaleUnits_TextChanged(this, new EventArgs());

				lblAIN3ScaleLowRawUnits.Text = ranger.Sensor.AIN[2].RawLow.ToString() + " " + ranger.Sensor.AIN[2].ScaleUnitsRaw + " =";
				tbAIN3ScaleLow.Text = ranger.Sensor.AIN[2].ScalingEnabled || ranger.EdgeNode.AIN3FlowEnabled ? ranger.Sensor.AIN[2].ScaleLow.ToString("0.###") : ranger.Sensor.AIN[2].RawLow.ToString();
				tbAIN3ScaleLow_TextChanged(this, new EventArgs());
				lblAIN3ScaleHighRawUnits.Text = ranger.Sensor.AIN[2].RawHigh.ToString() + " " + ranger.Sensor.AIN[2].ScaleUnitsRaw + " =";
				tbAIN3ScaleHigh.Text = ranger.Sensor.AIN[2].ScalingEnabled || ranger.EdgeNode.AIN3FlowEnabled ? ranger.Sensor.AIN[2].ScaleHigh.ToString("0.###") : ranger.Sensor.AIN[2].RawHigh.ToString();
				tbAIN3ScaleHigh_TextChanged(this, new EventArgs());

				tbAIN3LowAlarmThreshold.Text = ranger.Sensor.AIN[2].AlarmLowThreshold.ToString("0.###");
				tbAIN3LowAlarmThreshold_TextChanged(this, new EventArgs());
				tbAIN3HighAlarmThreshold.Text = ranger.Sensor.AIN[2].AlarmHighThreshold.ToString("0.###");
				tbAIN3HighAlarmThreshold_TextChanged(this, new EventArgs());

				// DIN3
				if(!ranger.EdgeNode.DIN3FlowEnabled) {
					// Report-on-change is editable only while DIN3 is not a flow input; the
					// handler is called so its colour reflects the device value.
					cbDIN3ReportOnChange.Checked = ranger.Sensor.DIN[2].ReportOnChange;
					cbDIN3ReportOnChange.CheckState = (cbDIN3ReportOnChange.Checked ? CheckState.Checked : CheckState.Unchecked);
					cbDIN3ReportOnChange_CheckedChanged(this, new EventArgs());
					cbDIN3ReportOnChange.Enabled = true;
				} else {
					// With flow enabled, the box is forced unchecked and disabled, and its colour
					// is reset here because the handler is not called on this path.
					cbDIN3ReportOnChange.Checked = false;
					cbDIN3ReportOnChange.CheckState = CheckState.Unchecked;
					cbDIN3ReportOnChange.BackColor = Color.White;
					cbDIN3ReportOnChange.Enabled = false; // disable press/release on flow
				}

				// Debounce stays editable when DIN3 is not a flow input, or when the sensor
				// supports debouncing flow inputs; otherwise it is blanked, turned white and
				// disabled.
				if(!ranger.EdgeNode.DIN3FlowEnabled || ranger.Sensor.SupportsDINFlowDebounce) {
					tbDIN3DebounceDelay.Text = ranger.Sensor.DIN[2].DebounceDelay_msec.ToString();
					tbDIN3DebounceDelay_TextChanged(this, new EventArgs());
					tbDIN3DebounceDelay.Enabled = true;
				} else {
					tbDIN3DebounceDelay.Text = "";
					tbDIN3DebounceDelay.BackColor = Color.White;
					tbDIN3DebounceDelay.Enabled = false; 
				}

				// The count set and reset buttons are hidden while DIN3 is used for flow.
				btnSetDIN3Count.Visible = !ranger.EdgeNode.DIN3FlowEnabled;
				btnResetDIN3Count.Visible = !ranger.EdgeNode.DIN3FlowEnabled;

				// Statistics
				FillA2TabStatistics();
			}
		}

		/// <summary>
		/// Rebuilds the AIN2 mode list from the sensor's current mode and capabilities. Unlike
		/// FillA2Tab it also runs in offline mode, where the range box is always enabled for
		/// voltage inputs.
		/// </summary>
		private void RefreshA2TabAIN2Mode() {
			cbAIN2AnalogMode.SelectedIndexChanged -= new System.EventHandler(this.cbAIN2AnalogMode_Changed);
			cbAIN2AnalogMode.BeginUpdate();
			// CT clamp
			if(ranger.Sensor.AIN[1].Mode == Sensor.AIN_MODE.CURRENT_MODE) {
				cbAIN2AnalogMode.Enabled = false;
				cbAIN2AnalogMode.DataSource = new string[] { "4-20 milliamps" }; 
				// Voltage
			} else {
				cbAIN2AnalogMode.Enabled = offlineMode || ranger.Sensor.SupportsAINRange;
				if(ranger.Sensor.SupportsAllAINVoltageRanges)
					cbAIN2AnalogMode.DataSource = new string[] { "1-5 Volts", "0-5 Volts", "0-10 Volts", "0-15 Volts", "0.5-2.5 Volts" }; 
				else // new AIN range options not supported
					cbAIN2AnalogMode.DataSource = new string[] { "1-5 Volts", "0-15 Volts" }; 
			}
			cbAIN2AnalogMode.Text= ranger.Sensor.AIN[1].ModeString;
			cbAIN2AnalogMode.EndUpdate();
			cbAIN2AnalogMode.SelectedIndexChanged += new System.EventHandler(this.cbAIN2AnalogMode_Changed);
			cbAIN2AnalogMode_Changed(this, new System.EventArgs());

			lblAIN2ScaleLowRawUnits.Text = ranger.Sensor.AIN[1].RawLow.ToString() + " " + ranger.Sensor.AIN[1].ScaleUnitsRaw + " =";
			lblAIN2ScaleHighRawUnits.Text = ranger.Sensor.AIN[1].RawHigh.ToString() + " " + ranger.Sensor.AIN[1].ScaleUnitsRaw + " =";

			// Raw defaults go into the scale boxes only for an unscaled, non-flow input whose
			// three boxes are all still white; a yellow or red box keeps the user's text.
			if(!ranger.Sensor.AIN[1].ScalingEnabled && !ranger.EdgeNode.AIN2FlowEnabled &&
				tbAIN2ScaleUnits.BackColor == Color.White && tbAIN2ScaleLow.BackColor == Color.White && tbAIN2ScaleHigh.BackColor == Color.White) {
					tbAIN2ScaleUnits.Text = ranger.Sensor.AIN[1].ScaleUnitsRaw;
					tbAIN2ScaleUnits_TextChanged(this, new EventArgs());

					tbAIN2ScaleLow.Text = ranger.Sensor.AIN[1].RawLow.ToString();
					tbAIN2ScaleLow_TextChanged(this, new EventArgs());
					tbAIN2ScaleHigh.Text = ranger.Sensor.AIN[1].RawHigh.ToString();
					tbAIN2ScaleHigh_TextChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Same as RefreshA2TabAIN2Mode, but for AIN3 using AIN[2] and the AIN3 controls.
		/// </summary>
		private void RefreshA2TabAIN3Mode() {
			cbAIN3AnalogMode.SelectedIndexChanged -= new System.EventHandler(this.cbAIN3AnalogMode_Changed);
			cbAIN3AnalogMode.BeginUpdate();
			if(ranger.Sensor.AIN[2].Mode == Sensor.AIN_MODE.CURRENT_MODE) {
				cbAIN3AnalogMode.Enabled = false;
				cbAIN3AnalogMode.DataSource = new string[] { "4-20 milliamps" };
			} else {
				cbAIN3AnalogMode.Enabled = offlineMode || ranger.Sensor.SupportsAINRange;
				if(ranger.Sensor.SupportsAllAINVoltageRanges)
					cbAIN3AnalogMode.DataSource = new string[] { "1-5 Volts", "0-5 Volts", "0-10 Volts", "0-15 Volts", "0.5-2.5 Volts" }; 
				else // new AIN range options not supported
					cbAIN3AnalogMode.DataSource = new string[] { "1-5 Volts", "0-15 Volts" }; 
			}
			cbAIN3AnalogMode.Text= ranger.Sensor.AIN[2].ModeString;
			cbAIN3AnalogMode.EndUpdate();
			cbAIN3AnalogMode.SelectedIndexChanged += new System.EventHandler(this.cbAIN3AnalogMode_Changed);
			cbAIN3AnalogMode_Changed(this, new System.EventArgs());			

			lblAIN3ScaleLowRawUnits.Text = ranger.Sensor.AIN[2].RawLow.ToString() + " " + ranger.Sensor.AIN[2].ScaleUnitsRaw + " =";
			lblAIN3ScaleHighRawUnits.Text = ranger.Sensor.AIN[2].RawHigh.ToString() + " " + ranger.Sensor.AIN[2].ScaleUnitsRaw + " =";

			if(!ranger.Sensor.AIN[2].ScalingEnabled && !ranger.EdgeNode.AIN3FlowEnabled &&
				tbAIN3ScaleUnits.BackColor == Color.White && tbAIN3ScaleLow.BackColor == Color.White && tbAIN3ScaleHigh.BackColor == Color.White) {
					tbAIN3ScaleUnits.Text = ranger.Sensor.AIN[2].ScaleUnitsRaw;
					tbAIN3ScaleUnits_TextChanged(this, new EventArgs());

					tbAIN3ScaleLow.Text = ranger.Sensor.AIN[2].RawLow.ToString();
					tbAIN3ScaleLow_TextChanged(this, new EventArgs());
					tbAIN3ScaleHigh.Text = ranger.Sensor.AIN[2].RawHigh.ToString();
					tbAIN3ScaleHigh_TextChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Recomputes everything that depends on the selected AIN2 mode: the mode box colour, the
		/// raw range labels and, while the scale boxes hold raw values, their contents. The colour
		/// test uses Contains, so any box text that includes the device's mode string counts as
		/// unchanged.
		/// </summary>
		private void cbAIN2AnalogMode_Changed(object sender, System.EventArgs e) {
			Sensor.AIN_MODE mode = Sensor.AIN_MODE.VOLTAGE_MODE;
			Sensor.VOLTAGE_RANGE range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;

			// check if this analog mode has changed from the actual value read from the Ranger
			if(!offlineMode && !cbAIN2AnalogMode.Text.Contains(ranger.Sensor.AIN[1].ModeString))
					cbAIN2AnalogMode.BackColor = Color.Yellow;
			else // revert to white when value equals actual reading
					cbAIN2AnalogMode.BackColor = Color.White;

			// For 4-20 milliamps only the mode is set, so the range keeps its initial 1-5 value.
			switch (cbAIN2AnalogMode.Text) {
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

			// Offline there is no device raw-unit string, so the labels use mA for current and V
			// for voltage; online they pair the new mode's raw bounds with the device's raw units.
			if(offlineMode) {
				lblAIN2ScaleLowRawUnits.Text = SFCore.Sensor.AIN_Config.GetRawLow(mode, range).ToString() + " " + (mode == Sensor.AIN_MODE.CURRENT_MODE ? "mA" : "V") + " =";
				lblAIN2ScaleHighRawUnits.Text = SFCore.Sensor.AIN_Config.GetRawHigh(mode, range).ToString() + " " + (mode == Sensor.AIN_MODE.CURRENT_MODE ? "mA" : "V") + " =";
			} else {
				lblAIN2ScaleLowRawUnits.Text = SFCore.Sensor.AIN_Config.GetRawLow(mode, range).ToString() + " " + ranger.Sensor.AIN[1].ScaleUnitsRaw + " =";
				lblAIN2ScaleHighRawUnits.Text = SFCore.Sensor.AIN_Config.GetRawHigh(mode, range).ToString() + " " + ranger.Sensor.AIN[1].ScaleUnitsRaw + " =";
			}
			// Offline the scale boxes always follow the mode; online they follow it only when
			// scaling and flow are both off. In either case they are rewritten only while all
			// three are white.
			if((!ranger.Sensor.AIN[1].ScalingEnabled && !ranger.EdgeNode.AIN2FlowEnabled) || offlineMode) {
				if(tbAIN2ScaleUnits.BackColor == Color.White && tbAIN2ScaleLow.BackColor == Color.White && tbAIN2ScaleHigh.BackColor == Color.White ) {
					tbAIN2ScaleUnits.Text = SFCore.Sensor.AIN_Config.GetRawUnits(mode);
					tbAIN2ScaleUnits_TextChanged(this, new EventArgs());
					tbAIN2ScaleLow.Text = SFCore.Sensor.AIN_Config.GetRawLow(mode, range).ToString();
					tbAIN2ScaleLow_TextChanged(this, new EventArgs());
					tbAIN2ScaleHigh.Text = SFCore.Sensor.AIN_Config.GetRawHigh(mode, range).ToString();
					tbAIN2ScaleHigh_TextChanged(this, new EventArgs());
				}

			}

			btnApplyA2_refresh();
		}

		/// <summary>
		/// Colours the AIN2 units, low and high boxes. The first branch, taken when scaling or flow
		/// is on or when offline, compares each box with the device's stored scale. The other
		/// branch, for an online unscaled non-flow input, compares the boxes with the raw defaults
		/// of the currently selected mode.
		/// </summary>
		private void AIN2Scale_Changed() {
			float temp;
			// Online, a blank box or a number different from the device value is yellow; offline,
			// a blank box is white; non-numeric text is red. The units box goes yellow only online
			// without flow, because flow units are fixed and read-only.
			if(ranger.Sensor.AIN[1].ScalingEnabled || ranger.EdgeNode.AIN2FlowEnabled || offlineMode) {
				// revert to white when value equals actual reading
				if(!offlineMode && !ranger.EdgeNode.AIN2FlowEnabled && ranger.Sensor.AIN[1].ScaleUnits != tbAIN2ScaleUnits.Text.Trim())
					tbAIN2ScaleUnits.BackColor = Color.Yellow;
				else
					tbAIN2ScaleUnits.BackColor = Color.White;

				// can be blank (implies 0)
				if (!offlineMode && (string.IsNullOrEmpty(tbAIN2ScaleLow.Text.Trim()) || (float.TryParse(tbAIN2ScaleLow.Text.Trim(), out temp) && ranger.Sensor.AIN[1].ScaleLow != temp)))
					tbAIN2ScaleLow.BackColor = Color.Yellow;
				else if (offlineMode && string.IsNullOrEmpty(tbAIN2ScaleLow.Text.Trim()))
						tbAIN2ScaleLow.BackColor = Color.White;
				// only valid value is a float 
				else if (!float.TryParse(tbAIN2ScaleLow.Text.Trim(), out temp))
					tbAIN2ScaleLow.BackColor = Color.Red;					
				else // revert to white when value equals actual reading
					tbAIN2ScaleLow.BackColor = Color.White;

				// can be blank (implies 0)
				if (!offlineMode && (string.IsNullOrEmpty(tbAIN2ScaleHigh.Text.Trim()) || (float.TryParse(tbAIN2ScaleHigh.Text.Trim(), out temp) && ranger.Sensor.AIN[1].ScaleHigh != temp)))
					tbAIN2ScaleHigh.BackColor = Color.Yellow;
				else if (offlineMode && string.IsNullOrEmpty(tbAIN2ScaleHigh.Text.Trim()))
					tbAIN2ScaleHigh.BackColor = Color.White;
				// only valid value is a float 
				else if (!float.TryParse(tbAIN2ScaleHigh.Text.Trim(), out temp))
					tbAIN2ScaleHigh.BackColor = Color.Red;
				else // revert to white when value equals actual reading
					tbAIN2ScaleHigh.BackColor = Color.White;

			// Manual scaling, derive enum from gui
			} else {
				// Here a box that differs from the raw default means custom scaling, so any single
				// difference turns all three boxes yellow together. For example, with 0-15 Volts
				// selected, units and high at their raw values, and low typed as a number other
				// than the raw low, low is true and all three boxes turn yellow.
				float temp2;
				Sensor.AIN_MODE mode = Sensor.AIN_MODE.VOLTAGE_MODE;
				Sensor.VOLTAGE_RANGE range = Sensor.VOLTAGE_RANGE.VOLTAGE_RANGE_1_5;

				// derive enums
				switch (cbAIN2AnalogMode.Text) {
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


				bool units, low, high;
				units = (Sensor.AIN_Config.GetRawUnits(mode) != tbAIN2ScaleUnits.Text.Trim());
				// Blank counts as changed but non-numeric text does not, because TryParse fails;
				// with units and high matching, a box holding "abc" is not marked yellow and ends
				// up red.
				low = string.IsNullOrEmpty(tbAIN2ScaleLow.Text.Trim()) || (float.TryParse(tbAIN2ScaleLow.Text.Trim(), out temp) && Sensor.AIN_Config.GetRawLow(mode, range) != temp);
				high = string.IsNullOrEmpty(tbAIN2ScaleHigh.Text.Trim()) || (float.TryParse(tbAIN2ScaleHigh.Text.Trim(), out temp2) && Sensor.AIN_Config.GetRawHigh(mode, range) != temp2);

				// auto scaling - user cannot edit
				if(offlineMode)
					tbAIN2ScaleUnits.BackColor = Color.White;
				else if(units || low || high)
					tbAIN2ScaleUnits.BackColor = Color.Yellow;				
				else // revert to white when value equals actual reading
					tbAIN2ScaleUnits.BackColor = Color.White;

				// can be blank (implies 0)
				if(!offlineMode && (units || low || high))
					tbAIN2ScaleLow.BackColor = Color.Yellow;
				else if (offlineMode && string.IsNullOrEmpty(tbAIN2ScaleLow.Text.Trim()))
					tbAIN2ScaleLow.BackColor = Color.White;
				// only valid value is a float 
				else if (!float.TryParse(tbAIN2ScaleLow.Text.Trim(), out temp))
					tbAIN2ScaleLow.BackColor = Color.Red;
				else // revert to white when value equals actual reading
					tbAIN2ScaleLow.BackColor = Color.White;

				// can be blank (implies 0)
				if(!offlineMode && (units || low || high))
					tbAIN2ScaleHigh.BackColor = Color.Yellow;
				else if (offlineMode && string.IsNullOrEmpty(tbAIN2ScaleHigh.Text.Trim()))
					tbAIN2ScaleHigh.BackColor = Color.White;
				// only valid value is a float 
				else if (!float.TryParse(tbAIN2ScaleHigh.Text.Trim(), out temp))
					tbAIN2ScaleHigh.BackColor = Color.Red;
				else // revert to white when value equals actual reading
					tbAIN2ScaleHigh.BackColor = Color.White;
			}
		}

		/// <summary>
		/// Revalidates all three scale boxes, since in manual scaling a units edit changes the
		/// grouped colouring. It then copies the units text onto the four unit labels beside the
		/// scale and alarm boxes.
		/// </summary>
		private void tbAIN2ScaleUnits_TextChanged(object sender, System.EventArgs e) {
			AIN2Scale_Changed();

			// Update unit labels
			lblAIN2ScaleLowUnits.Text = tbAIN2ScaleUnits.Text;
			lblAIN2ScaleLowUnits.Visible = true;
			lblAIN2ScaleHighUnits.Text = tbAIN2ScaleUnits.Text;
			lblAIN2ScaleHighUnits.Visible = true;
			lblAIN2LowAlarmUnits.Text = tbAIN2ScaleUnits.Text;
			lblAIN2LowAlarmUnits.Visible = true;
			lblAIN2HighAlarmUnits.Text = tbAIN2ScaleUnits.Text;
			lblAIN2HighAlarmUnits.Visible = true;

			btnApplyA2_refresh();
		}

		/// <summary>
		/// Low and high edits trigger the same recolouring of all three scale boxes.
		/// </summary>
		private void tbAIN2ScaleLow_TextChanged(object sender, System.EventArgs e) {
			AIN2Scale_Changed();
			btnApplyA2_refresh();
		}

		private void tbAIN2ScaleHigh_TextChanged(object sender, System.EventArgs e) {
			AIN2Scale_Changed();
			btnApplyA2_refresh();
		}

		/// <summary>
		/// The threshold follows the scale rule: online, blank or a parsed value not exactly equal
		/// to the device's AlarmLowThreshold is yellow; offline, blank is white; non-numeric text
		/// is red; otherwise white.
		/// </summary>
		private void tbAIN2LowAlarmThreshold_TextChanged(object sender, System.EventArgs e) {
			float temp;
			if(!offlineMode && (string.IsNullOrEmpty(tbAIN2LowAlarmThreshold.Text.Trim()) || (float.TryParse(tbAIN2LowAlarmThreshold.Text.Trim(), out temp) && ranger.Sensor.AIN[1].AlarmLowThreshold != temp)))
				tbAIN2LowAlarmThreshold.BackColor = Color.Yellow;
			else if (offlineMode && string.IsNullOrEmpty(tbAIN2LowAlarmThreshold.Text.Trim()))
				tbAIN2LowAlarmThreshold.BackColor = Color.White;
			else if (!float.TryParse(tbAIN2LowAlarmThreshold.Text.Trim(), out temp))
				tbAIN2LowAlarmThreshold.BackColor = Color.Red;
			else // revert to white when value equals actual reading
				tbAIN2LowAlarmThreshold.BackColor = Color.White;
			btnApplyA2_refresh();
		}

		/// <summary>
		/// Same rule for the high threshold, compared with AlarmHighThreshold.
		/// </summary>
		private void tbAIN2HighAlarmThreshold_TextChanged(object sender, System.EventArgs e) {
			float temp; 
			if(!offlineMode && (string.IsNullOrEmpty(tbAIN2HighAlarmThreshold.Text.Trim()) || (float.TryParse(tbAIN2HighAlarmThreshold.Text.Trim(), out temp) && ranger.Sensor.AIN[1].AlarmHighThreshold != temp)))
				tbAIN2HighAlarmThreshold.BackColor = Color.Yellow;
			else if (offlineMode && string.IsNullOrEmpty(tbAIN2HighAlarmThreshold.Text.Trim()))
				tbAIN2HighAlarmThreshold.BackColor = Color.White;
			else if (!float.TryParse(tbAIN2HighAlarmThreshold.Text.Trim(), out temp))
				tbAIN2HighAlarmThreshold.BackColor = Color.Red;
			else // revert to white when value equals actual reading
				tbAIN2HighAlarmThreshold.BackColor = Color.White;
			btnApplyA2_refresh();
		}
	}
}
