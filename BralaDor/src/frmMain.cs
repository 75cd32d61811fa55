/*
 * Runs a tray-resident window that creates two virtual serial ports through the VSPortLib ActiveX
 * and relays bytes between them in both directions. When the form is first shown, it looks for the
 * port library's DLL on disk and reads its COM registration from the registry. Only when both are
 * present does a background worker create the ports. Each created port gets a background reader
 * thread that drains incoming bytes and writes them to the other port while that port is open,
 * sending LED blinks to the UI thread through Invoke. Open/close and line-setting events from the
 * ActiveX redraw the matching panel, the icons and balloon notifications, and closing the window
 * by hand only hides it.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using VSPortLib;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using BralaDor.Properties;


namespace BralaDor
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// True only when the registry lookup found the ActiveX and its CLSID Version parsed to 8.0
        /// or higher; with VSPortAxFound false the comparison is skipped. Version.CompareTo
        /// compares component by component, so "8.0" and "8.1.2" pass and "7.9" does not.
        /// </summary>
        private bool virtualSerialPortActiveXisV8orLater { get { return VSPortAxFound && (VSPortAx_Version.CompareTo(new Version(8,0)) >= 0); } }
        /// <summary>
        /// Same test at 10.0. FillVirtualSerialPort1 uses it to pick which device name its hint
        /// text tells the user to select.
        /// </summary>
        private bool virtualSerialPortActiveXisV10orLater { get { return VSPortAxFound && (VSPortAx_Version.CompareTo(new Version(10,0)) >= 0); } }
        /// <summary>
        /// These delegate types let the setup worker and the reader threads pass the UI setters
        /// below to Control.Invoke, which runs them on the form's thread.
        /// </summary>
        private delegate void VoidDelegate();
        private delegate void LabelDelegate(Label label, String text);
        private delegate void LEDDelegate(Panel panel, Color color);
        private delegate void ProgressBarDelegate(ProgressBar bar, bool show);
        private delegate void IntDelegate(int i);
        private delegate void IntIntDelegate(int i, int j);
        /// <summary>
        /// Built once in the constructor and reused for the life of the form. RefreshIcons keeps
        /// its icon in step with the main one, and the minimize paths close it first.
        /// </summary>
        private frmAbout about;

        /// <summary>
        /// Runs CreateVirtualSerialPorts off the UI thread. It is created only in frmMain_Shown,
        /// and only when both the DLL and the ActiveX registration were found.
        /// </summary>
        private BackgroundWorker setupWorker;
        /// <summary>
        /// Set after the first background balloon, so ShowRunningInBackgroundNotification shows it
        /// at most once per run.
        /// </summary>
        private bool hasShownNotification;

        private VSPortAx virtualSerialPort1;
        private VSPortAx virtualSerialPort2;
        /// <summary>
        /// Loop condition for the port 1 reader thread. It is set true just before the thread
        /// starts and cleared by the Exit menu item or by the thread's own abort handler.
        /// </summary>
        private bool virtualSerialPort1ReaderEnabled;
        private Thread virtualSerialPort1ReaderThread;
        private bool virtualSerialPort2ReaderEnabled;
        private Thread virtualSerialPort2ReaderThread;
        /// <summary>
        /// Each one-shot timer turns its LED back off one interval after a blink; the tick handlers
        /// stop it again.
        /// </summary>
        private System.Windows.Forms.Timer RxLED1Timer;
        private System.Windows.Forms.Timer TxLED1Timer;
        private System.Windows.Forms.Timer RxLED2Timer;
        private System.Windows.Forms.Timer TxLED2Timer;

        /// <summary>
        /// These public fields are filled in frmMain_Shown with install and registry details, so
        /// code that holds this form can read them.
        /// </summary>
        public String VSPortPath = String.Empty;
        public String VSPortDLLPath = String.Empty;
        public String VSPortDLLInstallInfo = String.Empty;
        public bool VSPortDLLFileExists = false;
        public FileVersionInfo VSPortDLLFileVersionInfo = null;
        public String VSPortAx_Name = String.Empty;
        public String VSPortAx_CLSID = String.Empty;
        public String VSPortAx_CurVer = String.Empty;
        public String VSPortAx1_Name = String.Empty;
        public String VSPortAx1_CLSID = String.Empty;
        public bool VSPortAxFound = false;
        public String VSPortAx_CLSID_Name = String.Empty;
        public String VSPortAx_CLSID_AppID = String.Empty;
        public String VSPortAx_CLSID_InprocServer32 = String.Empty;
        public String VSPortAx_CLSID_ProgID = String.Empty;
        public String VSPortAx_CLSID_TypeLib = String.Empty;
        public String VSPortAx_CLSID_Version = String.Empty;
        /// <summary>
        /// Starts as 0.0, so both version properties read false until a registry version has been
        /// parsed.
        /// </summary>
        public System.Version VSPortAx_Version = new Version();
        public String VSPortAx_CLSID_VersionIndependentProgID = String.Empty;
        /// <summary>
        /// Multi-line text built in frmMain_Shown, one "[key]=value" line for each registry key
        /// read.
        /// </summary>
        public String VSPortRegistryKeys = String.Empty;

        /// <summary>
        /// Builds the controls, the about form and the window position, then groups the LED panels
        /// and their timers into arrays indexed by LED1 and LED2. BlinkRXLED and BlinkTXLED address
        /// either port by number through these arrays.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            about = new frmAbout(this);
            this.Text = this.ProductName + " v" + this.ProductVersion;
            // Must come after InitializeComponent, because the position is computed from the
            // form's Width and ClientSize.
            SetLocationToTray();
            RxLED1Timer = new System.Windows.Forms.Timer();
            RxLED1Timer.Tick += new EventHandler(RxLED1Timer_Tick);
            TxLED1Timer = new System.Windows.Forms.Timer();
            TxLED1Timer.Tick += new EventHandler(TxLED1Timer_Tick);
            RxLED2Timer = new System.Windows.Forms.Timer();
            RxLED2Timer.Tick += new EventHandler(RxLED2Timer_Tick);
            TxLED2Timer = new System.Windows.Forms.Timer();
            TxLED2Timer.Tick += new EventHandler(TxLED2Timer_Tick);
            // Array order must match the constants: element 0 belongs to LED1 (first port) and
            // element 1 to LED2 (second port).
            RxLEDs = new Panel[NUM_LEDS] { RxLED1, RxLED2 };
            RxLEDTimers = new System.Windows.Forms.Timer[NUM_LEDS] { RxLED1Timer, RxLED2Timer };
            TxLEDs = new Panel[NUM_LEDS] { TxLED1, TxLED2 };
            TxLEDTimers = new System.Windows.Forms.Timer[NUM_LEDS] { TxLED1Timer, TxLED2Timer };

            // When the stored version differs from the running one, Settings.Upgrade copies the
            // user's values from a previous version's settings. The new version is then recorded
            // and saved, so the upgrade runs once per new version.
            if (Settings.Default.lastVersionRun != this.ProductVersion)
            {
                Settings.Default.Upgrade();
                Settings.Default.lastVersionRun = this.ProductVersion;
                Settings.Default.Save();
            }
            // The menu check mirrors the saved setting; notificationsToolStripMenuItem_Click
            // writes changes back.
            notificationsToolStripMenuItem.Checked = Settings.Default.notificationsEnabled;
        }

        /// <summary>
        /// Runs when the form is first shown. It records whether the DLL exists and whether the
        /// ActiveX is registered, builds the diagnostic text, and then starts port creation if both
        /// checks pass.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Parse VSPort DLL path from registry
            VSPortPath = ProgramFilesx86() + "\\FenleTec Telemetry\\FenleTec Virtual Serial Port";
            VSPortDLLPath = VSPortPath + "\\VSPort.dll";
            if (File.Exists(VSPortDLLPath))
            {
                VSPortDLLFileExists = true;
                // The file version is kept for display and is set back to null when the file is
                // missing.
                VSPortDLLFileVersionInfo = FileVersionInfo.GetVersionInfo(VSPortDLLPath);
                VSPortDLLInstallInfo = "Installation found in " + VSPortPath;
            }
            else
            {
                VSPortDLLFileExists = false;
                VSPortDLLFileVersionInfo = null;
                VSPortDLLInstallInfo = "No installation found in " + VSPortPath;
            }

            // Parse VSPort ActiveX path from registry
            String hive                   = "HKEY_CLASSES_ROOT";
            String VSPortProgIDKey        = @"VSPort.VSPortAx";
            // With an empty value name, Registry.GetValue reads the key's default value. It
            // returns the given empty string when that value is missing, and null when the key
            // itself does not exist, so any of these fields can end up null.
            VSPortAx_Name                 = (String)Microsoft.Win32.Registry.GetValue(hive + @"\" + VSPortProgIDKey,             string.Empty, string.Empty);
            VSPortAx_CLSID                = (String)Microsoft.Win32.Registry.GetValue(hive + @"\" + VSPortProgIDKey + @"\CLSID",   string.Empty, string.Empty);
            VSPortAx_CurVer               = (String)Microsoft.Win32.Registry.GetValue(hive + @"\" + VSPortProgIDKey + @"\CurVer",  string.Empty, string.Empty);
            // The CurVer text is used as a key name directly under HKEY_CLASSES_ROOT. The next two
            // reads follow that version-specific ProgID to its own name and CLSID.
            VSPortAx1_Name                = (String)Microsoft.Win32.Registry.GetValue(hive + @"\" + VSPortAx_CurVer,             string.Empty, string.Empty);
            VSPortAx1_CLSID               = (String)Microsoft.Win32.Registry.GetValue(hive + @"\" + VSPortAx_CurVer + @"\CLSID", string.Empty, string.Empty);
            // The ActiveX counts as found only when the version-specific key gives both a name and
            // a CLSID. The CLSID under the version-independent ProgID is recorded but not used to
            // look up the class.
            if (!string.IsNullOrEmpty(VSPortAx1_Name) && !string.IsNullOrEmpty(VSPortAx1_CLSID)) // We got a hit on the current version's CLSID
            {
                // On a 64-bit OS the class is read from the WOW6432Node view, where 32-bit COM
                // classes are registered; on a 32-bit OS the plain CLSID key is used.
                String VSPortCLSIDKey = Environment.Is64BitOperatingSystem ? @"HKEY_CLASSES_ROOT\WOW6432Node\CLSID\" + VSPortAx1_CLSID : @"HKEY_CLASSES_ROOT\CLSID\" + VSPortAx1_CLSID;
                VSPortAx_CLSID_Name                  = (String)Registry.GetValue(VSPortCLSIDKey,                      string.Empty, string.Empty);
                // AppID is read as a named value on the CLSID key itself, unlike the following
                // entries, which are default values of subkeys.
                VSPortAx_CLSID_AppID                 = (String)Registry.GetValue(VSPortCLSIDKey,              "AppID",     string.Empty);
                VSPortAx_CLSID_InprocServer32        = (String)Registry.GetValue(VSPortCLSIDKey + @"\InprocServer32",      string.Empty, string.Empty);
                VSPortAx_CLSID_ProgID                = (String)Registry.GetValue(VSPortCLSIDKey + @"\ProgID",              string.Empty, string.Empty);
                VSPortAx_CLSID_TypeLib               = (String)Registry.GetValue(VSPortCLSIDKey + @"\TypeLib",             string.Empty, string.Empty);
                VSPortAx_CLSID_Version               = (String)Registry.GetValue(VSPortCLSIDKey + @"\Version",             string.Empty, string.Empty);
                // Version.Parse needs two to four dot-separated numbers; "10.0" gives major 10 and
                // minor 0, which the V8 and V10 properties compare against. Any other text makes
                // it throw.
                VSPortAx_Version                     = System.Version.Parse(VSPortAx_CLSID_Version);
                VSPortAx_CLSID_VersionIndependentProgID = (String)Registry.GetValue(VSPortCLSIDKey + @"\VersionIndependentProgID", string.Empty, string.Empty);
                // Set only after every read above has run, so a parse failure leaves the ActiveX
                // marked as not found.
                VSPortAxFound = true;
                VSPortRegistryKeys = "Registry Keys:";
                // AppID lines are written as "[key]\AppID=" because AppID is a value, not a
                // subkey.
                VSPortRegistryKeys += "\n[" + hive + @"\" + VSPortProgIDKey + @"]=" + VSPortAx_Name;
                VSPortRegistryKeys += "\n[" + hive + @"\" + VSPortProgIDKey + @"\CLSID]=" + VSPortAx_CLSID;
                VSPortRegistryKeys += "\n[" + hive + @"\" + VSPortProgIDKey + @"\CurVer]=" + VSPortAx_CurVer;
                VSPortRegistryKeys += "\n[" + hive + @"\" + VSPortAx_CurVer + @"]=" + VSPortAx1_Name;
                VSPortRegistryKeys += "\n[" + hive + @"\" + VSPortAx_CurVer + @"\CLSID]=" + VSPortAx1_CLSID;
                VSPortRegistryKeys += "\n[" + VSPortCLSIDKey + @"]=" + VSPortAx_CLSID_Name;
                VSPortRegistryKeys += "\n[" + VSPortCLSIDKey + @"]\AppID=" + VSPortAx_CLSID_AppID;
                VSPortRegistryKeys += "\n[" + VSPortCLSIDKey + @"\InprocServer32]=" + VSPortAx_CLSID_InprocServer32;
                VSPortRegistryKeys += "\n[" + VSPortCLSIDKey + @"\ProgID]=" + VSPortAx_CLSID_ProgID;
                VSPortRegistryKeys += "\n[" + VSPortCLSIDKey + @"\TypeLib]=" + VSPortAx_CLSID_TypeLib;
                VSPortRegistryKeys += "\n[" + VSPortCLSIDKey + @"\Version]=" + VSPortAx_CLSID_Version;
                VSPortRegistryKeys += "\n[" + VSPortCLSIDKey + @"\VersionIndependentProgID]=" + VSPortAx_CLSID_VersionIndependentProgID;
            }
            else
            {
                // The listing stops after the keys that were actually read. The CurVer-based keys
                // are added only when CurVer has text.
                VSPortAxFound = false;
                VSPortRegistryKeys = "Registry Keys:";
                VSPortRegistryKeys += "\n[" + hive + @"\" + VSPortProgIDKey + @"]=" + VSPortAx_Name;
                VSPortRegistryKeys += "\n[" + hive + @"\" + VSPortProgIDKey + @"\CLSID]=" + VSPortAx_CLSID;
                VSPortRegistryKeys += "\n[" + hive + @"\" + VSPortProgIDKey + @"\CurVer]=" + VSPortAx_CurVer;
                if (!string.IsNullOrEmpty(VSPortAx_CurVer))
                {
                    VSPortRegistryKeys += "\n[" + hive + @"\" + VSPortAx_CurVer + @"]=" + VSPortAx1_Name;
                    VSPortRegistryKeys += "\n[" + hive + @"\" + VSPortAx_CurVer + @"\CLSID]=" + VSPortAx1_CLSID;
                }
            }

            // When either check fails, no worker is created, and both panels keep the designer
            // text "Virtual Serial Port Not Created".
            if (VSPortDLLFileExists && VSPortAxFound) // The ActiveX needs to be able to find the DLL
            {
                setupWorker = new BackgroundWorker();
                setupWorker.DoWork += new DoWorkEventHandler(CreateVirtualSerialPorts);
                // DoWork runs on a thread-pool thread, so everything CreateVirtualSerialPorts does
                // to controls has to go through Invoke.
                setupWorker.RunWorkerAsync();
            }
        }

        /**
         * Minimize to notify and remove from taskbar
         */
        private void frmMain_Resize(object sender, EventArgs e)
        {
            // ShowInTaskbar is false, so once the form is hidden here the tray icon is the only
            // way back to it.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                ShowRunningInBackgroundNotification();
            }
        }

        /**
         * Stick ourselves to the bottom right corner of the screen
         */
        private void SetLocationToTray()
        {
            // borderWidth is half the difference between the outer and client widths. Example: a
            // form 430 wide with a 414 client area gives 8. The location subtracts (Width - 8), so
            // on a 1920x1040 working area with Height 196 the form lands at (1498, 852). Its right
            // and bottom 8-pixel borders then extend past the working area's edges.
            int borderWidth = (this.Width - this.ClientSize.Width) / 2;
            this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - (this.Width - borderWidth), Screen.PrimaryScreen.WorkingArea.Height - (this.Height - borderWidth));
        }

        /**
         * This event is triggered by items being selected from the context menu; the context menu is supposed to be
         * shown as long as there is a right click, however in .NET 4.0 this isn't true. Using the solution from
         * http://stackoverflow.com/a/4293709/4096536, ShowContextMenu in the notifyIcon_MouseClick method
         * shows the context menu every time there is a left or right click.
         */
        private void trayMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The label follows the window state. Minimized means hidden here, because both the
            // Resize and FormClosing handlers hide the form when it minimizes.
            if (this.WindowState == FormWindowState.Minimized)
            {
                ShowHideVirtualNullModemToolStripMenuItem.Text = "Show Cloud Device Tunnel";
                return;
            }
            ShowHideVirtualNullModemToolStripMenuItem.Text = "Hide Cloud Device Tunnel";
        }

        /**
         * Events for clicks on the tray icon - single opens the context menu, double brings up the form; makes the form
         * an extension of the menu
         */
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button is handled. A right click already opens the menu through the
            // icon's ContextMenuStrip.
            if (e.Button == MouseButtons.Left)
            {
                // NotifyIcon opens its menu on right click only. Calling its non-public
                // ShowContextMenu through reflection makes a left click open the same menu. Where
                // the running framework has no such member (Mono), a left click opens nothing and
                // the menu stays on the right click.
                MethodInfo mi = typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);
                if (mi != null)
                    mi.Invoke(this.notifyIcon, null);
            }
        }
        /// <summary>
        /// Toggles the window in the same way as the Show/Hide menu item. The menu is hidden first
        /// because the first click of the double click has already opened it through
        /// notifyIcon_MouseClick.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.trayMenuStrip.Hide();
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.Show();
                    // Show runs before the state change. Setting Normal raises Resize, which does
                    // nothing because the form is no longer minimized.
                    this.WindowState = FormWindowState.Normal;
                }
                else
                {
                    // if the about form is open, close it
                    if (about.Visible)
                    {
                        // The about form is opened with ShowDialog, so closing it ends that modal
                        // loop before the main form minimizes.
                        about.Close();
                    }
                    // Setting Minimized raises Resize, which hides the form and may show the
                    // one-time background balloon.
                    WindowState = FormWindowState.Minimized;
                }
            }
        }

        /// <summary>
        /// Same toggle as the tray double click, with the same hide-menu, restore or
        /// close-about-then-minimize steps.
        /// </summary>
        private void ShowHideVirtualNullModemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.trayMenuStrip.Hide();
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                // if the about form is open, close it
                if (about.Visible)
                {
                    about.Close();
                }
                WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Ends the application; the FormClosing handler cancels user closes, so the title bar
        /// cannot. Each reader flag is cleared before its thread is aborted, so the loop also stops
        /// at its next check, and the reader's abort handler clears the flag again.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // if the about form is open, close it
            if (about.Visible)
            {
                about.Close();
            }

            virtualSerialPort1ReaderEnabled = false;
            if (virtualSerialPort1ReaderThread != null)
                virtualSerialPort1ReaderThread.Abort();

            virtualSerialPort2ReaderEnabled = false;
            if (virtualSerialPort2ReaderThread != null)
                virtualSerialPort2ReaderThread.Abort();

            // Hiding the tray icon before Application.Exit removes it from the notification area
            // right away.
            notifyIcon.Visible = false;
            Application.Exit();
        }

        /**
         * Minimize instead of close when manually closed.
         */
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user, such as the title-bar button or Alt+F4, are turned
            // into a hide. Application.Exit and Windows shutdown report other reasons and close
            // normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                // WindowState is set to Minimized after hiding because the tray handlers decide
                // between show and hide from it. The resulting Resize event calls Hide and the
                // notification again, and the hasShownNotification flag keeps the balloon to once.
                this.WindowState = FormWindowState.Minimized;
                e.Cancel = true;
                ShowRunningInBackgroundNotification();
                // Re-anchors the window to the lower right so the next Show brings it back to that
                // corner.
                SetLocationToTray();
            }
        }

        private void ShowRunningInBackgroundNotification()
        {
            // A first run always gets the balloon, even with notifications off, because firstRun
            // is checked too. firstRun is cleared and saved right after, so later runs follow the
            // notifications setting only.
            if (Settings.Default.notificationsEnabled || Settings.Default.firstRun)
            {
                if (!hasShownNotification) // only show it the first time it is minimized
                {
                    notifyIcon.BalloonTipText = "FenleTec Cloud Device Tunnel is still running in the background.";
                    // The argument is a timeout in milliseconds, 10 seconds here.
                    notifyIcon.ShowBalloonTip(10000);
                    hasShownNotification = true;
                    if (Settings.Default.firstRun)
                    {
                        Settings.Default.firstRun = false;
                        Settings.Default.Save();
                    }
                }
            }
        }

        /// <summary>
        /// DoWork handler on the worker thread. Before version 8 of the ActiveX, a separate
        /// instance calls ResetBus before any port is made; version 8 and later skip this step.
        /// Port 2 is created only after port 1's creation and reader start have finished.
        /// </summary>
        private void CreateVirtualSerialPorts(object sender, DoWorkEventArgs e)
        {
            if (!virtualSerialPortActiveXisV8orLater) // Not V8 or later
            {
                VSPortAx VSPortCOM = new VSPortAx();
                VSPortCOM.ResetBus();
            }

            CreateVirtualSerialPort1();
            CreateVirtualSerialPort2();
        }

        private void CreateVirtualSerialPort1()
        {
            // The marquee bar and an orange status light show while the port is created. The
            // fill then shows the port's state, and the reader thread starts forwarding.
            this.Invoke(new ProgressBarDelegate(ShowProgressBar), new object[] { ProgressBar1, true });
            this.Invoke(new LEDDelegate(SetLEDColor), new object[] { StatusLED1, System.Drawing.Color.Orange });
            this.Invoke(new LabelDelegate(SetLabelText), new object[] { ConnectionStatusMessage1, "Creating Virtual Serial Port..." });
            // Handlers are attached before CreatePort, and each one re-runs FillVirtualSerialPort1
            // on the UI thread from the port's current state.
            virtualSerialPort1 = new VSPortAx();
            virtualSerialPort1.OnOpenClose += new OnOpenCloseEventHandler(virtualSerialPort1_OnOpenClose);
            virtualSerialPort1.OnBaudRate += new OnBaudRateEventHandler(virtualSerialPort1_OnBaudRate);
            virtualSerialPort1.OnLineControl += new OnLineControlEventHandler(virtualSerialPort1_OnLineControl);
            // The name is fixed at COM101, and the ready hint in FillVirtualSerialPort1 tells the
            // user to select it.
            bool created = virtualSerialPort1.CreatePort("COM101");
            // Fill runs on both outcomes. On failure it sets the status light back to the default
            // colour, so the red light and failure message have to come after it.
            this.Invoke(new VoidDelegate(FillVirtualSerialPort1));
            if (!created)
            {
                this.Invoke(new ProgressBarDelegate(ShowProgressBar), new object[] { ProgressBar1, false });
                this.Invoke(new LEDDelegate(SetLEDColor), new object[] { StatusLED1, System.Drawing.Color.Red });
                this.Invoke(new LabelDelegate(SetLabelText), new object[] { ConnectionStatusMessage1, "Virtual Serial Port Creation Failed" });
                return;
            }
            // The flag is set before Start so the loop's first check passes. IsBackground keeps
            // the thread from holding the process open.
            virtualSerialPort1ReaderEnabled = true;
            virtualSerialPort1ReaderThread = new Thread(new ThreadStart(virtualSerialPort1ReaderThreadFunc));
            virtualSerialPort1ReaderThread.IsBackground = true;
            virtualSerialPort1ReaderThread.Start();
        }

        /// <summary>
        /// Mirrors CreateVirtualSerialPort1 for COM102, using the second panel's bar, status light,
        /// label and reader thread.
        /// </summary>
        private void CreateVirtualSerialPort2()
        {
            this.Invoke(new ProgressBarDelegate(ShowProgressBar), new object[] { ProgressBar2, true });
            this.Invoke(new LEDDelegate(SetLEDColor), new object[] { StatusLED2, System.Drawing.Color.Orange });
            this.Invoke(new LabelDelegate(SetLabelText), new object[] { ConnectionStatusMessage2, "Creating Virtual Serial Port..." });
            virtualSerialPort2 = new VSPortAx();
            virtualSerialPort2.OnOpenClose += new OnOpenCloseEventHandler(virtualSerialPort2_OnOpenClose);
            virtualSerialPort2.OnBaudRate += new OnBaudRateEventHandler(virtualSerialPort2_OnBaudRate);
            virtualSerialPort2.OnLineControl += new OnLineControlEventHandler(virtualSerialPort2_OnLineControl);
            bool created = virtualSerialPort2.CreatePort("COM102");
            this.Invoke(new VoidDelegate(FillVirtualSerialPort2));
            if (!created)
            {
                this.Invoke(new ProgressBarDelegate(ShowProgressBar), new object[] { ProgressBar2, false });
                this.Invoke(new LEDDelegate(SetLEDColor), new object[] { StatusLED2, System.Drawing.Color.Red });
                this.Invoke(new LabelDelegate(SetLabelText), new object[] { ConnectionStatusMessage2, "Virtual Serial Port Creation Failed" });
                return;
            }
            virtualSerialPort2ReaderEnabled = true;
            virtualSerialPort2ReaderThread = new Thread(new ThreadStart(virtualSerialPort2ReaderThreadFunc));
            virtualSerialPort2ReaderThread.IsBackground = true;
            virtualSerialPort2ReaderThread.Start();
        }

        /// <summary>
        /// Returns a summary such as "115200 baud, 8E1": Baudrate 115200, Databits 8, Parity 2
        /// gives "E", and StopBits 0 gives "1". Parity codes 0 to 4 map to N, O, E, M, S; any other
        /// code adds no letter. Any nonzero StopBits shows "2". The result is empty unless the port
        /// exists, is created and is open.
        /// </summary>
        private String VirtualSerialPortSettings(VSPortAx vsport)
        {
            if (vsport != null && vsport.IsCreated && vsport.IsOpened)
            {
                String settingsInfo;
                settingsInfo = vsport.Baudrate.ToString() + " baud, ";
                settingsInfo += vsport.Databits.ToString();
                switch (vsport.Parity)
                {
                    case 0:
                        settingsInfo += "N";
                        break;
                    case 1:
                        settingsInfo += "O";
                        break;
                    case 2:
                        settingsInfo += "E";
                        break;
                    case 3:
                        settingsInfo += "M";
                        break;
                    case 4:
                        settingsInfo += "S";
                        break;
                }
                if (vsport.StopBits == 0)
                    settingsInfo += "1";
                else
                    settingsInfo += "2";
                return settingsInfo;
            }
            return String.Empty;
        }

        /// <summary>
        /// Runs on the UI thread and shows one of three states. Not created gives a blank light
        /// with Rx/Tx and details hidden. Created but closed gives dark green and a hint naming the
        /// device to select. Open gives lime green, the opening program's name and the settings
        /// summary. SerialPort1WasOpen remembers the previous state, so balloons appear only on
        /// open and close transitions.
        /// </summary>
        private void FillVirtualSerialPort1()
        {
            // Both icons are recalculated from both ports on every panel refresh.
            RefreshIcons();
            if (virtualSerialPort1 == null || virtualSerialPort1.IsCreated == false)
            {
                StatusLED1.BackColor = SystemColors.Control;
                lblRx1.Visible = RxLED1.Visible = lblTx1.Visible = TxLED1.Visible = false;
                ConnectionDetailsMessage1.Visible = false;
                // Clearing the flag here keeps a later successful creation from reporting a close
                // that never happened.
                SerialPort1WasOpen = false;
            }
            else
            {
                // The marquee bar sits in the same row as the Rx/Tx LEDs, so it is hidden before
                // they are shown.
                ProgressBar1.Visible = false;
                lblRx1.Visible = RxLED1.Visible = lblTx1.Visible = TxLED1.Visible = true;
                if (virtualSerialPort1.IsOpened)
                {
                    StatusLED1.BackColor = System.Drawing.Color.LimeGreen;
                    // Takes the file name from the path of the program that opened the port. A few
                    // executable names, compared in lower case, are swapped for display names; any
                    // other name is shown as is, so a path ending in "tools\term.exe" shows
                    // "term.exe".
                    string processName = Path.GetFileName(virtualSerialPort1.PortOpenAppPath);
                    if (processName.ToLower() == "chrome.exe")
                    {
                        processName = "Google Chrome";
                    }
                    else if (processName.ToLower() == "msedge.exe")
                    {
                        processName = "Microsoft Edge";
                    }
                    else if (processName.ToLower() == "pactware.exe")
                    {
                        processName = "PACTware DTM";
                    }
                    else if (processName.ToLower() == "cwfdthartport.exe")
                    {
                        processName = "CodeWrights HART Communication DTM";
                    }
                    ConnectionStatusMessage1.Text = "Connected to " + processName;
                    // Example text: "9600 baud, 8N1"; it is re-read on every baud-rate or
                    // line-control event.
                    ConnectionDetailsMessage1.Text = VirtualSerialPortSettings(virtualSerialPort1);
                    ConnectionDetailsMessage1.Visible = true;
                    // The balloon fires only on the change from closed to open. Later baud-rate or
                    // line-control events while open refresh the text without notifying again.
                    if (SerialPort1WasOpen == false)
                    {
                        if (Settings.Default.notificationsEnabled)
                        {
                            notifyIcon.BalloonTipText = "FenleTec Cloud Port opened by " + processName + ".";
                            notifyIcon.ShowBalloonTip(5000);
                        }
                    }
                    SerialPort1WasOpen = true;
                }
                else
                {
                    StatusLED1.BackColor = System.Drawing.Color.DarkGreen;
                    ConnectionStatusMessage1.Text = "Ready for Connection";
                    // The hint names a different device depending on whether the ActiveX is
                    // version 10 or later.
                    if (virtualSerialPortActiveXisV10orLater)
                    {
                        ConnectionDetailsMessage1.Text = "Select 'Electronic_Virtual_Serial_Port_00 (COM101)'";
                    }
                    else
                    {
                        ConnectionDetailsMessage1.Text = "Select 'ELTIMA_Virtual_Serial_Port_00 (COM101)'";
                    }
                    ConnectionDetailsMessage1.Visible = true;
                    if (SerialPort1WasOpen == true)
                    {
                        if (Settings.Default.notificationsEnabled)
                        {
                            notifyIcon.BalloonTipText = "FenleTec Cloud Port closed.";
                            notifyIcon.ShowBalloonTip(5000);
                        }
                    }
                    SerialPort1WasOpen = false;
                }
            }
            // Refresh repaints right away instead of waiting for the message loop.
            this.Refresh();
        }

        /// <summary>
        /// The Opened argument is ignored because Fill re-reads everything from the port. Invoke
        /// runs the refresh on the form's thread and waits until it finishes.
        /// </summary>
        private void virtualSerialPort1_OnOpenClose(Boolean Opened)
        {
            Invoke(new VoidDelegate(FillVirtualSerialPort1));
        }

        /// <summary>
        /// Baud-rate changes only alter the settings summary, which Fill rebuilds.
        /// </summary>
        private void virtualSerialPort1_OnBaudRate(int Baudrate)
        {
            Invoke(new VoidDelegate(FillVirtualSerialPort1));
        }

        /// <summary>
        /// Stop-bit, parity and word-length changes are likewise shown by rebuilding the whole
        /// panel.
        /// </summary>
        private void virtualSerialPort1_OnLineControl(int StopBits, int Parity, int WordLength)
        {
            Invoke(new VoidDelegate(FillVirtualSerialPort1));
        }

        /// <summary>
        /// These small setters are the targets that CreateVirtualSerialPort1 and
        /// CreateVirtualSerialPort2 pass to Invoke from the worker thread.
        /// </summary>
        private void SetLabelText(Label label, String text)
        {
            label.Text = text;
        }

        private void SetLEDColor(Panel led, Color color)
        {
            led.BackColor = color;
        }

        private void ShowProgressBar(ProgressBar bar, bool show)
        {
            bar.Visible = show;
        }

        /// <summary>
        /// Same three-state logic as FillVirtualSerialPort1 for the second port. Its ready hint is
        /// fixed text with no version check, and its balloons use the second panel's name.
        /// </summary>
        private void FillVirtualSerialPort2()
        {
            RefreshIcons();
            if (virtualSerialPort2 == null || virtualSerialPort2.IsCreated == false)
            {
                StatusLED2.BackColor = SystemColors.Control;
                lblRx2.Visible = RxLED2.Visible = lblTx2.Visible = TxLED2.Visible = false;
                ConnectionDetailsMessage2.Visible = false;
                SerialPort2WasOpen = false;
            }
            else
            {
                ProgressBar2.Visible = false;
                lblRx2.Visible = RxLED2.Visible = lblTx2.Visible = TxLED2.Visible = true;
                if (virtualSerialPort2.IsOpened)
                {
                    StatusLED2.BackColor = System.Drawing.Color.LimeGreen;
                    string processName = Path.GetFileName(virtualSerialPort2.PortOpenAppPath);
                    if (processName.ToLower() == "chrome.exe")
                    {
                        processName = "Google Chrome";
                    }
                    else if (processName.ToLower() == "msedge.exe")
                    {
                        processName = "Microsoft Edge";
                    }
                    else if (processName.ToLower() == "pactware.exe")
                    {
                        processName = "PACTware DTM";
                    }
                    else if (processName.ToLower() == "cwfdthartport.exe")
                    {
                        processName = "CodeWrights HART Communication DTM";
                    }
                    ConnectionStatusMessage2.Text = "Connected to " + processName;
                    ConnectionDetailsMessage2.Text = VirtualSerialPortSettings(virtualSerialPort2);
                    ConnectionDetailsMessage2.Visible = true;
                    if (SerialPort2WasOpen == false)
                    {
                        if (Settings.Default.notificationsEnabled)
                        {
                            notifyIcon.BalloonTipText = "Field Device Software Port opened by " + processName + ".";
                            notifyIcon.ShowBalloonTip(5000);
                        }
                    }
                    SerialPort2WasOpen = true;
                }
                else
                {
                    StatusLED2.BackColor = System.Drawing.Color.DarkGreen;
                    ConnectionStatusMessage2.Text = "Ready for Connection";
                    ConnectionDetailsMessage2.Text = "Select 'FenleTec Virtual Serial Port (COM102)'";
                    ConnectionDetailsMessage2.Visible = true;
                    if (SerialPort2WasOpen == true)
                    {
                        if (Settings.Default.notificationsEnabled)
                        {
                            notifyIcon.BalloonTipText = "Field Device Software Port closed.";
                            notifyIcon.ShowBalloonTip(5000);
                        }
                    }
                    SerialPort2WasOpen = false;
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Like the port 1 handlers, all three port 2 events simply redraw the second panel on the
        /// UI thread.
        /// </summary>
        private void virtualSerialPort2_OnOpenClose(Boolean opened)
        {
            Invoke(new VoidDelegate(FillVirtualSerialPort2));
        }

        private void virtualSerialPort2_OnBaudRate(int Baudrate)
        {
            Invoke(new VoidDelegate(FillVirtualSerialPort2));
        }

        private void virtualSerialPort2_OnLineControl(int StopBits, int Parity, int WordLength)
        {
            Invoke(new VoidDelegate(FillVirtualSerialPort2));
        }

        /// <summary>
        /// Polls port 1 about once per millisecond while the flag is set. Each pass drains whatever
        /// InCount reports, blinks the first panel's Rx LED for every non-empty chunk, and writes
        /// the chunk to port 2 only when port 2 is created and open. A chunk read while port 2 is
        /// closed is not kept.
        /// </summary>
        private void virtualSerialPort1ReaderThreadFunc()
        {
            while (virtualSerialPort1ReaderEnabled == true)
            {
                try
                {
                    if (virtualSerialPort1 != null && virtualSerialPort1.IsCreated && virtualSerialPort1.IsOpened)
                    {
                        while (virtualSerialPort1.InCount > 0)
                        {
                            // ReadArray returns an object. "as byte[]" turns any other type into
                            // null, and a null chunk is skipped.
                            byte[] data = virtualSerialPort1.ReadArray(virtualSerialPort1.InCount) as byte[];
                            if (data != null && data.Length > 0)
                            {
                                // Invoke blocks this thread until the UI thread has lit the LED,
                                // so forwarding waits on the UI between chunks.
                                this.Invoke(new IntIntDelegate(BlinkRXLED), new object[] { LED1, 100 });
                                if (virtualSerialPort2 != null && virtualSerialPort2.IsCreated && virtualSerialPort2.IsOpened)
                                {
                                    virtualSerialPort2.WriteArray(data);
                                    // The chunk was sent out through port 2, so the second panel's
                                    // Tx LED blinks.
                                    this.Invoke(new IntIntDelegate(BlinkTXLED), new object[] { LED2, 100 });
                                }
                            }
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // The runtime rethrows ThreadAbortException when this catch block ends, so the
                    // thread stops. The bare catch below drops any other error, and polling
                    // carries on after the sleep.
                    virtualSerialPort1ReaderEnabled = false;
                }
                catch { }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Mirror of the port 1 reader: data read from port 2 is written to port 1, with the Rx
        /// blink on the second panel and the Tx blink on the first.
        /// </summary>
        private void virtualSerialPort2ReaderThreadFunc()
        {
            while (virtualSerialPort2ReaderEnabled == true)
            {
                try
                {
                    if (virtualSerialPort2 != null && virtualSerialPort2.IsCreated && virtualSerialPort2.IsOpened)
                    {
                        while (virtualSerialPort2.InCount > 0)
                        {
                            byte[] data = virtualSerialPort2.ReadArray(virtualSerialPort2.InCount) as byte[];
                            if (data != null && data.Length > 0)
                            {
                                this.Invoke(new IntIntDelegate(BlinkRXLED), new object[] { LED2, 100 });
                                if (virtualSerialPort1 != null && virtualSerialPort1.IsCreated && virtualSerialPort1.IsOpened)
                                {
                                    virtualSerialPort1.WriteArray(data);
                                    this.Invoke(new IntIntDelegate(BlinkTXLED), new object[] { LED1, 100 });
                                }
                            }
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    virtualSerialPort2ReaderEnabled = false;
                }
                catch { }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// LED1 and LED2 index the LED and timer arrays built in the constructor, and NUM_LEDS
        /// sizes those arrays.
        /// </summary>
        public const Int32 LED1 = 0;
        public const Int32 LED2 = 1;
        public const Int32 NUM_LEDS = 2;
        private Panel[] RxLEDs;
        private System.Windows.Forms.Timer[] RxLEDTimers;
        private Panel[] TxLEDs;
        private System.Windows.Forms.Timer[] TxLEDTimers;
        /// <summary>
        /// Static, so these flags are shared by every instance of the form. Each holds whether its
        /// port was open at the last panel refresh, which is how the notification code tells opens
        /// from closes.
        /// </summary>
        private static bool SerialPort1WasOpen = false;
        private static bool SerialPort2WasOpen = false;

        /// <summary>
        /// Lights the Rx LED and starts its one-shot timer. The LED stays lit until the matching
        /// tick handler turns it off, one interval later (100 ms from the readers). The index check
        /// covers only the upper bound.
        /// </summary>
        private void BlinkRXLED(int index, int milliseconds)
        {
            if (index < NUM_LEDS)
            {
                SetRXLED(index, true);
                RxLEDTimers[index].Enabled = true;
                RxLEDTimers[index].Interval = milliseconds;
                RxLEDTimers[index].Start();
            }
        }

        /// <summary>
        /// Red means on and the default control colour means off. Refresh repaints the small panel
        /// at once, because the caller may be a blink triggered by the reader thread.
        /// </summary>
        private void SetRXLED(int index, bool on)
        {
            if (index < NUM_LEDS)
            {
                RxLEDs[index].BackColor = on ? System.Drawing.Color.Red : SystemColors.Control;
                RxLEDs[index].Refresh();
            }
        }

        /// <summary>
        /// Same as BlinkRXLED for the Tx LED of the given port.
        /// </summary>
        private void BlinkTXLED(int index, int milliseconds)
        {
            if (index < NUM_LEDS)
            {
                SetTXLED(index, true);
                TxLEDTimers[index].Enabled = true;
                TxLEDTimers[index].Interval = milliseconds;
                TxLEDTimers[index].Start();
            }
        }

        /// <summary>
        /// Lime green means on; the default control colour means off.
        /// </summary>
        private void SetTXLED(int index, bool on)
        {
            if (index < NUM_LEDS)
            {
                TxLEDs[index].BackColor = on ? System.Drawing.Color.LimeGreen : SystemColors.Control;
                TxLEDs[index].Refresh();
            }
        }

        /// <summary>
        /// Each tick handler turns off one LED and stops its timer, so every blink lasts a single
        /// interval.
        /// </summary>
        private void RxLED1Timer_Tick(object sender, EventArgs e)
        {
            SetRXLED(LED1, false);
            RxLED1Timer.Stop();
        }

        private void TxLED1Timer_Tick(object sender, EventArgs e)
        {
            SetTXLED(LED1, false);
            TxLED1Timer.Stop();
        }

        private void RxLED2Timer_Tick(object sender, EventArgs e)
        {
            SetRXLED(LED2, false);
            RxLED2Timer.Stop();
        }

        private void TxLED2Timer_Tick(object sender, EventArgs e)
        {
            SetTXLED(LED2, false);
            TxLED2Timer.Stop();
        }

        /// <summary>
        /// Chooses one icon from the two open states: both open gives connected, only the first
        /// gives the left plug, only the second gives the right plug, and neither gives
        /// disconnected. The choice is applied to the window, the tray icon and the about form
        /// alike.
        /// </summary>
        private void RefreshIcons()
        {
            bool port1Open = virtualSerialPort1 != null && virtualSerialPort1.IsCreated && virtualSerialPort1.IsOpened;
            bool port2Open = virtualSerialPort2 != null && virtualSerialPort2.IsCreated && virtualSerialPort2.IsOpened;

            if (port1Open && port2Open)
            {
                this.Icon = Resources.Cloud_CONNECTED;
                this.notifyIcon.Icon = Resources.Cloud_CONNECTED;
                this.about.Icon = Resources.Cloud_CONNECTED;
            }
            else if (port1Open)
            {
                this.Icon = Resources.Cloud_LEFT_PLUG;
                this.notifyIcon.Icon = Resources.Cloud_LEFT_PLUG;
                this.about.Icon = Resources.Cloud_LEFT_PLUG;
            }
            else if (port2Open)
            {
                this.Icon = Resources.Cloud_RIGHT_PLUG;
                this.notifyIcon.Icon = Resources.Cloud_RIGHT_PLUG;
                this.about.Icon = Resources.Cloud_RIGHT_PLUG;
            }
            else
            {
                this.Icon = Resources.Cloud_DISCONNECTED;
                this.notifyIcon.Icon = Resources.Cloud_DISCONNECTED;
                this.about.Icon = Resources.Cloud_DISCONNECTED;
            }
        }

        /// <summary>
        /// Process.Start with a bare name opens it through the Windows shell, which is what lets
        /// the .msc console file open.
        /// </summary>
        private void windowsDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.trayMenuStrip.Hide();
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        private void windowsTaskManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.trayMenuStrip.Hide();
            System.Diagnostics.Process.Start("taskmgr.exe");
        }

        /// <summary>
        /// CheckOnClick flips Checked before Click runs, so the value saved here is the new state.
        /// </summary>
        private void notificationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings.Default.notificationsEnabled = notificationsToolStripMenuItem.Checked;
            Settings.Default.Save();
        }

        /// <summary>
        /// Restores the main window first, then shows the about form modally with this form as
        /// owner. ShowDialog throws when the form is already visible, which the Visible check
        /// avoids.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.trayMenuStrip.Hide();
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
            }
            if (!about.Visible)
            {
                about.ShowDialog(this);
            }
        }

        /// <summary>
        /// Returns the folder where 32-bit programs install: ProgramFiles(x86) on a 64-bit OS,
        /// otherwise ProgramFiles. frmMain_Shown builds the DLL path from it.
        /// </summary>
        public static String ProgramFilesx86()
        {
            if (Environment.Is64BitOperatingSystem)
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            else
                return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        /**
         * Auto-generate components
         */
        protected override void Dispose(bool disposing)
        {
            // The components container owns the tray icon and its menu, so disposing it removes
            // both.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two identical group boxes, each with a status light, a status label, a marquee
        /// bar, Rx/Tx LEDs with labels, and a details label. Each bar is placed over the same row
        /// as its Rx/Tx LEDs, and the code switches which of them is visible. The form is
        /// fixed-size, topmost, hidden from the taskbar and manually placed, so SetLocationToTray
        /// decides where it appears.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ShowHideVirtualNullModemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notificationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsTaskManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cloudPortBox = new System.Windows.Forms.GroupBox();
            this.ConnectionDetailsMessage1 = new System.Windows.Forms.Label();
            this.lblRx1 = new System.Windows.Forms.Label();
            this.RxLED1 = new System.Windows.Forms.Panel();
            this.lblTx1 = new System.Windows.Forms.Label();
            this.TxLED1 = new System.Windows.Forms.Panel();
            this.StatusLED1 = new System.Windows.Forms.Panel();
            this.ConnectionStatusMessage1 = new System.Windows.Forms.Label();
            this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.fieldDeviceSoftwarePort = new System.Windows.Forms.GroupBox();
            this.ConnectionDetailsMessage2 = new System.Windows.Forms.Label();
            this.lblRx2 = new System.Windows.Forms.Label();
            this.RxLED2 = new System.Windows.Forms.Panel();
            this.lblTx2 = new System.Windows.Forms.Label();
            this.TxLED2 = new System.Windows.Forms.Panel();
            this.StatusLED2 = new System.Windows.Forms.Panel();
            this.ConnectionStatusMessage2 = new System.Windows.Forms.Label();
            this.ProgressBar2 = new System.Windows.Forms.ProgressBar();
            this.trayMenuStrip.SuspendLayout();
            this.cloudPortBox.SuspendLayout();
            this.fieldDeviceSoftwarePort.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon.BalloonTipText = "FenleTec Cloud Device Tunnel is still running in the background.";
            this.notifyIcon.BalloonTipTitle = "FenleTec Cloud Device Tunnel";
            this.notifyIcon.ContextMenuStrip = this.trayMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "FenleTec Cloud Device Tunnel";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // trayMenuStrip
            // 
            this.trayMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowHideVirtualNullModemToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.trayMenuStrip.Name = "trayMenuStrip";
            this.trayMenuStrip.Size = new System.Drawing.Size(222, 136);
            this.trayMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.trayMenuStrip_Opening);
            // 
            // ShowHideVirtualNullModemToolStripMenuItem
            // 
            this.ShowHideVirtualNullModemToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShowHideVirtualNullModemToolStripMenuItem.Name = "ShowHideVirtualNullModemToolStripMenuItem";
            this.ShowHideVirtualNullModemToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.ShowHideVirtualNullModemToolStripMenuItem.Text = "Show Cloud Device Tunnel";
            this.ShowHideVirtualNullModemToolStripMenuItem.Click += new System.EventHandler(this.ShowHideVirtualNullModemToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.notificationsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // notificationsToolStripMenuItem
            // 
            this.notificationsToolStripMenuItem.CheckOnClick = true;
            this.notificationsToolStripMenuItem.Name = "notificationsToolStripMenuItem";
            this.notificationsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.notificationsToolStripMenuItem.Text = "Notifications";
            this.notificationsToolStripMenuItem.Click += new System.EventHandler(this.notificationsToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.windowsDeviceManagerToolStripMenuItem,
            this.windowsTaskManagerToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // windowsDeviceManagerToolStripMenuItem
            // 
            this.windowsDeviceManagerToolStripMenuItem.Name = "windowsDeviceManagerToolStripMenuItem";
            this.windowsDeviceManagerToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.windowsDeviceManagerToolStripMenuItem.Text = "Device Manager";
            this.windowsDeviceManagerToolStripMenuItem.Click += new System.EventHandler(this.windowsDeviceManagerToolStripMenuItem_Click);
            // 
            // windowsTaskManagerToolStripMenuItem
            // 
            this.windowsTaskManagerToolStripMenuItem.Name = "windowsTaskManagerToolStripMenuItem";
            this.windowsTaskManagerToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.windowsTaskManagerToolStripMenuItem.Text = "Task Manager";
            this.windowsTaskManagerToolStripMenuItem.Click += new System.EventHandler(this.windowsTaskManagerToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // cloudPortBox
            // 
            this.cloudPortBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cloudPortBox.Controls.Add(this.ConnectionDetailsMessage1);
            this.cloudPortBox.Controls.Add(this.lblRx1);
            this.cloudPortBox.Controls.Add(this.RxLED1);
            this.cloudPortBox.Controls.Add(this.lblTx1);
            this.cloudPortBox.Controls.Add(this.TxLED1);
            this.cloudPortBox.Controls.Add(this.StatusLED1);
            this.cloudPortBox.Controls.Add(this.ConnectionStatusMessage1);
            this.cloudPortBox.Controls.Add(this.ProgressBar1);
            this.cloudPortBox.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cloudPortBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(53)))), ((int)(((byte)(94)))));
            this.cloudPortBox.Location = new System.Drawing.Point(12, 6);
            this.cloudPortBox.Name = "cloudPortBox";
            this.cloudPortBox.Size = new System.Drawing.Size(390, 67);
            this.cloudPortBox.TabIndex = 2;
            this.cloudPortBox.TabStop = false;
            this.cloudPortBox.Text = "FenleTec Cloud Port";
            this.cloudPortBox.UseCompatibleTextRendering = true;
            // 
            // ConnectionDetailsMessage1
            // 
            this.ConnectionDetailsMessage1.AutoSize = true;
            this.ConnectionDetailsMessage1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConnectionDetailsMessage1.Location = new System.Drawing.Point(111, 42);
            this.ConnectionDetailsMessage1.Name = "ConnectionDetailsMessage1";
            this.ConnectionDetailsMessage1.Size = new System.Drawing.Size(264, 15);
            this.ConnectionDetailsMessage1.TabIndex = 84;
            this.ConnectionDetailsMessage1.Text = "Select \'ELTIMA_Virtual_Serial_Port_00 (COM101)\'";
            this.ConnectionDetailsMessage1.Visible = false;
            // 
            // lblRx1
            // 
            this.lblRx1.AutoSize = true;
            this.lblRx1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRx1.Location = new System.Drawing.Point(44, 42);
            this.lblRx1.Name = "lblRx1";
            this.lblRx1.Size = new System.Drawing.Size(20, 15);
            this.lblRx1.TabIndex = 79;
            this.lblRx1.Text = "Rx";
            this.lblRx1.Visible = false;
            // 
            // RxLED1
            // 
            this.RxLED1.BackColor = System.Drawing.SystemColors.Control;
            this.RxLED1.ForeColor = System.Drawing.Color.White;
            this.RxLED1.Location = new System.Drawing.Point(30, 44);
            this.RxLED1.Name = "RxLED1";
            this.RxLED1.Size = new System.Drawing.Size(12, 12);
            this.RxLED1.TabIndex = 78;
            this.RxLED1.Visible = false;
            // 
            // lblTx1
            // 
            this.lblTx1.AutoSize = true;
            this.lblTx1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTx1.Location = new System.Drawing.Point(86, 42);
            this.lblTx1.Name = "lblTx1";
            this.lblTx1.Size = new System.Drawing.Size(19, 15);
            this.lblTx1.TabIndex = 77;
            this.lblTx1.Text = "Tx";
            this.lblTx1.Visible = false;
            // 
            // TxLED1
            // 
            this.TxLED1.BackColor = System.Drawing.SystemColors.Control;
            this.TxLED1.ForeColor = System.Drawing.Color.White;
            this.TxLED1.Location = new System.Drawing.Point(72, 44);
            this.TxLED1.Name = "TxLED1";
            this.TxLED1.Size = new System.Drawing.Size(12, 12);
            this.TxLED1.TabIndex = 76;
            this.TxLED1.Visible = false;
            // 
            // StatusLED1
            // 
            this.StatusLED1.BackColor = System.Drawing.SystemColors.Control;
            this.StatusLED1.ForeColor = System.Drawing.Color.White;
            this.StatusLED1.Location = new System.Drawing.Point(12, 24);
            this.StatusLED1.Name = "StatusLED1";
            this.StatusLED1.Size = new System.Drawing.Size(12, 12);
            this.StatusLED1.TabIndex = 73;
            // 
            // ConnectionStatusMessage1
            // 
            this.ConnectionStatusMessage1.AutoSize = true;
            this.ConnectionStatusMessage1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConnectionStatusMessage1.Location = new System.Drawing.Point(26, 22);
            this.ConnectionStatusMessage1.Name = "ConnectionStatusMessage1";
            this.ConnectionStatusMessage1.Size = new System.Drawing.Size(165, 15);
            this.ConnectionStatusMessage1.TabIndex = 74;
            this.ConnectionStatusMessage1.Text = "Virtual Serial Port Not Created";
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressBar1.Location = new System.Drawing.Point(12, 44);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(372, 13);
            this.ProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.ProgressBar1.TabIndex = 83;
            this.ProgressBar1.UseWaitCursor = true;
            this.ProgressBar1.Visible = false;
            // 
            // fieldDeviceSoftwarePort
            // 
            this.fieldDeviceSoftwarePort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldDeviceSoftwarePort.Controls.Add(this.ConnectionDetailsMessage2);
            this.fieldDeviceSoftwarePort.Controls.Add(this.lblRx2);
            this.fieldDeviceSoftwarePort.Controls.Add(this.RxLED2);
            this.fieldDeviceSoftwarePort.Controls.Add(this.lblTx2);
            this.fieldDeviceSoftwarePort.Controls.Add(this.TxLED2);
            this.fieldDeviceSoftwarePort.Controls.Add(this.StatusLED2);
            this.fieldDeviceSoftwarePort.Controls.Add(this.ConnectionStatusMessage2);
            this.fieldDeviceSoftwarePort.Controls.Add(this.ProgressBar2);
            this.fieldDeviceSoftwarePort.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fieldDeviceSoftwarePort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(53)))), ((int)(((byte)(94)))));
            this.fieldDeviceSoftwarePort.Location = new System.Drawing.Point(12, 79);
            this.fieldDeviceSoftwarePort.Name = "fieldDeviceSoftwarePort";
            this.fieldDeviceSoftwarePort.Size = new System.Drawing.Size(390, 67);
            this.fieldDeviceSoftwarePort.TabIndex = 3;
            this.fieldDeviceSoftwarePort.TabStop = false;
            this.fieldDeviceSoftwarePort.Text = "Field Device Software Port";
            this.fieldDeviceSoftwarePort.UseCompatibleTextRendering = true;
            // 
            // ConnectionDetailsMessage2
            // 
            this.ConnectionDetailsMessage2.AutoSize = true;
            this.ConnectionDetailsMessage2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConnectionDetailsMessage2.Location = new System.Drawing.Point(111, 42);
            this.ConnectionDetailsMessage2.Name = "ConnectionDetailsMessage2";
            this.ConnectionDetailsMessage2.Size = new System.Drawing.Size(252, 15);
            this.ConnectionDetailsMessage2.TabIndex = 85;
            this.ConnectionDetailsMessage2.Text = "Select \'FenleTec Virtual Serial Port (COM102)\'";
            this.ConnectionDetailsMessage2.Visible = false;
            // 
            // lblRx2
            // 
            this.lblRx2.AutoSize = true;
            this.lblRx2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRx2.Location = new System.Drawing.Point(44, 42);
            this.lblRx2.Name = "lblRx2";
            this.lblRx2.Size = new System.Drawing.Size(20, 15);
            this.lblRx2.TabIndex = 81;
            this.lblRx2.Text = "Rx";
            this.lblRx2.Visible = false;
            // 
            // RxLED2
            // 
            this.RxLED2.BackColor = System.Drawing.SystemColors.Control;
            this.RxLED2.ForeColor = System.Drawing.Color.White;
            this.RxLED2.Location = new System.Drawing.Point(30, 44);
            this.RxLED2.Name = "RxLED2";
            this.RxLED2.Size = new System.Drawing.Size(12, 12);
            this.RxLED2.TabIndex = 80;
            this.RxLED2.Visible = false;
            // 
            // lblTx2
            // 
            this.lblTx2.AutoSize = true;
            this.lblTx2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTx2.Location = new System.Drawing.Point(86, 42);
            this.lblTx2.Name = "lblTx2";
            this.lblTx2.Size = new System.Drawing.Size(19, 15);
            this.lblTx2.TabIndex = 79;
            this.lblTx2.Text = "Tx";
            this.lblTx2.Visible = false;
            // 
            // TxLED2
            // 
            this.TxLED2.BackColor = System.Drawing.SystemColors.Control;
            this.TxLED2.ForeColor = System.Drawing.Color.White;
            this.TxLED2.Location = new System.Drawing.Point(72, 44);
            this.TxLED2.Name = "TxLED2";
            this.TxLED2.Size = new System.Drawing.Size(12, 12);
            this.TxLED2.TabIndex = 78;
            this.TxLED2.Visible = false;
            // 
            // StatusLED2
            // 
            this.StatusLED2.BackColor = System.Drawing.SystemColors.Control;
            this.StatusLED2.ForeColor = System.Drawing.Color.White;
            this.StatusLED2.Location = new System.Drawing.Point(12, 24);
            this.StatusLED2.Name = "StatusLED2";
            this.StatusLED2.Size = new System.Drawing.Size(12, 12);
            this.StatusLED2.TabIndex = 76;
            // 
            // ConnectionStatusMessage2
            // 
            this.ConnectionStatusMessage2.AutoSize = true;
            this.ConnectionStatusMessage2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConnectionStatusMessage2.Location = new System.Drawing.Point(26, 22);
            this.ConnectionStatusMessage2.Name = "ConnectionStatusMessage2";
            this.ConnectionStatusMessage2.Size = new System.Drawing.Size(165, 15);
            this.ConnectionStatusMessage2.TabIndex = 77;
            this.ConnectionStatusMessage2.Text = "Virtual Serial Port Not Created";
            // 
            // ProgressBar2
            // 
            this.ProgressBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressBar2.Location = new System.Drawing.Point(12, 44);
            this.ProgressBar2.Name = "ProgressBar2";
            this.ProgressBar2.Size = new System.Drawing.Size(372, 13);
            this.ProgressBar2.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.ProgressBar2.TabIndex = 82;
            this.ProgressBar2.UseWaitCursor = true;
            this.ProgressBar2.Visible = false;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(414, 157);
            this.Controls.Add(this.fieldDeviceSoftwarePort);
            this.Controls.Add(this.cloudPortBox);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(53)))), ((int)(((byte)(94)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FenleTec Cloud Device Tunnel";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.trayMenuStrip.ResumeLayout(false);
            this.cloudPortBox.ResumeLayout(false);
            this.cloudPortBox.PerformLayout();
            this.fieldDeviceSoftwarePort.ResumeLayout(false);
            this.fieldDeviceSoftwarePort.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the tray icon and its context menu so that Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip trayMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ShowHideVirtualNullModemToolStripMenuItem;
        private System.Windows.Forms.GroupBox cloudPortBox;
        private System.Windows.Forms.GroupBox fieldDeviceSoftwarePort;
        private System.Windows.Forms.Label ConnectionStatusMessage1;
        /// <summary>
        /// A panel used as a coloured light: default colour means no port, orange means creating,
        /// red means creation failed, dark green means ready, lime green means open.
        /// </summary>
        private System.Windows.Forms.Panel StatusLED1;
        private System.Windows.Forms.Label ConnectionStatusMessage2;
        private System.Windows.Forms.Panel StatusLED2;
        private System.Windows.Forms.Label lblRx1;
        private System.Windows.Forms.Panel RxLED1;
        private System.Windows.Forms.Label lblTx1;
        private System.Windows.Forms.Panel TxLED1;
        private System.Windows.Forms.Label lblRx2;
        private System.Windows.Forms.Panel RxLED2;
        private System.Windows.Forms.Label lblTx2;
        private System.Windows.Forms.Panel TxLED2;
        /// <summary>
        /// The marquee bars are shown only while a port is being created or after creation has
        /// failed.
        /// </summary>
        private System.Windows.Forms.ProgressBar ProgressBar1;
        private System.Windows.Forms.ProgressBar ProgressBar2;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Shows either the device-selection hint or the port settings summary, depending on
        /// whether the port is open.
        /// </summary>
        private System.Windows.Forms.Label ConnectionDetailsMessage1;
        private System.Windows.Forms.Label ConnectionDetailsMessage2;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notificationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowsDeviceManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowsTaskManagerToolStripMenuItem;
    }
}
