/*
 * Loads the flow-measurement settings and live totals of a connected sensor into the Flow tab, and
 * highlights edits until they are applied. FillFlowTab copies the contract time and mode, then
 * three digital-input channels (DIN[0..2]) and three analog-input channels (AIN[0..2]) into
 * checkboxes, text boxes and unit combo boxes. After each assignment it calls the matching change
 * handler directly, so each control is re-evaluated against the freshly loaded value. It finishes
 * by calling FillFlowTabStatistics, which writes the totals and rates. Both methods return without
 * touching any control while offlineMode is set. The DIN1 handlers below compare each control with
 * the value read from ranger, paint it yellow when the two differ, and then call
 * btnApplyFlow_refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using SFCore;

namespace rucksack {
    public partial class frmMain : Form {
        /// <summary>
        /// Rebuilds every Flow tab control from ranger.Sensor and ranger.EdgeNode. Each channel
        /// follows the same order: enable checkbox, K-factor (DIN only), unit lists, and then the
        /// Set and Reset buttons. Unit combos are wrapped in BeginUpdate/EndUpdate while their
        /// DataSource and Text change, and the change handler runs only after EndUpdate, once the
        /// list and selection are final. In offline mode the whole body is skipped, so the controls
        /// keep their current contents.
        /// </summary>
        void FillFlowTab() {
            if (!offlineMode) {
                // "00" pads to two digits, so a contract time of 7:05 shows as "07" and "05".
                tbContractHour.Text             = ranger.Sensor.ContractHour.ToString("00");
                tbContractMin.Text              = ranger.Sensor.ContractMinute.ToString("00");
                tbContractHour_TextChanged(this, new EventArgs());
                tbContractMin_TextChanged(this, new EventArgs());

                // Only Daily selects rbDaily, and rbHourly is always set to its opposite, so any
                // other ContractMode value is shown as Hourly.
                rbDaily.Checked                 = (ranger.Sensor.ContractMode == Sensor.CONTRACT_MODE.Daily);
                rbDaily_CheckedChanged(this, new EventArgs());
                rbHourly.Checked                = (!rbDaily.Checked);
                rbHourly_CheckedChanged(this, new EventArgs());

                // DIN1 Flow
                cbDIN1FlowMeasurement.Checked   = ranger.EdgeNode.DIN1FlowEnabled;
                cbDIN1FlowMeasurement.CheckState = cbDIN1FlowMeasurement.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbDIN1FlowMeasurement_CheckedChanged(this, new EventArgs());
                // "0.######" writes up to six decimals and drops trailing zeros, so 12.5 becomes
                // "12.5" and 0.1234567 becomes "0.123457". The K-factor handler then parses this
                // text and compares it with the stored value. It stays white only if this rounding
                // lost nothing.
                tbDIN1Kfactor.Text              = ranger.Sensor.DIN[0].KFactor.ToString("0.######");
                tbDIN1Kfactor_TextChanged(this, new EventArgs());
                cbDIN1KfactorUnits.BeginUpdate();
                // Enum values at or beyond CustomUnits cannot be rebuilt from the selectable
                // lists. The combo therefore gets a one-item list holding the sensor's own unit
                // string and is locked.
                if (ranger.Sensor.DIN[0].KFactorUnits >= Sensor.VOLUME_UNITS.CustomUnits) {
                    cbDIN1KfactorUnits.DataSource = new string[] { ranger.Sensor.DIN[0].KFactorUnitsString };   // Disable ability to change if the connected sensor is using the new units
                    cbDIN1KfactorUnits.Enabled = false;
                }
                else {
                    // Otherwise the user may choose, from the full list when the sensor supports
                    // the new DIN flow units, and from the legacy list when it does not.
                    cbDIN1KfactorUnits.DataSource = ranger.Sensor.SupportsNewDINFlowUnits ? ranger.Sensor.DIN[0].AllKfactorUnits : ranger.Sensor.DIN[0].LegacyKfactorUnits;
                    cbDIN1KfactorUnits.Enabled = true;
                }
                // Setting Text after DataSource picks the list entry that matches the sensor's
                // unit string.
                cbDIN1KfactorUnits.Text         = ranger.Sensor.DIN[0].KFactorUnitsString;
                cbDIN1KfactorUnits.EndUpdate();
                cbDIN1KfactorUnits_Changed(this, new EventArgs());
                cbDIN1VolumeUnits.BeginUpdate();
                // DropDown lets the user type a custom volume unit that is not in the list.
                // DropDownList restricts the choice to list entries, for sensors without custom
                // volume support.
                cbDIN1VolumeUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                // Three lists are possible: custom-capable, new-style or legacy, chosen by the two
                // capability flags in that order.
                cbDIN1VolumeUnits.DataSource    = ranger.Sensor.SupportsNewDINFlowUnits ?
                                                    (ranger.Sensor.SupportsCustomVolumeUnits ? ranger.Sensor.DIN[0].AllVolumeUnitsCustom : ranger.Sensor.DIN[0].AllVolumeUnits) :
                                                    ranger.Sensor.DIN[0].LegacyVolumeUnits;                                // New Firmware (0.8+) supports Custom Volumes, "NewStyle" units, or "LegacyStyle" units
                cbDIN1VolumeUnits.SelectedIndex = -1;                                                       // This forces it to actually select again, making sure the List is using the correct data!
                // With the selection cleared above, this Text assignment selects the sensor's
                // volume unit within the newly bound list. In DropDown style it can also hold a
                // custom unit string.
                cbDIN1VolumeUnits.Text          = ranger.Sensor.DIN[0].VolumeUnitsString;
                cbDIN1VolumeUnits.EndUpdate();
                cbDIN1VolumeUnits_Changed(this, new EventArgs());
                // The timebase combo's DataSource is not set here, so only its Text changes and
                // its list stays whatever it already held.
                cbDIN1TimebaseUnits.Text        = ranger.Sensor.DIN[0].TimebaseUnitsString;
                cbDIN1TimebaseUnits_Changed(this, new EventArgs());
                // Without new-style units the flow-rate combo is left untouched, neither rebound
                // nor refreshed, and its handler is not called.
                if (ranger.Sensor.SupportsNewDINFlowUnits) {     // New FlowRate Lists instead of copying the Volume List!
                    cbDIN1FlowRateUnits.BeginUpdate();
                    // Same locking rule as the K-factor units: flow-rate volume units at or beyond
                    // CustomUnits get a one-item, disabled list.
                    if (ranger.Sensor.DIN[0].FlowRateVolumeUnits >= Sensor.VOLUME_UNITS.CustomUnits) {
                        cbDIN1FlowRateUnits.DataSource = new string[] { ranger.Sensor.DIN[0].FlowRateVolumeUnitsString };   // Disable ability to change if the connected sensor is using the new units
                        cbDIN1FlowRateUnits.Enabled = false;
                    }
                    else {
                        cbDIN1FlowRateUnits.DataSource = ranger.Sensor.DIN[0].AllFlowRateUnits;
                        cbDIN1FlowRateUnits.Enabled = true;
                    }
                    cbDIN1FlowRateUnits.Text    = ranger.Sensor.DIN[0].FlowRateVolumeUnitsString;
                    cbDIN1FlowRateUnits.EndUpdate();
                    cbDIN1FlowRateUnits_Changed(this, new EventArgs());
                }

                // These buttons follow the flag currently stored on EdgeNode, not the checkbox.
                // Ticking the box without applying does not reveal them until the tab is filled
                // again.
                btnSetDIN1Flow.Visible          = ranger.EdgeNode.DIN1FlowEnabled;
                btnResetDIN1Flow.Visible        = ranger.EdgeNode.DIN1FlowEnabled;
                btnResetDIN1FlowThis.Visible    = ranger.EdgeNode.DIN1FlowEnabled;
                btnResetDIN1FlowLast.Visible    = ranger.EdgeNode.DIN1FlowEnabled;

                // DIN2 Flow
                cbDIN2FlowMeasurement.Checked   = ranger.EdgeNode.DIN2FlowEnabled;
                cbDIN2FlowMeasurement.CheckState = cbDIN2FlowMeasurement.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbDIN2FlowMeasurement_CheckedChanged(this, new EventArgs());
                // Written with the same six-decimal format as DIN1, so the same rounding caveat
                // holds when the text is compared back.
                tbDIN2Kfactor.Text              = ranger.Sensor.DIN[1].KFactor.ToString("0.######");
                tbDIN2Kfactor_TextChanged(this, new EventArgs());
                cbDIN2KfactorUnits.BeginUpdate();
                // CustomUnits or above locks the combo to the sensor's current string, as for
                // DIN1.
                if (ranger.Sensor.DIN[1].KFactorUnits >= Sensor.VOLUME_UNITS.CustomUnits) {
                    cbDIN2KfactorUnits.DataSource = new string[] { ranger.Sensor.DIN[1].KFactorUnitsString };   // Disable ability to change if the connected sensor is using the new units
                    cbDIN2KfactorUnits.Enabled = false;
                }
                else {
                    cbDIN2KfactorUnits.DataSource = ranger.Sensor.SupportsNewDINFlowUnits ? ranger.Sensor.DIN[1].AllKfactorUnits : ranger.Sensor.DIN[1].LegacyKfactorUnits;
                    cbDIN2KfactorUnits.Enabled = true;
                }
                cbDIN2KfactorUnits.Text         = ranger.Sensor.DIN[1].KFactorUnitsString;
                cbDIN2KfactorUnits.EndUpdate();
                cbDIN2KfactorUnits_Changed(this, new EventArgs());
                cbDIN2VolumeUnits.BeginUpdate();
                // The DropDown style, and with it free typing of custom units, depends only on
                // SupportsCustomVolumeUnits, not on SupportsNewDINFlowUnits.
                cbDIN2VolumeUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                cbDIN2VolumeUnits.DataSource    = ranger.Sensor.SupportsNewDINFlowUnits ? 
                                                    (ranger.Sensor.SupportsCustomVolumeUnits ? ranger.Sensor.DIN[1].AllVolumeUnitsCustom : ranger.Sensor.DIN[1].AllVolumeUnits) :
                                                    ranger.Sensor.DIN[1].LegacyVolumeUnits;                                // New Firmware (0.8+) supports Custom Volumes, "NewStyle" units, or "LegacyStyle" units
                cbDIN2VolumeUnits.SelectedIndex = -1;                                                       // This forces it to actually select again, making sure the List is using the correct data!
                cbDIN2VolumeUnits.Text          = ranger.Sensor.DIN[1].VolumeUnitsString;
                cbDIN2VolumeUnits.EndUpdate();
                cbDIN2VolumeUnits_Changed(this, new EventArgs());
                cbDIN2TimebaseUnits.Text        = ranger.Sensor.DIN[1].TimebaseUnitsString;
                cbDIN2TimebaseUnits_Changed(this, new EventArgs());
                // As for DIN1, without new-style units the DIN2 flow-rate combo and its handler
                // are skipped.
                if (ranger.Sensor.SupportsNewDINFlowUnits) {     // New FlowRate Lists instead of copying the Volume List!
                    cbDIN2FlowRateUnits.BeginUpdate();
                    if (ranger.Sensor.DIN[1].FlowRateVolumeUnits >= Sensor.VOLUME_UNITS.CustomUnits) {
                        cbDIN2FlowRateUnits.DataSource = new string[] { ranger.Sensor.DIN[1].FlowRateVolumeUnitsString };   // Disable ability to change if the connected sensor is using the new units
                        cbDIN2FlowRateUnits.Enabled = false;
                    }
                    else {
                        cbDIN2FlowRateUnits.DataSource = ranger.Sensor.DIN[1].AllFlowRateUnits;
                        cbDIN2FlowRateUnits.Enabled = true;
                    }
                    cbDIN2FlowRateUnits.Text    = ranger.Sensor.DIN[1].FlowRateVolumeUnitsString;
                    cbDIN2FlowRateUnits.EndUpdate();
                    cbDIN2FlowRateUnits_Changed(this, new EventArgs());
                }

                // Shown only when DIN2 flow is already enabled on the device.
                btnSetDIN2Flow.Visible          = ranger.EdgeNode.DIN2FlowEnabled;
                btnResetDIN2Flow.Visible        = ranger.EdgeNode.DIN2FlowEnabled;
                btnResetDIN2FlowThis.Visible    = ranger.EdgeNode.DIN2FlowEnabled;
                btnResetDIN2FlowLast.Visible    = ranger.EdgeNode.DIN2FlowEnabled;

                // DIN3 Flow
                DIN3FlowPanel.Visible           = (ranger.HWConfigHasA2Card || ranger.HWConfigHasHARTCard || ranger.HWConfigHasDINMount);                              // Hide if no A2 card installed!
                // DIN3 repeats the sequence against DIN[2] and EdgeNode.DIN3FlowEnabled.
                cbDIN3FlowMeasurement.Checked   = ranger.EdgeNode.DIN3FlowEnabled;
                cbDIN3FlowMeasurement.CheckState = cbDIN3FlowMeasurement.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbDIN3FlowMeasurement_CheckedChanged(this, new EventArgs());
                tbDIN3Kfactor.Text              = ranger.Sensor.DIN[2].KFactor.ToString("0.######");
                tbDIN3Kfactor_TextChanged(this, new EventArgs());
                cbDIN3KfactorUnits.BeginUpdate();
                if (ranger.Sensor.DIN[2].KFactorUnits >= Sensor.VOLUME_UNITS.CustomUnits) {
                    cbDIN3KfactorUnits.DataSource = new string[] { ranger.Sensor.DIN[2].KFactorUnitsString };   // Disable ability to change if the connected sensor is using the new units
                    cbDIN3KfactorUnits.Enabled = false;
                }
                else {
                    cbDIN3KfactorUnits.DataSource = ranger.Sensor.SupportsNewDINFlowUnits ? ranger.Sensor.DIN[2].AllKfactorUnits : ranger.Sensor.DIN[2].LegacyKfactorUnits;
                    cbDIN3KfactorUnits.Enabled = true;
                }
                cbDIN3KfactorUnits.Text         = ranger.Sensor.DIN[2].KFactorUnitsString;
                cbDIN3KfactorUnits.EndUpdate();
                cbDIN3KfactorUnits_Changed(this, new EventArgs());
                cbDIN3VolumeUnits.BeginUpdate();
                // Same style and list selection rules as the first two DIN channels.
                cbDIN3VolumeUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                cbDIN3VolumeUnits.DataSource    = ranger.Sensor.SupportsNewDINFlowUnits ?
                                                    (ranger.Sensor.SupportsCustomVolumeUnits ? ranger.Sensor.DIN[2].AllVolumeUnitsCustom : ranger.Sensor.DIN[2].AllVolumeUnits) :
                                                    ranger.Sensor.DIN[2].LegacyVolumeUnits;                                // New Firmware (0.8+) supports Custom Volumes, "NewStyle" units, or "LegacyStyle" units
                cbDIN3VolumeUnits.SelectedIndex = -1;                                                       // This forces it to actually select again, making sure the List is using the correct data!
                cbDIN3VolumeUnits.Text          = ranger.Sensor.DIN[2].VolumeUnitsString;
                cbDIN3VolumeUnits.EndUpdate();
                cbDIN3VolumeUnits_Changed(this, new EventArgs());
                cbDIN3TimebaseUnits.Text        = ranger.Sensor.DIN[2].TimebaseUnitsString;
                cbDIN3TimebaseUnits_Changed(this, new EventArgs());
                // Same skip as DIN1 and DIN2 when new-style flow units are unsupported.
                if (ranger.Sensor.SupportsNewDINFlowUnits) {     // New FlowRate Lists instead of copying the Volume List!
                    cbDIN3FlowRateUnits.BeginUpdate();
                    if (ranger.Sensor.DIN[2].FlowRateVolumeUnits >= Sensor.VOLUME_UNITS.CustomUnits) {
                        cbDIN3FlowRateUnits.DataSource = new string[] { ranger.Sensor.DIN[2].FlowRateVolumeUnitsString };   // Disable ability to change if the connected sensor is using the new units
                        cbDIN3FlowRateUnits.Enabled = false;
                    }
                    else {
                        cbDIN3FlowRateUnits.DataSource = ranger.Sensor.DIN[2].AllFlowRateUnits;
                        cbDIN3FlowRateUnits.Enabled = true;
                    }
                    cbDIN3FlowRateUnits.Text    = ranger.Sensor.DIN[2].FlowRateVolumeUnitsString;
                    cbDIN3FlowRateUnits.EndUpdate();
                    cbDIN3FlowRateUnits_Changed(this, new EventArgs());
                }

                // Same visibility rule: these buttons follow the device flag.
                btnSetDIN3Flow.Visible          = ranger.EdgeNode.DIN3FlowEnabled;
                btnResetDIN3Flow.Visible        = ranger.EdgeNode.DIN3FlowEnabled;
                btnResetDIN3FlowThis.Visible    = ranger.EdgeNode.DIN3FlowEnabled;
                btnResetDIN3FlowLast.Visible    = ranger.EdgeNode.DIN3FlowEnabled;

                // AIN1 Flow
                AIN1FlowPanel.Visible           = ranger.Sensor.SupportsAINFlow;                                                                                        // Hide if not supported!
                // Analog channels have no K-factor. Their combos are volume, flow-rate and
                // timebase units taken from Sensor.AIN[0], and they use SupportsNewAINFlowUnits
                // instead of the DIN flag.
                cbAIN1FlowMeasurement.Checked   = ranger.EdgeNode.AIN1FlowEnabled;
                cbAIN1FlowMeasurement.CheckState = cbAIN1FlowMeasurement.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbAIN1FlowMeasurement_CheckedChanged(this, new EventArgs());
                cbAIN1VolumeUnits.BeginUpdate();
                // The lock test reads FlowRateVolumeUnits, but the single locked entry is the
                // channel's VolumeUnitsString.
                if (ranger.Sensor.AIN[0].FlowRateVolumeUnits >= Sensor.VOLUME_UNITS.CustomUnits) {
                    cbAIN1VolumeUnits.DataSource = new string[] { ranger.Sensor.AIN[0].VolumeUnitsString };   // Disable ability to change if the connected sensor is using the new units
                    cbAIN1VolumeUnits.Enabled = false;
                }
                else {
                    // New or legacy volume lists are chosen by the analog capability flag.
                    cbAIN1VolumeUnits.DataSource = ranger.Sensor.SupportsNewAINFlowUnits ? ranger.Sensor.AIN[0].AllVolumeUnits : ranger.Sensor.AIN[0].LegacyVolumeUnits;
                    cbAIN1VolumeUnits.Enabled = true;
                }
                cbAIN1VolumeUnits.Text          = ranger.Sensor.AIN[0].VolumeUnitsString;
                cbAIN1VolumeUnits.EndUpdate();
                cbAIN1VolumeUnits_Changed(this, new EventArgs());
                cbAIN1FlowRateUnits.BeginUpdate();
                // For analog channels the free-typing style is applied to the flow-rate combo
                // instead of the volume combo.
                cbAIN1FlowRateUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                // Flow-rate list selection: custom-capable, new-style or legacy, in the same order
                // as for the DIN volume combos.
                cbAIN1FlowRateUnits.DataSource    = ranger.Sensor.SupportsNewAINFlowUnits ?
                                                    (ranger.Sensor.SupportsCustomVolumeUnits ? ranger.Sensor.AIN[0].AllFlowrateUnitsCustom : ranger.Sensor.AIN[0].AllFlowrateUnits) :
                                                    ranger.Sensor.AIN[0].LegacyFlowrateUnits;                                // New Firmware (0.8+) supports Custom Volumes, "NewStyle" units, or "LegacyStyle" units
                // The selection is cleared so the Text set next picks its entry from the freshly
                // bound flow-rate list.
                cbAIN1FlowRateUnits.SelectedIndex = -1;                                                         // This forces it to actually select again, making sure the List is using the correct data!
                cbAIN1FlowRateUnits.Text          = ranger.Sensor.AIN[0].FlowRateVolumeUnitsString;
                cbAIN1FlowRateUnits.EndUpdate();
                cbAIN1FlowRateUnits_Changed(this, new EventArgs());
                cbAIN1TimebaseUnits.BeginUpdate();
                // Unlike the DIN channels, the analog timebase combo is rebound here, to the new
                // or the legacy timebase list.
                cbAIN1TimebaseUnits.DataSource  = ranger.Sensor.SupportsNewAINFlowUnits ? ranger.Sensor.AIN[0].AllTimebaseUnits : ranger.Sensor.AIN[0].LegacyTimebaseUnits;
                cbAIN1TimebaseUnits.Text        = ranger.Sensor.AIN[0].TimebaseUnitsString;
                cbAIN1TimebaseUnits.EndUpdate();
                cbAIN1TimebaseUnits_Changed(this, new EventArgs());

                // Same visibility rule as the DIN channels, using AIN1FlowEnabled.
                btnSetAIN1Flow.Visible          = ranger.EdgeNode.AIN1FlowEnabled;
                btnResetAIN1Flow.Visible        = ranger.EdgeNode.AIN1FlowEnabled;
                btnResetAIN1FlowThis.Visible    = ranger.EdgeNode.AIN1FlowEnabled;
                btnResetAIN1FlowLast.Visible    = ranger.EdgeNode.AIN1FlowEnabled;

                // AIN2 Flow
                AIN2FlowPanel.Visible           = (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount) && ranger.Sensor.SupportsAINFlow;                            // Hide if no A2 card installed or not supported!
                // AIN2 repeats the AIN1 sequence against AIN[1].
                cbAIN2FlowMeasurement.Checked   = ranger.EdgeNode.AIN2FlowEnabled;
                cbAIN2FlowMeasurement.CheckState = cbAIN2FlowMeasurement.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbAIN2FlowMeasurement_CheckedChanged(this, new EventArgs());
                cbAIN2VolumeUnits.BeginUpdate();
                // Locked to VolumeUnitsString when FlowRateVolumeUnits is CustomUnits or above, as
                // for AIN1.
                if (ranger.Sensor.AIN[1].FlowRateVolumeUnits >= Sensor.VOLUME_UNITS.CustomUnits) {
                    cbAIN2VolumeUnits.DataSource = new string[] { ranger.Sensor.AIN[1].VolumeUnitsString };   // Disable ability to change if the connected sensor is using the new units
                    cbAIN2VolumeUnits.Enabled = false;
                }
                else {
                    cbAIN2VolumeUnits.DataSource = ranger.Sensor.SupportsNewAINFlowUnits ? ranger.Sensor.AIN[1].AllVolumeUnits : ranger.Sensor.AIN[1].LegacyVolumeUnits;
                    cbAIN2VolumeUnits.Enabled = true;
                }
                cbAIN2VolumeUnits.Text          = ranger.Sensor.AIN[1].VolumeUnitsString;
                cbAIN2VolumeUnits.EndUpdate();
                cbAIN2VolumeUnits_Changed(this, new EventArgs());
                cbAIN2FlowRateUnits.BeginUpdate();
                // Free typing of custom units applies to the flow-rate combo, as for AIN1.
                cbAIN2FlowRateUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                cbAIN2FlowRateUnits.DataSource    = ranger.Sensor.SupportsNewAINFlowUnits ?
                                                    (ranger.Sensor.SupportsCustomVolumeUnits ? ranger.Sensor.AIN[1].AllFlowrateUnitsCustom : ranger.Sensor.AIN[1].AllFlowrateUnits) :
                                                    ranger.Sensor.AIN[1].LegacyFlowrateUnits;                                // New Firmware (0.8+) supports Custom Volumes, "NewStyle" units, or "LegacyStyle" units
                // The selection is cleared before Text is set so the entry comes from the newly
                // bound list.
                cbAIN2FlowRateUnits.SelectedIndex = -1;                                                         // This forces it to actually select again, making sure the List is using the correct data!
                cbAIN2FlowRateUnits.Text          = ranger.Sensor.AIN[1].FlowRateVolumeUnitsString;
                cbAIN2FlowRateUnits.EndUpdate();
                cbAIN2FlowRateUnits_Changed(this, new EventArgs());
                cbAIN2TimebaseUnits.BeginUpdate();
                // The timebase list is rebound from AIN[1] according to SupportsNewAINFlowUnits.
                cbAIN2TimebaseUnits.DataSource  = ranger.Sensor.SupportsNewAINFlowUnits ? ranger.Sensor.AIN[1].AllTimebaseUnits : ranger.Sensor.AIN[1].LegacyTimebaseUnits;
                cbAIN2TimebaseUnits.Text        = ranger.Sensor.AIN[1].TimebaseUnitsString;
                cbAIN2TimebaseUnits.EndUpdate();
                cbAIN2TimebaseUnits_Changed(this, new EventArgs());

                // Visible only when AIN2 flow is enabled on the device.
                btnSetAIN2Flow.Visible          = ranger.EdgeNode.AIN2FlowEnabled;
                btnResetAIN2Flow.Visible        = ranger.EdgeNode.AIN2FlowEnabled;
                btnResetAIN2FlowThis.Visible    = ranger.EdgeNode.AIN2FlowEnabled;
                btnResetAIN2FlowLast.Visible    = ranger.EdgeNode.AIN2FlowEnabled;

                // AIN3 Flow
                AIN3FlowPanel.Visible           = (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount) && ranger.Sensor.SupportsAINFlow;                            // Hide if no A2 card installed or not supported!
                // AIN3 repeats the analog sequence against AIN[2].
                cbAIN3FlowMeasurement.Checked   = ranger.EdgeNode.AIN3FlowEnabled;
                cbAIN3FlowMeasurement.CheckState = cbAIN3FlowMeasurement.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbAIN3FlowMeasurement_CheckedChanged(this, new EventArgs());
                cbAIN3VolumeUnits.BeginUpdate();
                // Same lock rule, keyed on AIN[2].FlowRateVolumeUnits.
                if (ranger.Sensor.AIN[2].FlowRateVolumeUnits >= Sensor.VOLUME_UNITS.CustomUnits) {
                    cbAIN3VolumeUnits.DataSource = new string[] { ranger.Sensor.AIN[2].VolumeUnitsString };   // Disable ability to change if the connected sensor is using the new units
                    cbAIN3VolumeUnits.Enabled = false;
                }
                else {
                    cbAIN3VolumeUnits.DataSource = ranger.Sensor.SupportsNewAINFlowUnits ? ranger.Sensor.AIN[2].AllVolumeUnits : ranger.Sensor.AIN[2].LegacyVolumeUnits;
                    cbAIN3VolumeUnits.Enabled = true;
                }
                cbAIN3VolumeUnits.Text          = ranger.Sensor.AIN[2].VolumeUnitsString;
                cbAIN3VolumeUnits.EndUpdate();
                cbAIN3VolumeUnits_Changed(this, new EventArgs());
                cbAIN3FlowRateUnits.BeginUpdate();
                // Custom-unit typing is allowed only when the sensor supports custom volumes.
                cbAIN3FlowRateUnits.DropDownStyle = ranger.Sensor.SupportsCustomVolumeUnits ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                cbAIN3FlowRateUnits.DataSource    = ranger.Sensor.SupportsNewAINFlowUnits ?
                                                    (ranger.Sensor.SupportsCustomVolumeUnits ? ranger.Sensor.AIN[2].AllFlowrateUnitsCustom : ranger.Sensor.AIN[2].AllFlowrateUnits) :
                                                    ranger.Sensor.AIN[2].LegacyFlowrateUnits;                                // New Firmware (0.8+) supports Custom Volumes, "NewStyle" units, or "LegacyStyle" units
                // Clearing the selection makes the following Text assignment choose from the new
                // list.
                cbAIN3FlowRateUnits.SelectedIndex = -1;                                                         // This forces it to actually select again, making sure the List is using the correct data!
                cbAIN3FlowRateUnits.Text          = ranger.Sensor.AIN[2].FlowRateVolumeUnitsString;
                cbAIN3FlowRateUnits.EndUpdate();
                cbAIN3FlowRateUnits_Changed(this, new EventArgs());
                cbAIN3TimebaseUnits.BeginUpdate();
                // New or legacy timebase list for AIN[2].
                cbAIN3TimebaseUnits.DataSource  = ranger.Sensor.SupportsNewAINFlowUnits ? ranger.Sensor.AIN[2].AllTimebaseUnits : ranger.Sensor.AIN[2].LegacyTimebaseUnits;
                cbAIN3TimebaseUnits.Text        = ranger.Sensor.AIN[2].TimebaseUnitsString;
                cbAIN3TimebaseUnits.EndUpdate();
                cbAIN3TimebaseUnits_Changed(this, new EventArgs());

                // Visible only when AIN3 flow is enabled on the device.
                btnSetAIN3Flow.Visible          = ranger.EdgeNode.AIN3FlowEnabled;
                btnResetAIN3Flow.Visible        = ranger.EdgeNode.AIN3FlowEnabled;
                btnResetAIN3FlowThis.Visible    = ranger.EdgeNode.AIN3FlowEnabled;
                btnResetAIN3FlowLast.Visible    = ranger.EdgeNode.AIN3FlowEnabled;

                //  Only show AutoScrollbar if needed!
                FlowPanel.AutoScroll = true;

                // Totals are written last, after all unit controls have been filled.
                FillFlowTabStatistics();
            }
        }
        /// <summary>
        /// Writes total, this-period, last-period and rate text for all six channels. It is public,
        /// so it can run on its own to refresh figures without rebuilding the unit lists. It does
        /// nothing in offline mode. A channel whose EdgeNode flag is off shows "Disabled" instead
        /// of numbers.
        /// </summary>
        public void FillFlowTabStatistics() {
            if (!offlineMode) {
                // The DIN1 enable test reads EdgeNode, while the figures come from Sensor.DIN[0].
                if (ranger.EdgeNode.DIN1FlowEnabled) {
                    // Totals use up to six decimals with trailing zeros dropped, so 1500 with
                    // units "gal" shows as "1500 gal".
                    DIN1FlowTotal.Text = ranger.Sensor.DIN[0].FlowTotal.ToString("0.######") + " " + ranger.Sensor.DIN[0].FlowTotalUnits;
                    // The period labels are written only when the sensor supports contract
                    // periods; otherwise they keep whatever text they already had.
                    if (ranger.Sensor.SupportsContractPeriod) {
                        DIN1FlowThis.Text = ranger.Sensor.DIN[0].FlowThisPeriod.ToString("0.######") + " " + ranger.Sensor.DIN[0].FlowTotalUnits;
                        DIN1FlowLast.Text = ranger.Sensor.DIN[0].FlowLastPeriod.ToString("0.######") + " " + ranger.Sensor.DIN[0].FlowTotalUnits;
                    }
                    // The rate uses at most three decimals, so 2.34567 shows as "2.346", followed
                    // by the FlowRateUnits string.
                    DIN1FlowRate.Text = ranger.Sensor.DIN[0].InstantaneousFlowRate.ToString("0.###") + " " + ranger.Sensor.DIN[0].FlowRateUnits;
                }
                else {
                    // When disabled, every figure shown for this channel reads "Disabled", and the
                    // period labels again only if contract periods are supported.
                    DIN1FlowTotal.Text = "Disabled";
                    if (ranger.Sensor.SupportsContractPeriod) {
                        DIN1FlowThis.Text = "Disabled";
                        DIN1FlowLast.Text = "Disabled";
                    }
                    DIN1FlowRate.Text = "Disabled";
                }
                // DIN2 uses Sensor.DIN[1] with the same formats and rules.
                if (ranger.EdgeNode.DIN2FlowEnabled) {
                    DIN2FlowTotal.Text = ranger.Sensor.DIN[1].FlowTotal.ToString("0.######") + " " + ranger.Sensor.DIN[1].FlowTotalUnits;
                    if (ranger.Sensor.SupportsContractPeriod) {
                        DIN2FlowThis.Text = ranger.Sensor.DIN[1].FlowThisPeriod.ToString("0.######") + " " + ranger.Sensor.DIN[1].FlowTotalUnits;
                        DIN2FlowLast.Text = ranger.Sensor.DIN[1].FlowLastPeriod.ToString("0.######") + " " + ranger.Sensor.DIN[1].FlowTotalUnits;
                    }
                    DIN2FlowRate.Text = ranger.Sensor.DIN[1].InstantaneousFlowRate.ToString("0.###") + " " + ranger.Sensor.DIN[1].FlowRateUnits;
                }
                else {
                    // Same "Disabled" text for the channel while DIN2 flow is off.
                    DIN2FlowTotal.Text = "Disabled";
                    if (ranger.Sensor.SupportsContractPeriod) {
                        DIN2FlowThis.Text = "Disabled";
                        DIN2FlowLast.Text = "Disabled";
                    }
                    DIN2FlowRate.Text = "Disabled";
                }
                // DIN3 uses Sensor.DIN[2]. It is written even when its panel is hidden.
                if (ranger.EdgeNode.DIN3FlowEnabled) {
                    DIN3FlowTotal.Text = ranger.Sensor.DIN[2].FlowTotal.ToString("0.######") + " " + ranger.Sensor.DIN[2].FlowTotalUnits;
                    if (ranger.Sensor.SupportsContractPeriod) {
                        DIN3FlowThis.Text = ranger.Sensor.DIN[2].FlowThisPeriod.ToString("0.######") + " " + ranger.Sensor.DIN[2].FlowTotalUnits;
                        DIN3FlowLast.Text = ranger.Sensor.DIN[2].FlowLastPeriod.ToString("0.######") + " " + ranger.Sensor.DIN[2].FlowTotalUnits;
                    }
                    DIN3FlowRate.Text = ranger.Sensor.DIN[2].InstantaneousFlowRate.ToString("0.###") + " " + ranger.Sensor.DIN[2].FlowRateUnits;
                }
                else {
                    // Disabled text for DIN3.
                    DIN3FlowTotal.Text = "Disabled";
                    if (ranger.Sensor.SupportsContractPeriod) {
                        DIN3FlowThis.Text = "Disabled";
                        DIN3FlowLast.Text = "Disabled";
                    }
                    DIN3FlowRate.Text = "Disabled";
                }
                // Analog totals follow the DIN pattern with Sensor.AIN[0].
                if (ranger.EdgeNode.AIN1FlowEnabled) {
                    AIN1FlowTotal.Text = ranger.Sensor.AIN[0].FlowTotal.ToString("0.######") + " " + ranger.Sensor.AIN[0].FlowTotalUnits;
                    if (ranger.Sensor.SupportsContractPeriod) {
                        AIN1FlowThis.Text = ranger.Sensor.AIN[0].FlowThisPeriod.ToString("0.######") + " " + ranger.Sensor.AIN[0].FlowTotalUnits;
                        AIN1FlowLast.Text = ranger.Sensor.AIN[0].FlowLastPeriod.ToString("0.######") + " " + ranger.Sensor.AIN[0].FlowTotalUnits;
                    }
                    // The analog rate shows the channel's Scaled value and ScaledUnits instead of
                    // an instantaneous flow rate.
                    AIN1FlowRate.Text = ranger.Sensor.AIN[0].Scaled.ToString("0.###") + " " + ranger.Sensor.AIN[0].ScaledUnits;
                }
                else {
                    // Disabled text for AIN1.
                    AIN1FlowTotal.Text = "Disabled";
                    if (ranger.Sensor.SupportsContractPeriod) {
                        AIN1FlowThis.Text = "Disabled";
                        AIN1FlowLast.Text = "Disabled";
                    }
                    AIN1FlowRate.Text = "Disabled";
                }
                // AIN2 figures come from Sensor.AIN[1].
                if (ranger.EdgeNode.AIN2FlowEnabled) {
                    AIN2FlowTotal.Text = ranger.Sensor.AIN[1].FlowTotal.ToString("0.######") + " " + ranger.Sensor.AIN[1].FlowTotalUnits;
                    if (ranger.Sensor.SupportsContractPeriod) {
                        AIN2FlowThis.Text = ranger.Sensor.AIN[1].FlowThisPeriod.ToString("0.######") + " " + ranger.Sensor.AIN[1].FlowTotalUnits;
                        AIN2FlowLast.Text = ranger.Sensor.AIN[1].FlowLastPeriod.ToString("0.######") + " " + ranger.Sensor.AIN[1].FlowTotalUnits;
                    }
                    // Scaled value and units are shown as the AIN2 rate.
                    AIN2FlowRate.Text = ranger.Sensor.AIN[1].Scaled.ToString("0.###") + " " + ranger.Sensor.AIN[1].ScaledUnits;
                }
                else {
                    // Disabled text for AIN2.
                    AIN2FlowTotal.Text = "Disabled";
                    if (ranger.Sensor.SupportsContractPeriod) {
                        AIN2FlowThis.Text = "Disabled";
                        AIN2FlowLast.Text = "Disabled";
                    }
                    AIN2FlowRate.Text = "Disabled";
                }
                // AIN3 figures come from Sensor.AIN[2].
                if (ranger.EdgeNode.AIN3FlowEnabled) {
                    AIN3FlowTotal.Text = ranger.Sensor.AIN[2].FlowTotal.ToString("0.######") + " " + ranger.Sensor.AIN[2].FlowTotalUnits;
                    if (ranger.Sensor.SupportsContractPeriod) {
                        AIN3FlowThis.Text = ranger.Sensor.AIN[2].FlowThisPeriod.ToString("0.######") + " " + ranger.Sensor.AIN[2].FlowTotalUnits;
                        AIN3FlowLast.Text = ranger.Sensor.AIN[2].FlowLastPeriod.ToString("0.######") + " " + ranger.Sensor.AIN[2].FlowTotalUnits;
                    }
                    // Scaled value and units are shown as the AIN3 rate.
                    AIN3FlowRate.Text = ranger.Sensor.AIN[2].Scaled.ToString("0.###") + " " + ranger.Sensor.AIN[2].ScaledUnits;
                }
                else {
                    // Disabled text for AIN3.
                    AIN3FlowTotal.Text = "Disabled";
                    if (ranger.Sensor.SupportsContractPeriod) {
                        AIN3FlowThis.Text = "Disabled";
                        AIN3FlowLast.Text = "Disabled";
                    }
                    AIN3FlowRate.Text = "Disabled";
                }
            }
        }

        #region DIN1 Flow
        /// <summary>
        /// Runs when the user toggles the DIN1 box and when FillFlowTab calls it directly. A
        /// checked box is drawn in semibold and an unchecked one in regular weight, and a new Font
        /// object is created on every call.
        /// </summary>
        private void cbDIN1FlowMeasurement_CheckedChanged(object sender, EventArgs e) {
            cbDIN1FlowMeasurement.Font = cbDIN1FlowMeasurement.Checked ? new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold) : new Font("Segoe UI", 9.0f, FontStyle.Regular);

            // Yellow marks a pending change: online, the box differs from
            // EdgeNode.DIN1FlowEnabled. Offline there is no device value to compare with, so the
            // box stays white.
            if (!offlineMode && ranger.EdgeNode.DIN1FlowEnabled != cbDIN1FlowMeasurement.Checked) {     // Track whether we changed this value
                cbDIN1FlowMeasurement.BackColor = Color.Yellow;
            }
            else {
                cbDIN1FlowMeasurement.BackColor = Color.White;
            }
            // Offline, the relay and report trigger lists are rebuilt after every toggle, so their
            // choices can follow this flag.
            if (offlineMode) {                                                                             // Enable or disable certain choices based on this setting
                relayControl.FillRelayTriggersListOffline();
                reportTriggers.FillReportTriggersListOffline();
            }
            // Runs last, after the highlight is set, in both modes.
            btnApplyFlow_refresh();
        }
        /// <summary>
        /// Colors the DIN1 K-factor box. Yellow means a valid pending change, red means invalid
        /// input, and white means unchanged or acceptable. Input is trimmed first, so " 2.5 " reads
        /// as 2.5, and parsing uses the current culture.
        /// </summary>
        private void tbDIN1Kfactor_TextChanged(object sender, EventArgs e) {
            float kfactor;
            // Online, blank text counts as a change (yellow). Text also counts as a change when it
            // parses to a positive number different from DIN[0].KFactor. With a stored 2.5: "3"
            // gives yellow, "2.5" falls through to white, and "0" or "abc" fall through to red.
            if (!offlineMode && (String.IsNullOrEmpty(tbDIN1Kfactor.Text.Trim()) || (
                    Single.TryParse(tbDIN1Kfactor.Text.Trim(), out kfactor) && kfactor > 0.0f && ranger.Sensor.DIN[0].KFactor != kfactor))) {                  // Track whether we changed this value
                tbDIN1Kfactor.BackColor = Color.Yellow;
            }
            else if (offlineMode && String.IsNullOrEmpty(tbDIN1Kfactor.Text.Trim())) {                    // We want to allow blank if offline, since it will give the default values and fill in once you load the unit info
                tbDIN1Kfactor.BackColor = Color.White;
            }
            else if (!Single.TryParse(tbDIN1Kfactor.Text.Trim(), out kfactor) || kfactor <= 0.0f) {
                tbDIN1Kfactor.BackColor = Color.Red;
            }
            else {
                // A positive number that equals the stored value (online), or any valid positive
                // number (offline).
                tbDIN1Kfactor.BackColor = Color.White;
            }
            // The apply button is re-evaluated after each keystroke, whatever color the box ended
            // with.
            btnApplyFlow_refresh();
        }
        #endregion
    }
}
