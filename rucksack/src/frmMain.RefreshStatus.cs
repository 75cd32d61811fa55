/*
 * Detects the device and loads its full status into the form on a background task, routing every
 * UI update through Invoke. RefreshStatusTask first probes the console, then falls back to the
 * bootloader. From the bootloader it either reboots into firmware or hands off to the firmware
 * update dialog. Once connected, it runs a fixed sequence of device reads, each followed by the
 * Fill methods for the matching UI sections. The whole sequence is repeated until busyWait.Done,
 * given the latest status, returns true. The smaller methods are the dialogs and version checks
 * that this sequence calls, plus a timer handler that advances uptimes.
 */
using System;
using System.IO.Ports;
using System.Timers;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO.Compression;
using SFCore;

namespace rucksack
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Returns an already started task whose result is NotConnected when detection or reboot
        /// fails, NotSupported when the firmware is too old, or otherwise the status last passed to
        /// busyWait.Done. The busyWait form is driven only through Invoke, because the task body
        /// does not run on the UI thread.
        /// </summary>
        public Task<CommandStatus> RefreshStatusTask(frmBusyWait busyWait)
        {
            // StartNew queues the body to the thread pool, so each Invoke below blocks this worker
            // until the UI thread has run the delegate. That keeps the UI updates in step with the
            // device reads.
            return Task.Factory.StartNew(() =>
            {
                // Holds the result of the most recent device call. When a read fails, this failed
                // value is what reaches busyWait.Done and, if accepted, what the task returns.
                CommandStatus status;

                Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);

                // check to see if we're already in console mode
                status = ranger.WakeAndResetConsole();
                // Any result other than Succeeded counts as "not in console mode", not just one
                // specific error code.
                if (status != CommandStatus.Succeeded)  // otherwise, we're in bootloader
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize + " Bootloader");

                    // The pending command state is cleared before the bootloader echo probe. The
                    // same clear comes before the Reset command further down.
                    ranger.MCUBoot.Clear_Command();
                    status = ranger.MCUBoot.ConsoleEchoControl();
                    // If neither the console nor the bootloader answers, the device counts as
                    // absent and the task ends with NotConnected.
                    if (status != CommandStatus.Succeeded)
                    {
                        Invoke(new VoidDelegate(PromptNotFound));
                        Invoke(new VoidDelegate(EnableMinimalUI));
                        status = CommandStatus.NotConnected;

                        Invoke(new TaskDoneDelegate(busyWait.Done), status);
                        return status;
                    }

                    // Invoke returns object, so the dialog's answer is cast back to bool. A false
                    // answer means "No", which reboots into firmware. True means the user chose to
                    // load new firmware.
                    if ((bool)Invoke(new BoolDelegate(PromptBootloadNewFirmware)) == false)
                    {
                        // The event is cleared before the reset command is sent. If it were
                        // cleared afterwards, a signal raised by a fast reboot could be wiped out,
                        // and the wait below would time out even though the device booted.
                        waitReboot.Reset();

                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Booting " + Skin.device_name_capitalize + " Firmware");
                        ranger.MCUBoot.Clear_Command();
                        status = ranger.MCUBoot.Reset();
                        if (status != CommandStatus.Succeeded)
                        {
                            Invoke(new VoidDelegate(PromptNotFound));
                            Invoke(new VoidDelegate(EnableMinimalUI));
                            status = CommandStatus.NotConnected;

                            Invoke(new TaskDoneDelegate(busyWait.Done), status);
                            return status;
                        }

                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Waiting for " + Skin.device_name_capitalize + " to Boot");

                        // WaitOne returns false once 10000 ms pass with no signal. A timeout is
                        // reported exactly like the other detection failures: not-found prompt,
                        // minimal UI, and NotConnected.
                        if (waitReboot.WaitOne(10000) == false)       // wait up to 10 sec
                        {
                            Invoke(new VoidDelegate(PromptNotFound));
                            Invoke(new VoidDelegate(EnableMinimalUI));
                            status = CommandStatus.NotConnected;

                            Invoke(new TaskDoneDelegate(busyWait.Done), status);
                            return status;
                        }

                        // After the reboot the console may come up locked, so it is unlocked
                        // before the read loop starts. Status here still holds the Succeeded
                        // result of Reset.
                        if (ranger.ConsoleIsLocked)
                            ranger.UnlockConsole();
                    }
                    else
                    {
                        // The "Yes" path only enables the minimal UI. It skips the read loop
                        // entirely, because the device stays in the bootloader for the firmware
                        // load.
                        Invoke(new VoidDelegate(EnableMinimalUI));

                        status = CommandStatus.NotConnected;

                        // Done is reported before the firmware dialog is queued. BeginInvoke does
                        // not block, so the task returns NotConnected while the dialog opens
                        // afterwards on the UI thread.
                        Invoke(new TaskDoneDelegate(busyWait.Done), status);

                        BeginInvoke(new VoidDelegate(ShowFirmwareUpdateDialog));

                        return status;
                    }
                }

                // if here, we are connected
                Invoke(new VoidDelegate(EnableMinimalUI));

                // Every failed read uses continue, which in a do-while jumps straight to the while
                // condition. Done is then called with the failed status, and if it returns false
                // the whole sequence restarts from RefreshInfo. A clean pass also ends at Done,
                // with Succeeded.
                do
                {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading System Information");
                    status = ranger.RefreshInfo();
                    if (status != CommandStatus.Succeeded) continue;
                    // Progress rises in steps of 5, from 5 up to 100. Optional reads that are
                    // skipped still advance the bar, so every pass that reaches the end shows the
                    // same progression.
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 5);

                    // Optional features are read only when the device reports support for them.
                    // When a feature is unsupported, its step is skipped without touching status.
                    if (ranger.SupportsFirmwareKey)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Firmware Key");
                        status = ranger.RefreshFirmwareKey();
                        if (status != CommandStatus.Succeeded) continue;
                    }
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 10);

                    if (ranger.SupportsConsolePassword)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading USB Password Status");
                        status = ranger.RefreshConsolePassword();
                        if (status != CommandStatus.Succeeded) continue;
                    }
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 15);

                    // CheckFirmwareVersionSupported shows its own dialog before returning false.
                    // This path reports NotSupported to Done, closes the form, and returns at once
                    // without retrying the loop.
                    if ((bool)Invoke(new BoolDelegate(CheckFirmwareVersionSupported)) == false)
                    {
                        status = CommandStatus.NotSupported;

                        Invoke(new TaskDoneDelegate(busyWait.Done), status);

                        // The cast to MethodInvoker is needed because Invoke takes a Delegate, and
                        // an anonymous method has no delegate type of its own.
                        Invoke((MethodInvoker)delegate { btnClose_Click(this, new EventArgs()); });

                        return status;
                    }

                    // Runs once per pass, after RefreshInfo has supplied the firmware version that
                    // the update check compares against.
                    Invoke(new VoidDelegate(CheckForFirmwareUpdate));

                    // Every status area is reset to the "Updating" placeholder before the new
                    // reads. The Fill calls below replace each one only after its data arrives, so
                    // if a read fails, the sections not yet filled keep showing "Updating".
                    Invoke(new StringDelegate(ClearSystemStatus), "Updating");
                    Invoke(new StringDelegate(ClearModemStatus), "Updating");
                    Invoke(new StringDelegate(ClearMQTTStatus), "Updating");
                    Invoke(new StringDelegate(ClearPowerConsumption), "Updating");
                    Invoke(new StringDelegate(ClearRangerTabStatus), "Updating");
                    Invoke(new StringDelegate(ClearModemTabStatus), "Updating");
                    Invoke(new StringDelegate(ClearMQTTTabStatus), "Updating");
                    Invoke(new StringDelegate(ClearSparkPlugTabStatus), "Updating");
                    Invoke(new StringDelegate(ClearGPSTabStatus), "Updating");
                    Invoke(new StringDelegate(ClearModbusTabStatistics), "Updating");
                    Invoke(new StringDelegate(ClearSDI12TabStatistics), "Updating");
                    Invoke(new StringDelegate(ClearRTDTabStatistics), "Updating");
                    Invoke(new StringDelegate(ClearReportedMetrics), "Updating");
                    Invoke(new StringDelegate(reportTriggers.ClearReportTriggersCurrentValues), "Updating");
                    Invoke(new StringDelegate(relayControl.ClearRelayTriggersCurrentValues), "Updating");

                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading System Uptime");
                    status = ranger.RefreshUptime();
                    if (status != CommandStatus.Succeeded) continue;
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 20);
                    // The system status panel is filled straight after uptime, before any
                    // subsystem reads.
                    Invoke(new VoidDelegate(FillSystemStatus));

                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Node Settings");
                    status = ranger.EdgeNode.Refresh();
                    if (status != CommandStatus.Succeeded) continue;
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 25);

                    if (ranger.ReportTriggers.Supported)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Fast Reporting Settings");
                        status = ranger.ReportTriggers.Refresh();
                        if (status != CommandStatus.Succeeded) continue;
                    }
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 30);

                    if (ranger.RelayControl.Supported)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Relay Control Settings");
                        status = ranger.RelayControl.Refresh();
                        if (status != CommandStatus.Succeeded) continue;
                    }
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 35);

                    if (ranger.NTP.Supported)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading NTP Settings");
                        status = ranger.NTP.Refresh();
                        if (status != CommandStatus.Succeeded) continue;
                    }
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 40);

                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Modem Status");
                    status = ranger.Modem.Refresh();
                    if (status != CommandStatus.Succeeded) continue;
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 45);
                    // The full UI is enabled only once the modem refresh succeeds. Before this
                    // point, only the minimal UI from the detection stage is enabled.
                    Invoke(new VoidDelegate(EnableUI));
                    Invoke(new VoidDelegate(FillRangerTabStatus));
                    Invoke(new VoidDelegate(FillModemStatus));
                    Invoke(new VoidDelegate(FillModemTabStatus));
                    Invoke(new VoidDelegate(FillModemTabSettings));

                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading MQTT Status");
                    status = ranger.MQTT.Refresh();
                    if (status != CommandStatus.Succeeded) continue;
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 50);
                    Invoke(new VoidDelegate(FillMQTTStatus));
                    Invoke(new VoidDelegate(FillMQTTTabStatus));

                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading MQTT Credentials");
                    status = ranger.MQTT.RefreshCredentials();
                    if (status != CommandStatus.Succeeded) continue;
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 55);
                    // FillRangerTabSettings is called again later in the pass, after the I/O and
                    // card reads, so that tab is refreshed with the later data as well.
                    Invoke(new VoidDelegate(FillRangerTabSettings));
                    Invoke(new VoidDelegate(FillMQTTTabSettings));

                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Status");
                    status = ranger.SparkPlug.Refresh();
                    if (status != CommandStatus.Succeeded) continue;

                    Invoke(new IntDelegate(busyWait.DisplayProgress), 60);
                    if (ranger.SparkPlug.SupportsCustomGroupID)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Group ID");
                        status = ranger.SparkPlug.RefreshGroupID();
                        if (status != CommandStatus.Succeeded) continue;
                    }

                    Invoke(new IntDelegate(busyWait.DisplayProgress), 65);
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Edge Node ID");
                    status = ranger.SparkPlug.RefreshEdgeNodeID();
                    if (status != CommandStatus.Succeeded) continue;

                    Invoke(new IntDelegate(busyWait.DisplayProgress), 70);
                    if (ranger.SparkPlug.SupportsRequireServerState)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Require Primary Host ONLINE to Publish");
                        status = ranger.SparkPlug.RefreshRequireServerState();
                        if (status != CommandStatus.Succeeded) continue;
                    }

                    Invoke(new IntDelegate(busyWait.DisplayProgress), 75);
                    if (ranger.SparkPlug.SupportsHostIDList)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Primary Host ID List");
                        status = ranger.SparkPlug.RefreshHostIDList();
                        if (status != CommandStatus.Succeeded) continue;
                    }

                    Invoke(new IntDelegate(busyWait.DisplayProgress), 80);
                    if (ranger.SparkPlug.SupportsWriteProtection)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Metric Write-Protection");
                        status = ranger.SparkPlug.RefreshWriteProtection();
                        if (status != CommandStatus.Succeeded) continue;
                    }
                    Invoke(new VoidDelegate(FillSparkPlugTabStatus));
                    Invoke(new VoidDelegate(FillSparkPlugTabSettings));

                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading GPS Status");
                    status = ranger.GNSS.Refresh();
                    if (status != CommandStatus.Succeeded) continue;
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 85);
                    Invoke(new VoidDelegate(FillGPSTabStatus));
                    // Invoke rethrows any exception from the UI delegate on this thread. Here a
                    // failure while filling NMEA data is caught and replaced by the "Unknown"
                    // placeholder, and the rest of the pass carries on.
                    try
                    {
                        Invoke(new VoidDelegate(FillGPSTabNMEAData));
                    }
                    catch
                    {
                        Invoke(new StringDelegate(ClearGPSNMEAData), "Unknown");
                    }

                    Invoke(new VoidDelegate(FillGPSTabSettings));

                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading I/O Settings");
                    status = ranger.Sensor.Refresh();
                    if (status != CommandStatus.Succeeded) continue;
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 90);

                    // Modbus is read only when there is an RS485 card or a DIN mount, and
                    // Modbus.Supported is true. The same pair of conditions guards the Modbus
                    // fill, metrics and current-value steps further down, so those steps run only
                    // when this read has run.
                    if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
                        if (ranger.Modbus.Supported)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Modbus Settings");
                            status = ranger.Modbus.Refresh();
                            if (status != CommandStatus.Succeeded) continue;

                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Modbus Map");
                            status = ranger.Modbus.RefreshMap();
                            if (status != CommandStatus.Succeeded) continue;
                        }

                    // Each expansion card (HART, SDI12, RTD) needs both its hardware flag and its
                    // Supported flag before it is read. The same conjunction gates its later fill
                    // and metric steps.
                    if (ranger.HWConfigHasHARTCard && ranger.HART.Supported)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading HART Settings");
                        status = ranger.HART.Refresh();
                        if (status != CommandStatus.Succeeded) continue;
                    }

                    if (ranger.HWConfigHasSDI12Card && ranger.SDI12.Supported)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading SDI12 Map");
                        status = ranger.SDI12.RefreshMap();
                        if (status != CommandStatus.Succeeded) continue;
                    }

                    if (ranger.HWConfigHasRTDCard && ranger.RTD.Supported)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading RTD Status");
                        status = ranger.RTD.Refresh();
                        if (status != CommandStatus.Succeeded) continue;
                    }

                    // The settings tabs are filled only after all configuration reads are done, so
                    // each Fill sees data from this pass.
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 95);
                    Invoke(new VoidDelegate(FillRangerTabSettings));
                    Invoke(new VoidDelegate(FillIOTabSettings));
                    Invoke(new VoidDelegate(FillFlowTab));
                    Invoke(new VoidDelegate(FillPressureTab));
                    Invoke(new VoidDelegate(FillPowerConsumption));
                    Invoke(new VoidDelegate(FillSensorPower));

                    // The A2 tab has no read of its own in this sequence. It is filled from data
                    // already loaded by the reads above.
                    if (ranger.HWConfigHasA2Card || ranger.HWConfigHasDINMount)
                        Invoke(new VoidDelegate(FillA2Tab));

                    if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
                        if (ranger.Modbus.Supported)
                        {
                            Invoke(new VoidDelegate(FillModbusTab));
                            // The Modbus map entries read by RefreshMap are passed in as the
                            // delegate's argument.
                            Invoke(new MapEntryListDelegate(modbusMap.FillModbusAddressList), ranger.Modbus.MapEntries);
                        }

                    if (ranger.HWConfigHasHARTCard && ranger.HART.Supported)
                        Invoke(new VoidDelegate(FillHARTTab));

                    if (ranger.HWConfigHasSDI12Card && ranger.SDI12.Supported)
                    {
                        Invoke(new VoidDelegate(FillSDI12Tab));
                        Invoke(new SDI12MapEntryListDelegate(sdi12Map.FillSDI12Map), ranger.SDI12.MapEntries);
                    }

                    if (ranger.HWConfigHasRTDCard && ranger.RTD.Supported)
                        Invoke(new VoidDelegate(FillRTDTab));

                    // Reported metrics are read after the tabs are filled. Their values feed the
                    // current-value columns filled at the end of the pass.
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Reported Metrics");
                    status = ranger.Sensor.ReportShow();
                    if (status != CommandStatus.Succeeded) continue;

                    if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
                        if (ranger.Modbus.Supported)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Modbus Metrics");
                            status = ranger.Modbus.ReportShow();
                            if (status != CommandStatus.Succeeded) continue;
                            Invoke(new VoidDelegate(FillModbusTabStatistics));
                        }

                    if (ranger.HWConfigHasHARTCard && ranger.HART.Supported)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading HART Metrics");
                        status = ranger.HART.ReportShow();
                        if (status != CommandStatus.Succeeded) continue;
                    }

                    if (ranger.HWConfigHasSDI12Card && ranger.SDI12.Supported)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading SDI12 Metrics");
                        status = ranger.SDI12.ReportShow();
                        if (status != CommandStatus.Succeeded) continue;
                        Invoke(new VoidDelegate(FillSDI12TabStatistics));
                    }

                    if (ranger.HWConfigHasRTDCard && ranger.RTD.Supported)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading RTD Metrics");
                        status = ranger.RTD.ReportShow();
                        if (status != CommandStatus.Succeeded) continue;
                    }

                    // Progress reaches 100 before the final fills. These fills show metric and
                    // current values from the ReportShow reads of this pass in the metrics,
                    // trigger, relay and map views.
                    Invoke(new IntDelegate(busyWait.DisplayProgress), 100);
                    Invoke(new VoidDelegate(FillReportedMetrics));
                    Invoke(new VoidDelegate(reportTriggers.FillReportTriggerListValues));
                    Invoke(new VoidDelegate(relayControl.FillRelayTriggersListValues));

                    if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
                        if (ranger.Modbus.Supported)
                            Invoke(new VoidDelegate(modbusMap.FillModbusAddressListCurrentValues));

                    if (ranger.HWConfigHasSDI12Card && ranger.SDI12.Supported)
                        Invoke(new VoidDelegate(sdi12Map.FillSDI12MapCurrentValues));

                }
                while ((bool)Invoke(new TaskDoneDelegate(busyWait.Done), status) == false);

                // The result is the status that busyWait.Done was last given, since that call is
                // what ended the loop.
                return status;
            });
        }

        /// <summary>
        /// Any firmware version for which CompareTo against 0.1.3 is negative shows a modal warning
        /// and returns false. A version equal to or newer than 0.1.3 returns true without a dialog.
        /// </summary>
        private bool CheckFirmwareVersionSupported()
        {
            if (ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 3)) < 0)
            {
                frmDialog dlg = new frmDialog("Your " + Skin.device_name +
                    " is running firmware revision " + ranger.FirmwareVersion.ShortString + ".\n" +
                    "\nFirmware revision v0.1.3 or newer is required to use " + Skin.app_name + ".\r\n",
                    "Firmware Not Supported", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);

                dlg.ShowDialog(this);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Shown modally on each detection failure path: no console or bootloader, a failed reset,
        /// and the reboot timeout.
        /// </summary>
        private void PromptNotFound()
        {
            frmDialog dlg = new frmDialog("Your " + Skin.device_name +
                " could not be detected!" +
                "\r\nPlease make sure the " + Skin.device_name + " is powered on, and try again.",
                Skin.device_name_capitalize + " Not Found", MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);

            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Shows ranger.HWConfigString in a modal error dialog. The method has no other effect.
        /// </summary>
        private void PromptNotSupported()
        {
            frmDialog dlg = new frmDialog(ProductName + " does not support this\r\n" +
                "hardware (" + ranger.HWConfigString + ").", "Unsupported Device",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);

            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Only a "Yes" result returns true. "No", and any other way of closing the dialog, returns
        /// false, which leads the caller to reboot into firmware.
        /// </summary>
        private bool PromptBootloadNewFirmware()
        {
            frmDialog dlg = new frmDialog("Your " + Skin.device_name + " is currently in the bootloader. Would you like to load new firmware?" +
                "\n\nClick 'Yes' to load new firmware (recommended)" +
                "\nClick 'No' to reboot", "Load New Firmware?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (DialogResult.Yes == dlg.ShowDialog(this))
                return true;
            else
                return false;
        }

        /// <summary>
        /// findNewestFirmware is given the hardware revision, memory-map flag and variant, and
        /// returns the newest matching version through an out parameter. The badge shows only when
        /// that version is strictly newer than the running one, so an equal version hides it.
        /// </summary>
        private void CheckForFirmwareUpdate()
        {
            if (ranger.IsConnected)
            {
                findNewestFirmware(ranger.FirmwareVersion.HWRevision, ranger.UsesOldMemoryMap, ranger.FirmwareVersion.Variant, out Ranger.Version newestFirmware);

                firmwareUpdateAvailable.Visible = (newestFirmware.CompareTo(ranger.FirmwareVersion) > 0);
            }
            else
            {
                firmwareUpdateAvailable.Visible = false;
            }
        }

        /// <summary>
        /// The badge is shown only when the modem is ONLINE and its revision string exactly equals
        /// one of the three listed values. The comparison uses ordinary string equality, so any
        /// other spelling or casing keeps it hidden.
        /// </summary>
        private void CheckForModemFirmwareUpdate()
        {
            if (ranger.IsConnected)
            {
                modemUpdateAvailable.Visible = ((ranger.Modem.State == Modem.STATE.ONLINE)
                    && (ranger.Modem.Revision == "mfw_nrf9160_1.1.1" ||
                        ranger.Modem.Revision == "mfw_nrf9160_1.1.2" || ranger.Modem.Revision == "mfw_nrf9160_1.1.3"));
            }
            else
            {
                modemUpdateAvailable.Visible = false;
            }
        }

        /// <summary>
        /// IncrementUptimes is marshalled to the UI thread through Invoke. Any exception from
        /// Invoke, such as one raised after the form's handle is gone, is swallowed, so the timer
        /// callback never throws.
        /// </summary>
        private void uptimeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                Invoke(new VoidDelegate(IncrementUptimes));
            }
            catch { }

        }
    }
}
