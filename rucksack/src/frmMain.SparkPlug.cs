/*
 * Drives the connection, Sparkplug and GPS tabs of the main form. It shows broker and Sparkplug
 * settings read from the connected device, highlights edits, and writes them back to the device.
 * The Sparkplug text and check handlers turn a field yellow when it differs from the stored device
 * setting and red when it holds a forbidden character. That colour is the shared dirty flag:
 * btnApplySparkPlug_refresh reads it to enable Apply, and ApplyRefreshSparkPlugTask reads it to
 * choose what to write. The Refresh, Defaults and Apply buttons create busyWait, start the task on
 * a worker thread, then show busyWait modally while the worker marshals messages, text reads and
 * tab refills through Invoke. The fill methods do nothing in offlineMode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.IO.Compression;
using System.Runtime.Versioning;

using SFCore;
using System.Xml.XPath;

namespace rucksack
{
    public partial class frmMain : Form
    {
        #region MQTT

        /// <summary>
        /// Rebuilds every broker and Sparkplug connection field whenever the cloud choice changes.
        /// In the cloud branch each field is locked to fixed or device-derived values. In the other
        /// branch, editability follows rbCustomCloud.Enabled rather than whether that option is
        /// checked, and the values come from the device's stored credentials.
        /// FillSparkPlugTabSettings also calls this directly after setting the radio buttons.
        /// </summary>
        private void rbCloud_CheckedChanged(object sender, EventArgs e)
        {
            // In cloud mode every field is disabled and overwritten. The user can't edit anything
            // here, and the stored credentials aren't read for the hostnames.
            if (rbFenleTecCloud.Checked)
            {
                tbBrokerHostname1.Enabled = false;
                tbBrokerHostname1.Text = MQTT.DEFAULT_HOSTNAME;
                tbBrokerPort1.Enabled = false;
                // 8883 is the standard port for MQTT over TLS. It matches the locked TLS level
                // below.
                tbBrokerPort1.Text = ((ushort)8883).ToString();

                tbBrokerHostname2.Enabled = false;
                // The secondary and tertiary broker slots are blanked because cloud mode uses only
                // the single default hostname.
                tbBrokerHostname2.Text = String.Empty;
                tbBrokerPort2.Enabled = false;
                tbBrokerPort2.Text = String.Empty;

                tbBrokerHostname3.Enabled = false;
                tbBrokerHostname3.Text = String.Empty;
                tbBrokerPort3.Enabled = false;
                tbBrokerPort3.Text = String.Empty;

                tbUsername.Enabled = false;
                // The modem IMEI serves as username, client ID and edge node ID in this mode.
                tbUsername.Text = ranger.Modem.IMEI;
                showPassword.Visible = false;
                tbPassword.Enabled = false;
                // A fixed mask of asterisks is shown instead of a stored password length. Hiding
                // showPassword keeps the real value from being revealed.
                tbPassword.Text = new String('*', "X".Length);
                tbClientID.Enabled = false;
                tbClientID.Text = ranger.Modem.IMEI;

                cbTLSLevel.Enabled = false;
                cbTLSLevel.ForeColor = SystemColors.GrayText;
                cbTLSLevel.Text = "Enabled, Verify CA and Hostname";
                cbTLSCertificate.Enabled = false;
                cbTLSCertificate.ForeColor = SystemColors.GrayText;
                cbTLSCertificate.Text = "Factory Certificate";

                tbKeepalive.Enabled = false;

                tbGroupID.Enabled = false;
                // The group ID depends on the device. If it supports a custom group ID, its
                // cloud-specific setting is shown; otherwise the device's current GroupID is
                // shown.
                tbGroupID.Text = ranger.SparkPlug.SupportsCustomGroupID ? ranger.SparkPlug.Settings.SF_Cloud_GroupID : ranger.SparkPlug.GroupID;
                tbEdgeNodeID.Enabled = false;
                tbEdgeNodeID.Text = ranger.Modem.IMEI;
                RequireServerState.Enabled = false;
                // Cloud mode always displays the require-server-state option as checked and
                // locked.
                RequireServerState.Checked = true;
                tbPrimaryHostIDList.Enabled = false;
                tbPrimaryHostIDList.Text = String.Empty;
            }
            else
            {
                tbBrokerHostname1.Enabled = rbCustomCloud.Enabled;
                tbBrokerPort1.Enabled = rbCustomCloud.Enabled;
                // Broker slots 2 and 3 are editable in offline mode, or when custom entry is
                // enabled and the device reports support for multiple brokers.
                tbBrokerHostname2.Enabled = offlineMode || (rbCustomCloud.Enabled && ranger.MQTT.SupportsMultipleBrokers);
                tbBrokerPort2.Enabled = offlineMode || (rbCustomCloud.Enabled && ranger.MQTT.SupportsMultipleBrokers);
                tbBrokerHostname3.Enabled = offlineMode || (rbCustomCloud.Enabled && ranger.MQTT.SupportsMultipleBrokers);
                tbBrokerPort3.Enabled = offlineMode || (rbCustomCloud.Enabled && ranger.MQTT.SupportsMultipleBrokers);

                tbUsername.Enabled = rbCustomCloud.Enabled;
                showPassword.Visible = false;
                tbPassword.Enabled = rbCustomCloud.Enabled;
                tbClientID.Enabled = rbCustomCloud.Enabled;

                cbTLSLevel.Enabled = rbCustomCloud.Enabled;
                cbTLSLevel.ForeColor = SystemColors.WindowText;
                cbTLSCertificate.Enabled = rbCustomCloud.Enabled;
                cbTLSCertificate.ForeColor = SystemColors.WindowText;

                tbKeepalive.Enabled = rbCustomCloud.Enabled;

                // Optional Sparkplug fields follow the same pattern. Offline mode enables them
                // regardless, so settings can be prepared without a device. Online, the matching
                // Supports flag must be true.
                tbGroupID.Enabled = offlineMode || (rbCustomCloud.Enabled && ranger.SparkPlug.SupportsCustomGroupID);
                tbEdgeNodeID.Enabled = rbCustomCloud.Enabled;
                RequireServerState.Enabled = offlineMode || (rbCustomCloud.Enabled && ranger.SparkPlug.SupportsRequireServerState);
                tbPrimaryHostIDList.Enabled = offlineMode || ranger.SparkPlug.SupportsHostIDList;

                // Hostnames, username, password mask and certificate are taken from the device
                // only when its stored hostname is custom. Otherwise they are blanked so cloud
                // credentials don't leak into the custom fields.
                if (ranger.MQTT.Credentials.HostnameIsCustom)
                {
                    tbBrokerHostname1.Text = ranger.MQTT.Credentials.Hostname[0];
                    tbBrokerHostname2.Text = ranger.MQTT.Credentials.Hostname[1];
                    tbBrokerHostname3.Text = ranger.MQTT.Credentials.Hostname[2];
                    tbUsername.Text = ranger.MQTT.Credentials.Username;
                    // The mask length equals the stored password length. For example, a
                    // 6-character password shows six asterisks.
                    tbPassword.Text = new String('*', ranger.MQTT.Credentials.Password.Length);
                    switch (ranger.MQTT.Credentials.TLSSecurityTag)
                    {
                        case MQTT.TLS_SEC_TAG.NO_CERT:
                            cbTLSCertificate.Text = "No Certificate";
                            break;
                        case MQTT.TLS_SEC_TAG.FACTORY_CERT:
                            cbTLSCertificate.Text = "Factory Certificate (default)";
                            break;
                        case MQTT.TLS_SEC_TAG.USER_CERT:
                            cbTLSCertificate.Text = "User Certificate";
                            break;
                        default:
                            // An unrecognised security tag clears the selection instead of showing
                            // a misleading certificate.
                            cbTLSCertificate.SelectedIndex = -1;
                            break;
                    }
                }
                else
                {
                    tbBrokerHostname1.Text = "";
                    tbBrokerHostname2.Text = "";
                    tbBrokerHostname3.Text = "";
                    tbUsername.Text = "";
                    tbPassword.Text = "";
                    // With no custom hostname stored, the certificate defaults to User
                    // Certificate.
                    cbTLSCertificate.Text = "User Certificate";
                }

                // These steps run whether or not the hostname is custom. Port 1 always comes from
                // the stored credentials.
                tbBrokerPort1.Text = ranger.MQTT.Credentials.Port[0].ToString();
                // Ports 2 and 3 are shown only when the matching hostname box is nonblank. The
                // hostnames must be filled above before this check, or the ports would be tested
                // against stale text.
                tbBrokerPort2.Text = (String.IsNullOrEmpty(tbBrokerHostname2.Text.Trim())) ? String.Empty : ranger.MQTT.Credentials.Port[1].ToString();
                tbBrokerPort3.Text = (String.IsNullOrEmpty(tbBrokerHostname3.Text.Trim())) ? String.Empty : ranger.MQTT.Credentials.Port[2].ToString();
                tbClientID.Text = ranger.MQTT.Credentials.ClientID;
                // Maps the stored TLS level to the combo text. An unknown level clears the
                // selection.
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

                // Custom mode shows the device's custom group ID when supported, otherwise the
                // device's current GroupID.
                tbGroupID.Text = ranger.SparkPlug.SupportsCustomGroupID ? ranger.SparkPlug.Settings.Custom_GroupID : ranger.SparkPlug.GroupID;
                tbEdgeNodeID.Text = ranger.SparkPlug.Settings.EdgeNodeID;
                // The box shows checked when the device lacks the feature, so unsupported devices
                // read as always requiring server state.
                RequireServerState.Checked = !ranger.SparkPlug.SupportsRequireServerState || ranger.SparkPlug.Settings.RequireServerState;
                // An unsupported host ID list is shown as empty.
                tbPrimaryHostIDList.Text = ranger.SparkPlug.SupportsHostIDList ? ranger.SparkPlug.Settings.HostIDList : String.Empty;
            }

            // The keepalive display is shared by both modes. A manual value in seconds is
            // formatted as a time span, and otherwise the box reads Auto.
            if (ranger.MQTT.Credentials.ManualKeepalive)
            {
                tbKeepalive.Text = Ranger.FormatTimeSpan(new TimeSpan(0, 0, (int)ranger.MQTT.Credentials.Keepalive));
            }
            else
            {
                tbKeepalive.Text = "Auto";
            }

            if (!offlineMode)
            {
                // Both radio buttons turn yellow when the selected option disagrees with the
                // device's stored hostname kind, which flags an unapplied switch. For example,
                // choosing custom while the device holds the cloud hostname turns them yellow.
                if ((rbFenleTecCloud.Checked && ranger.MQTT.Credentials.HostnameIsCustom) || (rbCustomCloud.Checked && ranger.MQTT.Credentials.HostnameIsSFCloud))
                {
                    rbFenleTecCloud.BackColor = Color.Yellow;
                    rbCustomCloud.BackColor = Color.Yellow;
                }
                else
                {
                    rbFenleTecCloud.BackColor = Color.White;
                    rbCustomCloud.BackColor = Color.White;
                }
            }
            else
            {
                // In offline mode there is no device state to compare against, so no highlight is
                // shown.
                rbFenleTecCloud.BackColor = Color.White;
                rbCustomCloud.BackColor = Color.White;
            }
        }
        #endregion

        #region Sparkplug
        /// <summary>
        /// Writes the same placeholder text into the value column of every Sparkplug info row. The
        /// task uses it to show "Updating" while reading.
        /// </summary>
        private void ClearSparkPlugTabStatus(string status)
        {
            foreach (ListViewItem i in sparkplugInfo.Items)
            {
                i.SubItems[1].Text = status;
            }
        }

        /// <summary>
        /// Fills the Sparkplug info list by fixed row index. Rows 0 to 6 are server state with
        /// elapsed time, primary host ID, namespace, group ID, edge node ID, bdSeq and sequence, so
        /// the list must hold at least seven rows.
        /// </summary>
        private void FillSparkPlugTabStatus()
        {
            if (!offlineMode)
            {
                // Elapsed time is the device-reported duration plus the whole seconds since it was
                // last synced. For example, 90 s reported and synced 30.7 s ago gives 90 + 30 =
                // 120 s.
                sparkplugInfo.Items[0].SubItems[1].Text = ranger.SparkPlug.ServerStateString + " (" + Ranger.FormatTimeSpan(ranger.SparkPlug.ServerStateElapsed.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.SparkPlug.ServerStateElapsedLastSynced).TotalSeconds))) + ")";
                // A host ID is meaningful only once the server state is ONLINE or OFFLINE. In any
                // other state the row shows "--".
                if ((ranger.SparkPlug.ServerState == SparkPlug.SERVER_STATE.ONLINE) || (ranger.SparkPlug.ServerState == SparkPlug.SERVER_STATE.OFFLINE))
                {
                    sparkplugInfo.Items[1].SubItems[1].Text = ranger.SparkPlug.ServerHostID;
                }
                else
                {
                    sparkplugInfo.Items[1].SubItems[1].Text = "--";
                }

                sparkplugInfo.Items[2].SubItems[1].Text = ranger.SparkPlug.Namespace;
                sparkplugInfo.Items[3].SubItems[1].Text = ranger.SparkPlug.GroupID;
                sparkplugInfo.Items[4].SubItems[1].Text = ranger.SparkPlug.EdgeNodeID;
                sparkplugInfo.Items[5].SubItems[1].Text = ranger.SparkPlug.bdSeq.ToString();
                sparkplugInfo.Items[6].SubItems[1].Text = ranger.SparkPlug.Sequence.ToString();

                // The warning label appears only when connected to the default hostname and the
                // device reports that particular group ID value.
                lblExpiredWarning.Visible = ranger.MQTT.Hostname == MQTT.DEFAULT_HOSTNAME && ranger.SparkPlug.GroupID == "expd";
            }
        }

        /// <summary>
        /// Resets the Sparkplug tab to an unknown state. Indeterminate on the checkbox marks the
        /// server-state setting as not yet read, and white backgrounds clear any pending-edit
        /// highlight.
        /// </summary>
        private void ClearSparkPlugTab()
        {
            ClearSparkPlugTabStatus("--");
            tbGroupID.Text = String.Empty;
            tbGroupID.BackColor = Color.White;
            tbEdgeNodeID.Text = String.Empty;
            tbEdgeNodeID.BackColor = Color.White;
            RequireServerState.Checked = false;
            RequireServerState.CheckState = CheckState.Indeterminate;
            RequireServerState.BackColor = Color.White;
            tbPrimaryHostIDList.Text = String.Empty;
            tbPrimaryHostIDList.BackColor = Color.White;
        }

        /// <summary>
        /// Copies the device's stored Sparkplug settings into the editable fields. It then calls
        /// each change handler directly so highlights and the Apply button are recomputed even if
        /// no change event fires. Finally it syncs the cloud radio buttons and rebuilds the
        /// connection fields through rbCloud_CheckedChanged.
        /// </summary>
        private void FillSparkPlugTabSettings()
        {
            if (!offlineMode)
            {
                // Group ID is loaded from the custom setting here. rbCloud_CheckedChanged, called
                // at the end, may overwrite it according to the cloud choice and device support.
                tbGroupID.Text = ranger.SparkPlug.Settings.Custom_GroupID;
                tbGroupID_TextChanged(this, new EventArgs());
                tbEdgeNodeID.Text = ranger.SparkPlug.Settings.EdgeNodeID;
                tbEdgeNodeID_TextChanged(this, new EventArgs());
                RequireServerState.Enabled = ranger.SparkPlug.SupportsRequireServerState;
                RequireServerState.Checked = (!ranger.SparkPlug.SupportsRequireServerState) || ranger.SparkPlug.Settings.RequireServerState;
                // Checked also reads true while the box is Indeterminate from ClearSparkPlugTab,
                // so CheckState is set explicitly to leave that state.
                RequireServerState.CheckState = RequireServerState.Checked ? CheckState.Checked : CheckState.Unchecked;
                RequireServerState_CheckedChanged(this, new EventArgs());
                tbPrimaryHostIDList.Enabled = ranger.SparkPlug.SupportsHostIDList;
                tbPrimaryHostIDList.Text = ranger.SparkPlug.SupportsHostIDList ? ranger.SparkPlug.Settings.HostIDList : String.Empty;
                tbPrimaryHostIDList_TextChanged(this, new EventArgs());
                rbFenleTecCloud.Checked = ranger.MQTT.Credentials.HostnameIsSFCloud;
                rbCustomCloud.Checked = ranger.MQTT.Credentials.HostnameIsCustom;
                // Must follow the radio assignments, because the rebuild branches on
                // rbFenleTecCloud.Checked.
                rbCloud_CheckedChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Colours the group ID box. Red means it contains '#', '/' or '+', characters that MQTT
        /// reserves in topic names, and red takes precedence. Yellow means online, enabled, and
        /// either blank or different from the stored custom group ID. White means no change. Only
        /// yellow enables Apply, so a red value can't be written.
        /// </summary>
        private void tbGroupID_TextChanged(object sender, EventArgs e)
        {
            groupIDHelpLink.Visible = !offlineMode;
            if ((tbGroupID.Text.Contains("#")) || (tbGroupID.Text.Contains("/")) || (tbGroupID.Text.Contains("+")))
            {
                tbGroupID.BackColor = Color.Red;
            }
            else
            {
                // The comparison uses trimmed text, so " abc " matches a stored "abc" and stays
                // white.
                if ((!offlineMode) && (tbGroupID.Enabled) && ((String.IsNullOrEmpty(tbGroupID.Text.Trim())) || (ranger.SparkPlug.Settings.Custom_GroupID != tbGroupID.Text.Trim())))
                    tbGroupID.BackColor = Color.Yellow;
                else
                    tbGroupID.BackColor = Color.White;
            }
            btnApplySparkPlug_refresh();
        }

        /// <summary>
        /// Same rules as the group ID handler, compared against the stored edge node ID. Red for
        /// reserved characters, yellow for blank or changed while online and enabled, white
        /// otherwise.
        /// </summary>
        private void tbEdgeNodeID_TextChanged(object sender, EventArgs e)
        {
            edgeNodeIDHelpLink.Visible = !offlineMode;
            if ((tbEdgeNodeID.Text.Contains("#")) || (tbEdgeNodeID.Text.Contains("/")) || (tbEdgeNodeID.Text.Contains("+")))
            {
                tbEdgeNodeID.BackColor = Color.Red;
            }
            else
            {
                if ((!offlineMode) && (tbEdgeNodeID.Enabled) && ((String.IsNullOrEmpty(tbEdgeNodeID.Text.Trim())) || (ranger.SparkPlug.Settings.EdgeNodeID != tbEdgeNodeID.Text.Trim())))
                    tbEdgeNodeID.BackColor = Color.Yellow;
                else
                    tbEdgeNodeID.BackColor = Color.White;
            }
            btnApplySparkPlug_refresh();
        }

        /// <summary>
        /// Yellow when online, enabled, and the checkbox differs from the stored setting. Yellow
        /// here is what makes the apply task write this value.
        /// </summary>
        private void RequireServerState_CheckedChanged(object sender, EventArgs e)
        {
            if ((!offlineMode) && (RequireServerState.Enabled) && (ranger.SparkPlug.Settings.RequireServerState != RequireServerState.Checked))
                RequireServerState.BackColor = Color.Yellow;
            else
                RequireServerState.BackColor = Color.White;
            btnApplySparkPlug_refresh();
        }

        /// <summary>
        /// Normalises the comma-separated list before comparing it, so spacing alone doesn't count
        /// as a change. For example, " a , b ,c " becomes "a,b,c," and then "a,b,c" after TrimEnd.
        /// Empty text splits to one empty entry and ends as "".
        /// </summary>
        private void tbPrimaryHostIDList_TextChanged(object sender, EventArgs e)
        {
            string newHostIDList = String.Empty;
            foreach (String s in tbPrimaryHostIDList.Text.Trim().Split(','))
            {
                newHostIDList = newHostIDList + s.Trim() + ",";
            }
            if ((!offlineMode) && (tbPrimaryHostIDList.Enabled) && (newHostIDList.TrimEnd(',') != ranger.SparkPlug.Settings.HostIDList))
                tbPrimaryHostIDList.BackColor = Color.Yellow;
            else
                tbPrimaryHostIDList.BackColor = Color.White;
            btnApplySparkPlug_refresh();
        }

        private void cbMetricWriteProtection_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Apply is enabled only while a device is connected and at least one Sparkplug field is
        /// yellow. A red field alone leaves it disabled.
        /// </summary>
        private void btnApplySparkPlug_refresh()
        {
            if (ranger.IsConnected && ((tbGroupID.BackColor == Color.Yellow) ||
                (tbEdgeNodeID.BackColor == Color.Yellow) ||
                (RequireServerState.BackColor == Color.Yellow) ||
                (tbPrimaryHostIDList.BackColor == Color.Yellow)))
            {
                btnApplySparkPlug.Enabled = true;
            }
            else
            {
                btnApplySparkPlug.Enabled = false;
            }
        }

        /// <summary>
        /// Refresh only reads (apply false). busyWait is created first because the task drives it
        /// through Invoke. The task starts before the modal ShowDialog, which blocks this handler
        /// while the worker runs.
        /// </summary>
        private void btnRefreshSparkPlug_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                busyWait = new frmBusyWait(ranger);
                ApplyRefreshSparkPlugTask(false, false);
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// After confirmation, resets every supported Sparkplug field to its factory default, then
        /// reads the values back. No is the preselected button.
        /// </summary>
        private void btnSetSparkPlugToDefaults_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog factoryDefaultsConfirm = new frmDialog(
                    "Are you sure you want to set factory defaults?\n\n" +
                    "The following settings will be restored to their factory default values:\n\n" +
                    "  -Group ID\n" +
                    "  -Edge Node ID\n" +
                    "  -Require Primary Host ONLINE to Publish\n" +
                    "  -Primary Host ID List", "Set Factory Defaults?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (DialogResult.Yes == factoryDefaultsConfirm.ShowDialog(this))
                {
                    busyWait = new frmBusyWait(ranger);
                    ApplyRefreshSparkPlugTask(true, true);
                    busyWait.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Writes only the yellow fields, or defaults when the cloud option is selected, then
        /// refreshes the tab.
        /// </summary>
        private void btnApplySparkPlug_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                busyWait = new frmBusyWait(ranger);
                ApplyRefreshSparkPlugTask(true, rbFenleTecCloud.Checked);
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs one write-then-read pass on a worker thread and retries the whole pass until
        /// busyWait.Done accepts the status. Any failing step hits continue, which in a do-while
        /// jumps straight to that check, so the rest of the pass is skipped. The returned status is
        /// the last one recorded. Callers ignore the Task and rely on busyWait closing.
        /// </summary>
        public Task<SFCore.CommandStatus> ApplyRefreshSparkPlugTask(bool apply, bool setDefaults)
        {
            return Task.Factory.StartNew<SFCore.CommandStatus>(() =>
            {
                bool somethingChanged = false;
                SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;

                do
                {
                    Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
                    // Each pass, including a retry, starts by waking the device console before any
                    // command is sent.
                    ranger.WakeAndResetConsole();

                    // The apply and setDefaults flags combine like this. Refresh passes (false,
                    // false) and only reads. Factory defaults pass (true, true) and reset every
                    // supported field. Apply passes (true, rbFenleTecCloud.Checked), so with the
                    // cloud option selected it writes defaults instead of the edited text.
                    if (apply)
                    {
                        if (ranger.SparkPlug.SupportsCustomGroupID)
                        {
                            if (setDefaults)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sparkplug Group ID to Factory Default");
                                status = ranger.SparkPlug.SetGroupIDFactoryDefault();
                                if (SFCore.CommandStatus.Succeeded != status)
                                    continue;
                                somethingChanged = true;
                            }
                            else if (tbGroupID.BackColor == System.Drawing.Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sparkplug Group ID");
                                // Control text is read through Invoke so the value is fetched on
                                // the UI thread that owns the textbox.
                                string groupID = ((string)Invoke(new TextBoxDelegate(getTextBoxText), new object[] { tbGroupID }));
                                status = ranger.SparkPlug.SetGroupID(groupID.Trim());
                                if (SFCore.CommandStatus.Succeeded != status)
                                    continue;
                                somethingChanged = true;
                            }
                        }

                        // Unlike the other fields, the edge node ID has no support check and is
                        // written on every apply that sets defaults or has it highlighted.
                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sparkplug Edge Node ID to Factory Default");
                            status = ranger.SparkPlug.SetEdgeNodeIDFactoryDefault();
                            if (SFCore.CommandStatus.Succeeded != status)
                                continue;
                            somethingChanged = true;
                        }
                        else if (tbEdgeNodeID.BackColor == System.Drawing.Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sparkplug Edge Node ID");
                            string edgeNodeID = ((string)Invoke(new TextBoxDelegate(getTextBoxText), new object[] { tbEdgeNodeID }));
                            status = ranger.SparkPlug.SetEdgeNodeID(edgeNodeID.Trim());
                            if (SFCore.CommandStatus.Succeeded != status)
                                continue;
                            somethingChanged = true;
                        }

                        if (ranger.SparkPlug.SupportsRequireServerState)
                        {
                            if (setDefaults)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sparkplug Require Primary Host ONLINE to Publish to Factory Default");
                                status = ranger.SparkPlug.SetRequireServerStateDefault();
                                if (SFCore.CommandStatus.Succeeded != status)
                                    continue;
                                somethingChanged = true;
                            }
                            else if (RequireServerState.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sparkplug Require Primary Host ONLINE to Publish");
                                bool requireOnlineState = ((bool)Invoke(new CheckBoxDelegate(getCheckBoxState), new object[] { RequireServerState }));
                                status = ranger.SparkPlug.SetRequireServerState(requireOnlineState);
                                if (SFCore.CommandStatus.Succeeded != status)
                                    continue;
                                somethingChanged = true;
                            }
                        }

                        if (ranger.SparkPlug.SupportsHostIDList)
                        {
                            if (setDefaults)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sparkplug Primary Host ID List to Factory Default");
                                status = ranger.SparkPlug.SetHostIDListFactoryDefault();
                                if (SFCore.CommandStatus.Succeeded != status)
                                    continue;
                                somethingChanged = true;
                            }
                            else if (tbPrimaryHostIDList.BackColor == Color.Yellow)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Sparkplug Primary Host ID List");
                                string hostIDList = String.Empty;
                                // Uses the same trim-and-rejoin normalisation as
                                // tbPrimaryHostIDList_TextChanged, so the value written matches
                                // what was compared. For example, "x, y" is sent as "x,y".
                                foreach (String s in ((string)Invoke(new TextBoxDelegate(getTextBoxText), new object[] { tbPrimaryHostIDList })).Split(','))
                                {
                                    hostIDList = hostIDList + s.Trim() + ",";
                                }
                                status = ranger.SparkPlug.SetHostIDList(hostIDList.TrimEnd(','));
                                if (SFCore.CommandStatus.Succeeded != status)
                                    continue;
                                somethingChanged = true;
                            }
                        }
                    }

                    // After any writes, the device state is read back so the tab shows what the
                    // device actually holds. The rows show "Updating" meanwhile.
                    Invoke(new StringDelegate(ClearSparkPlugTabStatus), "Updating");
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Status");
                    status = ranger.SparkPlug.Refresh();

                    if (SFCore.CommandStatus.Succeeded == status)
                    {
                        // Group ID is read only on devices that support a custom group ID; others
                        // keep the GroupID from Refresh.
                        if (ranger.SparkPlug.SupportsCustomGroupID)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Group ID");
                            status = ranger.SparkPlug.RefreshGroupID();
                            if (SFCore.CommandStatus.Succeeded != status)
                                continue;
                        }

                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Edge Node ID");
                        status = ranger.SparkPlug.RefreshEdgeNodeID();

                        if (SFCore.CommandStatus.Succeeded == status)
                        {
                            if (ranger.SparkPlug.SupportsRequireServerState)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Require Primary Host ONLINE to Publish");
                                status = ranger.SparkPlug.RefreshRequireServerState();
                                if (SFCore.CommandStatus.Succeeded != status)
                                    continue;
                            }

                            if (ranger.SparkPlug.SupportsHostIDList)
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Sparkplug Host ID List");
                                status = ranger.SparkPlug.RefreshHostIDList();
                                if (SFCore.CommandStatus.Succeeded != status)
                                    continue;
                            }

                            // The status rows are filled first, then the settings. Refilling the
                            // settings compares the fields with the freshly read values, which
                            // turns the applied fields white and disables Apply.
                            Invoke(new VoidDelegate(FillSparkPlugTabStatus));
                            Invoke(new VoidDelegate(FillSparkPlugTabSettings));

                            // The reconnect prompt appears only when a write happened during this
                            // pass, the broker hostname is custom, and every read succeeded.
                            if ((somethingChanged) && (ranger.MQTT.HostnameIsCustom) && (status == SFCore.CommandStatus.Succeeded))
                            {
                                Invoke(new StringDelegate(busyWait.DisplayMessage), "Sparkplug Settings Changed");
                                bool disconnect = ((bool)Invoke(new BoolDelegate(SparkplugReconnectDialog)));
                                if (disconnect)
                                {
                                    // The disconnect is repeated until busyWait.Done accepts its
                                    // status. The resulting status then feeds the outer loop
                                    // check.
                                    do
                                    {
                                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reconnecting Sparkplug");
                                        status = ranger.MQTT.Disconnect();
                                    }
                                    while (!((bool)Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { status })));
                                }
                            }
                        }
                    }
                }
                while (!((bool)Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { status })));

                return status;
            });
        }

        /// <summary>
        /// Explains that Sparkplug changes apply on the next MQTT connection. It returns true only
        /// when the user answers Yes: to reconnect while connected, or to connect while
        /// disconnected on a device that supports forced connect. In any other state it shows an OK
        /// warning and returns false.
        /// </summary>
        private bool SparkplugReconnectDialog()
        {
            string question = "Changes to Sparkplug settings will not take effect until the next MQTT connection.";
            if (ranger.MQTT.State == MQTT.STATE.CONNECTED)
            {
                question = question + "\n\nWould you like to reconnect now?";
                frmDialog reconnectMQTTDialog = new frmDialog(question, "Reconnect MQTT?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DialogResult.Yes == reconnectMQTTDialog.ShowDialog(this))
                {
                    return true;
                }
            }
            else if ((ranger.MQTT.State == MQTT.STATE.DISCONNECTED) && (ranger.MQTT.SupportsForcedConnect))
            {
                question = question + "\n\nWould you like to connect now?";
                frmDialog connectMQTTDialog = new frmDialog(question, "Connect MQTT?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DialogResult.Yes == connectMQTTDialog.ShowDialog(this))
                {
                    return true;
                }
            }
            else
            {
                frmDialog reconnectMQTTDialog = new frmDialog(question, "Sparkplug Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                reconnectMQTTDialog.ShowDialog(this);
            }
            return false;
        }

        /// <summary>
        /// Asks the user to confirm enabling metric write-protection and returns true only on Yes.
        /// </summary>
        private bool SparkplugWriteProtectionWarningDialog()
        {
            string warning =
                "WARNING! Enabling Metric Write-Protection will prevent SCADA/IIoT host commands\n" +
                "from writing to metrics that affect device measurement, uptime, and operation.\n" +
                "\nNOTE: SCADA/IIoT hosts can still request rebirth, next server, and force reports." +
                "\n\nAre you sure you want to enable Metric Write-Protection?";
            frmDialog warningDialog = new frmDialog(warning, "Enable Write-Protection?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            return (DialogResult.Yes == warningDialog.ShowDialog(this));
        }
        #endregion

        #region GPS
        /// <summary>
        /// Puts the placeholder text into every GPS info row and NMEA field, and hides the map link
        /// through ClearGPSNMEAData.
        /// </summary>
        private void ClearGPSTabStatus(string status)
        {
            foreach (ListViewItem i in gpsInfo.Items)
            {
                i.SubItems[1].Text = status;
            }
            tbGPSUTCTime.Text = status;
            tbGPSLatitude.Text = status;
            tbGPSLongitude.Text = status;
            tbGPSNumberofSatellites.Text = status;
            tbGPSAltitude.Text = status;
            ClearGPSNMEAData(status);
        }

        /// <summary>
        /// Fills the GPS info rows by fixed index: state, interval, timeout, last fix time and last
        /// fix duration. The list needs at least five rows.
        /// </summary>
        private void FillGPSTabStatus()
        {
            if (!offlineMode)
            {
                gpsInfo.Items[0].SubItems[1].Text = ranger.GNSS.StateString;
                // While GNSS is active, the elapsed time is appended as in the Sparkplug status:
                // reported elapsed plus whole seconds since the last sync. The force-fix button is
                // hidden while a fix is in progress.
                if (ranger.GNSS.Active)
                {
                    gpsInfo.Items[0].SubItems[1].Text = gpsInfo.Items[0].SubItems[1].Text + " (" + Ranger.FormatTimeSpan(ranger.GNSS.StateElapsed.Add(new TimeSpan(0, 0, (int)(DateTime.Now - ranger.GNSS.StateElapsedLastSynced).TotalSeconds))) + ")";
                    btnForceGPSFix.Visible = false;
                }
                else
                {
                    btnForceGPSFix.Visible = true;
                }
                // The interval is in seconds. 0 and the preset values get fixed labels, and any
                // other value is formatted as a time span. For example, 3600 shows "1 hour", while
                // 7200 goes through FormatTimeSpan.
                switch (ranger.GNSS.Interval)
                {
                    case 0:
                        gpsInfo.Items[1].SubItems[1].Text = "Disabled";
                        break;
                    case 3600:
                        gpsInfo.Items[1].SubItems[1].Text = "1 hour";
                        break;
                    case 10800:
                        gpsInfo.Items[1].SubItems[1].Text = "3 hours";
                        break;
                    case 21600:
                        gpsInfo.Items[1].SubItems[1].Text = "6 hours";
                        break;
                    case 43200:
                        gpsInfo.Items[1].SubItems[1].Text = "12 hours";
                        break;
                    default:
                        gpsInfo.Items[1].SubItems[1].Text = Ranger.FormatTimeSpan(new TimeSpan(0, 0, (int)ranger.GNSS.Interval));
                        break;
                }

                gpsInfo.Items[2].SubItems[1].Text = Ranger.FormatTimeSpan(new TimeSpan(0, 0, (int)ranger.GNSS.Timeout));

                // A non-empty last-fix NMEA string is what marks a fix as having occurred. Without
                // one, both fix rows read "No GPS Fix".
                if (!String.IsNullOrEmpty(ranger.GNSS.LastFixNMEAString))
                {
                    // The fix time is shifted by the modem's UTC offset in minutes; an offset of
                    // -300 moves it back five hours. It is then printed in the invariant culture's
                    // general format, so the text doesn't vary with the PC's locale.
                    gpsInfo.Items[3].SubItems[1].Text = (ranger.GNSS.LastFixNMEATime.AddMinutes(ranger.Modem.UTCOffsetMinutes)).ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                    gpsInfo.Items[4].SubItems[1].Text = Ranger.FormatTimeSpan(new TimeSpan(0, 0, (int)ranger.GNSS.LastFixDuration));
                }
                else
                {
                    gpsInfo.Items[3].SubItems[1].Text = "No GPS Fix";
                    gpsInfo.Items[4].SubItems[1].Text = "No GPS Fix";
                }
            }
        }

        /// <summary>
        /// Resets the NMEA detail fields to the given text. The map link is hidden because there is
        /// no position to show.
        /// </summary>
        private void ClearGPSNMEAData(string status)
        {
            tbGPSUTCTime.Text = status;
            tbGPSLatitude.Text = status;
            tbGPSLongitude.Text = status;
            tbGPSNumberofSatellites.Text = status;
            tbGPSAltitude.Text = status;
            showOnMap.Visible = false;
        }
        #endregion
    }
}
