using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;
using static SFCore.ConsoleVT102;

namespace rucksack
{
    public partial class frmMain : Form
    {
        //***********************************************
        #region Console events

        /// <summary>
        /// Raised inside console.Open, on the thread that opened the port. The device model is
        /// reset at once, before any line of the new session is parsed; the session itself starts
        /// on the UI thread once the Open click has returned.
        /// </summary>
        private void ConsoleOpened(object sender, EventArgs e)
        {
            ranger.Initialize();
            Logger_Open();

            BeginInvoke(new VoidDelegate(ConsoleOpened_UpdateUI));
        }

        /// <summary>
        /// Raised on the thread that closed the port: the UI thread for Close, the serial reader
        /// thread when the port goes away by itself.
        /// </summary>
        private void ConsoleClosed(object sender, EventArgs e)
        {
            Logger_Close();

            // The form may already be gone when the port closes during shutdown.
            try
            {
                BeginInvoke(new VoidDelegate(ConsoleClosed_UpdateUI));
            }
            catch { }
        }

        private void ConsoleOpenFailed(object sender, ConsoleEventArgs e)
        {
            BeginInvoke(new StringDelegate(setComStatusText), "Failed to open " + ((SerialTransport)(console.Transport)).PortName);
        }

        /// <summary>
        /// The terminal window takes the text and the VT102 control events from the console itself;
        /// the main form keeps the log, which is written a whole line at a time.
        /// </summary>
        private void ConsoleTextReceived(object sender, ConsoleTextEventArgs e)
        {
        }

        /// <summary>
        /// Every line the device prints goes to the log file while it is open. Logger_Append drops
        /// lines that carry the MQTT password.
        /// </summary>
        private void ConsoleLineReceived(object sender, ConsoleLineEventArgs e)
        {
            Logger_Append(e.Line);
        }

        private void ConsoleCursorControlReceived(object sender, ConsoleCursorControlEventArgs e)
        {
        }

        private void ConsoleDisplayAttributesReceived(object sender, ConsoleDisplayAttributeEventArgs e)
        {
        }

        private void ConsoleEraseTextReceived(object sender, ConsoleEraseTextEventArgs e)
        {
        }

        #endregion

        //***********************************************
        #region Console session

        /// <summary>
        /// Starts the session on a newly opened port: the port is remembered for the next start,
        /// the console is unlocked if it is locked, and everything is read from the device, as the
        /// Refresh Status button does.
        /// </summary>
        private void ConsoleOpened_UpdateUI()
        {
            // The port may have been closed again before this queued call ran.
            if (!console.IsOpen)
                return;

            string portName = ((SerialTransport)(console.Transport)).PortName;

            Properties.Settings.Default.lastCOMConnected = portName;
            Properties.Settings.Default.Save();

            setComStatusText("USB Connection Open (" + portName + ")");

            // Another port cannot be picked while this one is open. The minimal UI stays until the
            // refresh has read enough of the device for the full UI.
            comList.Enabled = false;
            EnableMinimalUI();

            busyWait = new frmBusyWait(ranger);
            Task<CommandStatus> t1 = ConnectTask(busyWait);
            busyWait.ShowDialog(this);

            if (t1.Result == CommandStatus.AuthenticationRequired)
            {
                // The user gave up on the password, and a locked console answers nothing else.
                console.Close();
            }
            else if (ranger.IsConnected && (t1.Result == CommandStatus.Succeeded))
            {
                // Same follow-up as btnRefreshStatus_Click: the dependent forms are filled only
                // after a successful refresh, and only for features the device supports.
                if (ranger.ReportTriggers.Supported)
                {
                    this.Invoke(new VoidDelegate(reportTriggers.FillReportTriggersForm));
                }
                if (ranger.RelayControl.Supported)
                {
                    this.Invoke(new VoidDelegate(relayControl.FillRelayControlForm));
                }
            }
        }

        /// <summary>
        /// RefreshStatusTask takes a wake-up that fails for the bootloader, so a console that
        /// answers the wake-up with its lock notice is unlocked here first: while it is locked,
        /// busyWait.Done asks for the USB password and unlocks it. Done returns true only when the
        /// user gives up; the task then ends with AuthenticationRequired. Otherwise the status
        /// refresh runs in the same dialog, and a lock it meets later goes through Done as well.
        /// </summary>
        public Task<CommandStatus> ConnectTask(frmBusyWait busyWait)
        {
            return Task.Factory.StartNew(() =>
            {
                Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);

                CommandStatus status = ranger.WakeAndResetConsole();
                while (ranger.IsConnected && ((status == CommandStatus.AuthenticationRequired) || ranger.ConsoleIsLocked))
                {
                    if ((bool)Invoke(new TaskDoneDelegate(busyWait.Done), CommandStatus.AuthenticationRequired))
                    {
                        return CommandStatus.AuthenticationRequired;
                    }
                    status = ranger.WakeAndResetConsole();
                }

                return RefreshStatusTask(busyWait).Result;
            });
        }

        /// <summary>
        /// The closed-port state, which is also the state the form starts in: only the port
        /// controls and Offline are available, and the device's values read "Unknown".
        /// </summary>
        private void ConsoleClosed_UpdateUI()
        {
            if (IsDisposed || Disposing)
                return;

            setComStatusText("USB Connection Closed");

            DisableUI();
            comList.Enabled = true;
            btnOpen.Enabled = true;
            btnClose.Enabled = false;
            btnRefreshPorts.Enabled = true;
            btnOffline.Enabled = true;
            cbShowAllCOMPorts.Enabled = true;

            // The same status areas that a refresh marks "Updating" go back to "Unknown", so no
            // value of the device that was closed stays on screen.
            ClearSystemStatus("Unknown");
            ClearModemStatus("Unknown");
            ClearMQTTStatus("Unknown");
            ClearPowerConsumption("Unknown");
            ClearRangerTabStatus("Unknown");
            ClearModemTabStatus("Unknown");
            ClearMQTTTabStatus("Unknown");
            ClearSparkPlugTabStatus("Unknown");
            ClearGPSTabStatus("Unknown");
            ClearModbusTabStatistics("Unknown");
            ClearSDI12TabStatistics("Unknown");
            ClearRTDTabStatistics("Unknown");
            ClearReportedMetrics("Unknown");
            reportTriggers.ClearReportTriggersCurrentValues("Unknown");
            relayControl.ClearRelayTriggersCurrentValues("Unknown");

            // Both look at ranger.IsConnected and hide their indicators now.
            CheckForFirmwareUpdate();
            CheckForModemFirmwareUpdate();
        }

        #endregion
    }
}
