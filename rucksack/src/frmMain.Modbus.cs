using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;

namespace rucksack
{
    public partial class frmMain : Form
    {
        //***********************************************
        #region Modbus tab items

        public void ClearModbusTabStatistics(string status)
        {
            foreach (ListViewItem item in modbusInfo.Items)
            {
                item.SubItems[1].Text = status;
                item.SubItems[1].ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Rows in designer order: passing / total reads, polled devices, cloud subscription. It is
        /// public because the Modbus map window refreshes it after filling its list.
        /// </summary>
        public void FillModbusTabStatistics()
        {
            if (offlineMode)
                return;

            // Shown as "passing / total", in red whenever any read failed, like the SDI-12 tab.
            modbusInfo.Items[0].SubItems[1].Text = ranger.Modbus.PassingMetrics + " / " + ranger.Modbus.TotalMetrics;
            if (ranger.Modbus.PassingMetrics != ranger.Modbus.TotalMetrics)
                modbusInfo.Items[0].SubItems[1].ForeColor = Color.Red;
            else
                modbusInfo.Items[0].SubItems[1].ForeColor = Color.Black;

            modbusInfo.Items[1].SubItems[1].Text = ranger.Modbus.TotalDevices.ToString();

            // The subscription sets how many map entries the cloud accepts.
            modbusInfo.Items[2].SubItems[1].Text = "Maximum Modbus Metrics: " + ranger.EdgeNode.SubscriptionNumModbusMetrics;
        }

        private void ClearModbusTab()
        {
            ClearModbusTabStatistics("--");

            cbModbusBaudRate.SelectedIndex = -1;
            cbModbusBaudRate.BackColor = Color.White;

            cbModbusMode.SelectedIndex = -1;
            cbModbusMode.BackColor = Color.White;

            tbModbusRequestDelay.Text = string.Empty;
            tbModbusRequestDelay.BackColor = Color.White;

            tbModbusResponseTimeout.Text = string.Empty;
            tbModbusResponseTimeout.BackColor = Color.White;

            cbModbusRegisterFormat.SelectedIndex = -1;
            cbModbusRegisterFormat.BackColor = Color.White;

            cbModbusForceWriteMultiple.Checked = false;
            // Indeterminate means "not read from the unit"; the offline save skips it then.
            cbModbusForceWriteMultiple.CheckState = CheckState.Indeterminate;
            cbModbusForceWriteMultiple.BackColor = Color.White;

            modbusMap.ClearModbusAddressList();

            btnApplyModbus_refresh();
        }

        /// <summary>
        /// Each value is written into its control and then its handler is called directly, so the
        /// colour is recomputed even when the text did not change and no event fired.
        /// </summary>
        private void FillModbusTab()
        {
            if (offlineMode)
                return;

            // A value the list does not contain clears the selection instead of keeping the old one.
            if (cbModbusBaudRate.Items.Contains(ranger.Modbus.BaudRate.ToString()))
                cbModbusBaudRate.Text = ranger.Modbus.BaudRate.ToString();
            else
                cbModbusBaudRate.SelectedIndex = -1;
            cbModbusBaudRate_Changed(this, new EventArgs());

            cbModbusMode.Text = ranger.Modbus.ModeString;
            cbModbusMode_Changed(this, new EventArgs());

            tbModbusRequestDelay.Text = ranger.Modbus.RequestDelay_ms.ToString();
            tbModbusRequestDelay_TextChanged(this, new EventArgs());

            tbModbusResponseTimeout.Text = ranger.Modbus.ResponseTimeout_ms.ToString();
            tbModbusResponseTimeout_TextChanged(this, new EventArgs());

            cbModbusRegisterFormat.Text = ranger.Modbus.RegisterFormatString;
            cbModbusRegisterFormat_Changed(this, new EventArgs());

            // Firmware without write-multiple support always shows unchecked and locked.
            cbModbusForceWriteMultiple.Enabled = ranger.Modbus.SupportsForceWriteMultiple;
            cbModbusForceWriteMultiple.Checked = ranger.Modbus.ForceWriteMultiple && ranger.Modbus.SupportsForceWriteMultiple;
            cbModbusForceWriteMultiple.CheckState = (cbModbusForceWriteMultiple.Checked ? CheckState.Checked : CheckState.Unchecked);
            cbModbusForceWriteMultiple_CheckedChanged(this, new EventArgs());

            FillModbusTabStatistics();
        }

        private void cbModbusBaudRate_Changed(object sender, EventArgs e)
        {
            if (!offlineMode && cbModbusBaudRate.Text != ranger.Modbus.BaudRate.ToString())
                cbModbusBaudRate.BackColor = Color.Yellow;
            else
                cbModbusBaudRate.BackColor = Color.White;

            btnApplyModbus_refresh();
        }

        private void cbModbusMode_Changed(object sender, EventArgs e)
        {
            if (!offlineMode && cbModbusMode.Text != ranger.Modbus.ModeString)
                cbModbusMode.BackColor = Color.Yellow;
            else
                cbModbusMode.BackColor = Color.White;

            btnApplyModbus_refresh();
        }

        private void cbModbusRegisterFormat_Changed(object sender, EventArgs e)
        {
            if (!offlineMode && cbModbusRegisterFormat.Text != ranger.Modbus.RegisterFormatString)
                cbModbusRegisterFormat.BackColor = Color.Yellow;
            else
                cbModbusRegisterFormat.BackColor = Color.White;

            btnApplyModbus_refresh();
        }

        private void cbModbusForceWriteMultiple_CheckedChanged(object sender, EventArgs e)
        {
            if (!offlineMode && ranger.Modbus.SupportsForceWriteMultiple && ranger.Modbus.ForceWriteMultiple != cbModbusForceWriteMultiple.Checked)
                cbModbusForceWriteMultiple.BackColor = Color.Yellow;
            else
                cbModbusForceWriteMultiple.BackColor = Color.White;

            btnApplyModbus_refresh();
        }

        /// <summary>
        /// Valid delays are 0 to MAX_REQUEST_DELAY_MS. Online, an empty box or a valid value that
        /// differs from the unit is yellow; offline an empty box is white. Anything else invalid is
        /// red.
        /// </summary>
        private void tbModbusRequestDelay_TextChanged(object sender, EventArgs e)
        {
            uint val;

            if (!offlineMode && (string.IsNullOrEmpty(tbModbusRequestDelay.Text.Trim()) ||
                (uint.TryParse(tbModbusRequestDelay.Text.Trim(), out val) && val <= Modbus.MAX_REQUEST_DELAY_MS && ranger.Modbus.RequestDelay_ms != val)))
                tbModbusRequestDelay.BackColor = Color.Yellow;
            else if (offlineMode && string.IsNullOrEmpty(tbModbusRequestDelay.Text.Trim()))
                tbModbusRequestDelay.BackColor = Color.White;
            else if (!uint.TryParse(tbModbusRequestDelay.Text.Trim(), out val) || val > Modbus.MAX_REQUEST_DELAY_MS)
                tbModbusRequestDelay.BackColor = Color.Red;
            else
                tbModbusRequestDelay.BackColor = Color.White;

            btnApplyModbus_refresh();
        }

        /// <summary>
        /// Valid timeouts are 100 ms to MAX_RESPONSE_TIMEOUT_MS (the tooltip's range). An empty box
        /// online is yellow: it is sent as 0, which the unit takes as its factory default.
        /// </summary>
        private void tbModbusResponseTimeout_TextChanged(object sender, EventArgs e)
        {
            uint val;

            if (!offlineMode && (string.IsNullOrEmpty(tbModbusResponseTimeout.Text.Trim()) ||
                (uint.TryParse(tbModbusResponseTimeout.Text.Trim(), out val) && val >= 100 && val <= Modbus.MAX_RESPONSE_TIMEOUT_MS && ranger.Modbus.ResponseTimeout_ms != val)))
                tbModbusResponseTimeout.BackColor = Color.Yellow;
            else if (offlineMode && string.IsNullOrEmpty(tbModbusResponseTimeout.Text.Trim()))
                tbModbusResponseTimeout.BackColor = Color.White;
            else if (!uint.TryParse(tbModbusResponseTimeout.Text.Trim(), out val) || val < 100 || val > Modbus.MAX_RESPONSE_TIMEOUT_MS)
                tbModbusResponseTimeout.BackColor = Color.Red;
            else
                tbModbusResponseTimeout.BackColor = Color.White;

            btnApplyModbus_refresh();
        }

        //** Button Apply/Refresh state tracking

        private void btnApplyModbus_refresh()
        {
            // Apply is enabled only while connected and at least one control is yellow. Red
            // (invalid) fields never enable it.
            btnApplyModbus.Enabled = ranger.IsConnected &&
                (cbModbusBaudRate.BackColor == Color.Yellow || cbModbusMode.BackColor == Color.Yellow
                || tbModbusRequestDelay.BackColor == Color.Yellow || tbModbusResponseTimeout.BackColor == Color.Yellow
                || cbModbusRegisterFormat.BackColor == Color.Yellow || cbModbusForceWriteMultiple.BackColor == Color.Yellow);
        }

        //** Button Click handlers

        private void btnViewEditModbusAddressList_Click(object sender, EventArgs e)
        {
            // The map window is available when connected or offline, like the SDI-12 map.
            if (ranger.IsConnected || offlineMode)
            {
                // Placed over the centre of the main form the first time only; later shows keep
                // wherever the user moved it.
                if (!modbusMap.HasBeenShown)
                {
                    modbusMap.HasBeenShown = true;
                    modbusMap.ShowInTaskbar = true;
                    modbusMap.StartPosition = FormStartPosition.Manual;
                    modbusMap.Location = new Point(Location.X + (Width - modbusMap.Width) / 2, Location.Y + (Height - modbusMap.Height) / 2);
                }

                modbusMap.Show();
                if (modbusMap.WindowState == FormWindowState.Minimized)
                {
                    modbusMap.WindowState = FormWindowState.Normal;
                }
                modbusMap.BringToFront();

                // Reads the map from the unit when connected; offline it only sets the buttons.
                modbusMap.RefreshModbusMap();
            }
        }

        private void btnRefreshModbus_Click(object sender, EventArgs e)
        {
            if (!ranger.IsConnected)
                return;

            busyWait = new frmBusyWait(ranger);

            // apply=false, setDefaults=false: read only, no writes.
            ApplyRefreshModbusTask(false, false);

            busyWait.ShowDialog(this);
        }

        private void btnSetModbusToDefaults_Click(object sender, EventArgs e)
        {
            if (!ranger.IsConnected)
                return;

            string message = "Are you sure you want to set factory defaults?\n" +
                "\nThe following settings will be restored to their factory default values:\n\n" +
                "  -Baud Rate\n" +
                "  -Mode\n" +
                "  -Request Delay\n" +
                "  -Response Timeout\n" +
                "  -Register Format";
            // Only listed when the firmware has the setting, since only then is it reset.
            if (ranger.Modbus.SupportsForceWriteMultiple)
                message += "\n  -Force Write Multiple";

            var frmD = new frmDialog(message, "Set Factory Defaults?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (DialogResult.Yes != frmD.ShowDialog(this))
                return;

            busyWait = new frmBusyWait(ranger);

            ApplyRefreshModbusTask(true, true);

            busyWait.ShowDialog(this);
        }

        private void btnApplyModbus_Click(object sender, EventArgs e)
        {
            if (!ranger.IsConnected)
                return;

            busyWait = new frmBusyWait(ranger);

            // Writes only the settings currently highlighted yellow.
            ApplyRefreshModbusTask(true, false);

            busyWait.ShowDialog(this);
        }

        /// <summary>
        /// Same shape as the other tabs' tasks: each pass wakes the console, writes the defaults or
        /// the yellow settings, then reads the settings back and refills the tab. A failed step
        /// jumps to busyWait.Done, which decides whether the pass is retried.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshModbusTask(bool apply, bool setDefaults)
        {
            return Task.Factory.StartNew(() =>
            {
                CommandStatus status = CommandStatus.Succeeded;
                do
                {
                    this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));

                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);

                    ranger.WakeAndResetConsole();

                    if (apply)
                    {
                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Baud Rate to Factory Default");
                            status = ranger.Modbus.SetBaudRateFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (cbModbusBaudRate.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Baud Rate");
                            uint baud;
                            // A rate the unit does not list is refused with InvalidArgument.
                            uint.TryParse(((string)this.Invoke(new ComboBoxDelegate(getComboBoxText), cbModbusBaudRate)).Trim(), out baud);
                            status = ranger.Modbus.SetBaudRate(baud);
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Mode to Factory Default");
                            status = ranger.Modbus.SetModeFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (cbModbusMode.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Mode");
                            string sval = (string)this.Invoke(new ComboBoxDelegate(getComboBoxText), cbModbusMode);
                            status = ranger.Modbus.SetMode(sval.Trim());
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Request Delay to Factory Default");
                            status = ranger.Modbus.SetRequestDelayFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (tbModbusRequestDelay.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Request Delay");
                            uint val;
                            // An empty box, which is yellow, leaves val at 0 and sends no delay.
                            uint.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbModbusRequestDelay)).Trim(), out val);
                            status = ranger.Modbus.SetRequestDelay(val);
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Response Timeout to Factory Default");
                            status = ranger.Modbus.SetResponseTimeoutFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (tbModbusResponseTimeout.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Response Timeout");
                            uint val;
                            // An empty box leaves val at 0, which SetResponseTimeout turns into
                            // the factory default.
                            uint.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbModbusResponseTimeout)).Trim(), out val);
                            status = ranger.Modbus.SetResponseTimeout(val);
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Register Format to Factory Default");
                            status = ranger.Modbus.SetFormatFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (cbModbusRegisterFormat.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Register Format");
                            // SetFormat takes the long display text as well as the short code.
                            string sval = (string)this.Invoke(new ComboBoxDelegate(getComboBoxText), cbModbusRegisterFormat);
                            status = ranger.Modbus.SetFormat(sval.Trim());
                            if (status != CommandStatus.Succeeded)
                                continue;
                        }

                        // Firmware without the setting would answer NotSupported, so it is skipped.
                        if (ranger.Modbus.SupportsForceWriteMultiple)
                        {
                            if (setDefaults)
                            {
                                this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Force Write Multiple to Factory Default");
                                status = ranger.Modbus.SetForceWriteMultipleFactoryDefault();
                                if (status != CommandStatus.Succeeded)
                                    continue;
                            }
                            else if (cbModbusForceWriteMultiple.BackColor == Color.Yellow)
                            {
                                this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Modbus Force Write Multiple");
                                bool bval = (bool)this.Invoke(new CheckBoxDelegate(getCheckBoxState), cbModbusForceWriteMultiple);
                                status = ranger.Modbus.SetForceWriteMultiple(bval);
                                if (status != CommandStatus.Succeeded)
                                    continue;
                            }
                        }
                    }

                    // Fetch new settings; the tab is refilled only from a complete read.
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Modbus Settings");
                    status = ranger.Modbus.Refresh();
                    if (status == CommandStatus.Succeeded)
                    {
                        this.Invoke(new VoidDelegate(FillModbusTab));
                    }
                } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

                return status;
            });
        }

        #endregion
    }
}
