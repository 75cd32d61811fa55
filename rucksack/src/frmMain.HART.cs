/*
 * Implements the HART tab and part of the SDI-12 tab of the main form by tracking edits against
 * the device's current settings. Each editor's change handler compares its value with what
 * `ranger` reports and colours the control: yellow for a valid pending change, red for invalid
 * input, white otherwise. `btnApplyHART_refresh` enables Apply only while some HART control is
 * yellow. The Apply, Refresh and Defaults buttons each open a busy dialog and start
 * `ApplyRefreshHARTTask`. That task writes only the yellow settings (or every factory default),
 * re-reads the device, refills the tabs and then updates the dependent trigger lists. The sensor
 * on-time and always-on editors on the HART, SDI-12 and third tab are mirrored, so changing one
 * updates the others.
 */
using System;
using System.Threading.Tasks;
using System.Management;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using SFCore;

namespace rucksack
{
    public partial class frmMain : Form
    {

        //***********************************************
        #region HART tab items

        public void FillHARTTabDeviceCheckboxes()
        {
            // In offline mode the checkboxes keep whatever the user set, because there is no
            // device state to load.
            if (! offlineMode)
            {
                // Each of the 16 boxes takes its checked state from `ranger.HART.DeviceIsActive`
                // for its own index (0 to 15). The handler is then called directly so the font and
                // colour are recomputed from the new state.
                cbHART0.Checked = ranger.HART.DeviceIsActive(0);
                cbHART0.CheckState = cbHART0.Checked ? CheckState.Checked : CheckState.Unchecked;
                // This direct call runs the same colouring a user click would. Since the box now
                // matches the device, the box ends up green, red or white, never yellow.
                cbHART_CheckedChanged(cbHART0, new EventArgs());
                cbHART1.Checked = ranger.HART.DeviceIsActive(1);
                cbHART1.CheckState = cbHART1.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART1, new EventArgs());
                cbHART2.Checked = ranger.HART.DeviceIsActive(2);
                cbHART2.CheckState = cbHART2.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART2, new EventArgs());
                cbHART3.Checked = ranger.HART.DeviceIsActive(3);
                cbHART3.CheckState = cbHART3.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART3, new EventArgs());
                cbHART4.Checked = ranger.HART.DeviceIsActive(4);
                cbHART4.CheckState = cbHART4.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART4, new EventArgs());
                cbHART5.Checked = ranger.HART.DeviceIsActive(5);
                cbHART5.CheckState = cbHART5.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART5, new EventArgs());
                cbHART6.Checked = ranger.HART.DeviceIsActive(6);
                cbHART6.CheckState = cbHART6.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART6, new EventArgs());
                cbHART7.Checked = ranger.HART.DeviceIsActive(7);
                cbHART7.CheckState = cbHART7.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART7, new EventArgs());
                cbHART8.Checked = ranger.HART.DeviceIsActive(8);
                cbHART8.CheckState = cbHART8.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART8, new EventArgs());
                cbHART9.Checked = ranger.HART.DeviceIsActive(9);
                cbHART9.CheckState = cbHART9.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART9, new EventArgs());
                cbHART10.Checked = ranger.HART.DeviceIsActive(10);
                cbHART10.CheckState = cbHART10.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART10, new EventArgs());
                cbHART11.Checked = ranger.HART.DeviceIsActive(11);
                cbHART11.CheckState = cbHART11.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART11, new EventArgs());
                cbHART12.Checked = ranger.HART.DeviceIsActive(12);
                cbHART12.CheckState = cbHART12.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART12, new EventArgs());
                cbHART13.Checked = ranger.HART.DeviceIsActive(13);
                cbHART13.CheckState = cbHART13.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART13, new EventArgs());
                // Boxes 14 and 15 pass their index, like the other boxes.
                cbHART14.Checked = ranger.HART.DeviceIsActive(14);
                cbHART14.CheckState = cbHART14.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART14, new EventArgs());
                cbHART15.Checked = ranger.HART.DeviceIsActive(15);
                cbHART15.CheckState = cbHART15.Checked ? CheckState.Checked : CheckState.Unchecked;
                cbHART_CheckedChanged(cbHART15, new EventArgs());
            }
        }

        private void cbHARTSensorVoltage_Changed(object sender, EventArgs e)
        {
            // Check whether Ranger's Sensor Voltage different than checkbox UI
            if (!offlineMode && !string.IsNullOrEmpty(cbHARTSensorVoltage.Text))
            {
                // The combo text is matched by substring against the device voltage followed by "
                // VDC". For example, a device voltage of 12 looks for "12 VDC"; any other
                // selection turns the box yellow, marking it as a pending change for Apply.
                if (!cbHARTSensorVoltage.Text.Contains(ranger.Sensor.SensorVoltage.ToString() + " VDC"))
                    cbHARTSensorVoltage.BackColor = Color.Yellow;
                else
                    cbHARTSensorVoltage.BackColor = Color.White;
            }
            else
            {
                // Offline, or with an empty selection, nothing is pending, so the box stays white
                // and does not enable Apply.
                cbHARTSensorVoltage.BackColor = Color.White;
            }
            // Check for condition enabling Apply/Refresh/Defaults buttns
            btnApplyHART_refresh();

            // update Power Consumption
            FillPowerConsumption();
        }

        /// <summary>
        /// Validates the sensor on-time in seconds (0 to 120), compares it in milliseconds with the
        /// device value, then mirrors the text to the SDI-12 tab and the `tbSensorOnTime` box.
        /// </summary>
        private void tbHARTSensorOnTime_TextChanged(object sender, EventArgs e)
        {
            // A disabled box means "always on" is selected, so there is nothing to validate and it
            // is shown white.
            if (tbHARTSensorOnTime.Enabled)
            {
                decimal val;

                // Worked example with the device at 2000 ms: "2" gives 2000, which matches, so the
                // box is white. "2.5" gives 2500, which differs, so it turns yellow. "121", "-1"
                // or "abc" turn it red. Online an empty box is red, while offline it is accepted
                // as white. The cast to int truncates, so "1.0005" compares as 1000 ms.
                if (offlineMode)
                {
                    if (string.IsNullOrEmpty(tbHARTSensorOnTime.Text.Trim()))
                        tbHARTSensorOnTime.BackColor = Color.White;  // OK when doing Apply
                    else if (!decimal.TryParse(tbHARTSensorOnTime.Text.Trim(), out val) || val < 0 || val > 120)
                        tbHARTSensorOnTime.BackColor = Color.Red;
                    else
                        tbHARTSensorOnTime.BackColor = Color.White;

                }
                else if (decimal.TryParse(tbHARTSensorOnTime.Text.Trim(), out val) && val >= 0 && val <= 120 && ranger.Sensor.SensorOnTime_ms != (int)(val * 1000))
                    tbHARTSensorOnTime.BackColor = Color.Yellow;
                else if (string.IsNullOrEmpty(tbHARTSensorOnTime.Text.Trim()) ||
                    !decimal.TryParse(tbHARTSensorOnTime.Text.Trim(), out val) || val < 0 || val > 120)
                    tbHARTSensorOnTime.BackColor = Color.Red;
                else
                    tbHARTSensorOnTime.BackColor = Color.White;
            }
            else
            {
                // White here also keeps a disabled box from counting as a pending change in
                // `btnApplyHART_refresh`.
                tbHARTSensorOnTime.BackColor = Color.White;
            }

            // Keep SDI-12 tab in sync
            tbSensorOnTime.Enabled = tbHARTSensorOnTime.Enabled;
            // Assigning these texts raises the other tabs' TextChanged handlers, which copy the
            // text back to this tab in turn.
            tbSensorOnTime.Text = tbHARTSensorOnTime.Text;
            tbSDI12SensorOnTime.Enabled = tbHARTSensorOnTime.Enabled;
            tbSDI12SensorOnTime.Text = tbHARTSensorOnTime.Text;

            // Check for condition enabling Apply/Refresh/Defaults buttns
            btnApplyHART_refresh();

            // update Power Consumption
            FillPowerConsumption();
        }

        /// <summary>
        /// Switches between "always on" and a timed on-time. The on-time box is disabled and
        /// cleared while always-on is checked.
        /// </summary>
        private void cbHARTSensorAlwaysOn_CheckedChanged(object sender, EventArgs e)
        {
            if (cbHARTSensorAlwaysOn.Checked)
            {
                // Bold marks a non-default choice. The same convention is used for the device
                // address checkboxes.
                cbHARTSensorAlwaysOn.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
                tbHARTSensorOnTime.Enabled = false;
                tbHARTSensorOnTime.Text = "";
            }
            else
            {
                cbHARTSensorAlwaysOn.Font = new Font("Segoe UI", 9, FontStyle.Regular);
                tbHARTSensorOnTime.Enabled = true;
                // When leaving always-on, the on-time box needs a starting value. "2" is used
                // offline or when the device itself is always-on (it has no on-time to show).
                // Otherwise the device value is shown in seconds, e.g. 2500 ms becomes "2.5" and
                // 1000 ms becomes "1".
                if (offlineMode || ranger.Sensor.SensorAlwaysOn)
                    tbHARTSensorOnTime.Text = "2";
                else
                    tbHARTSensorOnTime.Text = ((decimal)ranger.Sensor.SensorOnTime_ms / 1000).ToString("0.###");
            }

            // Yellow only when online and the checkbox differs from the device's always-on flag.
            if (! offlineMode && ranger.Sensor.SensorAlwaysOn != cbHARTSensorAlwaysOn.Checked)
                cbHARTSensorAlwaysOn.BackColor = Color.Yellow;
            else
                cbHARTSensorAlwaysOn.BackColor = Color.White;

            // Keep SDI-12 tab in sync
            cbSensorAlwaysOn.Checked = cbHARTSensorAlwaysOn.Checked;
            // Mirrors the state to the other tabs' always-on checkboxes so all tabs edit one
            // shared setting.
            cbSDI12SensorAlwaysOn.Checked = cbHARTSensorAlwaysOn.Checked;

            // Check for condition enabling Apply/Refresh/Defaults buttns
            btnApplyHART_refresh();

            // update Power Consumption
            FillPowerConsumption();
        }

        private void cbDIN3HARTReportOnChange_CheckedChanged(object sender, EventArgs e)
        {
            // The code addresses DIN3 as index 2, both in `Sensor.DIN[2]` here and as 2u in the
            // apply and count calls below.
            if (!offlineMode && ranger.Sensor.DIN[2].ReportOnChange != cbDIN3HARTReportOnChange.Checked)
                cbDIN3HARTReportOnChange.BackColor = Color.Yellow;
            else
                cbDIN3HARTReportOnChange.BackColor = Color.White;

            // Check for condition enabling Apply/Refresh/Defaults buttns
            btnApplyHART_refresh();
        }

        private void tbDIN3HARTDebounceDelay_TextChanged(object sender, EventArgs e)
        {
            uint val;

            // The debounce delay must be a whole number of milliseconds from 0 to 5000. Text with
            // a minus sign or a decimal point fails `uint.TryParse` and shows red. Offline an
            // empty box is white; online it is red. Online, a valid value that differs from the
            // device value is yellow.
            if (offlineMode)
            {
                if (string.IsNullOrEmpty(tbDIN3HARTDebounceDelay.Text.Trim()))
                    tbDIN3HARTDebounceDelay.BackColor = Color.White;  // OK for Offline Setup exit if nothing specified
                else if (!uint.TryParse(tbDIN3HARTDebounceDelay.Text.Trim(), out val) || val > 5000)
                    tbDIN3HARTDebounceDelay.BackColor = Color.Red;
                else
                    tbDIN3HARTDebounceDelay.BackColor = Color.White;
            }
            else if (uint.TryParse(tbDIN3HARTDebounceDelay.Text.Trim(), out val) && val <= 5000 && ranger.Sensor.DIN[2].DebounceDelay_msec != val)
                tbDIN3HARTDebounceDelay.BackColor = Color.Yellow;
            else if (string.IsNullOrEmpty(tbDIN3HARTDebounceDelay.Text.Trim()) ||
                !uint.TryParse(tbDIN3HARTDebounceDelay.Text.Trim(), out val) || val > 5000)
                tbDIN3HARTDebounceDelay.BackColor = Color.Red;
            else
                tbDIN3HARTDebounceDelay.BackColor = Color.White;

            // Check for condition enabling Apply/Refresh/Defaults buttns
            btnApplyHART_refresh();

        }

        /// <summary>
        /// Shared handler for all 16 address checkboxes. The address is read from the checkbox's
        /// own text, so `sender` must be one of those boxes.
        /// </summary>
        private void cbHART_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes the handler is only wired to CheckBox controls; any other sender
            // would throw here.
            CheckBox cb = (CheckBox)sender;

            int addr;
            // If the caption is not a number, font and colour are left unchanged, but the offline
            // trigger lists and the Apply state are still refreshed below.
            if (int.TryParse(cb.Text, out addr))
            {
                // show UI tracking custom settings with bold typeface and Device Status in btncolor
                if (cb.Checked)
                    cb.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
                else
                    cb.Font = new Font("Segoe UI", 9, FontStyle.Regular);

                // Precedence of colours: a pending change (yellow) wins. Otherwise an active
                // device shows its last request status: green for SUCCESS, red for anything else.
                // Otherwise the box is white, which includes offline and inactive addresses.
                if (! offlineMode && ranger.HART.DeviceIsActive(addr) != cb.Checked)
                {
                    cb.BackColor = Color.Yellow;
                }
                else if (! offlineMode &&  ranger.HART.DeviceIsActive(addr) && ranger.HART.Devices[addr] != null)
                {
                    // The `Devices[addr] != null` check above guards this access for active
                    // addresses that have no device entry.
                    if (ranger.HART.Devices[addr].Status == SFCore.HART.REQUEST_STATUS.SUCCESS)
                        cb.BackColor = Color.LimeGreen;
                    else
                        cb.BackColor = Color.Red;
                }
                else
                    cb.BackColor = Color.White;
            }

            // Offline, the relay and report trigger lists are rebuilt from the checkboxes, since
            // the set of polled addresses changes which triggers can be offered.
            if (offlineMode)
            {
                relayControl.FillRelayTriggersListOffline();
                reportTriggers.FillReportTriggersListOffline();
            }

            // Check for condition enabling Apply/Refresh/Defaults buttons
            btnApplyHART_refresh();
        }

        private void cbHARTMultimasterSupport_CheckedChanged(object sender, EventArgs e)
        {
            if (! offlineMode && ranger.HART.MultimasterSupport != cbHARTMultimasterSupport.Checked)
                cbHARTMultimasterSupport.BackColor = Color.Yellow;
            else
                cbHARTMultimasterSupport.BackColor = Color.White;

            // Check for condition enabling Apply/Refresh/Defaults buttns
            btnApplyHART_refresh();
        }

        //** Button Apply/Refresh state tracking

        private void btnApplyHART_refresh()
        {
            // Apply requires a connection and at least one yellow HART control. Colour is the only
            // record of pending edits, so a new editable control must be added to this expression
            // and to the matching checks in `ApplyRefreshHARTTask`.
            btnApplyHART.Enabled =
                ranger.IsConnected && (
                cbHARTSensorVoltage.BackColor == Color.Yellow || tbHARTSensorOnTime.BackColor == Color.Yellow || cbHARTSensorAlwaysOn.BackColor == Color.Yellow
                || cbDIN3HARTReportOnChange.BackColor == Color.Yellow || tbDIN3HARTDebounceDelay.BackColor == Color.Yellow
                || cbHART0.BackColor == Color.Yellow || cbHART1.BackColor == Color.Yellow || cbHART2.BackColor == Color.Yellow || cbHART3.BackColor == Color.Yellow
                || cbHART4.BackColor == Color.Yellow || cbHART5.BackColor == Color.Yellow || cbHART6.BackColor == Color.Yellow || cbHART7.BackColor == Color.Yellow
                || cbHART8.BackColor == Color.Yellow || cbHART9.BackColor == Color.Yellow || cbHART10.BackColor == Color.Yellow || cbHART11.BackColor == Color.Yellow
                || cbHART12.BackColor == Color.Yellow || cbHART13.BackColor == Color.Yellow || cbHART14.BackColor == Color.Yellow || cbHART15.BackColor == Color.Yellow
                || cbHARTMultimasterSupport.BackColor == Color.Yellow);
        }

        //** Button Click handlers
        private void btnRefreshHART_Click(object sender, EventArgs e)
        {
            // Refresh only reads: `apply` is false, so the task skips every write and goes
            // straight to reading the settings.
            if (! ranger.IsConnected)
                return;

            // `busyWait` must be assigned before the task starts, because the task reads that
            // field for its progress messages and its Done check.
            busyWait = new frmBusyWait(ranger);

            ApplyRefreshHARTTask(false, false);

            // The task's `Invoke` calls wait for the UI thread. They are serviced once
            // `ShowDialog` starts its modal message loop, which keeps this dialog open until the
            // task ends it.
            busyWait.ShowDialog(this);
        }

        private void btnSetHARTToDefaults_Click(object sender, EventArgs e)
        {
            if (! ranger.IsConnected)
                return;

            // The list in this prompt names the settings that the `setDefaults` branches of
            // `ApplyRefreshHARTTask` reset. It should be kept in step with those branches.
            var frmD = new frmDialog("Are you sure you want to set factory defaults?\n" +
                "\nThe following settings will be restored to their factory default values:\n\n" +
                "  -HART Sensor Voltage\n" +
                "  -HART Sensor On Time\n" +
                "  -DIN3 Report On Change\n" +
                "  -DIN3 Debounce Delay\n" +
                "  -HART Device Polling Addresses\n" +
                "  -HART Multimaster Support",
                "Set Factory Defaults?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (DialogResult.Yes != frmD.ShowDialog(this))
                return;

            // Passing `apply` and `setDefaults` as true makes every setting step take its
            // factory-default branch, whatever colour the controls show.
            busyWait = new frmBusyWait(ranger);

            ApplyRefreshHARTTask(true, true);

            busyWait.ShowDialog(this);
        }

        private void btnApplyHART_Click(object sender, EventArgs e)
        {
            if (!ranger.IsConnected)
                return;

            busyWait = new frmBusyWait(ranger);

            // Applies only the settings whose controls are yellow, then re-reads everything.
            ApplyRefreshHARTTask(true, false);

            busyWait.ShowDialog(this);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so every read of a control and every dialog update goes
        /// through `this.Invoke`. The returned task completes with the status of the last attempt.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshHARTTask(bool apply, bool setDefaults)
        {
            return Task.Factory.StartNew(() =>
            {
                // These flags are declared outside the retry loop. Once a step succeeds in any
                // attempt, its flag stays set for the trigger-list update after the loop.
                bool sensorTimeChanged = false, pollingMapChanged = false;

                CommandStatus status = CommandStatus.Succeeded;
                // Each attempt writes settings in a fixed order: voltage, on-time, DIN3
                // report-on-change, DIN3 debounce, polling bitmap, multimaster. A failed step uses
                // `continue`, which jumps to the loop condition and skips the rest of that
                // attempt. `busyWait.Done` is then given the status, and the whole sequence runs
                // again from the start while it returns false.
                do
                {
                    this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));

                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);

                    // The console is woken and reset at the start of every attempt, before any
                    // command is sent.
                    ranger.WakeAndResetConsole();

                    // Without `apply`, the loop only reads the settings and refills the tabs.
                    if (apply)
                    {
                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting HART Sensor Voltage to Factory Default");
                            status = ranger.Sensor.SetSensorVoltageFactoryDefault();
                            // On failure the later settings in this attempt are not written; the
                            // status goes to `busyWait.Done`.
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (cbHARTSensorVoltage.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting HART Sensor Voltage");
                            // The combo text is read on the UI thread through `getComboBoxText`
                            // and passed unchanged to `SetSensorVoltage`.
                            string sval = (string)this.Invoke(new ComboBoxDelegate(getComboBoxText), cbHARTSensorVoltage);
                            status = ranger.Sensor.SetSensorVoltage(sval);
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting HART Sensor On Time to Factory Default");
                            status = ranger.Sensor.SetSensorOnTimeFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                                continue;

                            // Set only after the command succeeds. It later selects a full Report
                            // Triggers refresh.
                            sensorTimeChanged = true;
                        }
                        else if (tbHARTSensorOnTime.BackColor == Color.Yellow || cbHARTSensorAlwaysOn.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting HART Sensor On Time");
                            // Either the on-time box or the always-on box being yellow triggers
                            // this step. The checkbox decides which command is sent.
                            if (cbHARTSensorAlwaysOn.Checked)
                                status = ranger.Sensor.SetSensorAlwaysOn();
                            else
                            {
                                decimal val;
                                // The return value of TryParse is ignored: yellow is only set
                                // for text that parses within 0 to 120.
                                decimal.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbHARTSensorOnTime)).Trim(), out val);
                                // Seconds are converted to milliseconds with truncation, the same
                                // conversion used for the yellow comparison, e.g. "1.25" sends
                                // 1250.
                                status = ranger.Sensor.SetSensorOnTime((int)(val * 1000));
                            }
                            if (status != CommandStatus.Succeeded)
                                continue;

                            sensorTimeChanged = true;
                        }

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Report On Change to Factory Default");
                            // Index 2u is DIN3, matching `Sensor.DIN[2]` used by the change
                            // handlers.
                            status = ranger.Sensor.SetDINReportOnChangeFactoryDefault(2u);
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (cbDIN3HARTReportOnChange.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Report On Change");
                            bool bval = (bool)this.Invoke(new CheckBoxDelegate(getCheckBoxState), cbDIN3HARTReportOnChange);
                            status = ranger.Sensor.SetDINReportOnChange(2u, bval);
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Debounce Delay Units to Factory Default");
                            status = ranger.Sensor.SetDINDebounceDelayFactoryDefault(2u);
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (tbDIN3HARTDebounceDelay.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Debounce Delay");
                            uint val;
                            // As with the on-time, yellow is only set for text that parses.
                            uint.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbDIN3HARTDebounceDelay)).Trim(), out val);
                            status = ranger.Sensor.SetDINDebounceDelay(2u, val);
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting HART Device Polling Addresses to Factory Default");
                            status = ranger.HART.SetDeviceBitmapFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                                continue;

                            pollingMapChanged = true;
                        }
                        else if (cbHART0.BackColor == Color.Yellow || cbHART1.BackColor == Color.Yellow
                                || cbHART2.BackColor == Color.Yellow || cbHART3.BackColor == Color.Yellow || cbHART4.BackColor == Color.Yellow || cbHART5.BackColor == Color.Yellow
                                || cbHART6.BackColor == Color.Yellow || cbHART7.BackColor == Color.Yellow || cbHART8.BackColor == Color.Yellow || cbHART9.BackColor == Color.Yellow
                                || cbHART10.BackColor == Color.Yellow || cbHART11.BackColor == Color.Yellow || cbHART12.BackColor == Color.Yellow || cbHART13.BackColor == Color.Yellow
                                || cbHART14.BackColor == Color.Yellow || cbHART15.BackColor == Color.Yellow)
                        {
                            // Create the bitmap
                            ushort dev_bitmap = 0;
                            // Bit n of the bitmap is polling address n. For example, boxes 0, 3
                            // and 15 checked give 1 + 8 + 32768 = 32777 (0x8009).
                            CheckBox[] cbs = new CheckBox[16] { cbHART0, cbHART1, cbHART2, cbHART3, cbHART4, cbHART5, cbHART6, cbHART7,
                                cbHART8, cbHART9, cbHART10, cbHART11, cbHART12, cbHART13, cbHART14, cbHART15 };

                            // The whole bitmap is rebuilt from all 16 boxes, not just the yellow
                            // ones, so every address is sent in one command.
                            for (int ix = 0; ix < 16; ++ix)
                            {
                                bool state = (bool)this.Invoke(new CheckBoxDelegate(getCheckBoxState), cbs[ix]);
                                if (state)
                                    dev_bitmap |= (ushort)(1 << ix);
                            }
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting HART Device Polling Addresses");
                            status = ranger.HART.SetDeviceBitmap(dev_bitmap);
                            if (status != CommandStatus.Succeeded)
                                continue;

                            // Marks that the polling map changed, so the trigger lists are rebuilt
                            // after the loop.
                            pollingMapChanged = true;
                        }

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting HART Multimaster Support to Factory Default");
                            status = ranger.HART.SetMultimasterSupportFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (cbHARTMultimasterSupport.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting HART Multimaster Support");
                            bool bval = (bool)this.Invoke(new CheckBoxDelegate(getCheckBoxState), cbHARTMultimasterSupport);
                            status = ranger.HART.SetMultimasterSupport(bval);
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }
                    }

                    // Fetch new settings
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading HART Settings");
                    // The HART settings are read only if the sensor read succeeds. The tabs are
                    // refilled only if both reads succeed, so a failed read leaves the controls as
                    // they were.
                    status = ranger.Sensor.Refresh();
                    if (status == CommandStatus.Succeeded)
                    {
                        status = ranger.HART.Refresh();
                        if (status == CommandStatus.Succeeded)
                        {
                            // Refilling these tabs sets each control from the device and re-runs
                            // the colour handlers, so applied settings return to white.
                            this.Invoke(new VoidDelegate(FillIOTabSettings));
                            this.Invoke(new VoidDelegate(FillHARTTab));
                            this.Invoke(new VoidDelegate(FillFlowTab));
                        }
                    }
                } while (! (bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

                // Update Report Triggers & Relay Control in case there were SENSOR_TIME or DIN3 rule changes
                if (ranger.ReportTriggers.Supported)
                {
                    // A sensor time change takes precedence. If the Report Triggers page is not
                    // visible, a polling map change still gets the list-only update below.
                    if (sensorTimeChanged && this.reportTriggers.Visible)
                    {
                        // A Sensor Time change requires that this system be "rebooted" into new Report Trigger mode, so refresh the Triggers page
                        this.Invoke(new VoidDelegate(reportTriggers.RefreshReportTriggers));
                    }
                    else if (pollingMapChanged)
                    {
                        // A HART polling map change requires only that the Report Trigger list be updated (System will NOT reset)
                        this.Invoke(new TriggerListDelegate(reportTriggers.FillReportTriggerList), ranger.ReportTriggers.Triggers);
                    }
                }

                // Relay triggers depend only on the polling map here, not on the sensor time.
                if (ranger.RelayControl.Supported)
                {
                    if (pollingMapChanged)
                    {
                        // A HART polling map change also requires only that the Relay Control trigger list be updated (System will NOT reset)
                        this.Invoke(new RelayTriggerListDelegate(relayControl.FillRelayTriggersList), ranger.RelayControl.Triggers);
                    }
                }

                // The status is whatever the last attempt ended with, success or the failing
                // step's status.
                return status;
            });
        }

        private void btnSetDIN3HARTCount_Click(object sender, EventArgs e)
        {
            if (!ranger.IsConnected)
                return;

            // `FillHARTTabStatistics` is passed as a callback for the count dialog, and it is also
            // called again once the dialog closes.
            dinSetCount = new frmDINSetCount(ranger, this, 2u, FillHARTTabStatistics);

            dinSetCount.ShowDialog(this);

            // Runs after the modal dialog closes, whatever the user chose in it.
            FillHARTTabStatistics();
        }

        private void btnResetDIN3HARTCount_Click(object sender, EventArgs e)
        {
            if (!ranger.IsConnected)
                return;

            var frmD = new frmDialog("Are you sure you want to Reset DIN3 Count to zero?", "Reset Count?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (DialogResult.Yes != frmD.ShowDialog(this))
                return;

            // Index 2u is DIN3. This handler only starts the reset and does not wait for it to
            // finish.
            ResetDINCountTask(2u);
        }

        private void btnHARTConfigure_Click(object sender, EventArgs e)
        {
            if (!ranger.IsConnected)
                return;

            // A single configurator window is reused. A new one is created only when none exists
            // or the previous one was closed and disposed.
            if (HARTConfigurator == null || HARTConfigurator.IsDisposed)
            {
                HARTConfigurator = new frmHARTConfigurator(ranger, this);
                HARTConfigurator.StartPosition = FormStartPosition.Manual;
                // Centres the new window on the main form. For example, a 800-wide form at X=100
                // and a 400-wide configurator gives X = 100 + 200 = 300. A reused window keeps its
                // own position.
                HARTConfigurator.Location = new Point(this.Location.X + (this.Width - HARTConfigurator.Width) / 2, this.Location.Y + (this.Height - HARTConfigurator.Height) / 2);
            }
            HARTConfigurator.Show();
            if (HARTConfigurator.WindowState == FormWindowState.Minimized)
                HARTConfigurator.WindowState = FormWindowState.Normal;
            HARTConfigurator.BringToFront();
        }

        #endregion


        //***********************************************
        #region SDI-12 tab items

        private void ClearSDI12TabStatistics(string status)
        {
            // Writes the given placeholder into column 1 of every statistics row and resets the
            // text to black, clearing any red mismatch highlight.
            foreach (ListViewItem item in sdi12Info.Items)
            {
                item.SubItems[1].Text = status;
                item.SubItems[1].ForeColor = Color.Black;
            }
        }

        private void ClearSDI12Tab()
        {
            // "--" marks the statistics as unknown. The editors are reset to white so no stale
            // pending change remains.
            ClearSDI12TabStatistics("--");

            this.tbSDI12SensorOnTime.Text = string.Empty;
            this.tbSDI12SensorOnTime.BackColor = System.Drawing.Color.White;
            this.cbSDI12SensorAlwaysOn.Checked = false;
            this.cbSDI12SensorAlwaysOn.BackColor = System.Drawing.Color.White;

            // Clears the map along with the rest of the tab.
            sdi12Map.ClearSDI12Map();
        }

        private void FillSDI12Tab()
        {
            if (offlineMode)
                return;

            // Always-on is shown only when the device reports it and the hardware is not
            // configured for 3V. In every other case the timed on-time is shown, and always-on is
            // unchecked.
            if (ranger.Sensor.SensorAlwaysOn && !ranger.HWConfigIs3V)
            {
                tbSDI12SensorOnTime.Enabled = false;
                tbSDI12SensorOnTime.Text = string.Empty;
                tbSDI12SensorOnTime_TextChanged(this, new EventArgs());
                cbSDI12SensorAlwaysOn.Checked = true;
                cbSDI12SensorAlwaysOn_CheckedChanged(this, new EventArgs());

            }
            else
            {
                // On 3V hardware the box is disabled but still filled with the device on-time
                // below.
                tbSDI12SensorOnTime.Enabled = ! ranger.HWConfigIs3V; // We allow setting, but you'll always read 2.0 if 3V HW configured

                // The device value in milliseconds is shown in seconds with up to three decimals,
                // e.g. 1500 ms becomes "1.5".
                tbSDI12SensorOnTime.Text = ((decimal)ranger.Sensor.SensorOnTime_ms / 1000).ToString("0.###");

                tbSDI12SensorOnTime_TextChanged(this, new EventArgs());

                cbSDI12SensorAlwaysOn.Checked = false;
                cbSDI12SensorAlwaysOn_CheckedChanged(this, new EventArgs());
            }

            FillSDI12TabStatistics();
        }

        public void FillSDI12TabStatistics()
        {
            if (offlineMode)
                return;

            // Shows passing over total metrics, e.g. 3 of 4 gives "3 / 4" in red; equal counts
            // show black.
            sdi12Info.Items[0].SubItems[1].Text = ranger.SDI12.PassingMetrics + " / " + ranger.SDI12.TotalMetrics;
            if (ranger.SDI12.PassingMetrics != ranger.SDI12.TotalMetrics)
                sdi12Info.Items[0].SubItems[1].ForeColor = Color.Red;
            else
                sdi12Info.Items[0].SubItems[1].ForeColor = Color.Black;

            // Row 1 shows the device count. The row order of `sdi12Info` must match the indexes
            // used here.
            sdi12Info.Items[1].SubItems[1].Text = ranger.SDI12.TotalDevices.ToString();
        }

        /// <summary>
        /// Uses the same rules and colours as the HART on-time handler (0 to 120 seconds,
        /// millisecond comparison with the device), then mirrors the text to the other tabs.
        /// </summary>
        private void tbSDI12SensorOnTime_TextChanged(object sender, EventArgs e)
        {
            if (tbSDI12SensorOnTime.Enabled)
            {
                decimal val;

                if (offlineMode)
                {
                    if (string.IsNullOrEmpty(tbSDI12SensorOnTime.Text.Trim()))
                        tbSDI12SensorOnTime.BackColor = Color.White;  // OK when doing Apply
                    else if (!decimal.TryParse(tbSDI12SensorOnTime.Text.Trim(), out val) || val < 0 || val > 120)
                        tbSDI12SensorOnTime.BackColor = Color.Red;
                    else
                        tbSDI12SensorOnTime.BackColor = Color.White;

                }
                else if (decimal.TryParse(tbSDI12SensorOnTime.Text.Trim(), out val) && val >= 0 && val <= 120 && ranger.Sensor.SensorOnTime_ms != (int)(val * 1000))
                    tbSDI12SensorOnTime.BackColor = Color.Yellow;
                else if (string.IsNullOrEmpty(tbSDI12SensorOnTime.Text.Trim()) ||
                        !decimal.TryParse(tbSDI12SensorOnTime.Text.Trim(), out val) || val < 0 || val > 120)
                    tbSDI12SensorOnTime.BackColor = Color.Red;
                else
                    tbSDI12SensorOnTime.BackColor = Color.White;
            }
            else
            {
                tbSDI12SensorOnTime.BackColor = Color.White;
            }

            // Keep other tabs in sync (HART tab gets updated 2x)
            tbSensorOnTime.Enabled = tbSDI12SensorOnTime.Enabled;
            // Assigning these texts raises the other tabs' handlers, which copy the text back to
            // this box in turn.
            tbSensorOnTime.Text = tbSDI12SensorOnTime.Text;
            tbHARTSensorOnTime.Enabled = tbSDI12SensorOnTime.Enabled;
            // The HART handler then runs `btnApplyHART_refresh`, so the HART Apply button also
            // reflects an on-time edited on this tab.
            tbHARTSensorOnTime.Text = tbSDI12SensorOnTime.Text;

            // Check for condition enabling Apply/Refresh/Defaults buttns
            btnApplySDI12_refresh();

            // update Power Consumption
            FillPowerConsumption();
        }
        #endregion
    }
}
