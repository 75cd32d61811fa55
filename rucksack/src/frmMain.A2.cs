namespace rucksack
{
    using SFCore;
    using System;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class frmMain : Form
    {
        public void FillA2TabStatistics()
        {
            if (!offlineMode)
            {
                // Index 2 is the third digital input, which the DIN3 controls show.
                DIN3Count.Text = ranger.Sensor.DIN[2].Count.ToString() + " cycles";
                DIN3Frequency.Text = ranger.Sensor.DIN[2].InstantaneousFrequency.ToString("0.0") + " Hz";
            }
        }

        private void ClearA2Tab()
        {
            DIN3Count.Text = "--";
            DIN3Frequency.Text = "--";

            cbAIN2AnalogMode.SelectedIndex = -1;
            cbAIN2AnalogMode.BackColor = Color.White;

            tbAIN2ScaleUnits.Text = string.Empty;
            tbAIN2ScaleUnits.BackColor = Color.White;

            lblAIN2ScaleLowRawUnits.Text = string.Empty;
            tbAIN2ScaleLow.Text = string.Empty;
            tbAIN2ScaleLow.BackColor = Color.White;

            lblAIN2ScaleHighRawUnits.Text = string.Empty;
            tbAIN2ScaleHigh.Text = string.Empty;
            tbAIN2ScaleHigh.BackColor = Color.White;

            tbAIN2LowAlarmThreshold.Text = string.Empty;
            tbAIN2LowAlarmThreshold.BackColor = Color.White;

            tbAIN2HighAlarmThreshold.Text = string.Empty;
            tbAIN2HighAlarmThreshold.BackColor = Color.White;

            cbAIN3AnalogMode.SelectedIndex = -1;
            cbAIN3AnalogMode.BackColor = Color.White;

            tbAIN3ScaleUnits.Text = string.Empty;
            tbAIN3ScaleUnits.BackColor = Color.White;

            lblAIN3ScaleLowRawUnits.Text = string.Empty;
            tbAIN3ScaleLow.Text = string.Empty;
            tbAIN3ScaleLow.BackColor = Color.White;

            lblAIN3ScaleHighRawUnits.Text = string.Empty;
            tbAIN3ScaleHigh.Text = string.Empty;
            tbAIN3ScaleHigh.BackColor = Color.White;

            tbAIN3LowAlarmThreshold.Text = string.Empty;
            tbAIN3LowAlarmThreshold.BackColor = Color.White;

            tbAIN3HighAlarmThreshold.Text = string.Empty;
            tbAIN3HighAlarmThreshold.BackColor = Color.White;

            cbDIN3ReportOnChange.Checked = false;
            // Indeterminate shows "not loaded" until a unit's settings are filled in.
            cbDIN3ReportOnChange.CheckState = CheckState.Indeterminate;
            cbDIN3ReportOnChange.BackColor = Color.White;

            tbDIN3DebounceDelay.Text = string.Empty;
            tbDIN3DebounceDelay.BackColor = Color.White;
        }

        private void btnZeroAIN2_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                ainZeroing = new frmAINZeroing(ranger, this, 1u);
                ainZeroing.ShowDialog(this);
            }
        }

        private void btnCalibrateAIN2_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                ainCalibrate = new frmAINCalibrate(ranger, this, 1u);
                ainCalibrate.ShowDialog(this);
            }
        }

        private void btnZeroAIN3_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                ainZeroing = new frmAINZeroing(ranger, this, 2u);
                ainZeroing.ShowDialog(this);
            }
        }

        private void btnCalibrateAIN3_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                ainCalibrate = new frmAINCalibrate(ranger, this, 2u);
                ainCalibrate.ShowDialog(this);
            }
        }

        private void btnSetDIN3Count_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                dinSetCount = new frmDINSetCount(ranger, this, 2u, FillA2TabStatistics);
                dinSetCount.ShowDialog(this);
                FillA2TabStatistics();
            }
        }

        private void btnResetDIN3Count_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Are you sure you want to Reset DIN3 Count to zero?", "Reset Count?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    ResetDINCountTask(2u);
                }
            }
        }

        /// <summary>
        /// Writes the yellow AIN2, AIN3 and DIN3 settings (or every factory default), then reads
        /// the sensor back and refills the tab. Runs on a worker thread; the caller shows busyWait
        /// modally.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshA2Task(bool apply, bool setDefaults)
        {
            return Task<CommandStatus>.Factory.StartNew(() =>
            {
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
                        status = ApplyAINSettings(1u, setDefaults, cbAIN2AnalogMode, tbAIN2ScaleUnits, tbAIN2ScaleLow, tbAIN2ScaleHigh, tbAIN2LowAlarmThreshold, tbAIN2HighAlarmThreshold);
                        if (status != CommandStatus.Succeeded) continue;

                        status = ApplyAINSettings(2u, setDefaults, cbAIN3AnalogMode, tbAIN3ScaleUnits, tbAIN3ScaleLow, tbAIN3ScaleHigh, tbAIN3LowAlarmThreshold, tbAIN3HighAlarmThreshold);
                        if (status != CommandStatus.Succeeded) continue;

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Report On Change to Factory Default");
                            status = ranger.Sensor.SetDINReportOnChangeFactoryDefault(2u);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else if (cbDIN3ReportOnChange.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Report On Change");
                            bool bval = (bool)this.Invoke(new CheckBoxDelegate(getCheckBoxState), cbDIN3ReportOnChange);
                            status = ranger.Sensor.SetDINReportOnChange(2u, bval);
                            if (status != CommandStatus.Succeeded) continue;
                        }

                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Debounce Delay to Factory Default");
                            status = ranger.Sensor.SetDINDebounceDelayFactoryDefault(2u);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                        else if (tbDIN3DebounceDelay.BackColor == Color.Yellow)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting DIN3 Debounce Delay");
                            uint uval;
                            uint.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbDIN3DebounceDelay)).Trim(), out uval);
                            status = ranger.Sensor.SetDINDebounceDelay(2u, uval);
                            if (status != CommandStatus.Succeeded) continue;
                        }
                    }

                    // The refresh is done even if there was nothing to apply, and refilling the
                    // tab recomputes every colour against the values read back.
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading A2 Settings");
                    status = ranger.Sensor.Refresh();
                    if (status == CommandStatus.Succeeded)
                    {
                        this.Invoke(new VoidDelegate(FillA2Tab));
                        this.Invoke(new VoidDelegate(FillFlowTab));
                    }
                } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

                return status;
            });
        }
    }
}
