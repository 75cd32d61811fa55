/*
 * Drives a battery-life calculator window: the user picks a device variant and radio, sensor,
 * sampling and GPS settings, and the form shows an estimated battery life and average current, or
 * supply currents for the DIN variant. Picking a variant runs cbHardwareConfig_Changed, which
 * fixes the variant-specific controls and then fills the rest either from the connected Ranger
 * (FillSettings) or from built-in defaults (FillDefaults). Every input's change handler validates
 * its own box by colouring it red and then calls FillPowerConsumption, which re-reads all controls
 * and passes their values to static Ranger estimate methods. The form's ranger must be set before
 * any selection changes, because the handlers read it.
 */
using rucksack;
using System;
using System.Drawing;
using System.Windows.Forms;
using SFCore;
using System.Timers;

namespace rucksack {
    public partial class frmPowerCalculator : Form {
        /// <summary>
        /// Window that created this form; stored here but not read anywhere in this file.
        /// </summary>
        private frmMain parent = null;
        /// <summary>
        /// Device the settings are read from when it is connected; the change handlers use it
        /// without a null check, so it must not be null.
        /// </summary>
        private Ranger ranger = null;

        /// <summary>
        /// Builds the variant list from the skin and selects the standard variant, which in turn
        /// fills every other control.
        /// </summary>
        public frmPowerCalculator(Ranger ranger, frmMain parent) {
            // Must come first, because every later line uses controls that InitializeComponent
            // creates.
            InitializeComponent();
            Skin.ApplySkin(this);

            // Assigned before the selection at the end of the constructor, because that selection
            // fires cbHardwareConfig_Changed, which reads ranger.IsConnected.
            this.ranger = ranger;
            this.parent = parent;

            /* Input initial values. */
            this.lblRangerType.Text = Skin.device_name_capitalize + " Type";

            // Only variants whose skin description is not "Unknown" get an entry, and each added
            // one takes the next free position. Absent variants keep the index from their field
            // declaration. DIN is added before pressure, so with all six present DIN gets 4 and
            // pressure gets 5, the opposite of the declared values.
            int next_index = 0;
            // Replaces the six designer items, so positions in the list depend only on what the
            // skin provides.
            cbRangerType.Items.Clear();
            if (Skin.standard_variant_description != "Unknown") {
                cbRangerType.Items.Add(Skin.standard_variant_description);
                StandardRangerIndex = next_index++;
            }

            if (Skin.RS485_variant_description != "Unknown") {
                cbRangerType.Items.Add(Skin.RS485_variant_description);
                ModbusRangerIndex = next_index++;
            }

            if (Skin.HART_variant_description != "Unknown") {
                cbRangerType.Items.Add(Skin.HART_variant_description);
                HARTRangerIndex = next_index++;
            }

            if (Skin.SDI12_variant_description != "Unknown") {
                cbRangerType.Items.Add(Skin.SDI12_variant_description);
                SDI12RangerIndex = next_index++;
            }

            if (Skin.DIN_variant_description != "Unknown") {
                cbRangerType.Items.Add(Skin.DIN_variant_description);
                DINMountIndex = next_index++;
            }

            if (Skin.pressure_variant_description != "Unknown") {
                cbRangerType.Items.Add(Skin.pressure_variant_description);
                PressureRangerIndex = next_index++;
            }

            this.tbSensorOnTime.BackColor = Color.White;

            // Re-parenting the "mA" label into the text box makes it sit inside the box at its
            // right edge. The x position is the box width minus the label width minus the label's
            // right margin, and the y position is the label's top margin.
            this.lblAverageSensorCurrentUnits.Parent = tbAverageSensorCurrent;
            this.lblAverageSensorCurrentUnits.Location = new Point(tbAverageSensorCurrent.Width - lblAverageSensorCurrentUnits.Width - lblAverageSensorCurrentUnits.Margin.Right, lblAverageSensorCurrentUnits.Margin.Top);
            this.tbAverageSensorCurrent.BackColor = Color.White;

            // The designer wires SelectedIndexChanged, so this triggers cbHardwareConfig_Changed
            // and the first estimate.
            this.cbRangerType.SelectedIndex = StandardRangerIndex;
        }

        /// <summary>
        /// Cancelling the close and hiding instead keeps this instance alive, so it can be shown
        /// again with its current inputs and is never disposed through the close button.
        /// </summary>
        private void frmPowerCalculator_FormClosing(object sender, FormClosingEventArgs e) {
            this.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Maps a device hardware-config string to a variant entry; the three DCDC strings and any
        /// unrecognised string all map to the standard variant.
        /// </summary>
        public void SetHWConfig(string hw_config) {
            switch (hw_config) {
                case "DCDC":
                case "DCDC-A2":
                case "DCDC-RTD": cbRangerType.SelectedIndex = StandardRangerIndex; break;
                case "DCDC-RS485": cbRangerType.SelectedIndex = ModbusRangerIndex; break;
                case "DCDC-HART": cbRangerType.SelectedIndex = HARTRangerIndex; break;
                case "DCDC-SDI12": cbRangerType.SelectedIndex = SDI12RangerIndex; break;
                case "3V": cbRangerType.SelectedIndex = PressureRangerIndex; break;
                case "DCDC-DIN": cbRangerType.SelectedIndex = DINMountIndex; break;
                default: cbRangerType.SelectedIndex = StandardRangerIndex; break;
            }
            // Called explicitly because SelectedIndexChanged does not fire when the index is
            // unchanged. When the index does change, the handler runs twice.
            cbHardwareConfig_Changed(this, new EventArgs());
        }

        /// <summary>
        /// Puts built-in values into the inputs for the selected variant. The pressure variant's
        /// sample list has no "1 second" entry, and its sensor on-time is fixed at 0.09 s. Each
        /// Text assignment fires the matching change handler, so the estimate is recomputed several
        /// times along the way.
        /// </summary>
        public void FillDefaults() {
            if (cbRangerType.SelectedIndex == PressureRangerIndex) {
                this.cbCellularRadioMode.Text = "LTE-M";
                this.tbReportInterval.Text = "5:00";
                this.lblSensorSampleInterval.Enabled = true;
                this.cbSampleInterval.BeginUpdate();
                this.cbSampleInterval.Enabled = true;
                this.cbSampleInterval.ForeColor = SystemColors.WindowText;
                // Setting DataSource replaces the combo's items, so the Text assignment below
                // picks an entry by matching it against this list.
                this.cbSampleInterval.DataSource = new string[] { "Report Interval", "5 seconds", "10 seconds", "15 seconds", "30 seconds", "60 seconds" };
                this.cbSampleInterval.Text = "Report Interval";
                this.cbSampleInterval.EndUpdate();
                // Matches only because cbHardwareConfig_Changed has already loaded the single "3.3
                // VDC" entry for this variant.
                this.cbSensorVoltage.Text = "3.3 VDC";
                this.tbSensorOnTime.Text = "0.09";
                this.cbSensorAlwaysOn.Enabled = false;
                this.cbSensorAlwaysOn.Checked = false;
                this.lblSensorPollingTime.Enabled = false;
                this.lblSensorPollingTime.Text = "Device Polling Time (sec)";
                this.tbSensorPollingTime.Enabled = false;
                this.tbSensorPollingTime.Text = "0";
                this.cbGPSAutomaticUpdateInterval.Text = "Disabled (default)";
            }
            else {
                this.cbCellularRadioMode.Text = "LTE-M";
                this.tbReportInterval.Text = "5:00";
                this.lblSensorSampleInterval.Enabled = true;
                this.cbSampleInterval.BeginUpdate();
                this.cbSampleInterval.Enabled = true;
                this.cbSampleInterval.ForeColor = SystemColors.WindowText;
                this.cbSampleInterval.DataSource = new string[] { "Report Interval", "1 second", "5 seconds", "10 seconds", "15 seconds", "30 seconds", "60 seconds" };
                this.cbSampleInterval.Text = "Report Interval";
                this.cbSampleInterval.EndUpdate();
                this.cbSensorVoltage.Text = "13 VDC (default)";
                this.tbSensorOnTime.Text = "2";
                this.cbSensorAlwaysOn.Checked = false;
                // Polling time applies to every variant except standard. The label wording depends
                // on the interface, and the DIN variant shares the Modbus wording.
                this.lblSensorPollingTime.Enabled = cbRangerType.SelectedIndex != StandardRangerIndex;
                if (cbRangerType.SelectedIndex == ModbusRangerIndex || cbRangerType.SelectedIndex == DINMountIndex) {
                    this.lblSensorPollingTime.Text = "Modbus Polling Time (sec)";
                }
                else if (cbRangerType.SelectedIndex == HARTRangerIndex) {
                    this.lblSensorPollingTime.Text = "HART Polling Time (sec)";
                }
                else if (cbRangerType.SelectedIndex == SDI12RangerIndex) {
                    this.lblSensorPollingTime.Text = "SDI-12 Polling Time (sec)";
                }
                else {
                    this.lblSensorPollingTime.Text = "Device Polling Time (sec)";
                }
                this.tbSensorPollingTime.Enabled = cbRangerType.SelectedIndex != StandardRangerIndex;
                this.tbSensorPollingTime.Text = "0";
                this.cbGPSAutomaticUpdateInterval.Text = "Disabled (default)";
            }
        }

        /// <summary>
        /// Copies the connected device's settings into the inputs and does nothing while the device
        /// is disconnected. The sample interval and sensor voltage depend on whether the hardware
        /// is the 3 V type.
        /// </summary>
        public void FillSettings() {
            if (ranger.IsConnected) {
                /* Input initial values. */
                this.cbCellularRadioMode.Text = ranger.Modem.AccessTechnology == 9 ? "NB-IoT" : "LTE-M";
                this.tbReportInterval.Text = Ranger.FormatTimeSpan(new TimeSpan(0, 0, (int)ranger.EdgeNode.ReportInterval_sec));
                if (ranger.HWConfigIs3V) {
                    this.lblSensorSampleInterval.Enabled = true;
                    this.cbSampleInterval.BeginUpdate();
                    this.cbSampleInterval.Enabled = true;
                    this.cbSampleInterval.ForeColor = SystemColors.WindowText;
                    this.cbSampleInterval.DataSource = new string[] { "Report Interval", "5 seconds", "10 seconds", "15 seconds", "30 seconds", "60 seconds" };
                    // A device interval that is not in the list clears the selection.
                    // FillPowerConsumption then falls back to the report interval, because the
                    // cleared text hits its default case.
                    if (this.cbSampleInterval.Items.Contains(ranger.Sensor.SampleIntervalString)) {
                        this.cbSampleInterval.Text = ranger.Sensor.SampleIntervalString;
                    }
                    else {
                        this.cbSampleInterval.SelectedIndex = -1;
                    }
                    this.cbSampleInterval.EndUpdate();
                    this.cbSensorVoltage.Text = "3.3 VDC";
                }
                else {
                    // On non-3V devices the sample interval can only be edited when the sensor
                    // reports SupportsNewAINFlowUnits. Otherwise it is greyed out and pinned to
                    // "Report Interval".
                    this.lblSensorSampleInterval.Enabled = ranger.Sensor.SupportsNewAINFlowUnits;
                    this.cbSampleInterval.BeginUpdate();
                    this.cbSampleInterval.Enabled = ranger.Sensor.SupportsNewAINFlowUnits;
                    if (this.cbSampleInterval.Enabled) {
                        this.cbSampleInterval.ForeColor = SystemColors.WindowText;
                    }
                    else {
                        this.cbSampleInterval.ForeColor = SystemColors.GrayText;
                    }
                    this.cbSampleInterval.DataSource = new string[] { "Report Interval", "1 second", "5 seconds", "10 seconds", "15 seconds", "30 seconds", "60 seconds" };
                    if (this.cbSampleInterval.Enabled) {
                        if (this.cbSampleInterval.Items.Contains(ranger.Sensor.SampleIntervalString)) {
                            this.cbSampleInterval.Text = ranger.Sensor.SampleIntervalString;
                        }
                        else {
                            this.cbSampleInterval.SelectedIndex = -1;
                        }
                    }
                    else {
                        this.cbSampleInterval.Text = "Report Interval";
                    }
                    this.cbSampleInterval.EndUpdate();
                    // Only 18 shows "18 VDC"; 13 and every other value show the 13 VDC default.
                    switch (ranger.Sensor.SensorVoltage) {
                        case 13:
                        default: this.cbSensorVoltage.Text = "13 VDC (default)"; break;
                        case 18: this.cbSensorVoltage.Text = "18 VDC"; break;
                    }
                }
                // Always-on is honoured only on non-3V hardware. It blanks and disables the
                // on-time box, and the validator then leaves that box white.
                if (ranger.Sensor.SensorAlwaysOn && !ranger.HWConfigIs3V) {
                    this.lblAnalogSensorOnTime.Enabled = false;
                    this.tbSensorOnTime.Enabled = false;
                    this.tbSensorOnTime.Text = "";
                    this.cbSensorAlwaysOn.Checked = true;
                }
                else {
                    this.lblAnalogSensorOnTime.Enabled = ranger.HWConfigIs3V ? false : true;
                    this.tbSensorOnTime.Enabled = ranger.HWConfigIs3V ? false : true;
                    // Milliseconds are shown as seconds with up to three decimals, for example
                    // 2500 ms gives "2.5" and 90 ms gives "0.09".
                    this.tbSensorOnTime.Text = (((decimal)ranger.Sensor.SensorOnTime_ms) / 1000).ToString("0.###");
                    this.cbSensorAlwaysOn.Checked = false;
                }
                // The polling time shows the device's last measured value only when the matching
                // interface is fitted and has active metrics or devices. For example, 1234 ms with
                // Modbus metrics present gives "1.234"; otherwise it shows "0".
                if (cbRangerType.SelectedIndex == ModbusRangerIndex || cbRangerType.SelectedIndex == DINMountIndex) {
                    this.lblSensorPollingTime.Enabled = true;
                    this.lblSensorPollingTime.Text = "Modbus Polling Time (sec)";
                    this.tbSensorPollingTime.Enabled = true;
                    this.tbSensorPollingTime.Text = ((ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount) && ranger.Modbus.TotalMetrics > 0) ? (((decimal)ranger.Sensor.LastSensorPollingTime_ms) / 1000).ToString("0.###") : "0";
                }
                else if (cbRangerType.SelectedIndex == HARTRangerIndex) {
                    this.lblSensorPollingTime.Enabled = true;
                    this.lblSensorPollingTime.Text = "HART Polling Time (sec)";
                    this.tbSensorPollingTime.Enabled = true;
                    this.tbSensorPollingTime.Text = (ranger.HWConfigHasHARTCard && ranger.HART.DevicesActive > 0) ? (((decimal)ranger.Sensor.LastSensorPollingTime_ms) / 1000).ToString("0.###") : "0";
                }
                else if (cbRangerType.SelectedIndex == SDI12RangerIndex) {
                    this.lblSensorPollingTime.Enabled = true;
                    this.lblSensorPollingTime.Text = "SDI-12 Polling Time (sec)";
                    this.tbSensorPollingTime.Enabled = true;
                    this.tbSensorPollingTime.Text = (ranger.HWConfigHasSDI12Card && ranger.SDI12.TotalMetrics > 0) ? (((decimal)ranger.Sensor.LastSensorPollingTime_ms) / 1000).ToString("0.###") : "0";
                }
                else {
                    this.lblSensorPollingTime.Enabled = false;
                    this.lblSensorPollingTime.Text = "Device Polling Time (sec)";
                    this.tbSensorPollingTime.Enabled = false;
                    this.tbSensorPollingTime.Text = "0";
                }
                // The GNSS interval is in seconds and must equal one of the listed hour steps, for
                // example 10800 gives "3 hours". Any other value clears the selection, and
                // FillPowerConsumption treats that as disabled.
                switch(ranger.GNSS.Interval) {
                    case 0: this.cbGPSAutomaticUpdateInterval.Text = "Disabled (default)"; break;
                    case 3600: this.cbGPSAutomaticUpdateInterval.Text = "1 hour"; break;
                    case 3600 * 3: this.cbGPSAutomaticUpdateInterval.Text = "3 hours"; break;
                    case 3600 * 6: this.cbGPSAutomaticUpdateInterval.Text = "6 hours"; break;
                    case 3600 * 12: this.cbGPSAutomaticUpdateInterval.Text = "12 hours"; break;
                    default: this.cbGPSAutomaticUpdateInterval.SelectedIndex = -1; break;
                }
                // Called directly so the estimate is recomputed even when the GPS selection did
                // not change.
                this.cbGPSAutomaticUpdateInterval_Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Paints items for the owner-drawn combos. Index -1, which occurs when nothing is
        /// selected, draws nothing. The selected item is filled with the skin's highlight colour
        /// and the others with the combo's background. NoPrefix keeps "&amp;" from being drawn as a
        /// mnemonic underline.
        /// </summary>
        private void combobox_DrawItem(object sender, DrawItemEventArgs e) {
            ComboBox cb = sender as ComboBox;
            if (e.Index >= 0) {
                if (e.State.HasFlag(DrawItemState.Selected)) {
                    e.Graphics.FillRectangle(new SolidBrush(Skin.MenuHighlightColor), e.Bounds);
                }
                else {
                    e.Graphics.FillRectangle(new SolidBrush(cb.BackColor), e.Bounds);
                }
                TextRenderer.DrawText(e.Graphics, ((ComboBox)sender).Items[e.Index].ToString(), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.NoPrefix);
                e.DrawFocusRectangle();
            }
            return;
        }

        /// <summary>
        /// Sets up the controls specific to the chosen variant, then fills the remaining values.
        /// Device values are used only when a device is connected and its 3 V type matches the
        /// chosen variant; otherwise defaults are used.
        /// </summary>
        private void cbHardwareConfig_Changed(object sender, EventArgs e) {
            if (cbRangerType.SelectedIndex == PressureRangerIndex) {
                this.cbCellularRadioMode.Text = "LTE-M";
                this.lblSensorSampleInterval.Enabled = true;
                this.cbSensorVoltage.BeginUpdate();
                this.lblAnalogSensorVoltage.Enabled = false;
                this.cbSensorVoltage.Enabled = false;
                this.cbSensorVoltage.ForeColor = SystemColors.GrayText;
                // The pressure variant has a single fixed sensor voltage, so the voltage combo is
                // given just that entry and disabled.
                this.cbSensorVoltage.DataSource = new string[] { "3.3 VDC" };
                this.cbSensorVoltage.EndUpdate();
                this.lblAnalogSensorOnTime.Enabled = false;
                this.tbSensorOnTime.Enabled = false;
                this.cbSensorAlwaysOn.Enabled = false;
                this.lblPowerAverageAINSensorCurrent.Enabled = false;
                this.tbAverageSensorCurrent.Enabled = false;
                // Fixed average sensor current for the pressure variant; FillPowerConsumption does
                // not read this box for that variant.
                this.tbAverageSensorCurrent.Text = "3";
                if (ranger.IsConnected && ranger.HWConfigIs3V){
                    FillSettings();
                }
                else {
                    FillDefaults();
                }
            }
            else {
                this.cbCellularRadioMode.Text = "LTE-M";
                // Disabled here first; FillDefaults enables it again, and FillSettings enables it
                // only if the sensor supports it.
                this.lblSensorSampleInterval.Enabled = false;
                this.cbSampleInterval.Enabled = false;
                this.cbSampleInterval.ForeColor = SystemColors.GrayText;
                this.cbSensorVoltage.BeginUpdate();
                this.lblAnalogSensorVoltage.Enabled = true;
                this.cbSensorVoltage.Enabled = true;
                this.cbSensorVoltage.ForeColor = SystemColors.WindowText;
                // Rebinding restores the two voltage choices after the pressure variant has
                // replaced them with its single entry.
                this.cbSensorVoltage.DataSource = new string[] { "13 VDC (default)", "18 VDC" };
                this.cbSensorVoltage.EndUpdate();
                this.lblAnalogSensorOnTime.Enabled = true;
                this.tbSensorOnTime.Enabled = true;
                this.cbSensorAlwaysOn.Enabled = true;
                this.lblPowerAverageAINSensorCurrent.Enabled = true;
                this.tbAverageSensorCurrent.Enabled = true;
                // Default average sensor current for the DC/DC variants, which the user can edit.
                this.tbAverageSensorCurrent.Text = "4";
                if (ranger.IsConnected && !ranger.HWConfigIs3V) {
                    FillSettings();
                }
                else {
                    FillDefaults();
                }
            }
        }

        private void cbCellularRadioMode_Changed(object sender, EventArgs e) {
            this.FillPowerConsumption();
        }

        /// <summary>
        /// Accepts a report interval from 5 s to 43200 s (12 h); for example, "5:00" parses to 300
        /// s and is accepted, while "0:04" is shown red. FillPowerConsumption applies the same
        /// bounds and leaves the result labels unchanged when the value is out of range.
        /// </summary>
        private void tbReportInterval_TextChanged(object sender, EventArgs e) {
            uint u32;
            if (string.IsNullOrEmpty(this.tbReportInterval.Text.Trim()) ||
                !Ranger.TryParseTimeSpan(this.tbReportInterval.Text.Trim(), out u32) ||
                u32 < 5 ||
                u32 > (12 * 60 * 60)) {
                this.tbReportInterval.BackColor = Color.Red;
            }
            else {
                this.tbReportInterval.BackColor = Color.White;
            }
            this.FillPowerConsumption();
        }

        private void cbSampleInterval_SelectedIndexChanged(object sender, EventArgs e) {
            this.FillPowerConsumption();
        }

        private void cbSensorVoltage_Changed(object sender, EventArgs e) {
            FillPowerConsumption();
        }

        /// <summary>
        /// Accepts on-times from 0 to 120 seconds. It is validated only while enabled, so a box
        /// disabled by always-on or by the pressure variant stays white even when empty.
        /// </summary>
        private void tbSensorOnTime_TextChanged(object sender, EventArgs e) {
            decimal d;
            if (tbSensorOnTime.Enabled) {
                if (string.IsNullOrEmpty(this.tbSensorOnTime.Text.Trim()) ||
                    !decimal.TryParse(this.tbSensorOnTime.Text.Trim(), out d) ||
                    d < 0 ||
                    d > 120) {
                    this.tbSensorOnTime.BackColor = Color.Red;
                }
                else {
                    this.tbSensorOnTime.BackColor = Color.White;
                }
            }
            else {
                this.tbSensorOnTime.BackColor = Color.White;
            }
            this.FillPowerConsumption();
        }

        /// <summary>
        /// Checking the box clears and disables the on-time. Unchecking restores an on-time: the
        /// device value if the connected device matches the variant, otherwise 0.09 for pressure or
        /// 2 for the others. A connected device that is itself always-on has no on-time worth
        /// showing, so 2 is used.
        /// </summary>
        private void cbSensorAlwaysOn_CheckedChanged(object sender, EventArgs e) {
            if (cbSensorAlwaysOn.Checked) {
                this.lblAnalogSensorOnTime.Enabled = false;
                this.tbSensorOnTime.Enabled = false;
                this.tbSensorOnTime.Text = "";
            }
            else {
                // The pressure variant keeps the on-time box disabled even when always-on is off,
                // because its on-time is fixed.
                if (cbRangerType.SelectedIndex == PressureRangerIndex) {
                    this.lblAnalogSensorOnTime.Enabled = false;
                    this.tbSensorOnTime.Enabled = false;
                    if (ranger.IsConnected && ranger.HWConfigIs3V) {
                        this.tbSensorOnTime.Text = (((decimal)ranger.Sensor.SensorOnTime_ms) / 1000).ToString("0.###");
                    }
                    else {
                        this.tbSensorOnTime.Text = "0.09";
                    }
                }
                else {
                    this.lblAnalogSensorOnTime.Enabled = true;
                    this.tbSensorOnTime.Enabled = true;
                    if (ranger.IsConnected && !ranger.HWConfigIs3V) {
                        if (ranger.Sensor.SensorAlwaysOn) {
                            this.tbSensorOnTime.Text = "2";
                        }
                        else {
                            this.tbSensorOnTime.Text = (((decimal)ranger.Sensor.SensorOnTime_ms) / 1000).ToString("0.###");
                        }
                    }
                    else {
                        this.tbSensorOnTime.Text = "2";
                    }
                }
            }
            FillPowerConsumption();
        }

        /// <summary>
        /// Any non-negative number is accepted, with no upper bound; negative or unparsable text is
        /// shown red.
        /// </summary>
        private void tbSensorPollingTime_TextChanged(object sender, EventArgs e) {
            decimal d;
            if (string.IsNullOrEmpty(this.tbSensorPollingTime.Text.Trim()) ||
                !decimal.TryParse(this.tbSensorPollingTime.Text.Trim(), out d) ||
                d < 0) {
                this.tbSensorPollingTime.BackColor = Color.Red;
            }
            else {
                this.tbSensorPollingTime.BackColor = Color.White;
            }
            FillPowerConsumption();
        }

        private void cbGPSAutomaticUpdateInterval_Changed(object sender, EventArgs e) {
            this.FillPowerConsumption();
        }

        /// <summary>
        /// Normalises the entry to at most one decimal place when focus leaves, for example "3.14"
        /// becomes "3.1". Unparsable text becomes "0", because TryParse leaves the value at zero on
        /// failure.
        /// </summary>
        private void tbAverageSensorCurrent_Leave(object sender, EventArgs e) {
            decimal value;
            decimal.TryParse(tbAverageSensorCurrent.Text, out value);
            this.tbAverageSensorCurrent.Text = value.ToString("0.#");
            this.FillPowerConsumption();
        }

        private void tbAverageSensorCurrent_TextChanged(object sender, EventArgs e) {
            this.FillPowerConsumption();
        }

        /// <summary>
        /// Recomputes the two result lines from the current control text. Nothing is updated when
        /// the report interval is invalid, or, for DC/DC variants, when the on-time is invalid and
        /// always-on is off, so the labels keep their previous values.
        /// </summary>
        private void FillPowerConsumption() {
            bool nb_iot = cbCellularRadioMode.Text == "NB-IoT";
            uint report_interval_sec;
            uint gnss_automatic_update_interval_hrs;
            uint adc_sample_interval_sec;
            decimal sensor_on_time_ms = 0;
            uint sensor_voltage;
            decimal sensor_polling_time_ms;

            if (Ranger.TryParseTimeSpan(this.tbReportInterval.Text.Trim(), out report_interval_sec) &&
                report_interval_sec >= 5 &&
                report_interval_sec <= (12 * 60 * 60)) {
                // Unknown or empty text, including a cleared selection, counts as GPS disabled.
                switch (cbGPSAutomaticUpdateInterval.Text) {
                    case "Disabled (default)":
                    default: gnss_automatic_update_interval_hrs = 0; break;
                    case "1 hour": gnss_automatic_update_interval_hrs = 1; break;
                    case "3 hours": gnss_automatic_update_interval_hrs = 3; break;
                    case "6 hours": gnss_automatic_update_interval_hrs = 6; break;
                    case "12 hours": gnss_automatic_update_interval_hrs = 12; break;
                }
                // The default case also covers a cleared selection, so sampling then happens once
                // per report interval; for example, a report interval of "5:00" gives 300.
                switch (cbSampleInterval.Text) {
                    case "Report Interval":
                    default: adc_sample_interval_sec = report_interval_sec; break;
                    case "1 second": adc_sample_interval_sec = 1; break;
                    case "5 seconds": adc_sample_interval_sec = 5; break;
                    case "10 seconds": adc_sample_interval_sec = 10; break;
                    case "15 seconds": adc_sample_interval_sec = 15; break;
                    case "30 seconds": adc_sample_interval_sec = 30; break;
                    case "60 seconds": adc_sample_interval_sec = 60; break;
                }
                // The pressure variant uses the 3 V estimators with the second argument always
                // true and ignores the sensor current, voltage, on-time and polling inputs.
                if (cbRangerType.SelectedIndex == PressureRangerIndex) {
                    this.lblPowerConsumptionDesc1.Text = "New Battery Life Estimate:";
                    this.lblPowerConsumptionValue1.Text = Ranger.NewBatteryLifeEstimate_3V_years(nb_iot, true, report_interval_sec, adc_sample_interval_sec, gnss_automatic_update_interval_hrs).ToString("0.#") + " years";
                    this.lblPowerConsumptionDesc2.Text = "Average Current @ 3.3 VDC:";
                    this.lblPowerConsumptionValue2.Text = Ranger.AverageCurrentAt3V3_3V_mA(nb_iot, true, report_interval_sec, adc_sample_interval_sec, gnss_automatic_update_interval_hrs).ToString("0.###") + " mA";
                }
                else {
                    decimal sensor_ua;
                    // The text from the mA box is passed on as it was typed, and unparsable text
                    // gives 0.
                    decimal.TryParse(this.tbAverageSensorCurrent.Text, out sensor_ua);
                    bool sensor_always_on = cbSensorAlwaysOn.Checked;
                    // With always-on checked, the on-time text is not parsed, so sensor_on_time_ms
                    // stays 0. Otherwise the on-time is parsed with the same 0–120 bound as its
                    // validator and passed on without conversion.
                    if (sensor_always_on || (decimal.TryParse(tbSensorOnTime.Text.Trim(), out sensor_on_time_ms) && sensor_on_time_ms >= 0 && sensor_on_time_ms <= 120)) {
                        switch (cbSensorVoltage.Text) {
                            case "13 VDC (default)":
                            default: sensor_voltage = 13; break;
                            case "18 VDC": sensor_voltage = 18; break;
                        }
                        // A blank, unparsable or negative polling time counts as 0, so it never
                        // stops the estimate.
                        if (!decimal.TryParse(tbSensorPollingTime.Text.Trim(), out sensor_polling_time_ms)) {
                            sensor_polling_time_ms = 0;
                        }
                        if (sensor_polling_time_ms < 0) {
                            sensor_polling_time_ms = 0;
                        }
                        // The second argument is false only for the DIN variant. The same inputs
                        // are passed again to the battery-life estimator below.
                        decimal ma = Ranger.AverageCurrentAt3V3_DCDC_mA(
                            nb_iot,
                            cbRangerType.SelectedIndex != DINMountIndex,
                            sensor_ua,
                            report_interval_sec,
                            adc_sample_interval_sec,
                            sensor_always_on,
                            sensor_on_time_ms,
                            sensor_polling_time_ms,
                            sensor_voltage,
                            gnss_automatic_update_interval_hrs);
                        // DIN mount shows supply currents derived from the 3.3 V figure instead of
                        // a battery life. For ma = 0.5: at 12 VDC, 0.5 / 2.5 + 1.5 = 1.7 mA; at
                        // 24 VDC, 0.5 / 5.1 + 1.5 ≈ 1.6 mA.
                        if (cbRangerType.SelectedIndex == DINMountIndex) {
                            lblPowerConsumptionDesc1.Text = "Average Current @ 12 VDC:";
                            lblPowerConsumptionValue1.Text = ((ma / (decimal)2.5) + (decimal)1.5).ToString("0.##") + " mA";
                            lblPowerConsumptionDesc2.Text = "Average Current @ 24 VDC:";
                            lblPowerConsumptionValue2.Text = ((ma / (decimal)5.1) + (decimal)1.5).ToString("0.##") + " mA";
                        } else {
                            this.lblPowerConsumptionDesc1.Text = "New Battery Life Estimate:";
                            lblPowerConsumptionValue1.Text = Ranger.NewBatteryLifeEstimate_DCDC_years(
                                nb_iot,
                                true,
                                sensor_ua,
                                report_interval_sec,
                                adc_sample_interval_sec,
                                sensor_always_on,
                                sensor_on_time_ms,
                                sensor_polling_time_ms,
                                sensor_voltage,
                                gnss_automatic_update_interval_hrs).ToString("0.#") + " years";
                            lblPowerConsumptionDesc2.Text = "Average Current @ 3.3 VDC:";
                            // This is the same current figure that the DIN branch converts to
                            // supply currents, shown here directly at 3.3 V.
                            lblPowerConsumptionValue2.Text = ma.ToString("0.###") + " mA";
                        }
                    }
                }
            }
        }
    }
}
