/*
 * Holds the MQTT tab logic of the main form: checking edits, writing them to the connected device,
 * and reading the results back. Each edit handler colours its control by comparing the text with
 * the cached `ranger.MQTT.Credentials` value. Yellow means a valid change, red means invalid
 * input, and white means unchanged or offline. The Refresh, Apply and Set Defaults buttons create
 * the `busyWait` dialog and start `ApplyRefreshMQTTTask` on a background task, then show the
 * dialog modally. The task writes only the yellow controls and marshals every UI access through
 * `Invoke`. It then re-reads status and credentials, refills the tabs, and may offer an MQTT
 * reconnect.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;

namespace rucksack {

    public partial class frmMain : Form {

        #region tbBroker3 Online Changed

        /// <summary>
        /// Colours broker 3's port box. An empty port is yellow only when broker 3 is in use on the
        /// device or its hostname box holds a pending change, so clearing the port counts as an
        /// edit. Otherwise a valid port that differs from the cached `Port[2]` is yellow; the
        /// lowest valid port is 1 if `SupportsAnyPort` is set and 1024 if not.
        /// </summary>
        private void tbBrokerPort3_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(tbBrokerPort3.Text.Trim())) {
                if (!offlineMode && (!string.IsNullOrEmpty(ranger.MQTT.Credentials.Hostname[2]) || tbBrokerHostname3.BackColor == Color.Yellow)) tbBrokerPort3.BackColor = Color.Yellow;
                else tbBrokerPort3.BackColor = Color.White;
            } else {
                // `ushort.TryParse` fails for text such as "70000" or "abc", so that input drops
                // through to the red branch. Example: online, with `SupportsAnyPort` false, "8883"
                // against a cached 1883 gives yellow.
                ushort port; if (!offlineMode && ushort.TryParse(tbBrokerPort3.Text.Trim(), out port) && port >= (ranger.MQTT.SupportsAnyPort ? 1 : 1024) && port <= 65535 && ranger.MQTT.Credentials.Port[2] != port) {
                    tbBrokerPort3.BackColor = Color.Yellow;
                } else if (!ushort.TryParse(tbBrokerPort3.Text.Trim(), out port) || port < (ranger.MQTT.SupportsAnyPort || offlineMode ? 1 : 1024) || port > 65535) {
                    // Offline mode lowers the minimum to 1 for every device. Example: "80" is red
                    // online when `SupportsAnyPort` is false, but white offline.
                    tbBrokerPort3.BackColor = Color.Red;
                } else {
                    // Reached by a valid port equal to the cached one, or by any valid port while
                    // offline.
                    tbBrokerPort3.BackColor = Color.White;
                }
            }

            // Every edit handler ends with this call, so the Apply button tracks the colours after
            // each keystroke.
            btnApplyMQTT_refresh();
        }

        #endregion

        #region tbUsername Changed

        /// <summary>
        /// Any username, including an empty one, is accepted, so this box never turns red; it is
        /// yellow only when online and the trimmed text differs from the cached username.
        /// </summary>
        private void tbUsername_TextChanged(object sender, EventArgs e) {
            if (!offlineMode && ranger.MQTT.Credentials.Username != tbUsername.Text.Trim()) {
                tbUsername.BackColor = Color.Yellow;
            }else {
                tbUsername.BackColor = Color.White;
            }

            btnApplyMQTT_refresh();
        }

        #endregion

        #region tbPassword Changed

        /// <summary>
        /// A box made only of asterisks is treated as the unchanged stored password. Any other text
        /// counts as a new password typed by the user.
        /// </summary>
        private void tbPassword_TextChanged(object sender, EventArgs e) {
            // The show/hide link appears only for a real typed password. For empty text, `new
            // string('*', 0)` is "", so the link stays hidden as well.
            showPassword.Visible = tbPassword.Text.Trim() != new string('*', tbPassword.Text.Trim().Length);

            // Clearing the box while the device holds a password is a change, so the box turns
            // yellow. Any non-asterisk text is also yellow, even if it matches the stored value,
            // because that value is never compared.
            if (!offlineMode && ((string.IsNullOrEmpty(tbPassword.Text.Trim()) && !string.IsNullOrEmpty(ranger.MQTT.Credentials.Password)) || tbPassword.Text.Trim() != new string('*', tbPassword.Text.Trim().Length))) {
                tbPassword.BackColor = Color.Yellow;
            } else {
                tbPassword.BackColor = Color.White;
            }

            btnApplyMQTT_refresh();
        }

        /// <summary>
        /// Selecting everything on entry lets the first keystroke replace the asterisk run instead
        /// of appending to it.
        /// </summary>
        private void tbPassword_Enter(object sender, EventArgs e) {
            tbPassword.SelectAll();
        }

        /// <summary>
        /// Whenever the link appears or disappears, masking is switched back on. This way a newly
        /// typed password always starts hidden.
        /// </summary>
        private void showPassword_VisibleChanged(object sender, EventArgs e) {
            tbPassword.UseSystemPasswordChar = true;
            showPassword.Text = "show";
        }

        /// <summary>
        /// Flips between masked and plain display, and keeps the link caption naming the next
        /// action.
        /// </summary>
        private void showPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (tbPassword.UseSystemPasswordChar) {
                tbPassword.UseSystemPasswordChar = false;
                showPassword.Text = "hide";
            } else {
                tbPassword.UseSystemPasswordChar = true;
                showPassword.Text = "show";
            }
            // Reselects the text so the user can overwrite it right after toggling.
            tbPassword.SelectAll();
        }

        #endregion

        #region tbClientID Changed

        /// <summary>
        /// When online, an empty client ID is always yellow, even if the cached ID is also empty.
        /// This enables Apply and sends the empty value.
        /// </summary>
        private void tbClientID_TextChanged(object sender, EventArgs e) {
            if (!offlineMode && (string.IsNullOrEmpty(tbClientID.Text.Trim()) || ranger.MQTT.Credentials.ClientID != tbClientID.Text.Trim())) {
                tbClientID.BackColor = Color.Yellow;
            } else {
                tbClientID.BackColor = Color.White;
            }

            btnApplyMQTT_refresh();
        }

        #endregion

        #region cbTLS Changed

        /// <summary>
        /// Marks the TLS level as changed and keeps the certificate combo consistent with it.
        /// "Disabled" forces "No Certificate" only on devices that support having no certificate.
        /// Otherwise the certificate combo is editable only with the custom-cloud option selected.
        /// </summary>
        private void cbTLSLevel_Changed(object sender, EventArgs e) {
            // Check for change
            if (!offlineMode && cbTLSLevel.Text != ranger.MQTT.Credentials.TLSLevelString) {
                // The comparison is on display text, so the combo strings must match
                // `TLSLevelString` exactly.
                cbTLSLevel.BackColor = Color.Yellow;
            } else {
                cbTLSLevel.BackColor = Color.White;
            }

            // Set no cert if TLS disabled
            if (cbTLSLevel.Text == "Disabled" && ranger.MQTT.SupportsNoCertificate) {
                // The combo is also disabled, so the user cannot pick a certificate for a TLS-off
                // connection.
                cbTLSCertificate.Text = "No Certificate";
                cbTLSCertificate.Enabled = false;
            }

            // Restore proper cert
            else {
                // Set enable/disable variable for the cert combo box
                cbTLSCertificate.Enabled = rbCustomCloud.Checked;

                // Check if cert should be set
                if (cbTLSLevel.Text == "Enabled, Verify CA" || cbTLSLevel.Text == "Enabled, Verify CA and Hostname" ||
                    ((cbTLSLevel.Text == "Enabled" || cbTLSLevel.Text == "Enabled, Verify Hostname") &&
                     cbTLSCertificate.Text != "No Certificate")) {
                    // Check for user/factory for custom/sf
                    if (rbCustomCloud.Checked)
                        cbTLSCertificate.Text = "User Certificate";
                    else
                        cbTLSCertificate.Text = "Factory Certificate";
                }
            }

            // Runs after the certificate text may have been rewritten above, so Apply reflects
            // both combos.
            btnApplyMQTT_refresh();
        }

        /// <summary>
        /// Red marks "No Certificate" on a device that cannot run without one. A red combo is not
        /// yellow, so on its own it does not enable Apply.
        /// </summary>
        private void cbTLSCertificate_Changed(object sender, EventArgs e) {
            if (!offlineMode && !ranger.MQTT.SupportsNoCertificate && cbTLSCertificate.Text == "No Certificate") {
                cbTLSCertificate.BackColor = Color.Red;
            } else if (!offlineMode && cbTLSCertificate.Text != ranger.MQTT.Credentials.TLSSecurityTagString) {
                cbTLSCertificate.BackColor = Color.Yellow;
            } else {
                cbTLSCertificate.BackColor = Color.White;
            }

            btnApplyMQTT_refresh();
        }

        #endregion

        #region tbKeepalive Changed

        /// <summary>
        /// Accepts "auto" in any letter case, or a value that `Ranger.TryParseTimeSpan` turns into
        /// a number from 30 to 1500. Online, three cases are yellow: an empty box, "auto" while the
        /// device uses a manual keepalive, and a valid number that differs from the cached one or
        /// replaces automatic mode.
        /// </summary>
        private void tbKeepalive_TextChanged(object sender, EventArgs e) {
            UInt32 keepalive;

            // Example: online, with the device on manual 60, typing "60" fails this test and
            // reaches the else branch, where it is white. Typing "auto" there gives yellow.
            if (!offlineMode && (string.IsNullOrEmpty(tbKeepalive.Text.Trim()) || ((tbKeepalive.Text.ToLower().Trim() == "auto" && ranger.MQTT.Credentials.ManualKeepalive) || (Ranger.TryParseTimeSpan(tbKeepalive.Text.Trim(), out keepalive) && keepalive >= 30 && keepalive <= 1500 && (ranger.MQTT.Credentials.Keepalive != keepalive || !ranger.MQTT.Credentials.ManualKeepalive))))) {
                tbKeepalive.BackColor = Color.Yellow;
            } else if (offlineMode && string.IsNullOrEmpty(tbKeepalive.Text.Trim())) {
                // Offline, an empty box is left white instead of being marked invalid.
                tbKeepalive.BackColor = Color.White;
            } else {
                // Example: "20" or "1600" fail the range check and turn red.
                if (tbKeepalive.Text.ToLower().Trim() == "auto" || (Ranger.TryParseTimeSpan(tbKeepalive.Text.Trim(), out keepalive) && keepalive >= 30 && keepalive <= 1500)) {
                    tbKeepalive.BackColor = Color.White;
                } else {
                    tbKeepalive.BackColor = Color.Red;
                }
            }


            btnApplyMQTT_refresh();
        }

        #endregion

        #region btnApplyRefreshMQTT

        /// <summary>
        /// Apply is enabled only when the device is connected and at least one MQTT control is
        /// yellow. Red controls do not block Apply, because the apply pass writes only yellow
        /// controls.
        /// </summary>
        private void btnApplyMQTT_refresh() {
            btnApplyMQTT.Enabled = ranger.IsConnected && (
                tbBrokerHostname1.BackColor == Color.Yellow || tbBrokerPort1.BackColor == Color.Yellow || 
                tbBrokerHostname2.BackColor == Color.Yellow || tbBrokerPort2.BackColor == Color.Yellow || 
                tbBrokerHostname3.BackColor == Color.Yellow || tbBrokerPort3.BackColor == Color.Yellow || 
                tbUsername.BackColor == Color.Yellow || tbPassword.BackColor == Color.Yellow || tbClientID.BackColor == Color.Yellow || cbTLSLevel.BackColor == Color.Yellow || cbTLSCertificate.BackColor == Color.Yellow || 
                tbKeepalive.BackColor == Color.Yellow);
        }

        /// <summary>
        /// Refresh only reads the device (`apply` false). `busyWait` must be assigned before the
        /// task starts, because the task reads that field. `ShowDialog` then blocks this handler
        /// while pumping messages, so the task's `Invoke` calls can run.
        /// </summary>
        private void btnRefreshMQTT_Click(object sender, EventArgs e) {
            if (ranger.IsConnected) {
                busyWait = new frmBusyWait(ranger);

                ApplyRefreshMQTTTask(false, false);

                busyWait.ShowDialog(this);
            }
        }

        private void btnSetMQTTToDefaults_Click(object sender, EventArgs e) {
            if (ranger.IsConnected) {
                // The last argument makes "No" the default button, so pressing Enter does not
                // reset the device.
                frmDialog dlg = new frmDialog(
                    "Are you sure you want to set factory defaults?\n\nThe following settings will be restored to their factory default values:\n\n"+
                    "  -Cloud Service Provider\n" +
                    "  -Broker 1 Address\n" +
                    "  -Broker 2 Address\n" +
                    "  -Broker 3 Address\n" +
                    "  -Username\n" +
                    "  -Password\n" +
                    "  -Client ID\n" +
                    "  -TLS Level\n" +
                    "  -TLS Certificate\n" +
                    "  -Keepalive\n" +
                    "  -Sparkplug Group ID\n" +
                    "  -Sparkplug Edge Node ID\n" +
                    "  -Sparkplug Require Primary Host ONLINE to Publish\n" +
                    "  -Sparkplug Primary Host ID List",
                    "Set Factory Defaults?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                if (DialogResult.Yes == dlg.ShowDialog(this)) {
                    busyWait = new frmBusyWait(ranger);

                    // With `apply` and `setDefaults` both true, the task writes no control values;
                    // it runs the factory-default calls instead.
                    ApplyRefreshMQTTTask(true, true);

                    busyWait.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Before starting, asks the user to confirm an unusual port/TLS pairing on broker 1. The
        /// check runs only when broker 1's port or the TLS level is pending.
        /// </summary>
        private void btnApplyMQTT_Click(object sender, EventArgs e) {
            if (ranger.IsConnected) {
                if (tbBrokerPort1.BackColor == Color.Yellow || cbTLSLevel.BackColor == Color.Yellow) {
                    // `TryParse` stores 0 in `port` when parsing fails, so unparsable text matches
                    // neither port check below and no warning is shown.
                    ushort port = 8883; ushort.TryParse(tbBrokerPort1.Text.Trim(), out port);
                    MQTT.TLS_LEVEL tlsLevel;
                    switch (cbTLSLevel.Text) {
                        case "Disabled":
                            tlsLevel = MQTT.TLS_LEVEL.DISABLED;
                            break;
                        case "Enabled":
                            tlsLevel = MQTT.TLS_LEVEL.NO_VALIDATION;
                            break;
                        case "Enabled, Verify CA":
                            tlsLevel = MQTT.TLS_LEVEL.CA_VALIDATION;
                            break;
                        case "Enabled, Verify CA and Hostname":
                        // Any other text, including "Enabled, Verify Hostname", falls to
                        // FULL_VALIDATION. Only DISABLED matters for the checks that follow.
                        default:
                            tlsLevel = MQTT.TLS_LEVEL.FULL_VALIDATION;
                            break;
                    }
                    // Example: port 1883 with "Enabled" maps to `NO_VALIDATION` and brings up the
                    // first warning. Port 8883 with "Disabled" brings up the second. Any answer
                    // other than Yes returns without touching the device.
                    if (port == 1883 && tlsLevel != MQTT.TLS_LEVEL.DISABLED) {
                        frmDialog dlg = new frmDialog("MQTT broker port 1883 most commonly requires TLS encryption be disabled.\n\nAre you sure you want to connect MQTT on port 1883 with TLS encryption enabled?", "MQTT TLS Encryption Enabled", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DialogResult.Yes != dlg.ShowDialog(this))
                            return;
                    } else if (port == 8883 && tlsLevel == MQTT.TLS_LEVEL.DISABLED) {
                        frmDialog dlg = new frmDialog("MQTT broker port 8883 most commonly requires TLS encryption be enabled.\n\nAre you sure you want to connect MQTT on port 8883 with TLS encryption disabled?", "MQTT TLS Encryption Disabled", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DialogResult.Yes != dlg.ShowDialog(this))
                            return;
                    }
                }

                // Created before the task starts, because the task calls methods of this dialog
                // through `busyWait`.
                busyWait = new frmBusyWait(ranger);

                // Defaults are written instead of the edited fields when the FenleTec cloud option
                // is selected, or broker 1's hostname is that dev host or empty.
                ApplyRefreshMQTTTask(true, rbFenleTecCloud.Checked || tbBrokerHostname1.Text.Trim() == MQTT.DEFAULT_HOSTNAME || tbBrokerHostname1.Text.Trim() == "");

                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs one pass per loop: wake the device, optionally write settings, then read status and
        /// credentials back. A `continue` inside the outer loop jumps straight to its condition, so
        /// a failed write skips the remaining writes and the refresh. The pass repeats until
        /// `busyWait.Done` returns true for the status. A repeated pass writes every yellow control
        /// again, because colours change only when the tab is refilled. Returns the last status.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshMQTTTask(bool apply, bool setDefaults) {
            return Task.Factory.StartNew(() => {
                CommandStatus status = CommandStatus.Succeeded;
                // Decides whether the reconnect prompt is offered. Broker 2 and broker 3 writes
                // never set it, so a change limited to those brokers skips the prompt.
                bool applied = false;

                do {
                    Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
                    ranger.WakeAndResetConsole();

                    if (apply) {
                        if (setDefaults) {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Credentials to Factory Defaults");
                            if (CommandStatus.Succeeded != (status = ranger.MQTT.SetFactoryDefaultCredentials()))
                                continue;
                            // The Sparkplug edge node ID and the require-primary-host setting are
                            // reset here only on devices without custom group ID support.
                            if (!ranger.SparkPlug.SupportsCustomGroupID) {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sparkplug Edge Node ID to Factory Default");
                                if (CommandStatus.Succeeded != (status = ranger.SparkPlug.SetEdgeNodeIDFactoryDefault()))
                                    continue;
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sparkplug Require Primary Host ONLINE to Publish to Factory Default");
                                if (CommandStatus.Succeeded != (status = ranger.SparkPlug.SetRequireServerStateDefault()))
                                    continue;
                            }
                            applied = true;
                        } else {
                            // Broker 1 Hostname
                            if (tbBrokerHostname1.BackColor == Color.Yellow) {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Broker 1 Hostname");
                                // Control text is read through `Invoke` so it is accessed on the
                                // UI thread, not the task's thread.
                                string hostname = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbBrokerHostname1);
                                if (CommandStatus.Succeeded != (status = ranger.MQTT.SetHostname(0, hostname.Trim())))
                                    continue;
                                applied = true;
                            }

                            // Broker 1 Port
                            if (tbBrokerPort1.BackColor == Color.Yellow) {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Broker 1 Port");
                                // This port was yellow, so it parsed when coloured. If parsing
                                // fails now, `port` is 0 and that value is sent.
                                ushort port; ushort.TryParse(((string)Invoke(new TextBoxDelegate(getTextBoxText), tbBrokerPort1)).Trim(), out port);
                                if (CommandStatus.Succeeded != (status = ranger.MQTT.SetPort(0, port)))
                                    continue;
                                applied = true;
                            }

                            // The broker 2 and broker 3 controls are ignored entirely on devices
                            // with a single broker.
                            if (ranger.MQTT.SupportsMultipleBrokers) {
                                // Broker 2 Hostname
                                if (tbBrokerHostname2.BackColor == Color.Yellow) {
                                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Broker 2 Hostname");
                                    string hostname = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbBrokerHostname2);
                                    if (CommandStatus.Succeeded != (status = ranger.MQTT.SetHostname(1, hostname.Trim())))
                                        continue;
                                }

                                // Broker 2 Port
                                if (tbBrokerPort2.BackColor == Color.Yellow) {
                                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Broker 2 Port");
                                    // if we are disabling broker 2, set it to factory default
                                    if (string.IsNullOrEmpty(ranger.MQTT.Credentials.Hostname[1]))
                                        status = ranger.MQTT.SetPortFactoryDefault(1);
                                    else {
                                        ushort port; ushort.TryParse(((string)Invoke(new TextBoxDelegate(getTextBoxText), tbBrokerPort2)).Trim(), out port);
                                        status = ranger.MQTT.SetPort(1, port);
                                    }

                                    if (CommandStatus.Succeeded != status)
                                        continue;
                                }

                                // Broker 3 Hostname
                                if (tbBrokerHostname3.BackColor == Color.Yellow) {
                                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Broker 3 Hostname");
                                    string hostname = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbBrokerHostname3);
                                    if (CommandStatus.Succeeded != (status = ranger.MQTT.SetHostname(2, hostname.Trim())))
                                        continue;
                                }

                                // Broker 3 Port
                                if (tbBrokerPort3.BackColor == Color.Yellow) {
                                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Broker 3 Port");
                                    // if we are disabling broker 3, set it to factory default
                                    if (string.IsNullOrEmpty(ranger.MQTT.Credentials.Hostname[2]))
                                        status = ranger.MQTT.SetPortFactoryDefault(2);
                                    else {
                                        ushort port; ushort.TryParse(((string)Invoke(new TextBoxDelegate(getTextBoxText), tbBrokerPort3)).Trim(), out port);
                                        status = ranger.MQTT.SetPort(2, port);
                                    }

                                    if (CommandStatus.Succeeded != status)
                                        continue;
                                }
                            }
                            // Username
                            if (tbUsername.BackColor == Color.Yellow) {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Username");
                                string username = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbUsername);
                                if (CommandStatus.Succeeded != (status = ranger.MQTT.SetUsername(username.Trim())))
                                    continue;
                                applied = true;
                            }

                            // Password
                            if (tbPassword.BackColor == Color.Yellow) {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Password");
                                string password = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbPassword);
                                if (CommandStatus.Succeeded != (status = ranger.MQTT.SetPassword(password.Trim())))
                                    continue;
                                applied = true;
                            }

                            // Client ID
                            if (tbClientID.BackColor == Color.Yellow) {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Client ID");
                                string clientID = (string)Invoke(new TextBoxDelegate(getTextBoxText), tbClientID);
                                if (CommandStatus.Succeeded != (status = ranger.MQTT.SetClientID(clientID.Trim())))
                                    continue;
                                applied = true;
                            }

                            // Keepalive
                            if (tbKeepalive.BackColor == Color.Yellow) {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT Keepalive");
                                // A yellow keepalive lies between 30 and 1500, so the cast to
                                // `UInt16` keeps the value. Text that does not parse leaves
                                // `keepalive` with whatever the parser stored.
                                UInt32 keepalive; Ranger.TryParseTimeSpan((string)Invoke(new TextBoxDelegate(getTextBoxText), tbKeepalive), out keepalive);
                                if (CommandStatus.Succeeded != (status = ranger.MQTT.SetKeepalive((UInt16)keepalive)))
                                    continue;
                                applied = true;
                            }

                            // TLS level
                            if (cbTLSLevel.BackColor == Color.Yellow) {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT TLS Mode");
                                // The combo's display text is passed as is; `SetTLSLevel` takes
                                // the string form.
                                string tlsLevel = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbTLSLevel);
                                if (CommandStatus.Succeeded != (status = ranger.MQTT.SetTLSLevel(tlsLevel)))
                                    continue;
                                applied = true;
                            }

                            // TLS cert
                            if (cbTLSCertificate.BackColor == Color.Yellow) {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting MQTT TLS Certificate");
                                string cert = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbTLSCertificate);
                                if (CommandStatus.Succeeded != (status = ranger.MQTT.SetTLSSecurityTag(cert)))
                                    continue;
                                applied = true;
                            }
                        }
                    }

                    // Runs after every pass, whether or not anything was written, so Refresh and
                    // Apply share this read-back path.
                    Invoke(new StringDelegate(ClearMQTTTabStatus), "Updating");
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading MQTT Status");
                    // Status is read before credentials. The tabs are refilled only when both
                    // reads succeed, which also resets the control colours against the new cached
                    // values.
                    if (CommandStatus.Succeeded == (status = ranger.MQTT.Refresh())) {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading MQTT Credentials");
                        
                        if (CommandStatus.Succeeded == (status = ranger.MQTT.RefreshCredentials())) {
                            Invoke(new VoidDelegate(FillMQTTStatus));
                            Invoke(new VoidDelegate(FillMQTTTabStatus));
                            Invoke(new VoidDelegate(FillMQTTTabSettings));
                            Invoke(new VoidDelegate(FillSparkPlugTabSettings));

                            if (applied && (status == CommandStatus.Succeeded)) {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "MQTT Settings Changed");
                                // `MQTTReconnectDialog` runs on the UI thread and returns true
                                // only when the user agrees to reconnect or connect.
                                if (((bool)Invoke(new BoolDelegate(MQTTReconnectDialog)))) {
                                    // Each pass disconnects if the state is `CONNECTED` or
                                    // connects if it is `DISCONNECTED`, then hands the status to
                                    // `busyWait.Done`. In any other state nothing is called and
                                    // the previous status is reused.
                                    do {
                                        if (ranger.MQTT.State == MQTT.STATE.CONNECTED) {
                                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Reconnecting MQTT");
                                            if (CommandStatus.Succeeded == (status = ranger.MQTT.Disconnect()))
                                                continue;
                                        } else if (ranger.MQTT.State == MQTT.STATE.DISCONNECTED) {
                                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Connecting MQTT");
                                            status = ranger.MQTT.Connect();
                                        }
                                    } while (!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), status));
                                }
                            }
                        }
                    }
                } while (!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), status));

                // The outer loop's final `busyWait.Done` check has already accepted this status.
                return status;
            });
        }

        /// <summary>
        /// Tells the user that changes apply only on the next MQTT connection. A Yes in either
        /// question dialog makes the caller reconnect now. A No leaves a Reconnect or Connect
        /// button visible for later. When the device is neither connected nor able to force a
        /// connection, only an OK notice is shown and false is returned.
        /// </summary>
        private bool MQTTReconnectDialog() {
            string message = "Changes to MQTT settings will not take effect until the next MQTT connection.";

            if (ranger.MQTT.State == MQTT.STATE.CONNECTED) {
                message += "\n\nWould you like to reconnect now?";
                frmDialog dlgReconnect = new frmDialog(message, "Reconnect MQTT?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DialogResult.Yes == dlgReconnect.ShowDialog(this))
                    return true;

                // The button caption tells `btnReconnectMQTT_Click` nothing itself. That handler
                // decides again from the current MQTT state.
                btnReconnectMQTT.Text = "Reconnect";
                btnReconnectMQTT.Visible = true;
            } else if (ranger.MQTT.State == MQTT.STATE.DISCONNECTED && ranger.MQTT.SupportsForcedConnect) {
                message += "\n\nWould you like to connect now?";
                frmDialog dlgConnect = new frmDialog(message, "Connect MQTT?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DialogResult.Yes == dlgConnect.ShowDialog(this))
                    return true;

                btnReconnectMQTT.Text = "Connect";
                btnReconnectMQTT.Visible = true;
            } else {
                frmDialog dlg = new frmDialog(message, "MQTT Settings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dlg.ShowDialog(this);
            }

            return false;
        }

        /// <summary>
        /// Starts the matching task without waiting for it and without a busy dialog, then hides
        /// the button right away. In any state other than `CONNECTED` or `DISCONNECTED`, only the
        /// button is hidden.
        /// </summary>
        private void btnReconnectMQTT_Click(object sender, EventArgs e) {
            if (ranger.IsConnected) {
                if (ranger.MQTT.State == MQTT.STATE.CONNECTED)
                    ReconnectMQTTTask();
                else if (ranger.MQTT.State == MQTT.STATE.DISCONNECTED)
                    ConnectMQTTTask();
                btnReconnectMQTT.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// When the certificate dialog closes with OK, the status refresh handler runs so the form
        /// shows the device's current state.
        /// </summary>
        private void btnManageTLSCertificates_Click(object sender, EventArgs e) {
            if (ranger.IsConnected) {
                certificates = new frmCertificates(ranger, this);
                if (DialogResult.OK == certificates.ShowDialog(this))
                    btnRefreshStatus_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Wakes the device console first, as `ApplyRefreshMQTTTask` does, then requests an MQTT
        /// connection on a pool thread.
        /// </summary>
        public Task<CommandStatus> ConnectMQTTTask() {
            return Task.Factory.StartNew(() => {
                ranger.WakeAndResetConsole();
                return ranger.MQTT.Connect();
            });
        }

        /// <summary>
        /// Despite its name, this task only wakes the console and calls `Disconnect`; it issues no
        /// `Connect` afterwards.
        /// </summary>
        public Task<CommandStatus> ReconnectMQTTTask() {
            return Task.Factory.StartNew(() => {
                ranger.WakeAndResetConsole();
                return ranger.MQTT.Disconnect();
            });
        }
    }
}
