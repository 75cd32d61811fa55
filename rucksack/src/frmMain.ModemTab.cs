/*
 * Drives the modem and MQTT tabs of the main form. Change handlers compare each control with the
 * values the device last reported. A control turns yellow when it differs, red when its text is
 * invalid, and white otherwise; the apply-button refresh methods then read those colors. The modem
 * buttons create busyWait, start ApplyRefreshModemTask on a background thread and then show
 * busyWait modally. The task runs every control access and dialog through Invoke, writes only the
 * yellow fields (or factory defaults), may reboot or reconnect, and then rereads and refills the
 * tab. The MQTT fill methods load device credentials into the controls and call each handler
 * directly so the colors match.
 */
namespace rucksack
{
    using Microsoft.Win32;
    using SFCore;
    using System;
    using System.Drawing;
    using System.Net;
    using System.Threading.Tasks;
    using System.Windows.Forms;


    #region frmMain

    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Modem Tab

        /// <summary>
        /// The APN is yellow when it differs from the device. With a custom APN set, the trimmed
        /// text is compared with CustomAPN. Otherwise it is compared with the first APN in the
        /// list, and with no APNs any non-empty text counts as a change. For example, with
        /// CustomAPNSet false and APNs[0].Name "abc", the text " abc " trims to "abc" and stays
        /// white. Offline mode always gives white.
        /// </summary>
        private void tbModemAPN_TextChanged(object sender, EventArgs e)
        {
            if (ranger.Modem.CustomAPNSet)
            {
                // Empty text counts as a change even before comparing, because it would clear a
                // custom APN that is currently set.
                if ((!offlineMode) && ((String.IsNullOrEmpty(tbModemAPN.Text.Trim()) || (ranger.Modem.CustomAPN != tbModemAPN.Text.Trim()))))
                {
                    tbModemAPN.BackColor = Color.Yellow;
                }
                else
                {
                    tbModemAPN.BackColor = Color.White;
                }
            }
            else if (ranger.Modem.APNs.Count > 0)
            {
                if ((!offlineMode) && (ranger.Modem.APNs[0].Name != tbModemAPN.Text.Trim()))
                {
                    tbModemAPN.BackColor = Color.Yellow;
                }
                else
                {
                    tbModemAPN.BackColor = Color.White;
                }
            }
            else if ((!offlineMode) && (!String.IsNullOrEmpty(tbModemAPN.Text.Trim())))
            {
                tbModemAPN.BackColor = Color.Yellow;
            }
            else
            {
                tbModemAPN.BackColor = Color.White;
            }

            // This must run after the color is assigned, because btnApplyModem_refresh decides
            // from the colors alone.
            btnApplyModem_refresh();
        }

        private void cbModemRadioMode_Changed(object sender, EventArgs e)
        {
            // A substring test: the combo entry only has to contain the device's RadioModeString,
            // so entries may carry extra wording around it. A disabled combo always stays white,
            // so it can never enable Apply.
            if ((!offlineMode) && cbModemRadioMode.Enabled && (!cbModemRadioMode.Text.Contains(ranger.Modem.RadioModeString)))
            {
                cbModemRadioMode.BackColor = Color.Yellow;
            }
            else
            {
                cbModemRadioMode.BackColor = Color.White;
            }

            btnApplyModem_refresh();

            FillPowerConsumption();
        }

        private void cbModemPowerSavingMode_Changed(object sender, EventArgs e)
        {
            // "Low Latency" stands for power saving disabled, and any other entry means enabled.
            // The combo is yellow when the choice disagrees with PowerSavingDisabled. For example,
            // "Low Latency" while PowerSavingDisabled is false gives yellow.
            if ((!offlineMode) && cbModemPowerSavingMode.Enabled
              && (((cbModemPowerSavingMode.Text == "Low Latency") && !ranger.EdgeNode.PowerSavingDisabled) || ((cbModemPowerSavingMode.Text != "Low Latency") && ranger.EdgeNode.PowerSavingDisabled)))
            {
                cbModemPowerSavingMode.BackColor = Color.Yellow;
            }
            else
            {
                cbModemPowerSavingMode.BackColor = Color.White;
            }

            btnApplyModem_refresh();

            FillPowerConsumption();
        }

        private void tbFallbackDNS_TextChanged(object sender, EventArgs e)
        {
            IPAddress dns;
            // Red takes priority and is checked even offline. It applies to non-empty text that is
            // not "not set" in any letter case and does not parse as an IP address, such as
            // "8.8.8".
            if (tbFallbackDNS.Enabled
              && !String.IsNullOrEmpty(tbFallbackDNS.Text.Trim())
              && (tbFallbackDNS.Text.Trim().ToLower() != "not set")
              && !System.Net.IPAddress.TryParse(tbFallbackDNS.Text.Trim(), out dns))
            {
                tbFallbackDNS.BackColor = Color.Red;
            }
            else if ((!offlineMode) && tbFallbackDNS.Enabled
              && ((String.IsNullOrEmpty(tbFallbackDNS.Text.Trim()) && (ranger.Modem.SecondaryDNS.ToLower() != "not set"))
              || ((!String.IsNullOrEmpty(tbFallbackDNS.Text.Trim())) && (tbFallbackDNS.Text.Trim().ToLower() != ranger.Modem.SecondaryDNS.ToLower()))))
            {
                tbFallbackDNS.BackColor = Color.Yellow;
            }
            else
            {
                tbFallbackDNS.BackColor = Color.White;
            }
            btnApplyModem_refresh();
        }

        private void btnApplyModem_refresh()
        {
            // Only yellow counts, so a red field alone never enables Apply. If another field is
            // yellow, Apply is enabled, but the red field is skipped by the task because it is not
            // yellow.
            btnApplyModem.Enabled = ranger.IsConnected
              && ((tbModemAPN.BackColor == Color.Yellow)
              || (cbModemRadioMode.BackColor == Color.Yellow)
              || (cbModemPowerSavingMode.BackColor == Color.Yellow)
              || (tbFallbackDNS.BackColor == Color.Yellow));
        }

        private void btnRefreshModem_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                // busyWait must exist before the task starts, because the task calls its methods
                // through Invoke. The task starts before ShowDialog because ShowDialog blocks
                // until busyWait closes. While it blocks, its message loop services the task's
                // Invoke calls.
                busyWait = new frmBusyWait(ranger);
                // With apply false, the task skips every write and only reads and displays modem
                // status; the returned task is not awaited.
                ApplyRefreshModemTask(false, false);
                busyWait.ShowDialog(this);
            }
        }

        private void btnSetModemToDefaults_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                String msg = "Are you sure you want to set factory defaults?\n\nThe following setting will be restored to its factory default value:\n\n";
                msg += "  -Access Point Name (APN)";

                // Each optional line uses the same support flag that gates the matching
                // factory-default step in ApplyRefreshModemTask.
                if (ranger.Modem.SupportsRadioMode)
                {
                    msg += "\n  -Cellular Radio Mode";
                }
                if (ranger.EdgeNode.SupportsDisablingPowerSaving)
                {
                    msg += "\n  -LTE-M/NB-IoT Mode";
                }
                if (ranger.Modem.SupportsDNS)
                {
                    msg += "\n  -Fallback DNS Server";
                }

                // Button2 makes "No" the default answer, so pressing Enter does not reset the
                // device.
                frmDialog dialog = new frmDialog(msg, "Set Factory Defaults?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    busyWait = new frmBusyWait(ranger);
                    ApplyRefreshModemTask(true, true);
                    busyWait.ShowDialog(this);
                }
            }
        }

        private void btnApplyModem_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                busyWait = new frmBusyWait(ranger);
                ApplyRefreshModemTask(true, false);
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Each pass of the loop wakes the console and, when applying, writes in a fixed order:
        /// APN, radio mode, power-saving flag, then DNS. After that it may offer a reboot or
        /// reconnect, and it always tries to reread status. A failed step uses continue, which in a
        /// do-while jumps to the loop condition. busyWait.Done then gets the failed status and
        /// decides whether to run the whole pass again, repeating writes that already succeeded, or
        /// to stop. The last status is returned.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshModemTask(Boolean apply, Boolean setDefaults)
        {
            return Task.Factory.StartNew(() =>
            {
                CommandStatus status = CommandStatus.Succeeded;
                // data_changed decides whether the reboot or reconnect prompt appears at all;
                // reboot_required chooses between rebooting and just reconnecting.
                Boolean data_changed = false;
                Boolean reboot_required = false;
                do
                {
                    Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Detecting " + Skin.device_name_capitalize });
                    // Runs on every pass, including retries, before any command is sent to the
                    // device.
                    ranger.WakeAndResetConsole();
                    if (apply)
                    {
                        if (setDefaults)
                        {
                            // Captured before the call. Resetting to the default only changes
                            // anything if a custom APN is set now.
                            Boolean apn_will_change = ranger.Modem.CustomAPNSet;

                            Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Setting Access Point Name to Factory Default" });
                            status = ranger.Modem.SetCustomAPNFactoryDefault();
                            if (status != CommandStatus.Succeeded)
                            {
                                // Skips the remaining steps; the while condition hands this failed
                                // status to busyWait.Done.
                                continue;
                            }
                            data_changed |= apn_will_change;
                            reboot_required |= apn_will_change;
                        }
                        else if (tbModemAPN.BackColor == Color.Yellow)
                        {
                            // Setting an APN always marks data as changed. A reboot is needed only
                            // if a custom APN already existed. For example, a first custom APN
                            // (CustomAPNSet false) gives data_changed true and reboot_required
                            // false, so the prompt offers a reconnect instead.
                            Boolean apn_will_change = ranger.Modem.CustomAPNSet;

                            Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Setting Access Point Name" });
                            // The text box is read through Invoke because this code runs on a
                            // worker thread.
                            String apn = (String)Invoke(new TextBoxDelegate(getTextBoxText), new Object[] { tbModemAPN });
                            status = ranger.Modem.SetCustomAPN(apn.Trim());
                            if (status != CommandStatus.Succeeded)
                            {
                                continue;
                            }
                            data_changed = true;
                            reboot_required |= apn_will_change;
                        }

                        if (ranger.Modem.SupportsRadioMode)
                        {
                            if (setDefaults)
                            {
                                // A change is detected by comparing RadioMode before and after the
                                // call. If the property reads the same afterwards, neither flag is
                                // set.
                                SFCore.Modem.RADIO_MODE old_mode = ranger.Modem.RadioMode;

                                Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Setting Cellular Radio Mode to Factory Default" });
                                status = ranger.Modem.SetRadioModeFactoryDefault();
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                                data_changed |= old_mode != ranger.Modem.RadioMode;
                                reboot_required |= old_mode != ranger.Modem.RadioMode;
                            }
                            else if (cbModemRadioMode.BackColor == Color.Yellow)
                            {
                                SFCore.Modem.RADIO_MODE old_mode = ranger.Modem.RadioMode;

                                Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Setting Cellular Radio Mode" });
                                String mode = (String)Invoke(new ComboBoxDelegate(getComboBoxText), new Object[] { cbModemRadioMode });
                                status = ranger.Modem.SetRadioMode(mode);
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                                data_changed |= old_mode != ranger.Modem.RadioMode;
                                reboot_required |= old_mode != ranger.Modem.RadioMode;
                            }
                        }

                        // These writes never set data_changed or reboot_required. Changing only
                        // this mode goes straight to the status refresh with no prompt.
                        if (ranger.EdgeNode.SupportsDisablingPowerSaving)
                        {
                            if (setDefaults)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Setting LTE-M/NB-IoT Mode to Factory Default" });
                                // Read-modify-write, so only the disable-power-saving bit is
                                // cleared; every other feature bit keeps its current value.
                                // Clearing it means the default is power saving enabled.
                                UInt32 features = ranger.EdgeNode.NodeFeatureFlags;
                                features &= ~EdgeNode.NODE_FEATURE_FLAG_DISABLE_POWER_SAVING;
                                status = ranger.EdgeNode.SetNodeFeaturesFlags(features);
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                            }
                            else if (cbModemPowerSavingMode.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Setting LTE-M/NB-IoT Mode" });
                                String mode = (String)Invoke(new ComboBoxDelegate(getComboBoxText), new Object[] { cbModemPowerSavingMode });
                                UInt32 features = ranger.EdgeNode.NodeFeatureFlags;
                                // This mirrors cbModemPowerSavingMode_Changed: "Low Latency" sets
                                // the disable bit, and any other entry clears it.
                                if (mode == "Low Latency")
                                {
                                    features |= EdgeNode.NODE_FEATURE_FLAG_DISABLE_POWER_SAVING;
                                }
                                else
                                {
                                    features &= ~EdgeNode.NODE_FEATURE_FLAG_DISABLE_POWER_SAVING;
                                }
                                status = ranger.EdgeNode.SetNodeFeaturesFlags(features);
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                            }
                        }

                        if (ranger.Modem.SupportsDNS)
                        {
                            if (setDefaults)
                            {
                                Boolean dns_will_change = System.Net.IPAddress.TryParse(ranger.Modem.SecondaryDNS, out System.Net.IPAddress dns);

                                Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Setting Fallback DNS Server to Factory Default" });
                                status = ranger.Modem.SetSecondaryDNSFactoryDefault();
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                                data_changed |= dns_will_change;
                                reboot_required |= dns_will_change;
                            }
                            else if (tbFallbackDNS.BackColor == Color.Yellow)
                            {
                                // As with the APN, a new DNS always marks data as changed, but it
                                // needs a reboot only when a valid address was already configured.
                                Boolean dns_will_change = System.Net.IPAddress.TryParse(ranger.Modem.SecondaryDNS, out System.Net.IPAddress dns);

                                Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Setting Fallback DNS Server" });
                                String custom_dns = (String)Invoke(new TextBoxDelegate(getTextBoxText), new Object[] { tbFallbackDNS });
                                status = ranger.Modem.SetSecondaryDNS(custom_dns.Trim());
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                                data_changed = true;
                                reboot_required |= dns_will_change;
                            }
                        }
                    }
                    // Reached only when applying, with the last write successful and something
                    // flagged. The settings are refilled before the prompt.
                    if (apply && (status == CommandStatus.Succeeded) && (data_changed || reboot_required))
                    {
                        Invoke(new VoidDelegate(FillModemTabSettings));
                        Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Modem Configuration Changed" });
                        // The prompt runs on the UI thread through Invoke because it shows a modal
                        // dialog. It returns true only when the user agrees to reboot or
                        // reconnect.
                        if ((Boolean)Invoke(new BoolBoolArgDelegate(ModemBounceDialog), new Object[] { reboot_required }))
                        {
                            if (reboot_required)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Rebooting " + Skin.device_name_capitalize });
                                status = ranger.Reboot();
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                                // After a reboot the console may come back locked. If busyWait
                                // accepts AuthenticationRequired as final, the loop exits without reading
                                // modem status.
                                if (ranger.ConsoleIsLocked && (Boolean)Invoke(new TaskDoneDelegate(busyWait.Done), new Object[] { CommandStatus.AuthenticationRequired }))
                                {
                                    status = CommandStatus.AuthenticationRequired;
                                    // The break bypasses the while condition, so busyWait.Done is
                                    // not called a second time for this status.
                                    break;
                                }
                            }
                            else
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Reconnecting to Cellular Network" });
                                status = ranger.Modem.BounceConnection();
                                if (status != CommandStatus.Succeeded)
                                {
                                    continue;
                                }
                            }
                        }
                    }
                    // Every pass that was not cut short gets here, including refresh-only runs.
                    // The status column shows "Updating" while the read is in progress.
                    Invoke(new StringDelegate(ClearModemTabStatus), new Object[] { "Updating" });
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new Object[] { "Reading Modem Status" });
                    status = ranger.Modem.Refresh();
                    // On failure the status column is left showing "Updating", and the failed
                    // status goes to busyWait.Done.
                    if (status == CommandStatus.Succeeded)
                    {
                        Invoke(new VoidDelegate(FillModemStatus));
                        Invoke(new VoidDelegate(FillModemTabStatus));
                        Invoke(new VoidDelegate(FillModemTabSettings));
                        Invoke(new VoidDelegate(FillPowerConsumption));
                    }
                } while (!(Boolean)Invoke(new TaskDoneDelegate(busyWait.Done), new Object[] { status }));
                return status;
            });
        }

        private void btnModemGoOnline_Click(object sender, EventArgs e)
        {
            // Starts without waiting and ignores the result. The button is hidden at once even if
            // GoOnline later fails.
            if (ranger.IsConnected)
            {
                ModemGoOnlineTask();
                btnModemGoOnline.Visible = false;
            }
        }

        /// <summary>
        /// Unlike ApplyRefreshModemTask, this uses no busy dialog and does not refresh the tab
        /// afterwards.
        /// </summary>
        public Task<CommandStatus> ModemGoOnlineTask()
        {
            return Task.Factory.StartNew(() =>
            {
                ranger.WakeAndResetConsole();
                return ranger.Modem.GoOnline();
            });
        }

        /// <summary>
        /// The message always lists the APN, plus radio mode and DNS when supported, whichever
        /// setting actually changed. It returns true only on Yes. In the reconnect case, a modem
        /// that is not ONLINE or CONNECTING only gets an OK warning and false, so the task skips
        /// the reconnect and goes on to the status read.
        /// </summary>
        private Boolean ModemBounceDialog(Boolean reboot_required)
        {
            if (reboot_required)
            {
                String msg = "Changes to the following settings will not take effect until after a reboot:\n\n  -Access Point Name";
                if (ranger.Modem.SupportsRadioMode)
                {
                    msg += "\n  -Cellular Radio Mode";
                }
                if (ranger.Modem.SupportsDNS)
                {
                    msg += "\n  -Fallback DNS Server";
                }
                msg += "\n\nWould you like to reboot now?";
                frmDialog dialog = new frmDialog(msg, "Reboot " + Skin.device_name + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    return true;
                }
            }
            else
            {
                String msg = "Changes to the following settings will not take effect until the next connection to the cellular network:\n\n  -Access Point Name";
                if (ranger.Modem.SupportsRadioMode)
                {
                    msg += "\n  -Cellular Radio Mode";
                }
                if (ranger.Modem.SupportsDNS)
                {
                    msg += "\n  -Fallback DNS Server";
                }
                if ((ranger.Modem.State == Modem.STATE.ONLINE) || (ranger.Modem.State == Modem.STATE.CONNECTING))
                {
                    msg += "\n\nWould you like to reconnect now?";
                    frmDialog dialog = new frmDialog(msg, "Reconnect to Cellular Network?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult.Yes == dialog.ShowDialog(this))
                    {
                        return true;
                    }
                }
                else
                {
                    frmDialog dialog = new frmDialog(msg, "Reconnect Required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dialog.ShowDialog(this);
                }
            }
            return false;
        }

        #endregion Modem Tab

        #region MQTT Tab

        /// <summary>
        /// Overwrites the second column of every row, so each item needs at least two subitems.
        /// </summary>
        private void ClearMQTTTabStatus(String status)
        {
            foreach (ListViewItem item in mqttInfo.Items)
            {
                item.SubItems[1].Text = status;
            }
        }

        private void FillMQTTTabStatus()
        {
            if (!offlineMode)
            {
                // The displayed time is the last synced StateElapsed plus the whole seconds since
                // StateElapsedLastSynced, so it advances between device reads. For example, 5
                // minutes synced 90.7 seconds ago truncates to 90 seconds, giving 6 min 30 s
                // before formatting.
                mqttInfo.Items[0].SubItems[1].Text = ranger.MQTT.StateString + " (" + Ranger.FormatTimeSpan(ranger.MQTT.StateElapsed.Add(new TimeSpan(0, 0, (Int32)(DateTime.Now - ranger.MQTT.StateElapsedLastSynced).TotalSeconds))) + ")";
                // Rows 1 to 6 are, in order: hostname, address:port, TLS level, security tag, QoS
                // and keepalive. They show "--" unless the MQTT state is CONNECTED or CONNECTING.
                if ((ranger.MQTT.State == MQTT.STATE.CONNECTED) || (ranger.MQTT.State == MQTT.STATE.CONNECTING))
                {
                    mqttInfo.Items[1].SubItems[1].Text = ranger.MQTT.Hostname;
                    mqttInfo.Items[2].SubItems[1].Text = ranger.MQTT.IPAddress.ToString() + ":" + ranger.MQTT.Port.ToString();
                    mqttInfo.Items[3].SubItems[1].Text = ranger.MQTT.TLSLevelString;
                    mqttInfo.Items[4].SubItems[1].Text = ranger.MQTT.TLSSecurityTagString;
                    mqttInfo.Items[5].SubItems[1].Text = ranger.MQTT.QoSString;
                    mqttInfo.Items[6].SubItems[1].Text = Ranger.FormatTimeSpan(new System.TimeSpan(0, 0, (Int32)ranger.MQTT.Keepalive));
                }
                else
                {
                    mqttInfo.Items[1].SubItems[1].Text = "--";
                    mqttInfo.Items[2].SubItems[1].Text = "--";
                    mqttInfo.Items[3].SubItems[1].Text = "--";
                    mqttInfo.Items[4].SubItems[1].Text = "--";
                    mqttInfo.Items[5].SubItems[1].Text = "--";
                    mqttInfo.Items[6].SubItems[1].Text = "--";
                }

                // The button offers "Connect" only when the modem is online, MQTT is disconnected
                // and forced connect is supported. With the modem online and MQTT connected,
                // neither branch applies, so the button's visibility and text stay as they were.
                if ((ranger.Modem.State == Modem.STATE.ONLINE) && (ranger.MQTT.State == MQTT.STATE.DISCONNECTED) && ranger.MQTT.SupportsForcedConnect)
                {
                    btnReconnectMQTT.Text = "Connect";
                    btnReconnectMQTT.Visible = true;
                }
                else if ((ranger.Modem.State != Modem.STATE.ONLINE) || (ranger.MQTT.State != MQTT.STATE.CONNECTED))
                {
                    btnReconnectMQTT.Visible = false;
                }
            }
        }

        /// <summary>
        /// Each BackColor is set after its Text, so white is the final color even if a text-change
        /// handler recolors the field.
        /// </summary>
        private void ClearMQTTTab()
        {
            ClearMQTTTabStatus("--");

            rbFenleTecCloud.Checked = false;
            rbFenleTecCloud.BackColor = Color.White;
            rbCustomCloud.Checked = false;
            rbCustomCloud.BackColor = Color.White;

            tbBrokerHostname1.Text = String.Empty;
            tbBrokerHostname1.BackColor = Color.White;
            tbBrokerPort1.Text = String.Empty;
            tbBrokerPort1.BackColor = Color.White;

            tbBrokerHostname2.Text = String.Empty;
            tbBrokerHostname2.BackColor = Color.White;
            tbBrokerPort2.Text = String.Empty;
            tbBrokerPort2.BackColor = Color.White;

            tbBrokerHostname3.Text = String.Empty;
            tbBrokerHostname3.BackColor = Color.White;
            tbBrokerPort3.Text = String.Empty;
            tbBrokerPort3.BackColor = Color.White;

            tbUsername.Text = String.Empty;
            tbUsername.BackColor = Color.White;
            tbPassword.Text = String.Empty;
            tbPassword.BackColor = Color.White;
            tbClientID.Text = String.Empty;
            tbClientID.BackColor = Color.White;
            // An index of -1 leaves the combo with no selection.
            cbTLSLevel.SelectedIndex = -1;
            cbTLSLevel.BackColor = Color.White;
            cbTLSCertificate.SelectedIndex = -1;
            cbTLSCertificate.BackColor = Color.White;
            tbKeepalive.Text = String.Empty;
            tbKeepalive.BackColor = Color.White;
        }

        private void FillMQTTTabSettings()
        {
            // Offline, the settings controls are left untouched.
            if (!offlineMode)
            {
                // Hostname limit is 128 characters with long-hostname support, otherwise 64.
                tbBrokerHostname1.MaxLength = (ranger.MQTT.SupportsLongHostname || offlineMode) ? 128 : 64;
                tbBrokerHostname1.Text = ranger.MQTT.Credentials.Hostname[0];
                // Each handler is called right after its assignment, so colors are recomputed
                // against the credentials just loaded; matching values come out white.
                tbBrokerHostname1_TextChanged(this, new EventArgs());
                tbBrokerPort1.Text = ranger.MQTT.Credentials.Port[0].ToString();
                tbBrokerPort1_TextChanged(this, new EventArgs());
                if (ranger.MQTT.SupportsMultipleBrokers)
                {
                    tbBrokerHostname2.MaxLength = (ranger.MQTT.SupportsLongHostname || offlineMode) ? 128 : 64;
                    tbBrokerHostname2.Text = ranger.MQTT.Credentials.Hostname[1];
                    tbBrokerHostname2_TextChanged(this, new EventArgs());
                    // A broker slot without a hostname shows an empty port instead of the stored
                    // number.
                    tbBrokerPort2.Text = String.IsNullOrEmpty(tbBrokerHostname2.Text.Trim()) ? String.Empty : ranger.MQTT.Credentials.Port[1].ToString();
                    tbBrokerPort2_TextChanged(this, new EventArgs());
                    tbBrokerHostname3.MaxLength = (ranger.MQTT.SupportsLongHostname || offlineMode) ? 128 : 64;
                    tbBrokerHostname3.Text = ranger.MQTT.Credentials.Hostname[2];
                    tbBrokerHostname3_TextChanged(this, new EventArgs());
                    tbBrokerPort3.Text = String.IsNullOrEmpty(tbBrokerHostname3.Text.Trim()) ? String.Empty : ranger.MQTT.Credentials.Port[2].ToString();
                    tbBrokerPort3_TextChanged(this, new EventArgs());
                }
                else
                {
                    // Without multi-broker support, slots 2 and 3 are disabled and whitened but
                    // their text is not cleared.
                    tbBrokerHostname2.Enabled = false;
                    tbBrokerHostname2.BackColor = Color.White;
                    tbBrokerPort2.Enabled = false;
                    tbBrokerPort2.BackColor = Color.White;
                    tbBrokerHostname3.Enabled = false;
                    tbBrokerHostname3.BackColor = Color.White;
                    tbBrokerPort3.Enabled = false;
                    tbBrokerPort3.BackColor = Color.White;
                }

                tbUsername.MaxLength = (ranger.MQTT.SupportsLongUsername || offlineMode) ? 128 : 32;
                tbUsername.Text = ranger.MQTT.Credentials.Username;
                tbUsername_TextChanged(this, new EventArgs());
                // The real password is never put in the box. It shows as asterisks of the same
                // length, or empty when none is stored.
                showPassword.Visible = false;
                tbPassword.MaxLength = (ranger.MQTT.SupportsLongPassword || offlineMode) ? 128 : 32;
                if (String.IsNullOrEmpty(ranger.MQTT.Credentials.Password))
                {
                    tbPassword.Text = String.Empty;
                }
                else
                {
                    tbPassword.Text = new String('*', ranger.MQTT.Credentials.Password.Length);
                }
                tbPassword_TextChanged(this, new EventArgs());
                tbClientID.MaxLength = (ranger.MQTT.SupportsLongClientID || offlineMode) ? 64 : 23;
                tbClientID.Text = ranger.MQTT.Credentials.ClientID;
                tbClientID_TextChanged(this, new EventArgs());
                // The handler is detached while DataSource and Text change, so the intermediate
                // selections do not run cbTLSLevel_Changed. It is reattached and then called once
                // explicitly.
                cbTLSLevel.SelectedIndexChanged -= new System.EventHandler(this.cbTLSLevel_Changed);
                cbTLSLevel.BeginUpdate();
                // Without hostname-validation support, the list omits "Enabled, Verify Hostname"
                // and has 4 entries instead of 5.
                if (ranger.MQTT.SupportsHostnameValidation || offlineMode)
                {
                    cbTLSLevel.DataSource = new string[] { "Disabled", "Enabled", "Enabled, Verify Hostname", "Enabled, Verify CA",
                  "Enabled, Verify CA and Hostname" };
                }
                else
                {
                    cbTLSLevel.DataSource = new string[] { "Disabled", "Enabled", "Enabled, Verify CA", "Enabled, Verify CA and Hostname" };
                }
                // Each TLS level maps to one list entry; an unknown value clears the selection.
                switch (ranger.MQTT.Credentials.TLSLevel)
                {
                    case MQTT.TLS_LEVEL.DISABLED:
                        cbTLSLevel.Text = "Disabled";
                        break;
                    case MQTT.TLS_LEVEL.NO_VALIDATION:
                        cbTLSLevel.Text = "Enabled";
                        break;
                    case MQTT.TLS_LEVEL.CA_VALIDATION:
                        cbTLSLevel.Text = "Enabled, Verify CA";
                        break;
                    case MQTT.TLS_LEVEL.FULL_VALIDATION:
                        cbTLSLevel.Text = "Enabled, Verify CA and Hostname";
                        break;
                    case MQTT.TLS_LEVEL.HOSTNAME_VALIDATION:
                        cbTLSLevel.Text = "Enabled, Verify Hostname";
                        break;
                    default:
                        cbTLSLevel.SelectedIndex = -1;
                        break;
                }
                cbTLSLevel.EndUpdate();
                cbTLSLevel.SelectedIndexChanged += new System.EventHandler(this.cbTLSLevel_Changed);
                cbTLSLevel_Changed(this, new EventArgs());
                // The certificate combo's handler stays attached here, and it is also called
                // explicitly afterwards.
                switch (ranger.MQTT.Credentials.TLSSecurityTag)
                {
                    case MQTT.TLS_SEC_TAG.NO_CERT:
                        cbTLSCertificate.Text = "No Certificate";
                        break;
                    case MQTT.TLS_SEC_TAG.FACTORY_CERT:
                        cbTLSCertificate.Text = "Factory Certificate";
                        break;
                    case MQTT.TLS_SEC_TAG.USER_CERT:
                        cbTLSCertificate.Text = "User Certificate";
                        break;
                    default:
                        cbTLSCertificate.SelectedIndex = -1;
                        break;
                }
                cbTLSCertificate_Changed(this, new EventArgs());
                // A manual keepalive shows as a formatted time span; otherwise the box reads
                // "Auto".
                if (ranger.MQTT.Credentials.ManualKeepalive)
                {
                    tbKeepalive.Text = Ranger.FormatTimeSpan(new System.TimeSpan(0, 0, (Int32)ranger.MQTT.Credentials.Keepalive));
                }
                else
                {
                    tbKeepalive.Text = "Auto";
                }
                tbKeepalive_TextChanged(this, new EventArgs());
                // Both radio buttons come from separate credential flags and can both end up
                // unchecked; rbCloud_CheckedChanged is then called explicitly.
                rbFenleTecCloud.Checked = ranger.MQTT.Credentials.HostnameIsSFCloud;
                rbCustomCloud.Checked = ranger.MQTT.Credentials.HostnameIsCustom;
                rbCloud_CheckedChanged(this, new EventArgs());
            }
        }

        private void tbBrokerHostname1_TextChanged(object sender, EventArgs e)
        {
            // The first broker is required: an empty hostname is yellow online even when it
            // matches the stored value.
            if ((!offlineMode) && ((String.IsNullOrEmpty(tbBrokerHostname1.Text.Trim()) || (ranger.MQTT.Credentials.Hostname[0] != tbBrokerHostname1.Text.Trim()))))
            {
                tbBrokerHostname1.BackColor = Color.Yellow;
            }
            else
            {
                tbBrokerHostname1.BackColor = Color.White;
            }
            btnApplyMQTT_refresh();
        }

        private void tbBrokerPort1_TextChanged(object sender, EventArgs e)
        {
            // An empty primary port is yellow online and white offline.
            if (String.IsNullOrEmpty(tbBrokerPort1.Text.Trim()))
            {
                if (!offlineMode)
                {
                    tbBrokerPort1.BackColor = Color.Yellow;
                }
                else
                {
                    tbBrokerPort1.BackColor = Color.White;
                }
            }
            else
            {
                UInt16 port;
                // A valid port is 1 to 65535 with SupportsAnyPort, otherwise 1024 to 65535. A
                // valid port that differs from Port[0] is yellow. For example, "8883" differs from
                // 1883 and turns yellow.
                if (!offlineMode && UInt16.TryParse(tbBrokerPort1.Text.Trim(), out port) && (port >= (ranger.MQTT.SupportsAnyPort ? 1 : 1024)) && (port <= 65535) && (ranger.MQTT.Credentials.Port[0] != port))
                {
                    tbBrokerPort1.BackColor = Color.Yellow;
                }
                else if (!UInt16.TryParse(tbBrokerPort1.Text.Trim(), out port) || (port < ((ranger.MQTT.SupportsAnyPort || offlineMode) ? 1 : 1024)) || (port > 65535))
                {
                    tbBrokerPort1.BackColor = Color.Red;
                }
                else
                {
                    tbBrokerPort1.BackColor = Color.White;
                }
            }
            btnApplyMQTT_refresh();
        }

        private void tbBrokerHostname2_TextChanged(object sender, EventArgs e)
        {
            // Hostname 2 may be empty. It turns yellow only when multiple brokers are supported
            // and it differs from Hostname[1].
            if ((!offlineMode) && ranger.MQTT.SupportsMultipleBrokers && (ranger.MQTT.Credentials.Hostname[1] != tbBrokerHostname2.Text.Trim()))
            {
                tbBrokerHostname2.BackColor = Color.Yellow;
            }
            else
            {
                tbBrokerHostname2.BackColor = Color.White;
            }

            // Blanking a hostname also blanks its port, so an unused broker slot carries no port.
            if (String.IsNullOrEmpty(tbBrokerHostname2.Text.Trim()))
            {
                tbBrokerPort2.Text = String.Empty;
            }

            btnApplyMQTT_refresh();
        }

        private void tbBrokerPort2_TextChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tbBrokerPort2.Text.Trim()))
            {
                // An empty port is yellow when a port is still expected: either the device has a
                // second broker, or the user has just entered a new hostname 2.
                if (!offlineMode && (!String.IsNullOrEmpty(ranger.MQTT.Credentials.Hostname[1]) || (tbBrokerHostname2.BackColor == Color.Yellow)))
                {
                    tbBrokerPort2.BackColor = Color.Yellow;
                }
                else
                {
                    tbBrokerPort2.BackColor = Color.White;
                }
            }
            else
            {
                UInt16 port;
                // Same range and color rules as the primary port, compared against Port[1].
                if (!offlineMode && UInt16.TryParse(tbBrokerPort2.Text.Trim(), out port) && (port >= (ranger.MQTT.SupportsAnyPort ? 1 : 1024)) && (port <= 65535) && (ranger.MQTT.Credentials.Port[1] != port))
                {
                    tbBrokerPort2.BackColor = Color.Yellow;
                }
                else if (!UInt16.TryParse(tbBrokerPort2.Text.Trim(), out port) || (port < ((ranger.MQTT.SupportsAnyPort || offlineMode) ? 1 : 1024)) || (port > 65535))
                {
                    tbBrokerPort2.BackColor = Color.Red;
                }
                else
                {
                    tbBrokerPort2.BackColor = Color.White;
                }
            }
            btnApplyMQTT_refresh();
        }

        private void tbBrokerHostname3_TextChanged(object sender, EventArgs e)
        {
            // Same rules as hostname 2, using Hostname[2] and blanking port 3 when the hostname is
            // emptied.
            if ((!offlineMode) && ranger.MQTT.SupportsMultipleBrokers && (ranger.MQTT.Credentials.Hostname[2] != tbBrokerHostname3.Text.Trim()))
            {
                tbBrokerHostname3.BackColor = Color.Yellow;
            }
            else
            {
                tbBrokerHostname3.BackColor = Color.White;
            }

            if (String.IsNullOrEmpty(tbBrokerHostname3.Text.Trim()))
            {
                tbBrokerPort3.Text = String.Empty;
            }

            btnApplyMQTT_refresh();
        }

        #endregion MQTT Tab

    }

    #endregion frmMain

}
