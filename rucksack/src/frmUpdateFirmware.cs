/*
 * Runs a firmware update dialog for a connected Ranger device. The user picks a hardware revision
 * and a firmware variant, or browses to an image file, and the chosen image is read into memory
 * and its release notes are shown. Every revision, legacy and variant handler ends in
 * fillFirmwareFile, which asks the parent form for the newest matching image and loads it through
 * SetFirmwareFile. A background task then wakes the device, sends the serial loader command,
 * checks for the bootloader, uploads the image, resets the device and waits for a reboot signal.
 * That signal comes from Ranger events through a shared wait handle. The worker reaches controls
 * only through Invoke, and the form refuses to close while the task is still running.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;

namespace rucksack
{
    /// <summary>
    /// Holds the selection state in its radio buttons and checkbox, and holds the loaded image
    /// bytes in firmwareFileData; the Start button is enabled only while a nonempty image is
    /// loaded.
    /// </summary>
    public class frmUpdateFirmware : Form
    {
        /// <summary>
        /// Supplies findNewestFirmware, which returns an image path for a revision, legacy flag and
        /// variant (empty when none exists), and FirmwareDirectory, which is searched for release
        /// notes.
        /// </summary>
        frmMain parent = null;

        /// <summary>
        /// Shared device object. Its MCUBoot progress, Rebooted and ConsoleLocked events are
        /// subscribed in the constructor and removed in FormClosing, so the device stops calling
        /// into this form once it closes.
        /// </summary>
        Ranger ranger = null;
        /// <summary>
        /// Stays null until the first Start click. RangerRebooted reads it to decide whether a
        /// reboot belongs to an update, and FormClosing reads it to block closing while the update
        /// runs.
        /// </summary>
        Task<CommandStatus> updateTask;
        /// <summary>
        /// Manual-reset handle. RangerRebooted sets it, and the worker waits on it for up to 10000
        /// ms after the reset command.
        /// </summary>
        EventWaitHandle waitReboot;
        /// <summary>
        /// Cleared at each start and set by RangerRebooted; FormClosing turns a true value into
        /// DialogResult.OK for the parent.
        /// </summary>
        bool updateSuccessful;
        /// <summary>
        /// Holds the whole image read by SetFirmwareFile, and is null after ClearFirmwareFile. The
        /// worker uploads exactly these bytes, so a later change of file does not affect a transfer
        /// already in progress.
        /// </summary>
        byte[] firmwareFileData;

        /// <summary>
        /// These delegate types let the worker thread call UI methods through Control.Invoke.
        /// Invoke blocks until the method finishes on the UI thread, so a value such as
        /// PromptRetry's answer comes back to the worker.
        /// </summary>
        private delegate bool BoolDelegate();
        private delegate void DecimalDelegate(decimal d);
        private delegate void IntDelegate(int i);
        private delegate void StringDelegate(string s);
        private delegate bool TaskDoneDelegate(CommandStatus status);
        private delegate void VoidDelegate();

        /// <summary>
        /// Event handlers are wired in InitializeComponent, so every Checked assignment below
        /// already runs the matching CheckedChanged handler and, through it, fillFirmwareFile.
        /// </summary>
        public frmUpdateFirmware(Ranger ranger, frmMain parent)
        {
            InitializeComponent();

            // Update the GUI with labels and images to match vendor
            Skin.ApplySkin(this);

            this.ranger = ranger;

            this.parent = parent;

            // The variant labels come from Skin; the DIN label keeps its designer text.
            rbStandardVariant.Text = Skin.standard_variant_description;
            rbModbusVariant.Text = Skin.RS485_variant_description;
            rbPressureVariant.Text = Skin.pressure_variant_description;
            // rbDINMountVariant is always known so the text is static in Form Designer

            // Update console progress bar.
            ranger.MCUBoot.ProgressChanged += ProgressChanged;
            // Rebooted and ConsoleLocked both go to RangerRebooted, so either event counts as the
            // device coming back after the reset.
            ranger.Rebooted += RangerRebooted;
            ranger.ConsoleLocked += RangerRebooted;

            // Starts unsignaled; the worker resets it again just before each reset command.
            waitReboot = new EventWaitHandle(false, EventResetMode.ManualReset);

            // When the device has reported its firmware version, the revision and legacy controls
            // are fixed to the device's values, and only variants the device can take stay
            // selectable. Without a synced version nothing is preselected or locked.
            if (ranger.FirmwareVersionSynced)
            {
                rbPCBRev1.Enabled = false;
                rbPCBRev2.Enabled = false;

                cbLegacyA.Enabled = false;

                if (ranger.FirmwareVersion.HWRevision == Ranger.HWRevision.v1)
                {
                    rbPCBRev1.Checked = true;
                    // This runs after rbPCBRev1 is checked, so a device with the old memory map
                    // causes a second fillFirmwareFile pass with the legacy flag set.
                    cbLegacyA.Checked = ranger.UsesOldMemoryMap;
                }
                else
                {
                    rbPCBRev2.Checked = true;
                }

                // Receives the version through the out parameter that findNewestFirmware requires;
                // only whether the returned path is empty is used here.
                Ranger.Version firmware;

                // A pressure device is limited to the pressure variant, and that option is enabled
                // and checked only if a pressure image exists for its revision and memory map.
                if (ranger.FirmwareVariantIsPressure)
                {
                    rbStandardVariant.Checked = false;
                    rbStandardVariant.Enabled = false;

                    rbModbusVariant.Checked = false;
                    rbModbusVariant.Enabled = false;

                    rbHARTVariant.Checked = false;
                    rbHARTVariant.Enabled = false;

                    rbSDI12Variant.Checked = false;
                    rbSDI12Variant.Enabled = false;

                    rbDINMountVariant.Checked = false;
                    rbDINMountVariant.Enabled = false;

                    // Enabled is set before Checked, so the check (and the load it triggers)
                    // happens only when an image was found.
                    rbPressureVariant.Enabled = !string.IsNullOrEmpty(parent.findNewestFirmware(ranger.FirmwareVersion.HWRevision, ranger.UsesOldMemoryMap, Ranger.Variant.Pressure, out firmware));
                    rbPressureVariant.Checked = rbPressureVariant.Enabled;
                }
                else if(ranger.FirmwareVariantIsDIN)
                {
                    rbStandardVariant.Checked = false;
                    rbStandardVariant.Enabled = false;

                    rbModbusVariant.Checked = false;
                    rbModbusVariant.Enabled = false;

                    rbHARTVariant.Checked = false;
                    rbHARTVariant.Enabled = false;

                    rbSDI12Variant.Checked = false;
                    rbSDI12Variant.Enabled = false;

                    // This branch sets Checked first. Checking DIN also forces revision 2 in its
                    // handler, and then Enabled follows whether an image was found.
                    rbDINMountVariant.Checked = !string.IsNullOrEmpty(parent.findNewestFirmware(ranger.FirmwareVersion.HWRevision, ranger.UsesOldMemoryMap, Ranger.Variant.DIN, out firmware));
                    rbDINMountVariant.Enabled = rbDINMountVariant.Checked;

                    rbPressureVariant.Enabled = false;
                    rbPressureVariant.Checked = false;
                }
                else
                {
                    rbPressureVariant.Checked = false;
                    rbPressureVariant.Enabled = false;

                    // Each option is enabled only if an image exists, and checked only if it is
                    // also the device's current variant. Example: a Modbus device with no Modbus
                    // image on disk ends with no variant checked, so fillFirmwareFile clears the
                    // file and the Start button stays disabled.
                    rbStandardVariant.Enabled = !string.IsNullOrEmpty(parent.findNewestFirmware(ranger.FirmwareVersion.HWRevision, ranger.UsesOldMemoryMap, Ranger.Variant.Standard, out firmware));
                    rbStandardVariant.Checked = rbStandardVariant.Enabled && ranger.FirmwareVariantIsStandard;

                    rbModbusVariant.Enabled = !string.IsNullOrEmpty(parent.findNewestFirmware(ranger.FirmwareVersion.HWRevision, ranger.UsesOldMemoryMap, Ranger.Variant.Modbus, out firmware));
                    rbModbusVariant.Checked = rbModbusVariant.Enabled && ranger.FirmwareVariantIsModbus;

                    rbHARTVariant.Enabled = !string.IsNullOrEmpty(parent.findNewestFirmware(ranger.FirmwareVersion.HWRevision, ranger.UsesOldMemoryMap, Ranger.Variant.HART, out firmware));
                    rbHARTVariant.Checked = rbHARTVariant.Enabled && ranger.FirmwareVariantIsHART;

                    rbSDI12Variant.Enabled = !string.IsNullOrEmpty(parent.findNewestFirmware(ranger.FirmwareVersion.HWRevision, ranger.UsesOldMemoryMap, Ranger.Variant.SDI12, out firmware));
                    rbSDI12Variant.Checked = rbSDI12Variant.Enabled && ranger.FirmwareVariantIsSDI12;

                    rbDINMountVariant.Enabled = false;
                    rbDINMountVariant.Checked = false;
                }
            }
        }

        /// <summary>
        /// Lets the user pick an image by hand. When the device has reported its version or key,
        /// the choice is accepted only if the file name carries the right tags.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Opens the dialog in the folder of the current file if it still exists; otherwise an
            // empty InitialDirectory leaves the start folder to the dialog.
            if (File.Exists(firmwareFilename.Text))
            {
                firmwareFileDialog.InitialDirectory = Path.GetDirectoryName(firmwareFilename.Text);
            } else
            {
                firmwareFileDialog.InitialDirectory = "";
            }
            if (DialogResult.OK == firmwareFileDialog.ShowDialog())
            {
                // Only the file name is checked, not the file contents. string.Contains is
                // case-sensitive, so "-3V" does not count as "-3v".
                if (ranger.FirmwareVersionSynced)
                {
                    // Make sure that the image file matches the HARDWARE version
                    if(ranger.FirmwareVariantIsPressure == true && firmwareFileDialog.FileName.Contains("-3v") == false)
                    {
                        frmDialog prompt = new frmDialog("The firmware file selected is not compatible with the " + Skin.pressure_variant_name + ".\n\nPlease select a different file.",
                                    "Incompatible Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        prompt.ShowDialog(this);
                        return;
                    }
                    else if (ranger.FirmwareVariantIsPressure == false && firmwareFileDialog.FileName.Contains("-3v") == true)
                    {
                        frmDialog prompt = new frmDialog("The firmware file selected is only compatible with the " + Skin.pressure_variant_name + ".\n\nPlease select a different file.",
                                    "Incompatible Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        prompt.ShowDialog(this);
                        return;
                    }


                    // Technically the "v2" 3-volt firmware should be flash-able to a "v1" voltage   (best practice is to update this RangerTOOLKIT version)
                    if (ranger.HardwareRevisionIsv2 == true && firmwareFileDialog.FileName.Contains("-v2") == false)
                    {
                        frmDialog prompt = new frmDialog("The firmware file selected is not compatible with the " + Skin.pressure_variant_name + ".\n\nPlease select a different file.",
                                    "Incompatible Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        prompt.ShowDialog(this);
                        return;
                    }
                    else if (ranger.HardwareRevisionIsv2 == false && firmwareFileDialog.FileName.Contains("-v2") == true)
                    {
                        frmDialog prompt = new frmDialog("The firmware file selected is only compatible with the " + Skin.pressure_variant_name + ".\n\nPlease select a different file.",
                                    "Incompatible Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        prompt.ShowDialog(this);
                        return;
                    }
                }

                // This check uses the key sync flag instead of the version sync flag. "-A" must
                // appear exactly when the device uses the old memory map.
                if (ranger.FirmwareKeySynced)
                {
                    if(ranger.UsesOldMemoryMap && !firmwareFileDialog.FileName.Contains("-A"))
                    {
                        frmDialog prompt = new frmDialog("The firmware file selected is not compatible with this " + Skin.device_name + ".\n\n" +
                            "Please select a file with \"-A\" in the filename.",
                            "Incompatible Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        prompt.ShowDialog(this);
                        return;
                    }
                    else if (ranger.UsesOldMemoryMap == false && firmwareFileDialog.FileName.Contains("-A"))
                    {
                        frmDialog prompt = new frmDialog("The firmware file selected is not compatible with this " + Skin.device_name + ".\n\n" +
                            "Please select a file without \"-A\" in the filename.",
                            "Incompatible Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        prompt.ShowDialog(this);
                        return;
                    }
                }

                // A file that passes the checks replaces any file chosen through the revision and
                // variant controls. No radio button changes here, so those controls can still show
                // another variant.
                btnStartFirmwareUpdate.Enabled = SetFirmwareFile(firmwareFileDialog.FileName);
            }
        }

        /// <summary>
        /// Resets the file, image and notes, then unchecks every variant. Each uncheck that changes
        /// state fires its handler and runs fillFirmwareFile again; with no variant checked, that
        /// pass ends back here with nothing left to change.
        /// </summary>
        private void ClearFirmwareFile()
        {
            // Setting the text fires TextChanged, which writes "Release Notes Not Found" into the
            // notes box; the next assignment blanks the box again.
            firmwareFilename.Text = "";
            firmwareFileData = null;
            tbReleaseNotes.Text = "";

            rbStandardVariant.Checked = false;
            rbModbusVariant.Checked = false;
            rbHARTVariant.Checked = false;
            rbSDI12Variant.Checked = false;
            rbPressureVariant.Checked = false;
            rbDINMountVariant.Checked = false;
        }

        /// <summary>
        /// Returns true only when the path is nonempty and the file reads without an exception.
        /// Callers use the result to enable the Start button.
        /// </summary>
        private bool SetFirmwareFile(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                try
                {
                    // The text is set before reading, which fires TextChanged and loads the
                    // release notes for this path. If the read then fails, ClearFirmwareFile
                    // blanks the text again.
                    firmwareFilename.Text = fileName;
                    // Leaves no selection and places the caret after the last character of the
                    // path.
                    firmwareFilename.SelectionLength = 0;
                    firmwareFilename.SelectionStart = firmwareFilename.Text.Length;
                    // The whole file is read into memory in one call; any exception, such as a
                    // missing or locked file, is caught and handled like an empty path.
                    firmwareFileData = File.ReadAllBytes(fileName);
                    return true;
                }
                catch
                {
                }
            }
            // Example: a checked variant with no image makes findNewestFirmware return an empty
            // path. That variant is unchecked here, which fires its handler, so the selection ends
            // empty and the caller disables Start.
            ClearFirmwareFile();
            return false;
        }

        /// <summary>
        /// Called through Invoke at the start of the worker. It blocks browsing, revision and
        /// variant changes and a second start while an image is being sent.
        /// </summary>
        private void DisableUI()
        {
            btnBrowse.Enabled = false;
            revisionPanel.Enabled = false;
            variantPanel.Enabled = false;
            btnStartFirmwareUpdate.Enabled = false;
        }

        private void EnableUI()
        {
            btnBrowse.Enabled = true;
            revisionPanel.Enabled = true;
            variantPanel.Enabled = true;
            // Start is enabled again only if the file still exists on disk and a nonempty image is
            // still loaded.
            btnStartFirmwareUpdate.Enabled = File.Exists(firmwareFilename.Text) && firmwareFileData != null && firmwareFileData.Length > 0;
        }

        private void btnStartFirmwareUpdate_Click(object sender, EventArgs e)
        {
            // Does nothing unless the device is connected and an image is loaded. The task runs on
            // the thread pool, so this handler returns at once and the UI thread stays free to run
            // the worker's Invoke calls.
            if (ranger.IsConnected && firmwareFileData != null && firmwareFileData.Length > 0)
            {
                updateSuccessful = false;
                updateTask = UpdateFirmwareTask();
            }
        }

        /// <summary>
        /// Returns the result of the last attempt: Succeeded, NotConnected, or a failure the user
        /// chose not to retry. Every control is touched through Invoke, because the body runs off
        /// the UI thread.
        /// </summary>
        private Task<CommandStatus> UpdateFirmwareTask()
        {
            return Task.Factory.StartNew(() =>
            {
                // Disable UI while we are transferring a firmware image.
                Invoke(new VoidDelegate(DisableUI));

                CommandStatus result;
                // NotConnected ends the loop without a retry prompt, as does SUCCESS. Any other
                // result asks the user to retry.
                do
                {
                    // Wake Ranger.
                    Invoke(new StringDelegate(SetProgressMessage), "Detecting " + Skin.device_name_capitalize);
                    // A failed wake does not end the attempt: the code skips the serial loader
                    // step and goes straight to the bootloader check below.
                    result = ranger.WakeAndResetConsole();
                    if (result == CommandStatus.Succeeded)
                    {
                        // Check if we need to send the serial loader command.
                        Invoke(new StringDelegate(SetProgressMessage), "Powering Down " + Skin.device_name_capitalize);
                        // A failed serial loader command skips the rest of the body and goes to
                        // the loop test. NotConnected ends the loop, and any other failure asks
                        // whether to retry.
                        result = ranger.SerialLoader();
                        if (result != CommandStatus.Succeeded)
                        {
                            // Start over and wake Ranger console.
                            continue;
                        }
                        // Wait a bit for Ranger to get it's shit together.
                        Thread.Sleep(500);
                    }

                    // Clears the bootloader command state before the echo check, so the check
                    // starts clean after a wake or a retry.
                    ranger.MCUBoot.Clear_Command();

                    // Check for console program.
                    Invoke(new StringDelegate(SetProgressMessage), "Detecting " + Skin.device_name_capitalize + " Bootloader");
                    // Only a SUCCESS here leads to the upload. Any other result is reported as not
                    // found and ends the loop as NotConnected.
                    result = ranger.MCUBoot.ConsoleEchoControl();

                    if (result == CommandStatus.Succeeded)
                    {
                        // Our console program is still running. Send the image file to MCU_Boot.
                        Invoke(new StringDelegate(SetProgressMessage), "Updating " + Skin.device_name_capitalize + " Firmware");
                        // A failed upload leaves its status in result, so the loop test shows the
                        // retry prompt with the upload message as the timed-out step.
                        result = ranger.MCUBoot.ImageUpload(firmwareFileData);

                        if (result == CommandStatus.Succeeded)
                        {
                            // The handle is cleared before the reset command is sent. A signal
                            // from earlier activity therefore cannot satisfy the wait, and a
                            // reboot that arrives quickly after the reset is still seen.
                            waitReboot.Reset();

                            // Boot to new image.
                            Invoke(new StringDelegate(SetProgressMessage), "Booting " + Skin.device_name_capitalize + " Firmware");
                            // A failed reset also falls through to the loop test with its status.
                            result = ranger.MCUBoot.Reset();

                            if (result == CommandStatus.Succeeded)
                            {
                                // Wait for the device to be rebooted.
                                Invoke(new StringDelegate(SetProgressMessage), "Waiting for " + Skin.device_name_capitalize + " to Boot");
                                // Waits up to 10 seconds for RangerRebooted to set the handle,
                                // which happens when Rebooted or ConsoleLocked fires.
                                if (waitReboot.WaitOne(10000))
                                {
                                    // All successful!
                                    result = CommandStatus.Succeeded;
                                }
                                else
                                {
                                    // Shown modally through Invoke, so the worker pauses until the
                                    // user closes the not-found dialog.
                                    Invoke(new VoidDelegate(PromptNotFound));
                                    // NotConnected marks the attempt as failed, so the loop ends and
                                    // the failure prompt below is shown.
                                    result = CommandStatus.NotConnected;
                                }

                                // Account for RangerTK bug where device console gets stuck in access lockout
                                // even though the programmin session worked fine. Unlock whenever possible
                                // after reprogramming the device since the user is basically done. This is
                                // concerning though. Unknown why the unlock state is even getting stuck.
                                if(ranger.ConsoleIsLocked)
                                {
                                    // Runs after both a successful and a timed-out reboot wait,
                                    // whenever the device reports a locked console.
                                    ranger.UnlockConsole();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Device not found.
                        Invoke(new VoidDelegate(PromptNotFound));
                        // NotConnected ends the loop without a retry prompt and leads to the
                        // failure prompt below.
                        result = CommandStatus.NotConnected;
                    }
                } while (result != CommandStatus.NotConnected &&
                         result != CommandStatus.Succeeded &&
                         (bool) Invoke(new BoolDelegate(PromptRetry)));

                // Only NotConnected shows the failure prompt. A result the user chose not to retry
                // returns without it.
                if (result == CommandStatus.NotConnected)
                {
                    // The progress bar and percent label are reset to empty before the failure
                    // dialog appears.
                    Invoke(new StringDelegate(SetProgressMessage), Skin.device_name_capitalize + " Firmware Update Failed");
                    Invoke(new DecimalDelegate(SetProgressBarValue), (decimal) 0.0);
                    Invoke(new VoidDelegate(PromptFailed));
                }

                // Re-enable the UI if still connected.
                if (ranger.IsConnected)
                {
                    // If the device is gone, the controls stay disabled.
                    Invoke(new VoidDelegate(EnableUI));
                }

                // The result is kept in the task, and FormClosing and RangerRebooted check the
                // task's status.
                return result;
            });
        }

        /// <summary>
        /// Modal, so a call through Invoke holds the worker until the user dismisses the dialog.
        /// </summary>
        private void PromptNotFound()
        {
            frmDialog prompt = new frmDialog("Your " + Skin.device_name + " could not be detected!\n" +
                            "Please make sure the " + Skin.device_name + " is powered on, and try again.",
                            Skin.device_name_capitalize + " Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            prompt.ShowDialog(this);
        }

        /// <summary>
        /// The message uses the current progress label, so it names the step that failed, for
        /// example the upload step. Only the Retry button returns true and restarts the loop.
        /// </summary>
        private bool PromptRetry()
        {
            frmDialog prompt = new frmDialog("Timed out " + lblupdateProgressMessage.Text + "\n\nDo you want to retry?",
                            "Firmware Update Timed Out", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
            return DialogResult.Retry == prompt.ShowDialog(this);
        }

        /// <summary>
        /// Shown modeless, so the Invoke from the worker returns at once. The task can then
        /// re-enable the UI and finish while the dialog stays open in front of the form.
        /// </summary>
        private void PromptFailed()
        {
            frmDialog prompt = new frmDialog(Skin.device_name_capitalize + " Firmware Update Failed",
                            "Firmware Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            prompt.Show(this);
            BringToFront();
            prompt.BringToFront();
        }

        /// <summary>
        /// Modeless for the same reason as PromptFailed: RangerRebooted can continue while the
        /// dialog is open. The version text reads ranger.FirmwareVersion when the dialog is built.
        /// </summary>
        private void PromptSuccessful()
        {
            frmDialog prompt = new frmDialog(Skin.device_name_capitalize + " Firmware Updated Successfully to " + ranger.FirmwareVersion.FullString,
                            "Firmware Update Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
            prompt.FormClosed += PromptSuccessfulClosed;
            prompt.Show(this);
            BringToFront();
            prompt.BringToFront();
        }

        /// <summary>
        /// Closing the success dialog also closes this form. That Close still goes through
        /// FormClosing, so it is cancelled if the task has not completed.
        /// </summary>
        private void PromptSuccessfulClosed(Object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Invoke moves each update onto the UI thread, whatever thread raises the event.
        /// </summary>
        private void ProgressChanged(object sender, MCUBoot.ProgressEventArgs e)
        {
            Invoke(new DecimalDelegate(SetProgressBarValue), e.Progress);
        }

        /// <summary>
        /// Zero or a negative value empties the bar and the label. Otherwise the bar gets the value
        /// clamped to Maximum and truncated to an int, and the label shows one decimal. Example:
        /// 42.37 gives a bar of 42 and "42.4 %"; 0.5 gives a bar of 0 but "0.5 %".
        /// </summary>
        private void SetProgressBarValue(decimal value)
        {
            if (value <= 0.0m)
            {
                updateProgress.Value = 0;
                lblupdateProgressPercent.Text = string.Empty;
            }
            else
            {
                updateProgress.Value = (int) Math.Min(value, updateProgress.Maximum);
                lblupdateProgressPercent.Text = value.ToString("0.0") + " %";
            }
        }

        private void SetProgressMessage(string msg)
        {
            lblupdateProgressMessage.Text = msg;
        }

        /// <summary>
        /// Acts only while the update task is running, so reboots or console locks at other times
        /// are ignored. It signals the worker's wait, marks the update as successful and shows the
        /// success dialog.
        /// </summary>
        private void RangerRebooted(object sender, EventArgs e)
        {
            if (updateTask != null && updateTask.Status == TaskStatus.Running)
            {
                waitReboot.Set();
                Invoke(new StringDelegate(SetProgressMessage), Skin.device_name_capitalize + " Firmware Updated Successfully to " + ranger.FirmwareVersion.FullString);
                updateSuccessful = true;
                Invoke(new VoidDelegate(PromptSuccessful));
            }
        }

        /// <summary>
        /// While an update task exists and has not completed, closing is cancelled. Otherwise the
        /// result is reported and the device event handlers are removed.
        /// </summary>
        private void frmUpdateFirmware_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (updateTask != null && !updateTask.IsCompleted)
            {
                e.Cancel = true;
            }
            else
            {
                // Send result back to Ranger Toolkit for updating software labels
                if (updateSuccessful)
                {
                    // When the update did not succeed, DialogResult is left unchanged.
                    this.DialogResult = DialogResult.OK;
                }

                ranger.MCUBoot.ProgressChanged -= ProgressChanged;
                ranger.Rebooted -= RangerRebooted;
                ranger.ConsoleLocked -= RangerRebooted;
            }
        }

        /// <summary>
        /// The checked option is shown bold. Radio buttons in the same panel uncheck each other, so
        /// one click can raise this event on two buttons, and fillFirmwareFile then runs for each
        /// with the panel's current state.
        /// </summary>
        private void rbPCBRev1_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioControl = (RadioButton)sender;
            if (radioControl.Checked)
            {
                radioControl.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            }
            else
            {
                radioControl.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular);
            }

            fillFirmwareFile();
        }

        private void rbPCBRev2_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioControl = (RadioButton)sender;
            if (radioControl.Checked)
            {
                radioControl.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            }
            else
            {
                radioControl.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular);
            }

            fillFirmwareFile();
        }

        /// <summary>
        /// Toggling the legacy flag changes which image findNewestFirmware returns for revision 1,
        /// so the file is looked up again.
        /// </summary>
        private void cbLegacyA_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkboxController = (CheckBox)sender;
            if (checkboxController.Checked)
            {
                checkboxController.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            }
            else
            {
                checkboxController.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular);
            }

            fillFirmwareFile();
        }

        private void rbStandardVariant_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioControl = (RadioButton)sender;
            if (radioControl.Checked)
            {
                radioControl.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            }
            else
            {
                radioControl.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular);
            }

            fillFirmwareFile();
        }

        private void rbModbusVariant_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioControl = (RadioButton)sender;
            if (radioControl.Checked)
            {
                radioControl.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            }
            else
            {
                radioControl.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular);
            }

            fillFirmwareFile();
        }

        private void rbHARTVariant_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioControl = (RadioButton)sender;
            if (radioControl.Checked)
            {
                radioControl.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            }
            else
            {
                radioControl.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular);
            }

            fillFirmwareFile();
        }

        private void rbSDI12Variant_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioControl = (RadioButton)sender;
            if (radioControl.Checked)
            {
                radioControl.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            }
            else
            {
                radioControl.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular);
            }

            fillFirmwareFile();
        }

        private void rbPressureVariant_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioControl = (RadioButton)sender;
            if (radioControl.Checked)
            {
                radioControl.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            }
            else
            {
                radioControl.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular);
            }

            fillFirmwareFile();
        }

        /// <summary>
        /// Revision 2 is forced because the revision 1 branch of fillFirmwareFile unchecks and
        /// disables DIN. Checking rbPCBRev2 runs its own handler, which loads the DIN image through
        /// the revision 2 branch.
        /// </summary>
        private void rbDINMountVariant_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioControl = (RadioButton)sender;
            if (radioControl.Checked)
            {
                radioControl.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
                rbPCBRev2.Checked = true;
            }
            else
            {
                radioControl.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular);
            }

            fillFirmwareFile();
        }

        /// <summary>
        /// Sets which options are enabled for the selected revision and loads the newest image for
        /// the first checked variant, in the order Standard, Modbus, HART, SDI-12, Pressure, then
        /// DIN (DIN only on revision 2). If neither revision is checked, nothing changes.
        /// </summary>
        private void fillFirmwareFile()
        {
            // Assigned by findNewestFirmware()
            Ranger.Version firmware;

            if (rbPCBRev1.Checked)
            {
                // The legacy option is offered only on revision 1; the revision 2 branch hides it
                // and clears it.
                cbLegacyA.Visible = true;

                // Can not check special/unreleased firmware variants unless the SFCore firmware database is updated first.
                if (!ranger.FirmwareVersionSynced)
                {
                    // Without a synced version, HART and SDI-12 are offered only when the legacy
                    // flag is off and an image exists. With a synced version, the enable states
                    // set in the constructor stay as they are.
                    rbHARTVariant.Enabled = !cbLegacyA.Checked && !string.IsNullOrEmpty(parent.findNewestFirmware(Ranger.HWRevision.v1, cbLegacyA.Checked, Ranger.Variant.HART, out firmware));
                    rbSDI12Variant.Enabled = !cbLegacyA.Checked && !string.IsNullOrEmpty(parent.findNewestFirmware(Ranger.HWRevision.v1, cbLegacyA.Checked, Ranger.Variant.SDI12, out firmware));
                }
                // With the legacy flag on, HART and SDI-12 are unchecked. Each uncheck that
                // changes state runs fillFirmwareFile again before this pass continues.
                if (cbLegacyA.Checked)
                {
                    rbHARTVariant.Checked = false;
                    rbSDI12Variant.Checked = false;
                }

                rbDINMountVariant.Enabled = false;
                rbDINMountVariant.Checked = false;

                if (rbStandardVariant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v1, cbLegacyA.Checked, Ranger.Variant.Standard, out firmware));
                }
                else if (rbModbusVariant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v1, cbLegacyA.Checked, Ranger.Variant.Modbus, out firmware));
                }
                else if (rbHARTVariant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v1, cbLegacyA.Checked, Ranger.Variant.HART, out firmware));
                }
                else if (rbSDI12Variant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v1, cbLegacyA.Checked, Ranger.Variant.SDI12, out firmware));
                }
                else if (rbPressureVariant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v1, cbLegacyA.Checked, Ranger.Variant.Pressure, out firmware));
                }
                else
                {
                    // No variant is checked, so any file loaded earlier, including one chosen by
                    // Browse, is dropped.
                    ClearFirmwareFile();
                    btnStartFirmwareUpdate.Enabled = false;
                }
            }
            else if (rbPCBRev2.Checked)
            {
                cbLegacyA.Visible = false;
                // Clearing a checked legacy box fires its handler, which runs fillFirmwareFile
                // again inside this call. That nested pass takes the same revision 2 branch with
                // the flag already false.
                cbLegacyA.Checked = false;

                // Can not check special/unreleased firmware variants unless the SFCore firmware database is updated first.
                if (!ranger.FirmwareVersionSynced)
                {
                    // Revision 2 lookups always pass false for the legacy flag.
                    rbHARTVariant.Enabled = !string.IsNullOrEmpty(parent.findNewestFirmware(Ranger.HWRevision.v2, false, Ranger.Variant.HART, out firmware));
                    rbSDI12Variant.Enabled = !string.IsNullOrEmpty(parent.findNewestFirmware(Ranger.HWRevision.v2, false, Ranger.Variant.SDI12, out firmware));
                    rbDINMountVariant.Enabled = !string.IsNullOrEmpty(parent.findNewestFirmware(Ranger.HWRevision.v2, false, Ranger.Variant.DIN, out firmware));
                }

                if (rbStandardVariant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v2, false, Ranger.Variant.Standard, out firmware));
                }
                else if (rbModbusVariant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v2, false, Ranger.Variant.Modbus, out firmware));
                }
                else if (rbHARTVariant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v2, false, Ranger.Variant.HART, out firmware));
                }
                else if (rbSDI12Variant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v2, false, Ranger.Variant.SDI12, out firmware));
                }
                else if (rbPressureVariant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v2, false, Ranger.Variant.Pressure, out firmware));
                }
                else if (rbDINMountVariant.Checked)
                {
                    btnStartFirmwareUpdate.Enabled = SetFirmwareFile(parent.findNewestFirmware(Ranger.HWRevision.v2, false, Ranger.Variant.DIN, out firmware));
                }
                else
                {
                    ClearFirmwareFile();
                    btnStartFirmwareUpdate.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns the path of the release notes for a firmware file, or an empty string when none
        /// is found or the input is empty. The notes file name comes from parsing the firmware file
        /// name into a Ranger.Version.
        /// </summary>
        private string FindReleaseNotesFile(string firmwareFilePath)
        {
            if (!string.IsNullOrEmpty(firmwareFilePath))
            {
                string firmwareDirectory = Path.GetDirectoryName(firmwareFilePath);
                string filename = Path.GetFileName(firmwareFilePath);
                Ranger.Version version = new Ranger.Version(filename);

                // Get the release notes name for the firmware filename specified
                filename = version.ReleaseNotes;

                // Search location 1: Firmware file selected
                string path = Path.Combine(firmwareDirectory, filename);
                if (File.Exists(path))
                {
                    return path;
                }

                // Search location 2: Last folder where firmware was selected
                path = Path.Combine(parent.FirmwareDirectory, filename);
                if (File.Exists(path))
                {
                    return path;
                }

                // Search location 3-7: These aren't shared notes, try to find them in the specified folder
                if (filename.Contains("-modbus"))
                {
                    // The out parameter overwrites version, so the notes name below comes from the
                    // newest image, not from the selected file.
                    firmwareFilePath = parent.findNewestFirmware(rbPCBRev1.Checked ? Ranger.HWRevision.v1 : Ranger.HWRevision.v2, cbLegacyA.Checked, Ranger.Variant.Modbus, out version);
                    if (!string.IsNullOrEmpty(firmwareFilePath))
                    {
                        firmwareDirectory = Path.GetDirectoryName(firmwareFilePath);
                        filename = version.ReleaseNotes;
                        path = Path.Combine(firmwareDirectory, filename);
                        if (File.Exists(path))
                        {
                            return path;
                        }
                    }
                }
                else if (filename.Contains("-hart"))
                {
                    firmwareFilePath = parent.findNewestFirmware(rbPCBRev1.Checked ? Ranger.HWRevision.v1 : Ranger.HWRevision.v2, cbLegacyA.Checked, Ranger.Variant.HART, out version);
                    if (!string.IsNullOrEmpty(firmwareFilePath))
                    {
                        firmwareDirectory = Path.GetDirectoryName(firmwareFilePath);
                        filename = version.ReleaseNotes;
                        path = Path.Combine(firmwareDirectory, filename);
                        if (File.Exists(path))
                        {
                            return path;
                        }
                    }
                }
                else if (filename.Contains("-sdi12"))
                {
                    firmwareFilePath = parent.findNewestFirmware(rbPCBRev1.Checked ? Ranger.HWRevision.v1 : Ranger.HWRevision.v2, cbLegacyA.Checked, Ranger.Variant.SDI12, out version);
                    if (!string.IsNullOrEmpty(firmwareFilePath))
                    {
                        firmwareDirectory = Path.GetDirectoryName(firmwareFilePath);
                        filename = version.ReleaseNotes;
                        path = Path.Combine(firmwareDirectory, filename);
                        if (File.Exists(path))
                        {
                            return path;
                        }
                    }
                }
                else if (filename.Contains("-3v"))
                {
                    firmwareFilePath = parent.findNewestFirmware(rbPCBRev1.Checked ? Ranger.HWRevision.v1 : Ranger.HWRevision.v2, cbLegacyA.Checked, Ranger.Variant.Pressure, out version);
                    if (!string.IsNullOrEmpty(firmwareFilePath))
                    {
                        firmwareDirectory = Path.GetDirectoryName(firmwareFilePath);
                        filename = version.ReleaseNotes;
                        path = Path.Combine(firmwareDirectory, filename);
                        if (File.Exists(path))
                        {
                            return path;
                        }
                    }
                }
                else if (filename.Contains("-din"))
                {
                    firmwareFilePath = parent.findNewestFirmware(rbPCBRev1.Checked ? Ranger.HWRevision.v1 : Ranger.HWRevision.v2, cbLegacyA.Checked, Ranger.Variant.DIN, out version);
                    if (!string.IsNullOrEmpty(firmwareFilePath))
                    {
                        firmwareDirectory = Path.GetDirectoryName(firmwareFilePath);
                        filename = version.ReleaseNotes;
                        path = Path.Combine(firmwareDirectory, filename);
                        if (File.Exists(path))
                        {
                            return path;
                        }
                    }
                }
                else
                {
                    firmwareFilePath = parent.findNewestFirmware(rbPCBRev1.Checked ? Ranger.HWRevision.v1 : Ranger.HWRevision.v2, cbLegacyA.Checked, Ranger.Variant.Standard, out version);
                    if (!string.IsNullOrEmpty(firmwareFilePath))
                    {
                        firmwareDirectory = Path.GetDirectoryName(firmwareFilePath);
                        filename = version.ReleaseNotes;
                        path = Path.Combine(firmwareDirectory, filename);
                        if (File.Exists(path))
                        {
                            return path;
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Fills the notes box from the file FindReleaseNotesFile found, read as UTF-8. If the read
        /// throws, the old text stays; if no file is found, a not-found message is shown.
        /// </summary>
        private void showReleaseNotes()
        {
            string path = FindReleaseNotesFile(firmwareFilename.Text);
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                try
                {
                    StreamReader reader = new StreamReader(path, System.Text.Encoding.UTF8);
                    tbReleaseNotes.Text = reader.ReadToEnd();
                    reader.Close();
                }
                catch
                {

                }
            }
            else
            {
                tbReleaseNotes.Text = "Release Notes Not Found";
            }
        }

        /// <summary>
        /// Fires on every change to the file path, including the empty path set by
        /// ClearFirmwareFile.
        /// </summary>
        private void firmwareFilename_TextChanged(object sender, EventArgs e)
        {
            showReleaseNotes();
        }

        #region Windows Form Designer generated code

        private IContainer components = null;

        /// <summary>
        /// Starts disabled in the designer; only a successful load or EnableUI turns it on.
        /// </summary>
        private Button btnStartFirmwareUpdate;
        private Label lblFirmwareFile;
        private Button btnBrowse;
        private OpenFileDialog firmwareFileDialog;
        private ProgressBar updateProgress;
        private Label lblupdateProgressPercent;
        private Label lblupdateProgressMessage;
        /// <summary>
        /// Read-only in the designer, so only code changes it; its TextChanged event drives the
        /// release notes.
        /// </summary>
        private TextBox firmwareFilename;
        private Label lblFirmwareVariant;
        private Panel variantPanel;
        private RadioButton rbPressureVariant;
        private RadioButton rbSDI12Variant;
        private RadioButton rbHARTVariant;
        private RadioButton rbModbusVariant;
        private Label lblReleaseNotes;
        private TextBox tbReleaseNotes;
        private RadioButton rbDINMountVariant;
        private Label lblHardwareRevision;
        private Panel revisionPanel;
        private RadioButton rbPCBRev2;
        private RadioButton rbPCBRev1;
        /// <summary>
        /// Hidden in the designer and shown only by the revision 1 branch of fillFirmwareFile.
        /// </summary>
        private CheckBox cbLegacyA;
        private RadioButton rbStandardVariant;

        /// <summary>
        /// Disposes designer-created components when disposing; the wait handle and the event
        /// subscriptions are not handled here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the Click, CheckedChanged, TextChanged and FormClosing
        /// handlers. It must run before the constructor sets any Checked state. The file dialog
        /// accepts .fwi and .bin images.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUpdateFirmware));
            this.btnStartFirmwareUpdate = new Button();
            this.lblFirmwareFile = new Label();
            this.firmwareFilename = new TextBox();
            this.btnBrowse = new Button();
            this.firmwareFileDialog = new OpenFileDialog();
            this.updateProgress = new ProgressBar();
            this.lblupdateProgressPercent = new Label();
            this.lblupdateProgressMessage = new Label();
            this.lblFirmwareVariant = new Label();
            this.variantPanel = new Panel();
            this.rbDINMountVariant = new RadioButton();
            this.rbPressureVariant = new RadioButton();
            this.rbSDI12Variant = new RadioButton();
            this.rbHARTVariant = new RadioButton();
            this.rbModbusVariant = new RadioButton();
            this.lblReleaseNotes = new Label();
            this.tbReleaseNotes = new TextBox();
            this.lblHardwareRevision = new Label();
            this.revisionPanel = new Panel();
            this.cbLegacyA = new CheckBox();
            this.rbPCBRev2 = new RadioButton();
            this.rbPCBRev1 = new RadioButton();
            this.rbStandardVariant = new RadioButton();
            this.variantPanel.SuspendLayout();
            this.revisionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStartFirmwareUpdate
            // 
            this.btnStartFirmwareUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnStartFirmwareUpdate.BackColor = Color.FromArgb(217, 119, 0);
            this.btnStartFirmwareUpdate.Enabled = false;
            this.btnStartFirmwareUpdate.FlatAppearance.BorderSize = 0;
            this.btnStartFirmwareUpdate.FlatStyle = FlatStyle.Flat;
            this.btnStartFirmwareUpdate.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold);
            this.btnStartFirmwareUpdate.ForeColor = Color.White;
            this.btnStartFirmwareUpdate.Location = new Point(441, 101);
            this.btnStartFirmwareUpdate.Name = "btnStartFirmwareUpdate";
            this.btnStartFirmwareUpdate.Size = new Size(137, 25);
            this.btnStartFirmwareUpdate.TabIndex = 1;
            this.btnStartFirmwareUpdate.Text = "Start Firmware Update";
            this.btnStartFirmwareUpdate.UseVisualStyleBackColor = false;
            this.btnStartFirmwareUpdate.Click += new EventHandler(this.btnStartFirmwareUpdate_Click);
            // 
            // lblFirmwareFile
            // 
            this.lblFirmwareFile.AutoSize = true;
            this.lblFirmwareFile.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFirmwareFile.ForeColor = Color.Black;
            this.lblFirmwareFile.Location = new Point(12, 13);
            this.lblFirmwareFile.Name = "lblFirmwareFile";
            this.lblFirmwareFile.Size = new Size(77, 15);
            this.lblFirmwareFile.TabIndex = 3;
            this.lblFirmwareFile.Text = "Firmware File";
            // 
            // firmwareFilename
            // 
            this.firmwareFilename.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.firmwareFilename.BackColor = Color.White;
            this.firmwareFilename.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.firmwareFilename.ForeColor = Color.Black;
            this.firmwareFilename.Location = new Point(95, 9);
            this.firmwareFilename.Name = "firmwareFilename";
            this.firmwareFilename.ReadOnly = true;
            this.firmwareFilename.Size = new Size(420, 23);
            this.firmwareFilename.TabIndex = 4;
            this.firmwareFilename.TabStop = false;
            this.firmwareFilename.TextChanged += new EventHandler(this.firmwareFilename_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBrowse.BackColor = Color.FromArgb(217, 119, 0);
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatStyle = FlatStyle.Flat;
            this.btnBrowse.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = Color.White;
            this.btnBrowse.Location = new Point(519, 9);
            this.btnBrowse.Margin = new Padding(3, 4, 3, 4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(59, 23);
            this.btnBrowse.TabIndex = 0;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // firmwareFileDialog
            // 
            this.firmwareFileDialog.DefaultExt = "bin";
            this.firmwareFileDialog.Filter = "Firmware Image (*.fwi;*.bin)|*.fwi;*.bin";
            this.firmwareFileDialog.RestoreDirectory = true;
            this.firmwareFileDialog.Title = "Select Firmware File";
            // 
            // updateProgress
            // 
            this.updateProgress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.updateProgress.ForeColor = Color.FromArgb(217, 119, 0);
            this.updateProgress.Location = new Point(95, 35);
            this.updateProgress.Name = "updateProgress";
            this.updateProgress.Size = new Size(420, 23);
            this.updateProgress.TabIndex = 6;
            // 
            // lblupdateProgressPercent
            // 
            this.lblupdateProgressPercent.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblupdateProgressPercent.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblupdateProgressPercent.ForeColor = Color.Black;
            this.lblupdateProgressPercent.Location = new Point(15, 39);
            this.lblupdateProgressPercent.Name = "lblupdateProgressPercent";
            this.lblupdateProgressPercent.RightToLeft = RightToLeft.No;
            this.lblupdateProgressPercent.Size = new Size(81, 15);
            this.lblupdateProgressPercent.TabIndex = 7;
            this.lblupdateProgressPercent.TextAlign = ContentAlignment.TopRight;
            // 
            // lblupdateProgressMessage
            // 
            this.lblupdateProgressMessage.AutoSize = true;
            this.lblupdateProgressMessage.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblupdateProgressMessage.ForeColor = Color.Black;
            this.lblupdateProgressMessage.Location = new Point(96, 61);
            this.lblupdateProgressMessage.Name = "lblupdateProgressMessage";
            this.lblupdateProgressMessage.Size = new Size(0, 15);
            this.lblupdateProgressMessage.TabIndex = 8;
            // 
            // lblFirmwareVariant
            // 
            this.lblFirmwareVariant.AutoSize = true;
            this.lblFirmwareVariant.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblFirmwareVariant.ForeColor = Color.Black;
            this.lblFirmwareVariant.Location = new Point(12, 163);
            this.lblFirmwareVariant.Name = "lblFirmwareVariant";
            this.lblFirmwareVariant.Size = new Size(99, 15);
            this.lblFirmwareVariant.TabIndex = 10;
            this.lblFirmwareVariant.Text = "Firmware Variant:";
            // 
            // variantPanel
            // 
            this.variantPanel.AutoSize = true;
            this.variantPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.variantPanel.Controls.Add(this.rbDINMountVariant);
            this.variantPanel.Controls.Add(this.rbPressureVariant);
            this.variantPanel.Controls.Add(this.rbSDI12Variant);
            this.variantPanel.Controls.Add(this.rbHARTVariant);
            this.variantPanel.Controls.Add(this.rbModbusVariant);
            this.variantPanel.Controls.Add(this.rbStandardVariant);
            this.variantPanel.Location = new Point(126, 158);
            this.variantPanel.Name = "variantPanel";
            this.variantPanel.Size = new Size(307, 150);
            this.variantPanel.TabIndex = 1;
            // 
            // rbDINMountVariant
            // 
            this.rbDINMountVariant.AutoSize = true;
            this.rbDINMountVariant.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbDINMountVariant.ForeColor = Color.Black;
            this.rbDINMountVariant.Location = new Point(3, 128);
            this.rbDINMountVariant.Name = "rbDINMountVariant";
            this.rbDINMountVariant.Size = new Size(301, 19);
            this.rbDINMountVariant.TabIndex = 5;
            this.rbDINMountVariant.TabStop = true;
            this.rbDINMountVariant.Text = "DIN Mount (-din, DIN Mount Enclosure and Bracket)";
            this.rbDINMountVariant.UseVisualStyleBackColor = true;
            this.rbDINMountVariant.CheckedChanged += new EventHandler(this.rbDINMountVariant_CheckedChanged);
            // 
            // rbPressureVariant
            // 
            this.rbPressureVariant.AutoSize = true;
            this.rbPressureVariant.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbPressureVariant.ForeColor = Color.Black;
            this.rbPressureVariant.Location = new Point(3, 103);
            this.rbPressureVariant.Name = "rbPressureVariant";
            this.rbPressureVariant.Size = new Size(292, 19);
            this.rbPressureVariant.TabIndex = 4;
            this.rbPressureVariant.TabStop = true;
            this.rbPressureVariant.Text = "Pressure Ranger (-3v, Built-in 3.3V Pressure Sensor)";
            this.rbPressureVariant.UseVisualStyleBackColor = true;
            this.rbPressureVariant.CheckedChanged += new EventHandler(this.rbPressureVariant_CheckedChanged);
            // 
            // rbSDI12Variant
            // 
            this.rbSDI12Variant.AutoSize = true;
            this.rbSDI12Variant.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbSDI12Variant.ForeColor = Color.Black;
            this.rbSDI12Variant.Location = new Point(3, 78);
            this.rbSDI12Variant.Name = "rbSDI12Variant";
            this.rbSDI12Variant.Size = new Size(266, 19);
            this.rbSDI12Variant.TabIndex = 3;
            this.rbSDI12Variant.TabStop = true;
            this.rbSDI12Variant.Text = "SDI-12 (-sdi12, SDI-12 Interface Daughtercard)";
            this.rbSDI12Variant.UseVisualStyleBackColor = true;
            this.rbSDI12Variant.CheckedChanged += new EventHandler(this.rbSDI12Variant_CheckedChanged);
            // 
            // rbHARTVariant
            // 
            this.rbHARTVariant.AutoSize = true;
            this.rbHARTVariant.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbHARTVariant.ForeColor = Color.Black;
            this.rbHARTVariant.Location = new Point(3, 53);
            this.rbHARTVariant.Name = "rbHARTVariant";
            this.rbHARTVariant.Size = new Size(250, 19);
            this.rbHARTVariant.TabIndex = 2;
            this.rbHARTVariant.TabStop = true;
            this.rbHARTVariant.Text = "HART (-hart, HART Interface Daughtercard)";
            this.rbHARTVariant.UseVisualStyleBackColor = true;
            this.rbHARTVariant.CheckedChanged += new EventHandler(this.rbHARTVariant_CheckedChanged);
            // 
            // rbModbusVariant
            // 
            this.rbModbusVariant.AutoSize = true;
            this.rbModbusVariant.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbModbusVariant.ForeColor = Color.Black;
            this.rbModbusVariant.Location = new Point(3, 28);
            this.rbModbusVariant.Name = "rbModbusVariant";
            this.rbModbusVariant.Size = new Size(290, 19);
            this.rbModbusVariant.TabIndex = 1;
            this.rbModbusVariant.TabStop = true;
            this.rbModbusVariant.Text = "Modbus (-modbus, RS485 Interface Daughtercard)";
            this.rbModbusVariant.UseVisualStyleBackColor = true;
            this.rbModbusVariant.CheckedChanged += new EventHandler(this.rbModbusVariant_CheckedChanged);
            // 
            // lblReleaseNotes
            // 
            this.lblReleaseNotes.AutoSize = true;
            this.lblReleaseNotes.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblReleaseNotes.ForeColor = Color.Black;
            this.lblReleaseNotes.Location = new Point(12, 305);
            this.lblReleaseNotes.Name = "lblReleaseNotes";
            this.lblReleaseNotes.Size = new Size(83, 15);
            this.lblReleaseNotes.TabIndex = 18;
            this.lblReleaseNotes.Text = "Release Notes:";
            // 
            // tbReleaseNotes
            // 
            this.tbReleaseNotes.BackColor = Color.White;
            this.tbReleaseNotes.BorderStyle = BorderStyle.FixedSingle;
            this.tbReleaseNotes.HideSelection = false;
            this.tbReleaseNotes.Location = new Point(12, 323);
            this.tbReleaseNotes.Multiline = true;
            this.tbReleaseNotes.Name = "tbReleaseNotes";
            this.tbReleaseNotes.ReadOnly = true;
            this.tbReleaseNotes.ScrollBars = ScrollBars.Vertical;
            this.tbReleaseNotes.Size = new Size(566, 208);
            this.tbReleaseNotes.TabIndex = 2;
            this.tbReleaseNotes.TabStop = false;
            // 
            // lblHardwareRevision
            // 
            this.lblHardwareRevision.AutoSize = true;
            this.lblHardwareRevision.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHardwareRevision.ForeColor = Color.Black;
            this.lblHardwareRevision.Location = new Point(12, 106);
            this.lblHardwareRevision.Name = "lblHardwareRevision";
            this.lblHardwareRevision.Size = new Size(108, 15);
            this.lblHardwareRevision.TabIndex = 19;
            this.lblHardwareRevision.Text = "Hardware Revision:";
            // 
            // revisionPanel
            // 
            this.revisionPanel.AutoSize = true;
            this.revisionPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.revisionPanel.Controls.Add(this.cbLegacyA);
            this.revisionPanel.Controls.Add(this.rbPCBRev2);
            this.revisionPanel.Controls.Add(this.rbPCBRev1);
            this.revisionPanel.Location = new Point(126, 102);
            this.revisionPanel.Name = "revisionPanel";
            this.revisionPanel.Size = new Size(289, 50);
            this.revisionPanel.TabIndex = 20;
            // 
            // cbLegacyA
            // 
            this.cbLegacyA.AutoSize = true;
            this.cbLegacyA.Location = new Point(147, 3);
            this.cbLegacyA.Name = "cbLegacyA";
            this.cbLegacyA.Size = new Size(139, 19);
            this.cbLegacyA.TabIndex = 21;
            this.cbLegacyA.Text = "Legacy Firmware (-A)";
            this.cbLegacyA.UseVisualStyleBackColor = true;
            this.cbLegacyA.Visible = false;
            this.cbLegacyA.CheckedChanged += new EventHandler(this.cbLegacyA_CheckedChanged);
            // 
            // rbPCBRev2
            // 
            this.rbPCBRev2.AutoSize = true;
            this.rbPCBRev2.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbPCBRev2.ForeColor = Color.Black;
            this.rbPCBRev2.Location = new Point(3, 28);
            this.rbPCBRev2.Name = "rbPCBRev2";
            this.rbPCBRev2.Size = new Size(140, 19);
            this.rbPCBRev2.TabIndex = 1;
            this.rbPCBRev2.TabStop = true;
            this.rbPCBRev2.Text = "PCB Revision 2.x (-v2)";
            this.rbPCBRev2.UseVisualStyleBackColor = true;
            this.rbPCBRev2.CheckedChanged += new EventHandler(this.rbPCBRev2_CheckedChanged);
            // 
            // rbPCBRev1
            // 
            this.rbPCBRev1.AutoSize = true;
            this.rbPCBRev1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbPCBRev1.ForeColor = Color.Black;
            this.rbPCBRev1.Location = new Point(3, 3);
            this.rbPCBRev1.Name = "rbPCBRev1";
            this.rbPCBRev1.Size = new Size(140, 19);
            this.rbPCBRev1.TabIndex = 0;
            this.rbPCBRev1.TabStop = true;
            this.rbPCBRev1.Text = "PCB Revision 1.x (-v1)";
            this.rbPCBRev1.UseVisualStyleBackColor = true;
            this.rbPCBRev1.CheckedChanged += new EventHandler(this.rbPCBRev1_CheckedChanged);
            // 
            // rbStandardVariant
            // 
            this.rbStandardVariant.AutoSize = true;
            this.rbStandardVariant.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbStandardVariant.ForeColor = Color.Black;
            this.rbStandardVariant.Location = new Point(3, 3);
            this.rbStandardVariant.Name = "rbStandardVariant";
            this.rbStandardVariant.Size = new Size(271, 19);
            this.rbStandardVariant.TabIndex = 0;
            this.rbStandardVariant.TabStop = true;
            this.rbStandardVariant.Text = "Standard (optional A2D1 Sensor Daughtercard)";
            this.rbStandardVariant.UseVisualStyleBackColor = true;
            this.rbStandardVariant.CheckedChanged += new EventHandler(this.rbStandardVariant_CheckedChanged);
            // 
            // frmUpdateFirmware
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(590, 543);
            this.Controls.Add(this.revisionPanel);
            this.Controls.Add(this.lblHardwareRevision);
            this.Controls.Add(this.tbReleaseNotes);
            this.Controls.Add(this.lblReleaseNotes);
            this.Controls.Add(this.lblFirmwareVariant);
            this.Controls.Add(this.lblupdateProgressMessage);
            this.Controls.Add(this.updateProgress);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.firmwareFilename);
            this.Controls.Add(this.lblFirmwareFile);
            this.Controls.Add(this.btnStartFirmwareUpdate);
            this.Controls.Add(this.lblupdateProgressPercent);
            this.Controls.Add(this.variantPanel);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = SystemColors.WindowText;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdateFirmware";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Update Firmware";
            this.FormClosing += new FormClosingEventHandler(this.frmUpdateFirmware_FormClosing);
            this.variantPanel.ResumeLayout(false);
            this.variantPanel.PerformLayout();
            this.revisionPanel.ResumeLayout(false);
            this.revisionPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
