/*
 * Implements the main form's menu and indicator commands: an update check that downloads new
 * firmware files and installer packages into local folders, local scans that pick the newest
 * matching firmware file or installer, and device commands (reboot, factory reset) run as
 * thread-pool tasks behind a modal busy dialog. Other handlers open documents, logs, drivers,
 * child windows and a prefilled support email. The task bodies and the update check reach controls
 * through Invoke. The download stage and the local scans share FirmwareDirectory and
 * UpdatesDirectory, so files fetched by CheckForToolkitUpdate are what findNewestFirmware and
 * hasNewerInstaller later find.
 */
using Microsoft.Win32;
using rucksack.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommandStatus = SFCore.CommandStatus;
namespace rucksack {
    public partial class frmMain : Form {
        /// <summary>
        /// Works in three stages: gather candidates online, download firmware files not yet on
        /// disk, then download the installer if it is newer than ProductVersion. Errors while
        /// gathering are swallowed and leave the lists empty, but errors during the later downloads
        /// are not caught here and reach the caller.
        /// </summary>
        public void CheckForToolkitUpdate() {
            List<FirmwareDLInfo> newestFirmwareFiles = new List<FirmwareDLInfo>();
            List<FirmwareDLInfo> newestModemFiles = new List<FirmwareDLInfo>();
            ToolkitDLInfo newestToolkit = new ToolkitDLInfo { Version = new Version(0, 0, 0, 0) };
            try {
                if(System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()) {
                    System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                    // The ping waits at most 3000 ms, and only a Success reply lets the listing
                    // requests run, so a host that serves HTTP but drops ICMP is treated as
                    // unreachable.
                    System.Net.NetworkInformation.PingReply result = ping.Send("vendor.example", 3000);
                    if(result.Status == System.Net.NetworkInformation.IPStatus.Success) {
                        try {
                            // Each lookup has its own catch, so a failed firmware listing still
                            // lets the installer lookup run.
                            newestFirmwareFiles.AddRange(getNewestOnlineFirmwareFileList());
                        } catch { }
                        try {
                            getNewestOnlineInstaller(out newestToolkit.Uri, out newestToolkit.Filename, out newestToolkit.Version);
                        } catch { }
                    }
                }
            } catch { }
            //if both are current, we're done unless a new update was downloaded earlier
            if(newestFirmwareFiles.Count == 0 && newestModemFiles.Count == 0 && newestToolkit.Version.CompareTo(new Version(ProductVersion)) <= 0) {
                // Invoke runs the lambda on the form's UI thread and waits for it; visibility
                // comes from the installers on disk, not from the online result.
                Invoke(new VoidDelegate(() => { toolkitUpdateAvailable.Visible = hasNewerInstaller(out _); }));
                return;
            }
            if(!System.IO.Directory.Exists(FirmwareDirectory)) {
                System.IO.Directory.CreateDirectory(FirmwareDirectory);
            }
            WebClient DL = new WebClient();
            string tempPath, finalPath;
            // The listing already skipped files present locally; the Exists check repeats this at
            // download time, so a file that appeared since the listing is not fetched again.
            foreach(FirmwareDLInfo dl in newestFirmwareFiles) {
                string firmwareFile = System.IO.Path.Combine(FirmwareDirectory, dl.Filename);
                if(!System.IO.File.Exists(firmwareFile)) {
                    // GetTempFileName creates an empty file and returns its absolute path, so
                    // Combine yields that path unchanged. Downloading there first means the
                    // firmware folder only receives a file through the overwrite copy after the
                    // download completed; a failed download throws before the copy.
                    tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetTempFileName());
                    DL.DownloadFile(dl.Uri, tempPath);
                    System.IO.File.Copy(tempPath, firmwareFile, true);
                    System.IO.File.Delete(tempPath);
                }
            }
            // Firmware files are fetched even when the installer is current; this check only stops
            // before the installer stage.
            if(newestToolkit.Version.CompareTo(new Version(ProductVersion)) <= 0) {
                //we're done, from previous step
                Invoke(new VoidDelegate(() => { toolkitUpdateAvailable.Visible = hasNewerInstaller(out _); }));
                return;
            }
            if(!System.IO.Directory.Exists(UpdatesDirectory)) {
                System.IO.Directory.CreateDirectory(UpdatesDirectory);
            }
            // Filename passed isPlainFileName, so the combined path stays directly inside
            // UpdatesDirectory.
            finalPath = System.IO.Path.Combine(UpdatesDirectory, newestToolkit.Filename);
            if(!System.IO.File.Exists(finalPath)) {
                tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetTempFileName());
                DL.DownloadFile(newestToolkit.Uri, tempPath);
                DL.Dispose();
                System.IO.File.Copy(tempPath, finalPath, true);
                System.IO.File.Delete(tempPath);
            }
            // The indicator is only recomputed when the downloaded installer is newer, and
            // hasNewerInstaller rescans the folder rather than using newestToolkit.
            if(new Version(ProductVersion).CompareTo(newestToolkit.Version) < 0) {
                Invoke(new VoidDelegate(() => { toolkitUpdateAvailable.Visible = hasNewerInstaller(out _); }));
            }
        }

        /// <summary>
        /// Scrapes the HTML listing at Skin.fw_download_url: each anchor's link text is taken as a
        /// file name, and .fwi or .txt names that pass isPlainFileName and are not already in
        /// FirmwareDirectory become download entries. Request failures are not caught here; the
        /// caller's catch absorbs them.
        /// </summary>
        private List<FirmwareDLInfo> getNewestOnlineFirmwareFileList() {
            List<FirmwareDLInfo> list = new List<FirmwareDLInfo>();
            string online_directory = Skin.fw_download_url;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(online_directory);
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            string html = new System.IO.StreamReader(res.GetResponseStream()).ReadToEnd();
            // The capture is the anchor text, not the href, so the listing must show bare file
            // names as link text; without Singleline, '.' does not cross line breaks, so each
            // match stays within one line of the HTML.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("<a href=\".*\">(?<name>.*)</a>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach(System.Text.RegularExpressions.Match m in r.Matches(html)) {
                string filename = m.Groups["name"].ToString().Trim();
                string extension = System.IO.Path.GetExtension(filename);
                if((extension == ".fwi" || extension == ".txt") && isPlainFileName(filename)) {
                    //don't download again if we already have this file
                    string finalPath = System.IO.Path.Combine(FirmwareDirectory, filename);
                    if(System.IO.File.Exists(finalPath)) {
                        continue;
                    }
                    FirmwareDLInfo file = new FirmwareDLInfo();
                    file.Filename = filename;
                    // Plain concatenation: the configured URL must end in '/' for the file to
                    // resolve under it, e.g. base/ plus x.fwi gives base/x.fwi.
                    file.Uri = new Uri(online_directory + filename);
                    list.Add(file);
                }
            }
            return list;
        }

        /// <summary>
        /// Finds the highest firmware version matching the given hardware revision, memory-map flag
        /// and variant, returning that file's full path and its parsed version through
        /// newestVersion. Returns "" with a default-constructed version when the folder can't be
        /// listed or nothing matches.
        /// </summary>
        public string findNewestFirmware(SFCore.Ranger.HWRevision hw_rev, bool old_memory_map, SFCore.Ranger.Variant variant, out SFCore.Ranger.Version newestVersion) {
            newestVersion = new SFCore.Ranger.Version();
            string newestFile = "";
            string[] files;
            try {
                files = System.IO.Directory.GetFiles(FirmwareDirectory);
            } catch {
                return newestFile;
            }
            foreach(string file in files) {
                SFCore.Ranger.Version tmpVer = new SFCore.Ranger.Version();
                string extension = System.IO.Path.GetExtension(file);
                // The marker checks use Contains on the full path, so a marker appearing in a
                // folder name excludes every file in it.
                if((extension == ".fwi" || extension == ".bin")
                    && !file.Contains("mfw")
                    && !file.Contains("-log")
                    && !file.Contains("-quiet")
                    && !file.Contains("-altkey")) {
                    try {
                        string filePart = System.IO.Path.GetFileNameWithoutExtension(file);
                        //Chop off unimportant stuff up front
                        filePart = filePart.Replace("sf_ranger1ns_", "");
                        filePart = filePart.Replace("sf_ranger2ns_", "");
                        if(tmpVer.Parse(filePart)) { //try to parse what's left
                            // All three attributes must match exactly; a newer file for another
                            // revision, map or variant is ignored.
                            if(tmpVer.OldMemoryMap != old_memory_map)
                                continue;
                            if(tmpVer.HWRevision != hw_rev)
                                continue;
                            if(tmpVer.Variant != variant)
                                continue;
                            //if we get this far, it was a valid firmware file
                            if(tmpVer.CompareTo(newestVersion) > 0) {
                                //this file is newer than our tempVer, use this file/ver instead.
                                newestVersion = tmpVer;
                                // Only a strictly greater version replaces the current pick, so of
                                // two files with equal versions the one enumerated first is kept.
                                newestFile = file;
                            }
                        }
                    } catch { }
                }
            }
            return newestFile;
        }

        private bool getNewestOnlineInstaller(out Uri uri, out string filename, out Version version) {
            string online_directory = Skin.download_url;
            uri = null;
            filename = "";
            version = new Version(0, 0, 0, 0);
            bool gotit = false;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(online_directory);
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            string html = new System.IO.StreamReader(res.GetResponseStream()).ReadToEnd();
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("<a href=\".*\">(?<name>.*)</a>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach(System.Text.RegularExpressions.Match m in r.Matches(html)) {
                string file = m.Groups["name"].ToString().Trim();
                string extension = System.IO.Path.GetExtension(file);
                if(file.Contains(ProductName + " Installer v") && extension == ".exe" && isPlainFileName(file)) {
                    string NoExtension = System.IO.Path.GetFileNameWithoutExtension(file);
                    Version tmpVer = new Version(NoExtension.Substring(NoExtension.LastIndexOf('v') + 1, NoExtension.Length - (NoExtension.LastIndexOf('v') + 1)));
                    if(tmpVer.CompareTo(version) == 1) {
                        gotit = true;
                        version = tmpVer;
                        filename = file;
                        uri = new Uri(online_directory + file);
                    }
                }
            }
            return gotit;
        }

        /// <summary>
        /// Accepts only a bare file name: non-empty, no invalid file-name characters, unchanged by
        /// GetFileName, and not "." or "..". For example "a/b.fwi" fails while "b.fwi" passes;
        /// names from the web listings go through this before being combined with a local folder.
        /// </summary>
        private static bool isPlainFileName(string name) {
            return !String.IsNullOrEmpty(name)
                && name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0
                && name == System.IO.Path.GetFileName(name)
                && name != "." && name != "..";
        }

        /// <summary>
        /// Scans UpdatesDirectory with the same naming and version rule as the online scan, reports
        /// the full path of the highest installer found, and returns true only if that version is
        /// strictly above ProductVersion. A missing folder gives false; a name with an unparsable
        /// version throws out to the caller. newerInstaller holds the highest file even when the
        /// result is false.
        /// </summary>
        private bool hasNewerInstaller(out string newerInstaller) {
            Version thisVer = new Version(ProductVersion), newestVer = new Version(0, 0, 0, 0);
            newerInstaller = "";
            bool gotit = false;
            if(!System.IO.Directory.Exists(UpdatesDirectory)) {
                return false;
            }
            foreach(string file in System.IO.Directory.GetFiles(UpdatesDirectory)) {
                string filename = System.IO.Path.GetFileName(file);
                string extension = System.IO.Path.GetExtension(filename);
                if(filename.Contains(ProductName + " Installer v") && extension == ".exe") {
                    string NoExtension = System.IO.Path.GetFileNameWithoutExtension(file);
                    Version tmpVer = new Version(NoExtension.Substring(NoExtension.LastIndexOf('v') + 1, NoExtension.Length - (NoExtension.LastIndexOf('v') + 1)));
                    if(tmpVer.CompareTo(newestVer) == 1) {
                        gotit = true;
                        newestVer = tmpVer;
                        newerInstaller = file;
                    }
                }
            }
            return gotit && newestVer.CompareTo(thisVer) == 1;
        }

        /// <summary>
        /// Starts the newest local installer with fixed installer switches; if starting it throws,
        /// the updates folder is opened in the shell instead. Either way the current process is
        /// then killed, which happens only when hasNewerInstaller reports a newer file.
        /// </summary>
        private void toolkitUpdateAvailable_Click(object sender, EventArgs e) {
            string newerInstaller;
            if(hasNewerInstaller(out newerInstaller)) {
                try {
                    System.Diagnostics.Process p = new System.Diagnostics.Process {
                        StartInfo = {
                        FileName = newerInstaller,
                        Arguments = "/SP- /silent /noicons"}
                    };
                    p.Start();
                } catch {
                    System.Diagnostics.Process.Start(UpdatesDirectory);
                }
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// The link handlers open their URLs through the shell's default handler.
        /// </summary>
        private void fenleTecCloudMenuItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start(@"https://cloud.vendor.example/");
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start(@"https://www.vendor.example/");
        }

        private void rangerProductPageToolStripMenuItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start(@"https://www.vendor.example/lte-m1-cellular-products/ranger-node/");
        }

        /// <summary>
        /// The shell opens the .msc file in the Device Manager console.
        /// </summary>
        private void openDeviceManagerMenuItem_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        private void aboutMenuItem_Click(object sender, EventArgs e) {
            frmAbout about = new frmAbout();
            about.ShowDialog(this);
        }

        private void firmwareUpdateAvailable_Click(object sender, EventArgs e) {
            ShowFirmwareUpdateDialog();
        }

        private void updateFirmwareMenuItem_Click(object sender, EventArgs e) {
            ShowFirmwareUpdateDialog();
        }

        /// <summary>
        /// Does nothing when the device is not connected; an OK result refreshes the status view.
        /// The dialog instance is kept in the updateFirmware field.
        /// </summary>
        private void ShowFirmwareUpdateDialog() {
            if(ranger.IsConnected) {
                updateFirmware = new frmUpdateFirmware(ranger, this);
                if(DialogResult.OK == updateFirmware.ShowDialog(this)) {
                    btnRefreshStatus_Click(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Same flow as ShowFirmwareUpdateDialog but with the OTA dialog, kept in OTAFWUpdate.
        /// </summary>
        private void modemUpdateAvailable_Click(object sender, EventArgs e) {
            if(ranger.IsConnected) {
                OTAFWUpdate = new frmOTAFWUpdate(ranger, this);
                if(DialogResult.OK == OTAFWUpdate.ShowDialog(this)) {
                    btnRefreshStatus_Click(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Connected: an OK result runs the reboot handler and then a refresh, so the refresh
        /// follows the modal reboot, and after a successful reboot the status is refreshed twice.
        /// Offline mode: the dialog opens but nothing follows. Otherwise nothing happens.
        /// </summary>
        private void selectDaughtercardToolStripMenuItem_Click(object sender, EventArgs e) {
            if(ranger.IsConnected) {
                frmSetHWConfig setHWConfig = new frmSetHWConfig(ranger, this);
                if(DialogResult.OK == setHWConfig.ShowDialog(this)) {
                    rebootRangerMenuItem_Click(this, new EventArgs());
                    btnRefreshStatus_Click(this, new EventArgs());
                }
            }
            else if(offlineMode) {
                frmSetHWConfig setHWConfig = new frmSetHWConfig(ranger, this);
                setHWConfig.ShowDialog(this);
            }
        }

        /// <summary>
        /// Adds a checked "DaughtercardSelected" child whose text is the XMLSettings label followed
        /// by the stored offline selection. If the selection is empty and the node has no other
        /// children, the node itself is removed from its tree; otherwise it is expanded.
        /// </summary>
        public void saveDaughtercardSelectionOffline(TreeNode daughtercardNode) {
            string selection = getOfflineDaughtercardSelection();
            if(!String.IsNullOrEmpty(selection))
                daughtercardNode.Nodes.Add("DaughtercardSelected", XMLSettings.Daughtercard["DaughtercardSelected"].Text + getOfflineDaughtercardSelection()).Checked = true;
            if(daughtercardNode.Nodes.Count > 0)
                daughtercardNode.Expand();
            else
                daughtercardNode.Remove();
        }

        /// <summary>
        /// Reverse of saveDaughtercardSelectionOffline: reads "DaughtercardSelected" from the given
        /// nodes and stores it as the offline selection; when GetSelectedTreeNodeSetting finds
        /// nothing, the stored selection stays as it was.
        /// </summary>
        public void ApplyDaughtercardSelectionOffline(TreeNodeCollection nodes) {
            string selection;
            if(GetSelectedTreeNodeSetting(nodes, "DaughtercardSelected", out selection)) {
                setOfflineDaughtercardSelection(selection);
            }
        }

        /// <summary>
        /// Keeps one calculator window in powerCalculator, created and centred over the main form
        /// on first use and reused while the field is non-null. It is restored if minimized,
        /// brought forward, and given the device's hardware configuration only while connected.
        /// </summary>
        private void batteryLifeCalculatorToolStripMenuItem_Click(object sender, EventArgs e) {
            if(powerCalculator == null) {
                powerCalculator = new frmPowerCalculator(ranger, this);
                // Centring example: main form at X=100 with width 800 and a calculator 400 wide
                // gives X = 100 + (800 - 400) / 2 = 300; Y is computed the same way.
                powerCalculator.Location = new System.Drawing.Point(this.Location.X + ((this.Width - powerCalculator.Width) / 2), this.Location.Y + ((this.Height - powerCalculator.Height) / 2));
            }
            powerCalculator.Show();
            if(powerCalculator.WindowState == FormWindowState.Minimized)
                powerCalculator.WindowState = FormWindowState.Normal;
            powerCalculator.BringToFront();
            if(ranger.IsConnected) {
                powerCalculator.SetHWConfig(ranger.HWConfig);
            }
        }

        /// <summary>
        /// The task is started before ShowDialog so its Invoke calls are served by the modal
        /// dialog's message loop; Result is read after the dialog closes and waits if the task is
        /// still running. The refresh needs both a connected device and Succeeded.
        /// </summary>
        private void rebootRangerMenuItem_Click(object sender, EventArgs e) {
            if(ranger.IsConnected) {
                busyWait = new frmBusyWait(ranger);
                System.Threading.Tasks.Task<CommandStatus> task = RebootTask();
                busyWait.ShowDialog(this);
                if(ranger.IsConnected && task.Result == CommandStatus.Succeeded) {
                    btnRefreshStatus_Click(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and reaches the busy dialog only through Invoke. A failed
        /// wake shows the not-found prompt and ends with NotConnected after reporting that to Done.
        /// Otherwise the reboot repeats for as long as busyWait.Done returns false for the latest
        /// result.
        /// </summary>
        public System.Threading.Tasks.Task<CommandStatus> RebootTask() {
            return System.Threading.Tasks.Task.Factory.StartNew<CommandStatus>(() => {
                Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                Invoke(new StringDelegate(busyWait.DisplayMessage),
                    new object[] { "Detecting " + Skin.device_name_capitalize });
                CommandStatus result = ranger.WakeAndResetConsole();
                if(result != CommandStatus.Succeeded) {
                    Invoke(new VoidDelegate(PromptNotFound));
                    result = CommandStatus.NotConnected;
                    Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { result });
                    return result;
                }
                do {
                    Invoke(new StringDelegate(busyWait.DisplayMessage),
                        new object[] { "Rebooting " + Skin.device_name_capitalize });
                    result = ranger.Reboot();
                    // A successful reboot that leaves the console locked is first reported as
                    // AuthenticationRequired; if Done returns true the loop ends with that status,
                    // and if false the loop condition calls Done again with Succeeded.
                    if(result == CommandStatus.Succeeded && ranger.ConsoleIsLocked) {
                        if((bool)Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { CommandStatus.AuthenticationRequired })) {
                            result = CommandStatus.AuthenticationRequired;
                            break;
                        }
                    }
                } while(!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { result }));
                return result;
            });
        }

        /// <summary>
        /// Builds the list of items to be reset, leaving out the DIN count and flow-total lines
        /// when HWConfigIs3V. Two dialogs, each defaulting to No, must both be answered Yes before
        /// the task starts; its result is not inspected and no refresh follows.
        /// </summary>
        private void factoryResetRangerMenuItem_Click(object sender, EventArgs e) {
            if(ranger.IsConnected) {
                string message = "Are you sure you want to reset your " + Skin.device_name + " to Factory Defaults?\n\nThe following items will be restored to their factory default values:\n\n";
                message = message + "  -ALL " + Skin.device_name_capitalize + " Configuration Settings" + "\n";
                if(!ranger.HWConfigIs3V) {
                    message += "  -ALL Saved DIN Counts\n";
                    message += "  -ALL Saved DIN Flow Totals\n";
                    message += "  -ALL Saved AIN Flow Totals\n";
                }
                message += "  -ALL Saved AIN Calibration/Offset Values\n";
                message += "  -Report Count" + "\n";
                message += "  -MQTT Broker Settings and Credentials" + "\n";
                message += "  -MQTT TLS User Certificate" + "\n";
                message += "  -Sparkplug Birth/Death Sequence Number" + "\n";
                message += "  -Last GPS Fix" + "\n";
                message += "  -USB Password" + "\n";
                message += "  -Offline Message Backlog";
                frmDialog Prompt = new frmDialog(message, "Set Factory Defaults?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if(DialogResult.Yes == Prompt.ShowDialog(this)) {
                    message = "Are you really sure you want to reset your " + Skin.device_name + " to Factory Defaults?" + "\n\n" + "This operation cannot be undone.";
                    Prompt = new frmDialog(message, "Confirm Factory Reset",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                    if(DialogResult.Yes == Prompt.ShowDialog(this)) {
                        busyWait = new frmBusyWait(ranger);
                        FactoryResetTask();
                        busyWait.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// Same wake-then-retry pattern as RebootTask, without the locked-console check:
        /// FactoryReset is repeated until busyWait.Done returns true for its result.
        /// </summary>
        public System.Threading.Tasks.Task<CommandStatus> FactoryResetTask() {
            return System.Threading.Tasks.Task.Factory.StartNew<CommandStatus>(() => {
                Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Detecting " + Skin.device_name_capitalize });
                CommandStatus result = ranger.WakeAndResetConsole();
                if(result != CommandStatus.Succeeded) {
                    Invoke(new VoidDelegate(PromptNotFound));
                    result = CommandStatus.NotConnected;
                    Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { result });
                    return result;
                }
                do {
                    Invoke(new StringDelegate(busyWait.DisplayMessage), new object[] { "Resetting " + Skin.device_name_capitalize + " to Factory Defaults" });
                    result = ranger.FactoryReset();
                } while(!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), new object[] { result }));
                return result;
            });
        }

        /// <summary>
        /// Lays the indicators out right to left from toolkitUpdateAvailable: the firmware
        /// indicator sits just left of it when it is visible, otherwise on its spot, and the modem
        /// indicator sits left of the leftmost visible one. Example: toolkit at X=600, both others
        /// 40 wide and all visible gives firmware at 560 and modem at 520.
        /// </summary>
        private void UpdateAvailable_VisibleChanged(object sender, EventArgs e) {
            Point firmwareLocation;
            if(toolkitUpdateAvailable.Visible) {
                firmwareLocation = new Point(toolkitUpdateAvailable.Location.X - firmwareUpdateAvailable.Width, toolkitUpdateAvailable.Location.Y);
            } else {
                firmwareLocation = new Point(toolkitUpdateAvailable.Location.X, toolkitUpdateAvailable.Location.Y);
            }
            firmwareUpdateAvailable.Location = firmwareLocation;
            Point modemLocation;
            if(firmwareUpdateAvailable.Visible) {
                modemLocation = new Point(firmwareUpdateAvailable.Location.X - modemUpdateAvailable.Width, toolkitUpdateAvailable.Location.Y);
            } else if(toolkitUpdateAvailable.Visible) {
                modemLocation = new Point(toolkitUpdateAvailable.Location.X - modemUpdateAvailable.Width, toolkitUpdateAvailable.Location.Y);
            } else {
                modemLocation = new Point(toolkitUpdateAvailable.Location.X, toolkitUpdateAvailable.Location.Y);
            }
            modemUpdateAvailable.Location = modemLocation;
        }

        /// <summary>
        /// Reads the default value of two App Paths keys under HKLM, trying the second only if the
        /// first lookup throws; a missing key or value yields null and the next call throws, which
        /// is caught. Returns "" when neither is registered.
        /// </summary>
        private string GetAcrobatExePath() {
            try {
                return Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software")
                    .OpenSubKey("Microsoft")
                    .OpenSubKey("Windows")
                    .OpenSubKey("CurrentVersion")
                    .OpenSubKey("App Paths")
                    .OpenSubKey("Acrobat.exe")
                    .GetValue("")
                    .ToString();
            } catch {
                //oh well..
            }
            try {
                return Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software")
                    .OpenSubKey("Microsoft")
                    .OpenSubKey("Windows")
                    .OpenSubKey("CurrentVersion")
                    .OpenSubKey("App Paths")
                    .OpenSubKey("AcroRd32.exe")
                    .GetValue("")
                    .ToString();
            } catch {
                //oh well..
            }
            return string.Empty;
        }

        /// <summary>
        /// With a registered viewer, it is started with the page number in its page= argument;
        /// otherwise the PDF is opened through its file association, which cannot choose a page.
        /// The PDF name is relative, so it resolves against the current working directory, and any
        /// failure is ignored.
        /// </summary>
        private void OpenSparkPlugSpecificationToPage(int page) {
            try {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                string acrobatPath = GetAcrobatExePath();
                // File.Exists returns false for the empty string, so an unregistered viewer takes
                // the else branch.
                if(System.IO.File.Exists(acrobatPath)) {
                    process.StartInfo.FileName = acrobatPath;
                    process.StartInfo.Arguments = string.Format("/N /S /A \"page={0}\" \"Sparkplug MQTT Topic & Payload Specification Rev 2.2.pdf\"", page);
                } else {
                    process.StartInfo.FileName = "\"Sparkplug MQTT Topic & Payload Specification Rev 2.2.pdf\"";
                }
                process.Start();
            } catch {
                //oh well..
            }
        }

        private void sparkplugSpecificationLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            OpenSparkPlugSpecificationToPage(1);
        }

        private void groupIDHelpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            OpenSparkPlugSpecificationToPage(12);
        }

        private void edgeNodeIDHelpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            OpenSparkPlugSpecificationToPage(13);
        }

        private void requireServerStateHelpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            OpenSparkPlugSpecificationToPage(30);
        }

        private void sparkPlugSpecificationToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenSparkPlugSpecificationToPage(1);
        }
        /// <summary>
        /// Opens the configured log folder in the shell or shows its path in a warning dialog when
        /// it does not exist; exceptions are ignored.
        /// </summary>
        private void openLogsDirectoryMenuItem_Click(object sender, EventArgs e) {
            try {
                if(System.IO.Directory.Exists(Settings.Default.logDirectory)) {
                    System.Diagnostics.Process.Start(Settings.Default.logDirectory);
                } else {
                    frmDialog Show = new frmDialog(@"Logs Directory Not Found:"
                        + "\n\n" + Settings.Default.logDirectory, "Directory Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Show.ShowDialog(this);
                }
            } catch { }
        }

        /// <summary>
        /// Passes the log file path to explorer.exe, which opens it with its associated program; a
        /// missing file is reported with its path instead.
        /// </summary>
        private void viewLogFileMenuItem_Click(object sender, EventArgs e) {
            try {
                if(System.IO.File.Exists(logger.FullPathandFilename)) {
                    System.Diagnostics.Process.Start(@"explorer.exe", logger.FullPathandFilename);
                } else {
                    frmDialog Show = new frmDialog(@"Log File Not Found:"
                        + "\n\n" + logger.FullPathandFilename, "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Show.ShowDialog(this);
                }
            } catch { }
        }

        /// <summary>
        /// Prepares a support email whose HTML body lists the app version and the device's
        /// hardware, firmware, modem and SIM identifiers, with the current log attached. Outlook
        /// automation is tried first and shown non-modally; if it is absent or any step throws, an
        /// .eml draft is written and opened through the shell instead. Failures in that fallback
        /// are ignored.
        /// </summary>
        private void emailLogFileToSupportMenuItem_Click(object sender, EventArgs e) {
            string subject = this.ProductName + " Log File";
            string body = "Log file sent by " + this.ProductName + " v" + this.ProductVersion + "<br><br>";

            body += "Hardware Revision: " + Skin.get_hw_revision(ranger.HWRevString) + "<br>";
            body += "Firmware Revision: " + ranger.FirmwareVersion.FullString + "<br>";
            body += "Modem Firmware: " + ranger.Modem.Revision + "<br>";
            body += "Modem IMEI: " + ranger.Modem.IMEI + "<br>";
            body += "SIM ICCID: " + ranger.Modem.ICCID + "<br>";

            // Where there is no COM (Mono), the ProgID look-up throws: Outlook is then not installed.
            bool outlookInstalled;
            try { outlookInstalled = Type.GetTypeFromProgID("Outlook.Application") != null; } catch { outlookInstalled = false; }
            if(outlookInstalled) {
                try {
                    Microsoft.Office.Interop.Outlook.Application outlookApp
                        = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046"))) as Microsoft.Office.Interop.Outlook.Application;
                    Microsoft.Office.Interop.Outlook.MailItem outlookMail
                        = outlookApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem) as Microsoft.Office.Interop.Outlook.MailItem;
                    outlookMail.To = Skin.support_email_addr;
                    outlookMail.Subject = subject;
                    outlookMail.HTMLBody = body;
                    outlookMail.Importance = Microsoft.Office.Interop.Outlook.OlImportance.olImportanceNormal;
                    outlookMail.Attachments.Add(logger.FullPathandFilename, Type.Missing, Type.Missing, Type.Missing);
                    outlookMail.Display(false);
                    return;
                } catch {
                    //oh well..
                }
            }
            try {

                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(Skin.support_email_addr);
                mail.To.Add(new MailAddress(Skin.support_email_addr));
                mail.Subject = subject;
                mail.IsBodyHtml = true;
                mail.Body = body;
                // X-Unsent: 1 marks the .eml as a draft for mail programs that honour the header,
                // so it opens for editing rather than as a received message.
                mail.Headers.Add("X-Unsent", "1");
                // FileShare.ReadWrite lets the log be opened while another handle, such as the
                // logger's, still has it open for writing.
                System.IO.FileStream fs = new System.IO.FileStream(logger.FullPathandFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                mail.Attachments.Add(new Attachment(fs, logger.Filename, "text/plain"));
                // SpecifiedPickupDirectory makes Send write the message as an .eml file into
                // TempDirectory instead of contacting a server.
                SmtpClient smtp = new SmtpClient() {
                    DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory,
                };
                if(!System.IO.Directory.Exists(TempDirectory))
                    System.IO.Directory.CreateDirectory(TempDirectory);
                smtp.PickupDirectoryLocation = TempDirectory;
                smtp.Send(mail);
                //instead of sending the actual email then having to alert the user to it and dealing with incompatible email clients
                //save it to the disk as a file and open it expecting it to be opened by outlook or windows live desktop mail
                System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(TempDirectory);
                // The pickup file gets a generated name, so the newest .eml by LastWriteTime is
                // taken as the one just written.
                System.IO.FileInfo[] files = info.GetFiles()
                    .Where(f => f.Extension == ".eml")
                    .OrderByDescending(f => f.LastWriteTime)
                    .ToArray();
                if(files.Length > 0) {
                    System.IO.FileInfo latest = files.First();
                    // The copy is named from the local time as yyyyMMdd_HHmmss.eml, and the
                    // generated file is deleted once copied.
                    string newname = System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".eml";
                    using(System.IO.StreamReader reader = new System.IO.StreamReader(latest.FullName))
                    using(System.IO.StreamWriter writer = new System.IO.StreamWriter(System.IO.Path.Combine(TempDirectory, newname))) {
                        string line;
                        while(null != (line = reader.ReadLine())) {
                            // Lines starting with From: or X-Sender: are dropped so the draft has
                            // no sender set; the filter is per line, so a body line starting with
                            // From: is dropped too.
                            if(!line.StartsWith("X-Sender:") && !line.StartsWith("From:")) {
                                writer.WriteLine(line);
                            }
                        }
                    }
                    System.IO.File.Delete(latest.FullName);
                    System.Diagnostics.Process.Start(System.IO.Path.Combine(TempDirectory, newname));
                }
            } catch { }
        }

        /// <summary>
        /// The save dialog's result is not checked and nothing follows it.
        /// </summary>
        private void saveSettingsToFileMenuItem_Click(object sender, EventArgs e) {
            saveSettings = new frmSaveSettingsTemplate(ranger, this);
            saveSettings.ShowDialog(this);
        }

        /// <summary>
        /// The status view is refreshed only when loading returns OK.
        /// </summary>
        private void loadSettingsFromFileMenuItem_Click(object sender, EventArgs e) {
            loadSettings = new frmLoadSettingsTemplate(ranger, this);
            if(DialogResult.OK == loadSettings.ShowDialog(this)) {
                btnRefreshStatus_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Runs the bundled driver setup from DriversDirectory with the runas verb, which asks the
        /// shell to start it elevated and needs UseShellExecute. A missing setup file and any
        /// exception, including the one thrown when elevation is declined, each show an error
        /// dialog.
        /// </summary>
        private void installFTDIUSBtoSerialDriverToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                if(System.IO.File.Exists(DriversDirectory + "\\FTDI-USB-to-Serial-Driver\\Setup.exe")) {
                    System.Diagnostics.Process install_ftdi = new System.Diagnostics.Process {
                        StartInfo = {
                        FileName = DriversDirectory + "\\FTDI-USB-to-Serial-Driver\\Setup.exe",
                        UseShellExecute = true,
                        Verb = "runas"}
                    };
                    install_ftdi.Start();
                } else {
                    frmDialog fail = new frmDialog("FTDI USB-to-Serial Driver Not Found", "FTDI USB-to-Serial Driver", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    fail.ShowDialog(this);
                }
            } catch {
                frmDialog fail = new frmDialog("An error occurred during the driver installation.", "FTDI USB-to-Serial Driver", MessageBoxButtons.OK, MessageBoxIcon.Error);
                fail.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shared by any ListView wired to this handler; other senders are ignored. Columns are
        /// sized by content first and then by the header-size rule, which runs last.
        /// </summary>
        private void ListView_Resize(object sender, EventArgs e) {
            if(sender is ListView) {
                ((ListView)sender).AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                ((ListView)sender).AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }

        /// <summary>
        /// Acts only while connected and keeps one configuration window, recreated when the field
        /// is null or the previous form was disposed. Manual StartPosition makes the centred
        /// Location take effect; an existing window is restored if minimized and brought forward.
        /// </summary>
        private void btnSDI12Configure_Click(object sender, EventArgs e) {
            if(ranger.IsConnected) {
                if(sdi12Configure == null || sdi12Configure.IsDisposed) {
                    sdi12Configure = new frmSDI12Configure(ranger, this);
                    sdi12Configure.StartPosition = FormStartPosition.Manual;
                    sdi12Configure.Location = new System.Drawing.Point(this.Location.X + ((this.Width - sdi12Configure.Width) / 2), this.Location.Y + ((this.Height - sdi12Configure.Height) / 2));
                }
                sdi12Configure.Show();
                if(sdi12Configure.WindowState == FormWindowState.Minimized)
                    sdi12Configure.WindowState = FormWindowState.Normal;
                sdi12Configure.BringToFront();
            }
        }
    }
}
