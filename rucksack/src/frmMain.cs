/*
 * Holds the state of the main window as one part of a partial WinForms form: per-user folder
 * paths, links to the device, console and logger, slots for child windows, thread wait handles and
 * the fields for every control on the form. Field initializers run in declaration order before the
 * constructor body, so the folder paths are fixed once, when the form object is created, and do
 * not follow later changes to environment variables. Each folder path checks the platform. Unix
 * and macOS use a dot-prefixed folder under HOME, and every other platform uses an undotted folder
 * under the expanded Windows home path. Several fields are protected internal, so other classes in
 * the same assembly can reach some child-form slots, the tab control, the contract-period inputs,
 * the flow checkboxes and the HART address checkboxes directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Net.NetworkInformation;
using Microsoft.Win32.SafeHandles;
using System.IO.Compression;
using System.Xml.Schema;
using System.Threading;


using SFCore;
using System.Net.Sockets;

namespace rucksack
{
    public partial class frmMain : Form
    {
        #region Main Form

        // Directory Locations
        public readonly string HomeDirectory = (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX) ? Environment.GetEnvironmentVariable("HOME") : Environment.ExpandEnvironmentVariables("%HOMEDRIVE%%HOMEPATH%");
        /// <summary>
        /// Both branches of the conditional give the same value: the application base directory
        /// plus "Drivers/". This path therefore does not vary by platform, and it follows the
        /// installed executable rather than the user's home folder.
        /// </summary>
        public readonly string DriversDirectory = (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX) ? System.AppDomain.CurrentDomain.BaseDirectory + "Drivers/" : System.AppDomain.CurrentDomain.BaseDirectory + "Drivers/";
        /// <summary>
        /// On Unix or macOS, if HOME is unset, GetEnvironmentVariable returns null and string
        /// concatenation treats null as empty, so the result becomes an absolute dot folder at the
        /// filesystem root. On Windows, ExpandEnvironmentVariables leaves any undefined %NAME%
        /// reference as literal text, so a missing HOMEDRIVE or HOMEPATH shows up inside the path
        /// instead of failing.
        /// </summary>
        public readonly string UpdatesDirectory = (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX) ? Environment.GetEnvironmentVariable("HOME") + "/.FenleTec/Updates/" : Environment.ExpandEnvironmentVariables("%HOMEDRIVE%%HOMEPATH%") + "/FenleTec/Updates/";
        /// <summary>
        /// Uses the same platform rule as the updates folder. The trailing slash lets a file name
        /// be appended with plain concatenation, with no extra separator.
        /// </summary>
        public readonly string LogsDirectory = (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX) ? Environment.GetEnvironmentVariable("HOME") + "/.FenleTec/Logs/" : Environment.ExpandEnvironmentVariables("%HOMEDRIVE%%HOMEPATH%") + "/FenleTec/Logs/";
        /// <summary>
        /// Follows the same per-platform rule as the updates folder. Example on Windows:
        /// "C:\Users\name" + "/FenleTec/Firmware/".
        /// </summary>
        public readonly string FirmwareDirectory = (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX) ? Environment.GetEnvironmentVariable("HOME") + "/.FenleTec/Firmware/" : Environment.ExpandEnvironmentVariables("%HOMEDRIVE%%HOMEPATH%") + "/FenleTec/Firmware/";
        /// <summary>
        /// The settings folder follows the same per-platform rule and the same null or unexpanded
        /// home-variable cases as the updates and logs folders.
        /// </summary>
        public readonly string SettingsDirectory = (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX) ? Environment.GetEnvironmentVariable("HOME") + "/.FenleTec/Settings/" : Environment.ExpandEnvironmentVariables("%HOMEDRIVE%%HOMEPATH%") + "/FenleTec/Settings/";
        /// <summary>
        /// Path.GetTempPath returns the current user's temporary folder and already ends with a
        /// directory separator. Unlike the fields above, it has no application subfolder and does
        /// not depend on HOME or HOMEPATH.
        /// </summary>
        public readonly string TempDirectory = Path.GetTempPath();

        /// <summary>
        /// The console and logger have no initializer, so each stays null until it is assigned. Any
        /// use before assignment throws a NullReferenceException.
        /// </summary>
        ConsoleVT102 console;
        Logger logger;

        // Communication Objects
        Ranger ranger;

        // Forms
        frmTerminal terminal = null;
        /// <summary>
        /// Every child-window slot starts as null. Code that reuses a slot has to handle both the
        /// null case and the case of a form that was opened and later closed.
        /// </summary>
        frmBusyWait busyWait = null;
        frmDialog rebootWarning = null;
        frmCertificates certificates = null;
        /// <summary>
        /// protected internal makes these slots visible to any type in this assembly and to derived
        /// forms. The other child windows around them stay private to this class.
        /// </summary>
        protected internal frmModbusMap modbusMap = null;
        protected internal frmSDI12Map sdi12Map = null;
        protected internal frmSDI12Configure sdi12Configure = null;
        frmHARTConfigurator HARTConfigurator = null;
        protected internal frmReportTriggers reportTriggers = null;
        protected internal frmRelayControl relayControl = null;
        frmUpdateFirmware updateFirmware = null;
        frmOTAFWUpdate OTAFWUpdate = null;
        frmPowerCalculator powerCalculator = null;
        frmSaveSettingsTemplate saveSettings = null;
        frmLoadSettingsTemplate loadSettings = null;
        frmAINZeroing ainZeroing = null;
        frmAINCalibrate ainCalibrate = null;
        frmAINSetFlowTotal ainSetFlowTotal = null;
        frmDINSetCount dinSetCount = null;
        frmDINSetFlowTotal dinSetFlowTotal = null;
        frmRTDZeroing rtdZeroing = null;

        // Timers
        private System.Timers.Timer uptimeTimer;

        // Wait Handles for Event Synchronization
        EventWaitHandle waitReboot = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Both wait handles are manual-reset and start unsignaled. Once Set, they release every
        /// waiting thread, and each later WaitOne returns at once until Reset is called. Each wait
        /// cycle therefore needs a Reset before the awaited operation starts, or a stale signal
        /// lets the wait pass early.
        /// </summary>
        EventWaitHandle waitReportFinished = new EventWaitHandle(false, EventResetMode.ManualReset);

        /// <summary>
        /// Starts false, so the form begins in connected rather than offline mode.
        /// </summary>
        bool offlineMode = false;
        /// <summary>
        /// Variant assumed while offline. It stays Standard until one is chosen.
        /// </summary>
        Ranger.Variant offlineVariant = Ranger.Variant.Standard;

        #endregion

        #region Ranger Info

        /// <summary>
        /// The information constants run without gaps from 0 to 13 in three blank-line-separated
        /// groups: 0 to 6, then 7 alone, then 8 to 13. They are plain ints rather than an enum, so
        /// the compiler does not stop two of them sharing a value. Adding one in the middle means
        /// renumbering every later constant.
        /// </summary>
        const int INFO_HW_REV = 0;
        const int INFO_HW_CONFIG = 1;
        const int INFO_FW_REV = 2;
        const int INFO_NODE_NAME = 3;
        const int INFO_REPORT_INTERVAL = 4;
        const int INFO_SUBSCRIPTION = 5;
        const int INFO_FAST_REPORTING = 6;

        /// <summary>
        /// The relay-control item stands alone at 7, between the first group (0 to 6) and the time
        /// and voltage group (8 to 13).
        /// </summary>
        const int INFO_RELAY_CONTROL = 7;

        /// <summary>
        /// Items 8 to 13 include three related time values: UTC time at 11, the UTC offset at 12
        /// and local time at 13.
        /// </summary>
        const int INFO_ELECTRONICS_TEMP = 8;
        const int INFO_BATTERY_VOLTAGE = 9;
        const int INFO_SYSTEM_UPTIME = 10;
        const int INFO_SYSTEM_UTC_TIME = 11;
        const int INFO_SYSTEM_UTC_OFFSET = 12;
        const int INFO_SYSTEM_LOCAL_TIME = 13;

        /// <summary>
        /// This is a Windows Forms timer, so its Tick runs on the UI thread and may update controls
        /// directly. The uptime timer is a System.Timers.Timer, whose Elapsed event runs on a
        /// thread-pool thread unless SynchronizingObject is set, so control updates from it must be
        /// marshalled with Invoke.
        /// </summary>
        System.Windows.Forms.Timer btnNTPQueryTimer;

        #endregion

        #region Modem Info

        /// <summary>
        /// The modem constants restart at zero and run without gaps to 17. Their values overlap the
        /// information constants above, so a number alone does not show which set it came from.
        /// </summary>
        const int MODEM_INFO_REV = 0;
        const int MODEM_INFO_IMEI = 1;
        const int MODEM_INFO_IMSI = 2;
        const int MODEM_INFO_ICCID = 3;
        const int MODEM_INFO_OPER_ID = 4;
        const int MODEM_INFO_OPER_SEL = 5;
        const int MODEM_INFO_STATE = 6;
        const int MODEM_INFO_REG = 7;
        const int MODEM_INFO_NWK_OPER = 8;
        const int MODEM_INFO_TAC = 9;
        const int MODEM_INFO_CI = 10;
        const int MODEM_INFO_APN = 11;
        const int MODEM_INFO_RADIO_ACT = 12;

        /// <summary>
        /// Items 13 to 17 continue the modem sequence after the radio access entry at 12. Any new
        /// modem item must take 18 or later, or the values after it must shift.
        /// </summary>
        const int MODEM_INFO_RSRP = 13;
        const int MODEM_INFO_RSRQ = 14;
        const int MODEM_INFO_BAND = 15;
        const int MODEM_INFO_EDRX_CYCLE = 16;
        const int MODEM_INFO_EDRX_PTW = 17;

        #endregion

        #region Form Routines
        /// <summary>
        /// Container for non-visual components. Disposing the container disposes every component
        /// that was added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The control fields from here to the end of the region have no initializers. Each is null
        /// until the form's layout code assigns it, so no control may be touched before then.
        /// </summary>
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnRefreshPorts;
        private System.Windows.Forms.ComboBox comList;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private GroupBox systemStatusBox;
        private Label lblSystemStsUptime;
        private ToolStripStatusLabel statusStripLabel;
        private Label lblSystemStsFWRev;
        private Button btnRefreshStatus;
        private ToolStripMenuItem toolsMenu;
        private ToolStripMenuItem terminalMenuItem;
        private GroupBox usbConnectionBox;
        private Label lblSystemUptime;
        private Label lblFWVersion;
        private GroupBox modemBox;
        private Label lblNetworkOperator;
        private Label lblRegistration;
        private Label lblModemState;
        private Label lblModemStsRegistration;
        private Label lblModemStsState;
        private Label lblModemStsNwkOper;
        private GroupBox reportedMetricsBox;
        /// <summary>
        /// The reported-metrics list has a metric-name column and a value column. The update button
        /// below it sits alongside in the same group box.
        /// </summary>
        private ListView reportedMetrics;
        private ColumnHeader metric;
        private ColumnHeader metricValue;
        private Button btnUpdateReportedMetrics;
        private Label lblRSRP;
        private Label lblModemStsRSRP;
        private GroupBox MQTTBox;
        private Label lblMQTTBroker;
        private Label lblMQTTState;
        private Label lblMQTTStsBroker;
        private Label lblMQTTStsState;
        private GroupBox configurationBox;
        private PictureBox rangerLogo;
        private Label lblMQTTBrokerIPPort;
        private Label lblMQTTStsAddress;
        private Label toolkitUpdateAvailable;
        /// <summary>
        /// The tab control is protected internal, unlike most controls here, so other classes in
        /// the assembly can reach its pages directly.
        /// </summary>
        protected internal TabControl configurationTabControl;
        private TabPage rangerPage;
        private Button btnRefreshRanger;
        private Button btnApplyRanger;
        private TextBox tbNodeName;
        private TextBox tbReportInterval;
        private Label lblReportInterval;
        private Label lblNodeName;
        private Label lblRangerSettings;
        /// <summary>
        /// The description and value columns below give this list two columns. The modem, MQTT,
        /// SparkPlug, GPS, SDI-12, Modbus and RTD lists follow the same two-column pattern.
        /// </summary>
        private ListView rangerInfo;
        private ColumnHeader rangerDescription;
        private ColumnHeader rangerValue;
        private TabPage modemPage;
        private Button btnRefreshModem;
        private Button btnApplyModem;
        private ListView modemInfo;
        private ColumnHeader modemDescription;
        private ColumnHeader modemValue;
        private TabPage MQTTPage;
        private Button btnRefreshMQTT;
        private Button btnApplyMQTT;
        private TextBox tbKeepalive;
        private TextBox tbClientID;
        /// <summary>
        /// The password text box is paired with the showPassword link label declared further down.
        /// </summary>
        private TextBox tbPassword;
        private TextBox tbUsername;
        /// <summary>
        /// Broker hostname and port for the first broker. The second and third pairs are declared
        /// further down, each with its own colon label.
        /// </summary>
        private TextBox tbBrokerPort1;
        private TextBox tbBrokerHostname1;
        private Label lblKeepaliveSetting;
        /// <summary>
        /// The TLS certificate and TLS level selectors are plain ComboBox controls, not the
        /// NoScrollWheelComboBox type used for the flow unit selectors.
        /// </summary>
        private ComboBox cbTLSCertificate;
        private Label lblTLSCertificate;
        private ComboBox cbTLSLevel;
        private Label lblTLSLevel;
        private Label lblClientID;
        private Label lblPassword;
        private Label lblUsername;
        private Label lblBrokerHostname2;
        private Label lblBrokerHostname1;
        private Label lblMQTTSettings;
        private ListView mqttInfo;
        private ColumnHeader mqttDescription;
        private ColumnHeader mqttValue;
        private TabPage IOPage;
        private Label lblDOUT1State;
        private Button btnRefreshSensor;
        private TextBox tbDIN2DebounceDelay;
        private TextBox tbDIN1DebounceDelay;
        private TextBox tbAIN1HighAlarmThreshold;
        private TextBox tbAIN1LowAlarmThreshold;
        private TextBox tbAIN1ScaleHigh;
        private TextBox tbAIN1ScaleLow;
        private TextBox tbAIN1ScaleUnits;
        private Label lblDIN2DebounceDelay;
        private CheckBox cbDIN2ReportOnChange;
        private Label lblDIN2ReportOnChange;
        private Label lblDIN1DebounceDelay;
        private Button btnApplySensor;
        private CheckBox cbDIN1ReportOnChange;
        private Label lblDIN1ReportOnChange;
        private Label lblAIN1HighAlarmThreshold;
        private Label lblAIN1LowAlarmThreshold;
        private Label lblAIN1ScaleHigh;
        private Label lblAIN1ScaleLow;
        private Label lblAIN1ScaleUnits;
        private Label lblSensorSettings;
        private Label DOUT1State;
        private PictureBox fenletecLogo;
        private TabPage sparkplugPage;
        private Label lblSparkPlugSettings;
        private ListView sparkplugInfo;
        private ColumnHeader sparkplugDescription;
        private ColumnHeader sparkplugValue;
        private Button btnSetRangerToDefaults;
        private Button btnRefreshSparkPlug;
        private Button btnApplySparkPlug;
        private TextBox tbEdgeNodeID;
        private Label lblEdgeNodeID;
        private Button btnSetMQTTToDefaults;
        private Label lblAIN1AnalogMode;
        private Label lblAIN1ScaleLowRawUnits;
        private Label lblAIN1ScaleHighRawUnits;
        private Label lblAIN1ScaleLowUnits;
        private Label lblAIN1ScaleHighUnits;
        private Button btnSetSparkPlugToDefaults;
        private Button btnSetSensorToDefaults;
        private Label lblAIN1HighAlarmUnits;
        private Label lblAIN1LowAlarmUnits;
        private Button btnSetModemToDefaults;
        private TabPage GPSPage;
        private ListView gpsInfo;
        private ColumnHeader gpsDescription;
        private ColumnHeader gpsValue;
        private Label lblGPSSettings;
        private Label lblGPSAutomaticUpdateInterval;
        private ComboBox cbGPSAutomaticUpdateInterval;
        private Button btnSetGPSToDefaults;
        private Button btnRefreshGPS;
        private Button btnApplyGPS;
        private Label comStatus;
        private LinkLabel showOnMap;
        private Label lblLastGPSFixNMEAData;
        private Label lblGPSLatitude;
        private TextBox tbGPSLatitude;
        private TextBox tbGPSLongitude;
        private Label lblGPSLongitude;
        private Label lblGPSNumberofSatellites;
        private TextBox tbGPSNumberofSatellites;
        private Label lblGPSAltitude;
        private TextBox tbGPSAltitude;
        private TextBox tbGPSUTCTime;
        private Label lblGPSUTCTime;
        private ToolStripMenuItem aboutMenuItem;
        private Button btnZeroAIN1;
        private Button btnReconnectMQTT;
        private Button btnModemGoOnline;
        private ToolStripMenuItem openDeviceManagerMenuItem;
        private Button btnManageTLSCertificates;
        /// <summary>
        /// The context menu holds a single copy item, copyToolStripMenuItem.
        /// </summary>
        private ContextMenuStrip copyMenuStrip;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private ToolStripMenuItem rangerProductPageToolStripMenuItem;
        private ToolStripMenuItem updateFirmwareMenuItem;
        private ToolStripMenuItem fenleTecCloudMenuItem;
        private Label firmwareUpdateAvailable;
        private Label lblRequireServerState;
        private CheckBox RequireServerState;
        private RadioButton rbCustomCloud;
        private RadioButton rbFenleTecCloud;
        private Label lblCloudService;
        private LinkLabel requireServerStateHelpLink;
        private LinkLabel edgeNodeIDHelpLink;
        private LinkLabel sparkplugSpecificationLink;
        private ToolStripMenuItem sparkPlugSpecificationToolStripMenuItem;
        private TabPage flowPage;
        /// <summary>
        /// Every flow unit selector for the DIN and AIN channels (timebase, volume, K-factor and
        /// flow rate) uses NoScrollWheelComboBox, while the analog-mode, Modbus and other selectors
        /// use plain ComboBox.
        /// </summary>
        private NoScrollWheelComboBox cbDIN1TimebaseUnits;
        private NoScrollWheelComboBox cbDIN1VolumeUnits;
        private Label lblDIN1VolumeUnits;
        private NoScrollWheelComboBox cbDIN1KfactorUnits;
        private TextBox tbDIN1Kfactor;
        private Label lblDIN1FlowKFactor;
        private Label lblFlowSettings;
        private NoScrollWheelComboBox cbDIN2TimebaseUnits;
        private NoScrollWheelComboBox cbDIN2VolumeUnits;
        private Label lblDIN2VolumeUnits;
        private NoScrollWheelComboBox cbDIN2KfactorUnits;
        private TextBox tbDIN2Kfactor;
        private Label lblDIN2FlowKFactor;
        private Button btnSetFlowToDefaults;
        private Button btnRefreshFlow;
        private Button btnApplyFlow;
        private TabPage A2Page;
        private Label lblDIN1FlowRate;
        private Label lblDIN1FlowTotal;
        private Label DIN1FlowRate;
        private Label DIN1FlowTotal;
        private Label DIN2FlowRate;
        private Label DIN2FlowTotal;
        private Label lblDIN2FlowRate;
        private Label lblDIN2FlowTotal;
        private Label DIN2Frequency;
        private Label DIN2Count;
        private Label lblDIN2Frequency;
        private Label lblDIN2Count;
        private Label DIN1Frequency;
        private Label DIN1Count;
        private Label lblDIN1Frequency;
        private Label lblDIN1Count;
        private Button btnResetDIN1Count;
        private Button btnResetDIN2Count;
        private Button btnResetDIN1Flow;
        private Button btnResetDIN2Flow;
        private ComboBox cbAIN2AnalogMode;
        private Label lblAIN2AnalogMode;
        private TextBox tbAIN2HighAlarmThreshold;
        private TextBox tbAIN2LowAlarmThreshold;
        private TextBox tbAIN2ScaleHigh;
        private TextBox tbAIN2ScaleLow;
        private TextBox tbAIN2ScaleUnits;
        private Label lblAIN2HighAlarmThreshold;
        private Label lblAIN2LowAlarmThreshold;
        private Label lblAIN2ScaleHigh;
        private Label lblAIN2ScaleLow;
        private Label lblAIN2ScaleUnits;
        private Button btnZeroAIN2;
        private Label lblA2Settings;
        private Label DIN3Frequency;
        private Label DIN3Count;
        private Label lblDIN3Frequency;
        private Label lblDIN3Count;
        private TextBox tbDIN3DebounceDelay;
        private Label lblDIN3DebounceDelay;
        private CheckBox cbDIN3ReportOnChange;
        private Label lblDIN3ReportOnChange;
        private Button btnResetDIN3Count;
        private ComboBox cbAIN3AnalogMode;
        private Label lblAIN3AnalogMode;
        private TextBox tbAIN3HighAlarmThreshold;
        private TextBox tbAIN3LowAlarmThreshold;
        private TextBox tbAIN3ScaleHigh;
        private TextBox tbAIN3ScaleLow;
        private TextBox tbAIN3ScaleUnits;
        private Label lblAIN3HighAlarmThreshold;
        private Label lblAIN3LowAlarmThreshold;
        private Label lblAIN3ScaleHigh;
        private Label lblAIN3ScaleLow;
        private Label lblAIN3ScaleUnits;
        private Button btnZeroAIN3;
        private Label DIN3FlowRate;
        private Label DIN3FlowTotal;
        private Label lblDIN3FlowRate;
        private Label lblDIN3FlowTotal;
        private NoScrollWheelComboBox cbDIN3TimebaseUnits;
        private NoScrollWheelComboBox cbDIN3VolumeUnits;
        private Label lblDIN3VolumeUnits;
        private NoScrollWheelComboBox cbDIN3KfactorUnits;
        private TextBox tbDIN3Kfactor;
        private Label lblDIN3FlowKFactor;
        private Button btnResetDIN3Flow;
        private Button btnSetA2ToDefaults;
        private Button btnRefreshA2;
        private Button btnApplyA2;
        private Label lblAIN2ScaleLowRawUnits;
        private Label lblAIN2ScaleHighRawUnits;
        private Label lblAIN3ScaleLowRawUnits;
        private Label lblAIN3ScaleHighRawUnits;
        private Label lblAIN2ScaleHighUnits;
        private Label lblAIN2ScaleLowUnits;
        private Label lblAIN3ScaleHighUnits;
        private Label lblAIN3ScaleLowUnits;
        private Label lblAIN2HighAlarmUnits;
        private Label lblAIN2LowAlarmUnits;
        private Label lblAIN3HighAlarmUnits;
        private Label lblAIN3LowAlarmUnits;
        private Button btnForceGPSFix;
        private CheckBox cbSensorAlwaysOn;
        private ComboBox cbSensorVoltage;
        private Label lblAnalogSensorVoltage;
        private TextBox tbSensorOnTime;
        private Label lblAnalogSensorOnTime;
        private ToolStripMenuItem rebootRangerMenuItem;
        private Button btnSetDIN1Count;
        private Button btnSetDIN2Count;
        private Button btnSetDIN3Count;
        private Button btnSetDIN1Flow;
        private Button btnSetDIN2Flow;
        private Button btnSetDIN3Flow;
        private ToolStripMenuItem logToolStripMenuItem;
        private ToolStripMenuItem openLogsDirectoryMenuItem;
        private ToolStripMenuItem viewLogFileMenuItem;
        private ToolStripMenuItem emailLogFileToSupportMenuItem;
        private TextBox tbGroupID;
        private Label lblGroupID;
        private LinkLabel groupIDHelpLink;
        private TabPage ModbusPage;
        private ComboBox cbModbusBaudRate;
        private ComboBox cbModbusMode;
        private Button btnSetModbusToDefaults;
        private Button btnRefreshModbus;
        private Button btnApplyModbus;
        private Label lblModbusResponseTimeout;
        private Label lblModbusRequestDelay;
        private Label lblModbusMode;
        private Label lblModbusBaudRate;
        private Label lblModbusSettings;
        private TextBox tbModbusRequestDelay;
        private TextBox tbModbusResponseTimeout;
        private Button btnViewEditModbusAddressList;
        /// <summary>
        /// The contract-period panel holds the contract hour and mode labels. The editable contract
        /// hour and minute boxes and the daily and hourly radio buttons are declared near the end
        /// of the region.
        /// </summary>
        private Panel ContractPeriodPanel;
        private Label lblContractHour;
        private Label lblContractMode;
        private Panel DIN3FlowPanel;
        /// <summary>
        /// The flow table layout goes with six per-channel panels, DIN1 to DIN3 and AIN1 to AIN3,
        /// plus the FlowPanel container. Each channel panel groups that channel's units, rate,
        /// total and set and reset buttons.
        /// </summary>
        private TableLayoutPanel FlowTableLayoutPanel;
        private Panel AIN3FlowPanel;
        private NoScrollWheelComboBox cbAIN3VolumeUnits;
        private NoScrollWheelComboBox cbAIN3FlowRateUnits;
        private Label AIN3FlowRate;
        private Button btnSetAIN3Flow;
        private Label AIN3FlowTotal;
        private Button btnResetAIN3Flow;
        private Label lblAIN3FlowRate;
        private Label lblAIN3FlowTotal;
        private Label lblAIN3FlowRateUnits;
        private Label lblAIN3VolumeUnits;
        private Panel AIN2FlowPanel;
        private NoScrollWheelComboBox cbAIN2VolumeUnits;
        private NoScrollWheelComboBox cbAIN2FlowRateUnits;
        private Label AIN2FlowRate;
        private Button btnSetAIN2Flow;
        private Label AIN2FlowTotal;
        private Button btnResetAIN2Flow;
        private Label lblAIN2FlowRate;
        private Label lblAIN2FlowTotal;
        private Label lblAIN2FlowRateUnits;
        private Label lblAIN2VolumeUnits;
        private Panel AIN1FlowPanel;
        private NoScrollWheelComboBox cbAIN1VolumeUnits;
        private NoScrollWheelComboBox cbAIN1FlowRateUnits;
        private Label AIN1FlowRate;
        private Button btnSetAIN1Flow;
        private Label AIN1FlowTotal;
        private Button btnResetAIN1Flow;
        private Label lblAIN1FlowRate;
        private Label lblAIN1FlowTotal;
        private Label lblAIN1FlowRateUnits;
        private Label lblAIN1VolumeUnits;
        private Panel DIN1FlowPanel;
        private Panel DIN2FlowPanel;
        private Panel FlowPanel;
        private ComboBox cbModbusRegisterFormat;
        private Label lblModbusRegisterFormat;
        private Label lblDOUT1FailsafeTimer;
        private ListView modbusInfo;
        private ColumnHeader modbusDescription;
        private ColumnHeader modbusValue;
        private ComboBox cbDOUT1FailsafeTimer;
        private TabPage PressurePage;
        private Label lblPressureSensorSpan;
        private Label lblPressureScaleUnits;
        private Label lblPressureSettings;
        private Label PressureSpanPSI;
        private ComboBox cbPressureUnits;
        private TextBox tbPressureScaleUnits;
        private TextBox tbPressureScaleHigh;
        private TextBox tbPressureScaleLow;
        private Label lblScaleUnits;
        private Label lblScaleHighValue;
        private Label lblScaleLowValue;
        private TextBox tbPressureScaleAdjustment;
        private Label lblScaleAdjustment;
        private TextBox tbPressureSpecificGravity;
        private Label lblSpecificGravity;
        private Label lblHighAlarmThresholdUnits;
        private Label lblLowAlarmThresholdUnits;
        private TextBox tbPressureHighAlarmThreshold;
        private TextBox tbPressureLowAlarmThreshold;
        private Label lblHighAlarmThreshold;
        private Label lblLowAlarmThreshold;
        private Button btnSetPressureToDefaults;
        private Button btnRefreshPressure;
        private Button btnApplyPressure;
        private ComboBox cbPressureSampleInterval;
        private Label lblPressureSampleInterval;
        private Label lblScaleAdjustmentUnits;
        private Button btnZeroPressureSensor;
        private Button btnSamplePressure;
        private Label LastSample;
        private Label lblLastSample;
        private Label SampleAverage;
        private Label lblSampleAverage;
        private Label MaximumSample;
        private Label lblMaximumSample;
        private Label MinimumSample;
        private Label lblMinimumSample;
        private Label lblPressureSamples;
        private GroupBox powerConsumptionBox;
        private Label lblPowerConsumptionValue2;
        private Label lblPowerConsumptionValue1;
        private Label lblPowerConsumptionDesc2;
        private Label lblPowerConsumptionDesc1;
        private TextBox tbAverageSensorCurrent;
        private Label lblPowerAverageAINSensorCurrent;
        private Label lblPowerWarning;
        private Label lblAverageSensorCurrentUnits;
        private ToolStripMenuItem batteryLifeCalculatorToolStripMenuItem;
        private CheckBox cbPressureLowAlarmEnabled;
        private Label lblLowAlarmEnabled;
        private Label lblHighAlarmEnabled;
        private CheckBox cbPressureHighAlarmEnabled;
        private LinkLabel showPassword;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem selectDaughtercardToolStripMenuItem;
        private ToolStripMenuItem reportTriggersMenuItem;
        private TextBox tbModemAPN;
        private Label lblModemAPN;
        private Label lblModemSettings;
        private Label lblExpiredWarning;
        private TabPage HARTPage;
        private Button btnSetHARTToDefaults;
        private Button btnRefreshHART;
        private Button btnApplyHART;
        private Label lblHARTSettings;
        private Label lblHARTDevicePollingAddresses;
        private Label DIN3HARTFrequency;
        private Label DIN3HARTCount;
        private Label lblDIN3HARTFrequency;
        private Label lblDIN3HARTCount;
        private TextBox tbDIN3HARTDebounceDelay;
        private Label lblDIN3HARTDebounceDelay;
        private CheckBox cbDIN3HARTReportOnChange;
        private Label lblDIN3HARTReportOnChange;
        private Button btnResetDIN3HARTCount;
        private Button btnSetDIN3HARTCount;
        private Button btnHARTConfigure;
        private ComboBox cbHARTSensorVoltage;
        private CheckBox cbHARTSensorAlwaysOn;
        private Label lblHARTSensorVoltage;
        private Label lblHARTSensorOnTime;
        private TextBox tbHARTSensorOnTime;
        /// <summary>
        /// A Panel is used for the sensor power indicator, next to a caption label and a value
        /// label.
        /// </summary>
        private Panel SensorPowerLED;
        private Label lblSensorPower;
        private Label SensorPower;
        private Button btnHARTModem;
        private Label lblHARTTools;
        private ToolStripMenuItem optionsMenuItem;
        private ToolStripMenuItem saveSettingsToFileMenuItem;
        private ToolStripMenuItem loadSettingsFromFileMenuItem;
        private ToolStripMenuItem installDriversToolStripMenuItem;
        private ToolStripMenuItem installFTDIUSBtoSerialDriverToolStripMenuItem;
        private CheckBox cbHARTMultimasterSupport;
        private Label lblHARTMultimasterSupport;
        private Label lblPrimaryHostIDList;
        private TextBox tbPrimaryHostIDList;
        private TabPage SDI12Page;
        private Label lblSDI12Settings;
        private CheckBox cbSDI12SensorAlwaysOn;
        private Label lblSDI12SensorOnTime;
        private TextBox tbSDI12SensorOnTime;
        private Button btnSetSDI12ToDefaults;
        private Button btnRefreshSDI12;
        private Button btnApplySDI12;
        private Button btnSDI12Map;
        private ListView sdi12Info;
        private ColumnHeader sdi12Description;
        private ColumnHeader sdi12Value;
        private Label lblSDI12Tools;
        private Button btnSDI12Configure;
        private Label lblSDI12MeasurementMap;
        private Label lblModbusRegisterMap;
        private Button btnOffline;
        private Button btnCalibrateAIN1;
        private Button btnCalibrateAIN3;
        private Button btnCalibrateAIN2;
        private Button btnCalibrateSensor;
        private TextBox tbNTPServer;
        private Label lblNTPServer;
        private Button btnTestNTPServer;
        private Label lblSystemTimeSettings;
        private Label lblTLSSettings;
        private ComboBox cbModemRadioMode;
        private Label lblModemRadioMode;
        /// <summary>
        /// The checkbox for showing all COM ports sits in the connection area with the port list,
        /// refresh button and open button.
        /// </summary>
        private CheckBox cbShowAllCOMPorts;
        private ComboBox cbAIN1AnalogMode;
        private ToolStripMenuItem relayControlMenuItem;
        private ToolStripMenuItem setUSBPasswordToolStripMenuItem;
        private ToolStripMenuItem removeUSBPasswordToolStripMenuItem;
        private ToolStripMenuItem factoryResetRangerMenuItem;
        /// <summary>
        /// Each of the six flow channels (DIN1 to DIN3, AIN1 to AIN3) has a pair of labels for its
        /// this-period and last-period values. Each pair has a matching pair of reset buttons,
        /// declared after the labels.
        /// </summary>
        private Label DIN1FlowThis;
        private Label lblDIN1FlowThis;
        private Label DIN1FlowLast;
        private Label lblDIN1FlowLast;
        private Label DIN2FlowLast;
        private Label lblDIN2FlowLast;
        private Label DIN2FlowThis;
        private Label lblDIN2FlowThis;
        private Label DIN3FlowLast;
        private Label lblDIN3FlowLast;
        private Label DIN3FlowThis;
        private Label lblDIN3FlowThis;
        private Label AIN1FlowLast;
        private Label lblAIN1FlowLast;
        private Label AIN1FlowThis;
        private Label lblAIN1FlowThis;
        private Label AIN2FlowLast;
        private Label lblAIN2FlowLast;
        private Label AIN2FlowThis;
        private Label lblAIN2FlowThis;
        private Label AIN3FlowLast;
        private Label lblAIN3FlowLast;
        private Label AIN3FlowThis;
        private Label lblAIN3FlowThis;
        /// <summary>
        /// There are twelve reset buttons here, a this-period and a last-period button for each of
        /// the six flow channels. They are declared DIN1, DIN2, AIN3, AIN2, AIN1, DIN3, so this
        /// order does not match the label order above.
        /// </summary>
        private Button btnResetDIN1FlowLast;
        private Button btnResetDIN1FlowThis;
        private Button btnResetDIN2FlowLast;
        private Button btnResetDIN2FlowThis;
        private Button btnResetAIN3FlowLast;
        private Button btnResetAIN3FlowThis;
        private Button btnResetAIN2FlowLast;
        private Button btnResetAIN2FlowThis;
        private Button btnResetAIN1FlowLast;
        private Button btnResetAIN1FlowThis;
        private Button btnResetDIN3FlowLast;
        private Button btnResetDIN3FlowThis;
        /// <summary>
        /// The contract minute, contract hour, daily and hourly controls are protected internal, so
        /// other classes in the assembly can read or set the contract period.
        /// </summary>
        protected internal TextBox tbContractMin;
        protected internal TextBox tbContractHour;
        private Label lblContractMin;
        /// <summary>
        /// WinForms radio buttons that share one parent container turn each other off
        /// automatically. Daily and hourly stay exclusive only while both have the same parent,
        /// such as the contract-mode group box.
        /// </summary>
        protected internal RadioButton rbDaily;
        protected internal RadioButton rbHourly;
        private GroupBox gbContractMode;
        private Label lblDIN1FlowRateUnits;
        private NoScrollWheelComboBox cbDIN1FlowRateUnits;
        private NoScrollWheelComboBox cbDIN2FlowRateUnits;
        private Label lblDIN2FlowRateUnits;
        private NoScrollWheelComboBox cbDIN3FlowRateUnits;
        private Label lblDIN3FlowRateUnits;
        private Label modemUpdateAvailable;
        private PictureBox honeywellLogo;
        private PictureBox ERX150Logo;
        private ToolStripMenuItem displayTipsToolStripMenuItem;
        /// <summary>
        /// The tooltip is public, unlike most controls here, so any class holding a reference to
        /// this form can attach tips through it.
        /// </summary>
        public ToolTip frmMainToolTip;
        private Label lblModemStsRSRQ;
        private Label lblRSRQ;
        private NoScrollWheelComboBox cbAIN3TimebaseUnits;
        private NoScrollWheelComboBox cbAIN2TimebaseUnits;
        private NoScrollWheelComboBox cbAIN1TimebaseUnits;
        /// <summary>
        /// The six flow-measurement checkboxes are protected internal, one per DIN and AIN channel,
        /// so other classes in the assembly can read or change which channels measure flow.
        /// </summary>
        protected internal CheckBox cbDIN1FlowMeasurement;
        protected internal CheckBox cbDIN2FlowMeasurement;
        protected internal CheckBox cbDIN3FlowMeasurement;
        protected internal CheckBox cbAIN1FlowMeasurement;
        protected internal CheckBox cbAIN2FlowMeasurement;
        protected internal CheckBox cbAIN3FlowMeasurement;
        /// <summary>
        /// There are sixteen HART checkboxes, numbered 0 to 15 and declared in descending order.
        /// All are protected internal, so a change to one number applies to the whole set.
        /// </summary>
        protected internal CheckBox cbHART15;
        protected internal CheckBox cbHART14;
        protected internal CheckBox cbHART13;
        protected internal CheckBox cbHART12;
        protected internal CheckBox cbHART11;
        protected internal CheckBox cbHART10;
        protected internal CheckBox cbHART9;
        protected internal CheckBox cbHART8;
        protected internal CheckBox cbHART7;
        protected internal CheckBox cbHART6;
        protected internal CheckBox cbHART5;
        protected internal CheckBox cbHART4;
        protected internal CheckBox cbHART3;
        protected internal CheckBox cbHART2;
        protected internal CheckBox cbHART1;
        protected internal CheckBox cbHART0;
        /// <summary>
        /// Sample-interval selector and caption for the sensor settings. It is separate from the
        /// pressure sample interval selector declared earlier.
        /// </summary>
        private ComboBox cbSampleInterval;
        private Label lblSensorSampleInterval;
        /// <summary>
        /// Hostname and port boxes for the second and third brokers. Together with the first pair,
        /// they give three broker entries, each with its own colon label.
        /// </summary>
        private TextBox tbBrokerPort3;
        private TextBox tbBrokerHostname3;
        private Label lblHostname3Colon;
        private TextBox tbBrokerPort2;
        private TextBox tbBrokerHostname2;
        private Label lblHostname2Colon;
        private Label lblHostname1Colon;
        private Label lblBrokerHostname3;
        private Label lblModemPowerSavingMode;
        private ComboBox cbModemPowerSavingMode;
        /// <summary>
        /// The digital output has a direct button and a pulse button. The pulse text box and its
        /// label sit alongside.
        /// </summary>
        private Button btnDOUT1;
        private Label lblDOUT1Pulse;
        private TextBox tbDOUT1Pulse;
        private Button btnDOUT1Pulse;
        private Label lblFallbackDNS;
        private TextBox tbFallbackDNS;
        /// <summary>
        /// The force-write-multiple checkbox and its label sit with the other Modbus settings.
        /// </summary>
        private CheckBox cbModbusForceWriteMultiple;
        private Label lblModbusForceWriteMultiple;
        private TabPage RTDPage;
        private Button btnZeroRTD_degC;
        private ListView RTDInfo;
        /// <summary>
        /// The RTD list's two column headers keep generic names, unlike the named description and
        /// value headers of every other two-column list.
        /// </summary>
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button btnReadRTD;
        /// <summary>
        /// Each RTD reading is shown in both degrees Celsius and Fahrenheit, and each unit has its
        /// own zero button.
        /// </summary>
        private Label RTDTemperature_degC;
        private Label lblRTDTemperature_degC;
        private Label RTDTemperature_degF;
        private Label lblRTDTemperature_degF;
        private Label RTDProbeFault;
        private Label lblRTDProbeFault;
        private Label lblRTDSensorReadings;
        private Button btnSetRTDToDefaults;
        private Button btnRefreshRTD;
        private Button btnApplyRTD;
        private Label RTDZeroOffset_degC;
        private Label lblRTDZeroOffset_degC;
        private ToolStripMenuItem includeTagPropertiesToolStripMenuItem;
        /// <summary>
        /// The metric write-protection checkbox and its label go with the panel declared at the end
        /// of the region.
        /// </summary>
        private CheckBox cbMetricWriteProtection;
        private Label lblMetricWriteProtection;
        private Label lblRTDSettings;
        private Label RTDZeroOffset_degF;
        private Label lblRTDZeroOffset_degF;
        private Button btnZeroRTD_degF;
        private TableLayoutPanel sparkplugTableLayoutPanel;
        /// <summary>
        /// The SparkPlug table layout and the write-protection panel are the last control fields.
        /// Nothing in this file gives them initializers, so they follow the same
        /// null-until-assigned rule as every other control.
        /// </summary>
        private Panel metricWriteProtectionPanel;
        #endregion
    }
}
