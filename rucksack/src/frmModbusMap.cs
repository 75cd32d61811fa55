/*
 * Presents the device's Modbus map as a fixed grid that the user can edit, import, export, copy
 * and paste, and writes it back to the device or, offline, into ranger.Modbus.MapEntries. Device
 * reads and writes run on background tasks started by the button handlers. Each task drives a
 * frmBusyWait dialog through Invoke and repeats its steps until that dialog's Done accepts the
 * final status, then refills the grid on the UI thread. Every cell write, whether by the user, a
 * fill, a paste or an import, passes through addressList_CellValueChanged, which restyles the cell
 * and locks or unlocks the cells that depend on it. Grid rows and mapEntryList are matched by
 * index, so values from the sensor and Modbus events land on the row whose entry has the same
 * opcItemPath. Apply first runs CheckModbusAddressList, and ValidateModbusAddressListRow turns
 * rows into the entries that are sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;
using MapEntry = SFCore.Modbus.MapEntry;
using Metric = SFCore.Modbus.Metric;
using REQUEST_STATUS = SFCore.Modbus.REQUEST_STATUS;

namespace rucksack
{
    /// <summary>
    /// An editor for the Modbus map. It holds a fixed grid whose rows are matched by index to the
    /// map entries, with current values shown alongside.
    /// </summary>
    public class frmModbusMap : Form
    {
        /// <summary>
        /// The owning main form. Its getOfflineMode answer gates most grid updates here, and it
        /// owns the metric display, the Modbus tab statistics and the report and relay trigger
        /// lists that are refreshed after a map change.
        /// </summary>
        private frmMain parent;
        /// <summary>
        /// The progress dialog of the current device task. Each button handler creates a new one
        /// just before starting its task, and the running task reads this field on every step, so
        /// it always refers to the dialog that was created last.
        /// </summary>
        private frmBusyWait busyWait;
        /// <summary>
        /// Shared between SensorReportTask, which resets it and waits on it, and
        /// SensorReportFinished, which sets it. The same handle is also given to the frmBusyWait
        /// that the Update Current Values button creates.
        /// </summary>
        private EventWaitHandle waitReportFinished;
        /// <summary>
        /// The device connection. It supplies the device's map (ranger.Modbus.MapEntries), the
        /// reported metrics, the row limit MaxNumModbusMetrics and the feature flags that decide
        /// datatype choices and overlap checks.
        /// </summary>
        private Ranger ranger;

        /// <summary>
        /// The entries that the grid was last filled from. Row i of the grid corresponds to entry
        /// i, and the value lookups use only rows below its Count. It starts empty, so until the
        /// first fill those lookups touch no row.
        /// </summary>
        private List<MapEntry> mapEntryList;
        /// <summary>
        /// These indices must follow the column order in InitializeComponent's Columns.AddRange.
        /// Paste, CSV import and tree import address cells by these constants too.
        /// </summary>
        private const int COL_NAME = 0,
                            COL_SLAVE_ID = 1,
                            COL_ADDRESS = 2,
                            COL_TYPE = 3,
                            COL_DATATYPE = 4,
                            COL_UNIT = 5,
                            COL_ACCESS = 6,
                            COL_VALUE = 7;

        /// <summary>
        /// Cell styles shared by many cells. invalid_style (red) marks an ID or address that does
        /// not parse. changed_style (yellow) marks a value that differs from the device entry.
        /// read_only_style (grey) marks locked cells and rows past the device limit. The last three
        /// are bold styles for the value column, chosen from a metric's status.
        /// </summary>
        private readonly DataGridViewCellStyle invalid_style,
                                                changed_style,
                                                read_only_style,
                                                current_value_style,
                                                exception_style,
                                                error_style;

        /// <summary>
        /// These strings are matched literally by ValidateModbusAddressListRow and by the "Bit Pos"
        /// prefix checks in CellValueChanged.
        /// </summary>
        private readonly string[] AllDatatypesDataSource = new string[] { "INT16", "UINT16", "INT32", "UINT32", "INT64", "UINT64", "FLOAT", "DOUBLE", "Bit Pos 0", "Bit Pos 1", "Bit Pos 2", "Bit Pos 3", "Bit Pos 4", "Bit Pos 5", "Bit Pos 6", "Bit Pos 7", "Bit Pos 8", "Bit Pos 9", "Bit Pos 10", "Bit Pos 11", "Bit Pos 12", "Bit Pos 13", "Bit Pos 14", "Bit Pos 15" };
        /// <summary>
        /// The first eight entries of AllDatatypesDataSource, with no bit-position choices.
        /// FillModbusAddressList uses it when ranger.Modbus.SupportsBitPosition is false.
        /// </summary>
        private readonly string[] LegacyDatatypesDataSource = new string[] { "INT16", "UINT16", "INT32", "UINT32", "INT64", "UINT64", "FLOAT", "DOUBLE" };

        /// <summary>
        /// Designer container. The context menu is created with it as its owner, and Dispose
        /// releases it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The map grid itself. It has 96 rows, created in the constructor, and the eight columns
        /// named by the COL_* constants.
        /// </summary>
        private DataGridView addressList;
        private Button btnSetModbusMapToDefaults;
        private Button btnRefreshModbusMap;
        private Button btnApplyModbusMap;
        private Button btnClearModbusMap;
        private Button btnExportCSV;
        private Button btnImportCSV;
        private ContextMenuStrip addressListContextMenu;
        private ToolStripMenuItem copyRowsToolStripMenuItem;
        private ToolStripMenuItem clearRowToolStripMenuItem;
        private OpenFileDialog importCSVFile;
        private SaveFileDialog exportCSVFile;
        private ToolStripMenuItem cutRowsToolStripMenuItem;
        private ToolStripMenuItem pasteRowsToolStripMenuItem;
        private Button btnUpdateValues;
        private Label lblModbusAddressBase;
        /// <summary>
        /// Column fields in grid order. The COL_* constants index these same columns by position,
        /// so this order and the constants must change together.
        /// </summary>
        private DataGridViewTextBoxColumn name;
        private DataGridViewTextBoxColumn slave_id;
        private DataGridViewTextBoxColumn base_address;
        private DataGridViewComboBoxColumn register_type;
        private DataGridViewComboBoxColumn datatype;
        private DataGridViewTextBoxColumn engUnit;
        private DataGridViewComboBoxColumn accessRights;
        private DataGridViewTextBoxColumn Value;

        /// <summary>
        /// Control.Invoke takes a Delegate, so lambdas and method groups passed to it need these
        /// named delegate types.
        /// </summary>
        private delegate void BoolArgDelegate(bool b);
        private delegate bool BoolDelegate();
        private delegate void IntDelegate(int i);
        private delegate void MapEntryListDelegate(List<MapEntry> list);
        private delegate void MetricDelegate(Metric metric);
        private delegate void RelayTriggerListDelegate(List<SFCore.RelayControl.Trigger> list);
        private delegate void StringDelegate(string s);
        /// <summary>
        /// Done returns bool, but Invoke hands it back as object. The do-while loops cast it, so
        /// Done must keep returning bool or every task loop fails at the cast.
        /// </summary>
        private delegate bool TaskDoneDelegate(CommandStatus status);
        private delegate void TriggerListDelegate(List<SFCore.ReportTriggers.Trigger> list);
        private delegate void VoidDelegate();


        /// <summary>
        /// When true, frmModbusMap_Load returns at once, so the start-up hide and the taskbar
        /// change happen only while this is still false.
        /// </summary>
        public bool HasBeenShown { get; set; }

        /// <summary>
        /// Builds the controls, subscribes to the device's report and metric events, prepares the
        /// shared cell styles and creates the fixed rows. Every later method indexes rows 0 to 95
        /// without checking that they exist, and this relies on the rows being added here.
        /// </summary>
        public frmModbusMap(Ranger ranger, frmMain parent)
        {
            // Runs first because Skin, the event subscriptions and the style copies below all use
            // controls and styles that it creates.
            InitializeComponent();
            Skin.ApplySkin(this);

            this.ranger = ranger;
            this.parent = parent;
            // Starts empty, so value updates that arrive before the first fill match no row.
            mapEntryList = new List<MapEntry>();
            // Manual reset, so the signal stays set until the next Reset in SensorReportTask.
            this.waitReportFinished = new EventWaitHandle(false, EventResetMode.ManualReset);

            // Because the form is hidden rather than closed, these handlers stay attached for the
            // life of the form.
            ranger.Sensor.ReportFinished += SensorReportFinished;
            // Both events may be raised off the UI thread. Their handlers therefore reach the grid
            // only through Invoke.
            ranger.Modbus.MetricReported += ModbusMetricReported;

            addressList.DoubleBuffered(true);
            // Each style starts as a copy of the grid's DefaultCellStyle, which
            // InitializeComponent has already set, so it keeps the font, alignment and any colours
            // that are not overridden below.
            invalid_style = new DataGridViewCellStyle(addressList.DefaultCellStyle);
            // The selection colours match the back colour. With FullRowSelect, a red or yellow
            // cell on a selected row would otherwise be painted over by the highlight colour.
            invalid_style.BackColor = Color.Red;
            invalid_style.SelectionForeColor = Color.Black;
            invalid_style.SelectionBackColor = Color.Red;

            // Yellow marks a cell whose value differs from the device's entry for the same row.
            changed_style = new DataGridViewCellStyle(addressList.DefaultCellStyle);
            changed_style.BackColor = Color.Yellow;
            changed_style.SelectionForeColor = Color.Black;
            changed_style.SelectionBackColor = Color.Yellow;

            // Only BackColor is changed here. Unlike the red and yellow styles, a grey cell on a
            // selected row is painted with the normal selection highlight.
            read_only_style = new DataGridViewCellStyle(addressList.DefaultCellStyle);
            read_only_style.BackColor = SystemColors.Control;

            // Bold grey is the normal look of the value column, used for successful readings,
            // "Updating" and "Unknown".
            current_value_style = new DataGridViewCellStyle(addressList.DefaultCellStyle);
            current_value_style.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            current_value_style.BackColor = SystemColors.Control;

            // Bold yellow is used for a metric whose status is not SUCCESS and has a numeric value
            // below 128.
            exception_style = new DataGridViewCellStyle(addressList.DefaultCellStyle);
            exception_style.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            exception_style.BackColor = Color.Yellow;
            exception_style.SelectionForeColor = Color.Black;
            exception_style.SelectionBackColor = Color.Yellow;

            // Bold red is used for a metric whose status has a numeric value of 128 or more.
            error_style = new DataGridViewCellStyle(addressList.DefaultCellStyle);
            error_style.Font = new Font("Segoe UI Semibold", 9.0f, FontStyle.Bold);
            error_style.BackColor = Color.Red;
            error_style.SelectionForeColor = Color.Black;
            error_style.SelectionBackColor = Color.Red;

            // The grid always has 96 rows, because user add and delete are turned off. Row headers
            // count from 1, and error messages use the same numbering.
            for (var row = 0; row < 96; ++row)
            {
                // One empty string for each of the eight columns, in COL_* order.
                addressList.Rows.Add(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                addressList.Rows[row].HeaderCell.Value = (row + 1).ToString();
            }
        }

        /// <summary>
        /// Called from outside the form. It enables the buttons for the current mode and, when a
        /// device is connected, starts a background read of the map and its metrics.
        /// </summary>
        public void RefreshModbusMap()
        {
            // Apply stays enabled offline because btnApplyModbusMap_Click has an offline path.
            bool offlineMode = parent.getOfflineMode();
            // Defaults, Update Values and Refresh all talk to the device, so they are disabled
            // offline.
            btnSetModbusMapToDefaults.Enabled = !offlineMode;
            btnUpdateValues.Enabled = !offlineMode;
            btnRefreshModbusMap.Enabled = !offlineMode;
            btnApplyModbusMap.Enabled = true;

            // When no device is connected the grid is left as it is, and only the button states
            // change.
            if (ranger.IsConnected)
            {
                // The task is not awaited. Grid updates reach the UI thread through Invoke.
                RefreshModbusMapTask();
            } 
        }

        /// <summary>
        /// A single background read with no busy dialog and no retry loop. Callers get the status
        /// in the returned task, and RefreshModbusMap discards it.
        /// </summary>
        private Task<CommandStatus> RefreshModbusMapTask()
        {
            return Task<CommandStatus>.Factory.StartNew(() =>
            {
                // Each device task begins by waking the device and resetting its console before
                // any map command.
                ranger.WakeAndResetConsole();

                // ReportShow runs only after RefreshMap succeeds. A failure of either one is the
                // status in the returned task.
                CommandStatus task_status = ranger.Modbus.RefreshMap();
                if (task_status == CommandStatus.Succeeded)
                    task_status = ranger.Modbus.ReportShow();
                // The grid is filled from ranger.Modbus.MapEntries even when RefreshMap or
                // ReportShow fails.
                this.Invoke(new MapEntryListDelegate(FillModbusAddressList), ranger.Modbus.MapEntries);

                return task_status;
            });
        }

        private void frmModbusMap_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the form. The instance keeps its grid contents and its
            // subscriptions to the sensor and Modbus events, and can be shown again.
            e.Cancel = true;
            Hide();
        }

        private void frmModbusMap_Load(object sender, EventArgs e)
        {
            // Mono raises Load again when the first View/Edit sets ShowInTaskbar (a new handle); only
            // the Load at start-up hides the window.
            if (HasBeenShown)
                return;
            // Hide is posted with BeginInvoke so that it runs after the Show that raised Load has
            // finished. Calling Hide directly inside Load would be undone when the form then
            // becomes visible.
            BeginInvoke(new Action(Hide));

            // Keeps the hidden editor off the taskbar.
            this.ShowInTaskbar = false;
        }

        private void btnUpdateValues_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                // busyWait is assigned before the task starts because the task calls it. The
                // task's Invoke calls wait until the UI thread pumps messages, which happens
                // inside the modal ShowDialog loop below.
                busyWait = new frmBusyWait(ranger, waitReportFinished);
                // The task is started but not awaited, and its result is discarded. The dialog's
                // Done method decides when the task's loop stops.
                SensorReportTask();
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Reads the map, then runs a sensor report and waits for it, so that the value column
        /// shows fresh readings. The order inside each pass is: wake, RefreshMap, fill the grid,
        /// reset the wait handle, StartReport, set the values to "Updating", allow cancelling,
        /// wait. A failure at RefreshMap or StartReport skips the rest of the pass and goes
        /// straight to the Done check.
        /// </summary>
        public Task<CommandStatus> SensorReportTask()
        {
            return Task<CommandStatus>.Factory.StartNew(() =>
            {
                var task_status = CommandStatus.Succeeded;
                // The whole sequence repeats for as long as busyWait.Done returns false for the
                // final status.
                do
                {
                    // The marquee and message are shown again on every pass, so a retry starts
                    // from the same display as the first try.
                    this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting Ranger");
                    ranger.WakeAndResetConsole();

                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Modbus Map");
                    // If this read fails, neither the grid nor the values change on this pass.
                    task_status = ranger.Modbus.RefreshMap();
                    if (task_status == CommandStatus.Succeeded)
                    {
                        // The grid is refilled before the report starts. This way mapEntryList
                        // matches the device when SensorReportFinished looks up the new values by
                        // row.
                        this.Invoke(new MapEntryListDelegate(FillModbusAddressList), ranger.Modbus.MapEntries);
                        this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Updating Current Modbus Values");

                        // Reset has to come before StartReport. The event is manual-reset, so a
                        // Set left over from an earlier report would let WaitOne return at once.
                        // Resetting after StartReport could also wipe out the signal of a report
                        // that finishes quickly, and the wait would then run to its full timeout.
                        waitReportFinished.Reset();
                        task_status = ranger.Sensor.StartReport();
                        // Example: with an estimated report duration of 12000 ms the task waits at
                        // most 17000 ms. The result of WaitOne is not checked.
                        if (task_status == CommandStatus.Succeeded)
                        {
                            // Both the main form and this grid get the same "Updating" text, so
                            // each shows a placeholder until SensorReportFinished draws real
                            // values.
                            this.Invoke(new StringDelegate(parent.ClearReportedMetrics), "Updating");
                            this.Invoke(new StringDelegate(ClearModbusAddressListCurrentValues), "Updating");
                            // Cancellation is allowed only once the report has started and the old
                            // values show "Updating". The wait below may return on a timeout, and
                            // the loop then goes on to the Done check in the same way.
                            this.Invoke(new BoolArgDelegate(busyWait.AllowCancellation), true);

                            // The timeout is the estimated duration of the report plus 5 additional seconds to account for the
                            // lag in our timing calculation and the report being completely finished.
                            waitReportFinished.WaitOne(5000 + ranger.Sensor.EstimatedReportDuration_ms);
                        }
                    }
                } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), task_status));

                // The status of the last pass, which is the status that Done accepted.
                return task_status;
            });
        }

        /// <summary>
        /// Raised when a sensor report completes. It releases SensorReportTask and, on hardware
        /// with Modbus, redraws every current value from ranger.Modbus.Metrics.
        /// </summary>
        private void SensorReportFinished(object sender, System.EventArgs e)
        {
            // The wait handle is signalled before the blocking Invoke. This frees the waiting
            // report task even while the UI thread is still busy drawing the values.
            waitReportFinished.Set();
            // The wait handle is set before these checks. On hardware without an RS485 card or DIN
            // mount, or without Modbus support, the report task is still released, but the value
            // column keeps showing "Updating".
            if (ranger.HWConfigHasRS485Card || ranger.HWConfigHasDINMount)
            {
                if (ranger.Modbus.Supported)
                    this.Invoke(new VoidDelegate(FillModbusAddressListCurrentValues));
            }
        }

        private void ModbusMetricReported(object sender, ModbusMetricEventArgs e)
        {
            // Invoke blocks the raising thread until the matching row has been updated, so metrics
            // are drawn in the order in which they are reported.
            this.Invoke(new MetricDelegate(UpdateModbusAddressListCurrentValues), e.Metric);
        }

        /// <summary>
        /// Puts a status text into every value cell that is not blank. After a fill, rows with map
        /// entries hold a value or "Unknown", so passing "Updating" turns exactly those rows into a
        /// bold "Updating".
        /// </summary>
        public void ClearModbusAddressListCurrentValues(string status)
        {
            foreach (DataGridViewRow row in addressList.Rows)
            {
                // Only cells that already hold text get the status text, so rows with no map entry
                // stay blank.
                if (!string.IsNullOrEmpty(row.Cells[COL_VALUE].Value?.ToString()))
                {
                    // The style is set before the text. Both writes are to the value column, which
                    // CellValueChanged does not restyle.
                    row.Cells[COL_VALUE].Style = current_value_style;
                    row.Cells[COL_VALUE].Value = status;
                }
            }
        }

        /// <summary>
        /// Redraws the whole value column from ranger.Modbus.Metrics. For each row with an entry it
        /// searches the metrics for the entry's opcItemPath, so the cost grows with rows times
        /// metrics. Offline it changes nothing.
        /// </summary>
        public void FillModbusAddressListCurrentValues()
        {
            if (!parent.getOfflineMode())
            {
                foreach (DataGridViewRow row in addressList.Rows)
                {
                    // Rows at or past mapEntryList.Count keep whatever their value cell already
                    // shows.
                    if (row.Index < mapEntryList.Count)
                    {
                        Metric metric = null;
                        // A linear search by opcItemPath where the first match wins. A row with no
                        // metric shows "Unknown".
                        foreach (var m in ranger.Modbus.Metrics)
                        {
                            if (m.opcItemPath == mapEntryList[row.Index].opcItemPath)
                            {
                                metric = m;
                                break;
                            }
                        }

                        if (metric != null)
                        {
                            // The metric's value is shown as it is, with no formatting.
                            row.Cells[COL_VALUE].Value = metric.value;
                            // The style follows the status. SUCCESS gets the plain bold style, a
                            // status whose numeric value is 130 gets red error_style, and any
                            // other non-success status below 128 gets yellow exception_style.
                            if (metric.status == REQUEST_STATUS.SUCCESS)
                                row.Cells[COL_VALUE].Style = current_value_style;
                            else if ((int)metric.status >= 128)
                                row.Cells[COL_VALUE].Style = error_style;
                            else
                                row.Cells[COL_VALUE].Style = exception_style;
                        }
                        else
                        {
                            // The entry exists in the map but no metric carries its opcItemPath.
                            row.Cells[COL_VALUE].Value = "Unknown";
                            row.Cells[COL_VALUE].Style = current_value_style;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Handles a single metric from ModbusMetricReported, with the same style rule as
        /// FillModbusAddressListCurrentValues. A metric whose opcItemPath matches no entry changes
        /// nothing. Offline it does nothing.
        /// </summary>
        public void UpdateModbusAddressListCurrentValues(Metric metric)
        {
            if (!parent.getOfflineMode())
            {
                foreach (DataGridViewRow row in addressList.Rows)
                {
                    // Rows are matched to map entries by index. The break means only the first row
                    // with this opcItemPath is updated.
                    if ((row.Index < mapEntryList.Count) && (metric.opcItemPath == mapEntryList[row.Index].opcItemPath))
                    {
                        // The value is shown unformatted, as in the full redraw.
                        row.Cells[COL_VALUE].Value = metric.value;
                        if (metric.status == REQUEST_STATUS.SUCCESS)
                            row.Cells[COL_VALUE].Style = current_value_style;
                        else if ((int)metric.status >= 128)
                            row.Cells[COL_VALUE].Style = error_style;
                        else
                            row.Cells[COL_VALUE].Style = exception_style;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Empties all 96 rows and restores their lock and visibility state. mapEntryList is left
        /// unchanged, so later value updates still match rows by the old entries. Example: with
        /// MaxNumModbusMetrics at 32 and the device online, rows 33 to 96 turn grey and hidden.
        /// Offline all 96 stay visible and white.
        /// </summary>
        public void ClearModbusAddressList()
        {
            foreach (DataGridViewRow row in addressList.Rows)
            {
                for (var col = 0; col < row.Cells.Count; ++col)
                {
                    // Each empty write raises CellValueChanged for the cell. The style assignment
                    // just below comes afterwards, so it overrides whatever style that handler
                    // chose.
                    row.Cells[col].Value = string.Empty;
                    // Undoes locks that an earlier type or datatype choice put on the datatype,
                    // unit and access cells. Without this, a cleared row could keep a locked
                    // datatype or unit.
                    row.Cells[col].ReadOnly = false;
                    if (!parent.getOfflineMode() && (row.Index >= ranger.Modbus.MaxNumModbusMetrics))
                        row.Cells[col].Style = read_only_style;
                    else
                        row.Cells[col].Style = addressList.DefaultCellStyle;
                }
                // This runs after the loop because the loop clears ReadOnly on every cell, the
                // value column included. The value column must stay read-only.
                row.Cells[COL_VALUE].ReadOnly = true;
                // Online, rows at or past the device limit are hidden. Offline every row is shown,
                // because there is no device limit to apply.
                row.Visible = parent.getOfflineMode() || (row.Index < ranger.Modbus.MaxNumModbusMetrics);
            }
        }

        /// <summary>
        /// Applies the same per-row reset as ClearModbusAddressList, but only to the given rows.
        /// Cut, Clear Rows and the Delete key use it. Other rows and mapEntryList are not touched.
        /// </summary>
        public void ClearModbusAddressListRows(DataGridViewSelectedRowCollection rows)
        {
            foreach (DataGridViewRow row in rows)
            {
                for (var col = 0; col < row.Cells.Count; ++col)
                {
                    row.Cells[col].Value = string.Empty;
                    row.Cells[col].ReadOnly = false;
                    if (!parent.getOfflineMode() && (row.Index >= ranger.Modbus.MaxNumModbusMetrics))
                        row.Cells[col].Style = read_only_style;
                    else
                        row.Cells[col].Style = addressList.DefaultCellStyle;
                }
                row.Cells[COL_VALUE].ReadOnly = true;
                row.Visible = parent.getOfflineMode() || (row.Index < ranger.Modbus.MaxNumModbusMetrics);
            }
        }

        /// <summary>
        /// Rebuilds the grid from a list of entries. It keeps the list, chooses the datatype
        /// options, resets every row, writes each entry into the row with the same index, then
        /// redraws the values and the statistics. Entries beyond the 96 rows are never shown.
        /// Offline the call does nothing.
        /// </summary>
        public void FillModbusAddressList(List<MapEntry> map_entries)
        {
            if (!parent.getOfflineMode())
            {
                // The list is kept by reference. Callers pass either ranger.Modbus.MapEntries or a
                // list parsed from a CSV file.
                mapEntryList = map_entries;

                // The datatype choices are set before any row is filled. Bit Pos options are
                // offered only when the device supports bit positions.
                if (ranger.Modbus.SupportsBitPosition)
                    (addressList.Columns[COL_DATATYPE] as DataGridViewComboBoxColumn).DataSource = AllDatatypesDataSource;
                else
                    (addressList.Columns[COL_DATATYPE] as DataGridViewComboBoxColumn).DataSource = LegacyDatatypesDataSource;

                // Every row is reset as in ClearModbusAddressList before any entry is written, so
                // rows left over from a longer earlier map are emptied.
                foreach (DataGridViewRow row in addressList.Rows)
                {
                    for (var col = 0; col < row.Cells.Count; ++col)
                    {
                        row.Cells[col].Value = string.Empty;
                        row.Cells[col].ReadOnly = false;
                        if (!parent.getOfflineMode() && (row.Index >= ranger.Modbus.MaxNumModbusMetrics))
                            row.Cells[col].Style = read_only_style;
                        else
                            row.Cells[col].Style = addressList.DefaultCellStyle;
                    }
                    row.Cells[COL_VALUE].ReadOnly = true;
                    row.Visible = parent.getOfflineMode() || (row.Index < ranger.Modbus.MaxNumModbusMetrics);
                    // Each cell write raises CellValueChanged. Writing the type cell makes that
                    // handler reset datatype, unit and access to the device's values or to
                    // defaults. The writes that follow then replace those with this entry's own
                    // values, so the type must stay ahead of datatype, unit and access.
                    if (row.Index < mapEntryList.Count)
                    {
                        row.Cells[COL_NAME].Value = mapEntryList[row.Index].Name;
                        row.Cells[COL_SLAVE_ID].Value = mapEntryList[row.Index].SlaveID.ToString();
                        row.Cells[COL_ADDRESS].Value = mapEntryList[row.Index].BaseAddress.ToString();
                        row.Cells[COL_TYPE].Value = mapEntryList[row.Index].RegisterTypeString;
                        row.Cells[COL_DATATYPE].Value = mapEntryList[row.Index].DatatypeString;
                        row.Cells[COL_UNIT].Value = mapEntryList[row.Index].engUnit;
                        // The access text must be exactly one of the column's two items. The same
                        // two strings are compared in the type and datatype handlers and in
                        // ValidateModbusAddressListRow.
                        row.Cells[COL_ACCESS].Value = mapEntryList[row.Index].writeable ? "Read/Write" : "Read Only";
                    }
                }

                // Current values are filled after the map, so the row indices match the new
                // mapEntryList.
                FillModbusAddressListCurrentValues();

                // Commits any cell that is still being edited, so an open editor does not keep old
                // text over the refilled row.
                addressList.EndEdit();
                // The main form's statistics are refreshed after every online fill, using the
                // newly filled grid.
                parent.FillModbusTabStatistics();
            }
        }

        /// <summary>
        /// Central rule engine for cell edits. For each column it cleans the text, checks its range
        /// and colours the cell by comparing it with ranger.Modbus.MapEntries[row]. Type and
        /// datatype changes also rewrite and lock or unlock the datatype, unit and access cells.
        /// Those writes raise this handler again for those columns, so one type change restyles up
        /// to four cells.
        /// </summary>
        private void addressList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView table = sender as DataGridView;
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            // Row or column -1 is raised for header cells, and such events are ignored.
            if (col >= 0 && col < table.Columns.Count && row >= 0 && row < table.Rows.Count)
            {
                // When online, rows at or past MaxNumModbusMetrics get the grey read-only look as
                // their base style.
                DataGridViewCellStyle style = (!parent.getOfflineMode() && (row >= ranger.Modbus.MaxNumModbusMetrics)) ? read_only_style : addressList.DefaultCellStyle;
                switch (col)
                {
                    // Name: commas removed, trimmed, and then compared with the device name of the
                    // same row.
                    case COL_NAME:
                        if (!string.IsNullOrEmpty(table[col, row].Value?.ToString()))
                        {
                            // Commas are removed because the name goes into the comma-separated
                            // text from addressList_GenerateCSV, and exported rows are split on
                            // commas when imported. For example, "Flow, Total " becomes "Flow
                            // Total".
                            if (table[col, row].Value.ToString().Contains(","))
                                table[col, row].Value = table[col, row].Value.ToString().Replace(",", string.Empty);
                            // Writing back a changed value raises this handler again for the same
                            // cell. The nested pass finds nothing left to strip and only restyles.
                            // Example: with the device name "Flow", typing "Flow2" turns yellow,
                            // and typing "Flow" again returns to the base style.
                            table[col, row].Value = table[col, row].Value.ToString().Trim();

                            // Yellow "changed" marking needs a device entry for the row and online
                            // mode. Rows past the device's list are never marked as changed.
                            if (row < ranger.Modbus.MapEntries.Count && table[col, row].Value.ToString() != ranger.Modbus.MapEntries[row].Name && !parent.getOfflineMode())
                                table[col, row].Style = changed_style;
                            else
                                table[col, row].Style = style;
                        }
                        else
                            table[col, row].Style = style;
                        break;
                    // Slave ID: a value that does not parse or lies outside 1 to 247 turns red. A
                    // valid value is normalised and then compared with the device's SlaveID.
                    // Example: "0" and "999" are red, and "12" on a row whose device ID is 12 gets
                    // the base style.
                    case COL_SLAVE_ID:
                        if (!string.IsNullOrEmpty(table[col, row].Value?.ToString()))
                        {
                            ushort value;
                            // The slave ID must be 1 to 247. MaxInputLength 3 still lets the user
                            // type values such as 0 or 999, which turn red here.
                            if (!ushort.TryParse(table[col, row].Value?.ToString(), out value) || value < 1 || value > 247)
                                table[col, row].Style = invalid_style;
                            else
                            {
                                // The value is written back in normalised form, so "007" becomes
                                // "7" and compares equal to the device value.
                                // Mono raises CellValueChanged again for an equal new string, so only a
                                // change is written back.
                                if (table[col, row].Value.ToString() != value.ToString())
                                    table[col, row].Value = value.ToString();
                                // Yellow appears only when a device entry exists for this row and
                                // the form is online.
                                if (row < ranger.Modbus.MapEntries.Count && value != ranger.Modbus.MapEntries[row].SlaveID && !parent.getOfflineMode())
                                    table[col, row].Style = changed_style;
                                else
                                    table[col, row].Style = style;
                            }
                        }
                        else
                            table[col, row].Style = style;
                        break;

                    // Address: any ushort from 0 to 65535 is accepted. Example: "00100" is
                    // rewritten as "100", and is yellow if the device entry's address differs.
                    case COL_ADDRESS:
                        if (!string.IsNullOrEmpty(table[col, row].Value?.ToString()))
                        {
                            ushort value;
                            // MaxInputLength 5 allows 99999, which fails the ushort parse and is
                            // marked invalid. Addresses are zero-based, as the label under the
                            // grid states.
                            if (!ushort.TryParse(table[col, row].Value?.ToString(), out value))
                                table[col, row].Style = invalid_style;
                            else
                            {
                                // Only a changed string is written back, so the nested
                                // CellValueChanged happens just once, for the normalised text.
                                if (table[col, row].Value.ToString() != value.ToString())
                                    table[col, row].Value = value.ToString();

                                if (row < ranger.Modbus.MapEntries.Count && value != ranger.Modbus.MapEntries[row].BaseAddress && !parent.getOfflineMode())
                                    table[col, row].Style = changed_style;
                                else
                                    table[col, row].Style = style;
                            }
                        }
                        else
                            table[col, row].Style = style;
                        break;

                    // Type: besides colouring itself, it sets the datatype first, then the unit
                    // and access, because the unit and access rules read the new datatype.
                    // Example: choosing "Coil (01)" empties and locks the datatype and unit, and
                    // restores the device's access. Choosing "Input Register (04)" gives UINT16 or
                    // the device datatype and forces Read Only.
                    case COL_TYPE:
                        if (!string.IsNullOrEmpty(table[col, row].Value?.ToString()))
                        {
                            var datatypeCell = (table[COL_DATATYPE, row] as DataGridViewComboBoxCell);

                            // Coils and discrete inputs are single bits. They have no datatype, so
                            // the cell is emptied and locked.
                            if (table[col, row].Value.ToString() == "Coil (01)" || table[col, row].Value.ToString() == "Discrete Input (02)")
                            {
                                // Emptying the datatype raises the datatype branch, which only
                                // restyles an empty cell.
                                datatypeCell.Value = string.Empty;
                                datatypeCell.ReadOnly = true;
                                datatypeCell.Style = read_only_style;
                            }
                            else
                            {
                                // Unlocking comes before the value write, so the datatype branch
                                // that the write triggers sees an editable cell.
                                datatypeCell.ReadOnly = false;
                                datatypeCell.Style = style;
                                // The device's datatype is restored only if the current combo list
                                // offers it. Otherwise the cell falls back to UINT16.
                                if (row < ranger.Modbus.MapEntries.Count && datatypeCell.Items.Contains(ranger.Modbus.MapEntries[row].DatatypeString))
                                    datatypeCell.Value = ranger.Modbus.MapEntries[row].DatatypeString;
                                else
                                    datatypeCell.Value = "UINT16";
                            }

                            // The unit is decided after the datatype because a bit-position
                            // datatype also empties and locks the unit.
                            var unitCell = (table[COL_UNIT, row] as DataGridViewTextBoxCell);

                            if (table[col, row].Value.ToString() == "Coil (01)" || table[col, row].Value.ToString() == "Discrete Input (02)" || datatypeCell.Value.ToString().StartsWith("Bit Pos"))
                            {
                                unitCell.Value = string.Empty;
                                unitCell.ReadOnly = true;
                                unitCell.Style = read_only_style;
                            }
                            else
                            {
                                // An unlocked unit is reset to the device's unit, or to empty on
                                // rows with no device entry. Any unit the user typed before is
                                // replaced.
                                unitCell.ReadOnly = false;
                                unitCell.Style = style;
                                if (row < ranger.Modbus.MapEntries.Count)
                                    unitCell.Value = ranger.Modbus.MapEntries[row].engUnit;
                                else
                                    unitCell.Value = string.Empty;
                            }

                            // Access is decided last, after the datatype that its bit-position
                            // rule depends on.
                            var accessCell = (table[COL_ACCESS, row] as DataGridViewComboBoxCell);

                            // Discrete inputs, input registers and bit-position datatypes are
                            // forced to Read Only. Coils and holding registers keep the device's
                            // access, or Read/Write on rows with no device entry.
                            if (table[col, row].Value.ToString() == "Discrete Input (02)" || table[col, row].Value.ToString() == "Input Register (04)" || datatypeCell.Value.ToString().StartsWith("Bit Pos"))
                            {
                                accessCell.Value = "Read Only";
                                accessCell.ReadOnly = true;
                                accessCell.Style = read_only_style;
                            }
                            else
                            {
                                // For coils and holding registers the device's access is restored,
                                // so a type change discards any access the user chose earlier.
                                accessCell.ReadOnly = false;
                                accessCell.Style = style;
                                if (row < ranger.Modbus.MapEntries.Count)
                                    accessCell.Value = ranger.Modbus.MapEntries[row].writeable ? "Read/Write" : "Read Only";
                                else
                                    accessCell.Value = "Read/Write";
                            }

                            // The type cell is yellow only when it differs from the device's
                            // RegisterTypeString for this row, and only online.
                            if ((row < ranger.Modbus.MapEntries.Count && table[col, row].Value.ToString() != ranger.Modbus.MapEntries[row].RegisterTypeString) && !parent.getOfflineMode())
                            {
                                table[col, row].Style = changed_style;
                            }
                            else
                            {
                                table[col, row].Style = style;
                            }
                        }
                        else
                        {
                            table[col, row].Style = style;
                        }
                        break;

                    // Datatype: the unit and access rules are applied again for the new datatype,
                    // using the type already in the row. Example: a holding register changed to
                    // "Bit Pos 3" gets an empty locked unit and a locked Read Only access.
                    // Changing it back to "UINT16" restores the device's unit and access.
                    case COL_DATATYPE:
                        if (!string.IsNullOrEmpty(table[col, row].Value?.ToString()))
                        {
                            // The type, unit and access cells of the same row are read or
                            // rewritten here. The unit and access writes raise their own branches
                            // of this handler.
                            var typeCell = (table[COL_TYPE, row] as DataGridViewComboBoxCell);
                            var unitCell = (table[COL_UNIT, row] as DataGridViewTextBoxCell);
                            var accessCell = (table[COL_ACCESS, row] as DataGridViewComboBoxCell);

                            if (typeCell.Value.ToString() == "Coil (01)" || typeCell.Value.ToString() == "Discrete Input (02)" || table[col, row].Value.ToString().StartsWith("Bit Pos"))
                            {
                                unitCell.Value = string.Empty;
                                unitCell.ReadOnly = true;
                                unitCell.Style = read_only_style;
                            }
                            else
                            {
                                unitCell.ReadOnly = false;
                                unitCell.Style = style;
                                if (row < ranger.Modbus.MapEntries.Count)
                                    unitCell.Value = ranger.Modbus.MapEntries[row].engUnit;
                                else
                                    unitCell.Value = string.Empty;
                            }

                            // The same Read Only rule as in the type branch, which keeps the two
                            // branches in agreement whichever cell changed last.
                            if (typeCell.Value.ToString() == "Discrete Input (02)" || typeCell.Value.ToString() == "Input Register (04)" || table[col, row].Value.ToString().StartsWith("Bit Pos"))
                            {
                                accessCell.Value = "Read Only";
                                accessCell.ReadOnly = true;
                                accessCell.Style = read_only_style;
                            }
                            else
                            {
                                accessCell.ReadOnly = false;
                                accessCell.Style = style;
                                if (row < ranger.Modbus.MapEntries.Count)
                                    accessCell.Value = ranger.Modbus.MapEntries[row].writeable ? "Read/Write" : "Read Only";
                                else
                                    accessCell.Value = "Read/Write";
                            }

                            // A differing value takes priority over the read-only look.
                            if ((row < ranger.Modbus.MapEntries.Count && table[col, row].Value.ToString() != ranger.Modbus.MapEntries[row].DatatypeString) && !parent.getOfflineMode())
                            {
                                table[col, row].Style = changed_style;
                            }
                            else if (table[col, row].ReadOnly)
                            {
                                table[col, row].Style = read_only_style;
                            }
                            else
                            {
                                table[col, row].Style = style;
                            }
                        }
                        else
                        {
                            // An empty datatype on a coil or discrete input row is locked and
                            // shown grey. On other rows it gets the base style.
                            if (table[col, row].ReadOnly)
                                table[col, row].Style = read_only_style;
                            else
                                table[col, row].Style = style;
                        }
                        break;

                    // Unit: commas are removed and the text trimmed, as for names, because the
                    // unit is also written into comma-separated output.
                    case COL_UNIT:
                        if (!string.IsNullOrEmpty(table[col, row].Value?.ToString()))
                        {
                            if (table[col, row].Value.ToString().Contains(","))
                                table[col, row].Value = table[col, row].Value.ToString().Replace(",", string.Empty);
                            table[col, row].Value = table[col, row].Value.ToString().Trim();

                            // A locked unit that differs from the device still shows yellow,
                            // because the changed check comes first.
                            if (row < ranger.Modbus.MapEntries.Count && table[col, row].Value.ToString() != ranger.Modbus.MapEntries[row].engUnit && !parent.getOfflineMode())
                                table[col, row].Style = changed_style;
                            else if (table[col, row].ReadOnly)
                                table[col, row].Style = read_only_style;
                            else
                                table[col, row].Style = style;
                        }
                        else
                        {
                            if (table[col, row].ReadOnly)
                                table[col, row].Style = read_only_style;
                            else
                                table[col, row].Style = style;
                        }
                        break;

                    // Access is compared only on rows that have a device entry. Rows without one
                    // are never yellow, only grey or base.
                    case COL_ACCESS:
                        if (!string.IsNullOrEmpty(table[col, row].Value?.ToString()) && row < ranger.Modbus.MapEntries.Count)
                        {
                            // The device's writeable flag is turned into the same two texts that
                            // the combo offers before the comparison.
                            if (table[col, row].Value.ToString() != (ranger.Modbus.MapEntries[row].writeable ? "Read/Write" : "Read Only") && !parent.getOfflineMode())
                                table[col, row].Style = changed_style;
                            else if (table[col, row].ReadOnly)
                                table[col, row].Style = read_only_style;
                            else
                                table[col, row].Style = style;
                        }
                        else
                        {
                            if (table[col, row].ReadOnly)
                                table[col, row].Style = read_only_style;
                            else
                                table[col, row].Style = style;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs on every keystroke or combo choice that makes the current cell dirty.
        /// </summary>
        private void addressList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing as soon as the cell turns dirty makes a combo box choice take effect
            // straight away. CellValueChanged then restyles the row while the editor is still
            // open, rather than when the user leaves the cell. The editor is then recoloured to
            // the cell's new style, so yellow or red shows during the edit.
            if (addressList.IsCurrentCellDirty)
            {
                addressList.CommitEdit(DataGridViewDataErrorContexts.Commit);
                addressList.EditingControl.BackColor = addressList.CurrentCell.Style.BackColor;
                addressList.EditingPanel.BackColor = addressList.CurrentCell.Style.BackColor;
            }
        }

        /// <summary>
        /// Builds the map in the form that ranger.Modbus.ImportMap receives: a #NAMES line, the
        /// column names, #TYPES, then "#ROWS,n" and one line per valid row. Only rows that pass
        /// ValidateModbusAddressListRow are written. With three valid rows out of 96, the count
        /// reads "#ROWS,3". The count is filled in after the loop because it is only known then.
        /// </summary>
        public string addressList_GenerateCSV()
        {
            // Fixed header block. Its four column names match the four fields written for each row
            // below.
            string table_headers = "#NAMES\nopcItemPath,name,engUnit,accessRights\n#TYPES\nstr,str,str,str\n";
            int num_rows = 0;
            // The row count is left as a placeholder until the loop has counted the valid rows.
            string rows = "#ROWS,{0}\n";
            string table_data = string.Empty;

            for (var i = 0; i < addressList.Rows.Count; ++i)
            {
                // Slave ID, address, type and datatype are not written as separate fields here.
                // opcItemPath is the only field that can carry them.
                if (ValidateModbusAddressListRow(i, out MapEntry mapEntry))
                {
                    // Name and unit have already had their commas removed in
                    // ValidateModbusAddressListRow. Access is written as Read_Write or Read_Only,
                    // not the "Read/Write" text the grid shows.
                    table_data += $"{mapEntry.opcItemPath},{mapEntry.Name},{mapEntry.engUnit},{(mapEntry.writeable ? "Read_Write" : "Read_Only")}\n";
                    num_rows++;
                }
            }

            // Example: three valid rows produce "#ROWS,3", followed by their three lines. With no
            // valid rows the text ends at "#ROWS,0".
            rows = string.Format(rows, num_rows);
            return table_headers + rows + table_data;
        }

        /// <summary>
        /// Right-click handler for the context menu. It opens only on a data cell, not on the row
        /// or column headers.
        /// </summary>
        private void addressList_MouseClick(object sender, MouseEventArgs e)
        {
            // HitTest gives -1 for the row or column outside the cells, and the bounds check below
            // relies on that.
            var hit = addressList.HitTest(e.X, e.Y);
            int row = hit.RowIndex;
            int col = hit.ColumnIndex;

            // A right-click on a row outside the selection selects only that row. A click inside
            // an existing multi-row selection keeps it. Paste is enabled only when the clipboard
            // holds Unicode text.
            if (row >= 0 && row < addressList.Rows.Count && col >= 0 && col < addressList.Columns.Count && e.Clicks == 1 && e.Button == MouseButtons.Right)
            {
                if (!addressList.Rows[row].Selected)
                {
                    addressList.ClearSelection();
                    addressList.Rows[row].Selected = true;
                }
                pasteRowsToolStripMenuItem.Enabled = Clipboard.ContainsData(DataFormats.UnicodeText);
                addressListContextMenu.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// A left double-click on a cell starts editing it at once, rather than leaving that to the
        /// grid's own click handling.
        /// </summary>
        private void addressList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var hit = addressList.HitTest(e.X, e.Y);
            int row = hit.RowIndex;
            int col = hit.ColumnIndex;

            if (row >= 0 && row < addressList.Rows.Count && col >= 0 && col < addressList.Columns.Count && e.Clicks == 2 && e.Button == MouseButtons.Left)
            {
                // The clicked cell becomes current first, because BeginEdit always acts on the
                // current cell.
                addressList.CurrentCell = addressList[col, row];
                addressList.BeginEdit(true);
                // Opening the drop-down lets a single double-click show the combo choices.
                if (addressList.CurrentCell is DataGridViewComboBoxCell)
                {
                    var combo = (ComboBox)addressList.EditingControl;
                    if (combo != null)
                        combo.DroppedDown = true;
                }
            }
        }

        /// <summary>
        /// Cut copies the selected rows like Copy and then empties them with
        /// ClearModbusAddressListRows. The rows are only cleared when there was content to copy.
        /// </summary>
        private void cutRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (addressList.SelectedRows.Count > 0)
            {
                // The grid's built-in copy is disabled at design time. It is turned on only around
                // GetClipboardContent and then turned off again, so only these menu handlers put
                // rows on the clipboard. The text is tab-separated, one line per row, and includes
                // the current value column.
                addressList.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                var dataObj = addressList.GetClipboardContent();
                addressList.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;

                // The rows are cleared only after the clipboard has been set, so nothing is lost
                // if GetClipboardContent gives no data.
                if (dataObj != null)
                {
                    // Copy to clipboard
                    Clipboard.SetDataObject(dataObj);

                    // Clear Cut Rows
                    ClearModbusAddressListRows(addressList.SelectedRows);
                }
            }
        }

        /// <summary>
        /// Puts the selected rows on the clipboard as tab-separated text, in the same way as Cut,
        /// but leaves the grid unchanged.
        /// </summary>
        private void copyRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (addressList.SelectedRows.Count > 0)
            {
                addressList.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                var dataObj = addressList.GetClipboardContent();
                addressList.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;

                if (dataObj != null)
                    Clipboard.SetDataObject(dataObj);
            }
        }

        /// <summary>
        /// Writes clipboard lines into consecutive rows, starting at the first selected row. Each
        /// line needs at least the name, ID, address and type. The datatype, unit and access are
        /// taken only when present, when their cell is not locked and, for combos, when the text is
        /// one of the cell's items.
        /// </summary>
        private void pasteRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (addressList.SelectedRows.Count > 0 && Clipboard.ContainsData(DataFormats.UnicodeText))
            {
                // Parse clipboard contents
                string data = (string)Clipboard.GetDataObject().GetData(DataFormats.UnicodeText);
                // An empty clipboard string changes nothing.
                if (!string.IsNullOrEmpty(data))
                {
                    // Splitting on both CR and LF while removing empty entries keeps CRLF line
                    // ends from producing blank rows. It also drops any blank lines that were
                    // copied. Pasting starts at the first entry of SelectedRows and stops at the
                    // last grid row.
                    char[] rowSplitter = { '\r', '\n' };
                    char[] colSplitter = { '\t' };
                    string[] rowData = data.Split(rowSplitter, StringSplitOptions.RemoveEmptyEntries);

                    // Example: with row 10 selected and five lines on the clipboard, rows 10 to 14
                    // are overwritten. Lines past row 96 are dropped.
                    int row = addressList.SelectedRows[0].Index;
                    for (var i = 0; i < rowData.Length && row < addressList.Rows.Count; ++i)
                    {
                        // A copied row has eight fields, the current value included. That last
                        // field is ignored, and it is cleared below.
                        string[] colData = rowData[i].Split(colSplitter);
                        // Lines with fewer than four tab-separated fields leave their target row
                        // unchanged, but row still moves on, so later lines keep their offset.
                        if (colData.Length >= 4)
                        {
                            // Cell writes raise CellValueChanged. Setting the type cell first
                            // makes that handler lock or unlock datatype, unit and access for the
                            // row, so the ReadOnly checks below see the new state. A pasted Coil
                            // row, for example, ignores a pasted datatype. Import and tree loading
                            // depend on the same order.
                            addressList.Rows[row].Cells[COL_NAME].Value = colData[0];
                            addressList.Rows[row].Cells[COL_SLAVE_ID].Value = colData[1];
                            addressList.Rows[row].Cells[COL_ADDRESS].Value = colData[2];

                            var regTypeCell = (DataGridViewComboBoxCell)addressList.Rows[row].Cells[COL_TYPE];
                            // Type text that is not one of the four combo items leaves the type
                            // empty, and so the row fails validation until a type is chosen.
                            if (regTypeCell.Items.Contains(colData[3]))
                                addressList.Rows[row].Cells[COL_TYPE].Value = colData[3];
                            else
                                regTypeCell.Value = string.Empty;

                            // Example: a line with five fields sets the datatype but keeps the
                            // unit and access that the type handler has just put in.
                            if (colData.Length >= 5)
                            {
                                var datatypeCell = (DataGridViewComboBoxCell)addressList.Rows[row].Cells[COL_DATATYPE];
                                if (!datatypeCell.ReadOnly && datatypeCell.Items.Contains(colData[4]))
                                    addressList.Rows[row].Cells[COL_DATATYPE].Value = colData[4];
                                if (colData.Length >= 6)
                                {
                                    var unitCell = (DataGridViewTextBoxCell)addressList.Rows[row].Cells[COL_UNIT];
                                    if (!unitCell.ReadOnly)
                                        addressList.Rows[row].Cells[COL_UNIT].Value = colData[5];
                                    if (colData.Length >= 7)
                                    {
                                        var accessCell = (DataGridViewComboBoxCell)addressList.Rows[row].Cells[COL_ACCESS];
                                        if (!accessCell.ReadOnly && accessCell.Items.Contains(colData[6]))
                                            addressList.Rows[row].Cells[COL_ACCESS].Value = colData[6];
                                    }
                                }
                            }

                            // The pasted row's old current value belongs to the previous contents.
                            // Clearing it also means ClearModbusAddressListCurrentValues skips
                            // this row.
                            addressList.Rows[row].Cells[COL_VALUE].Value = string.Empty;
                            // The cell gets the bold value style even though it is empty.
                            addressList.Rows[row].Cells[COL_VALUE].Style = current_value_style;
                        }
                        ++row;
                    }
                }
            }
        }

        /// <summary>
        /// Keyboard versions of the context menu actions: Delete clears rows, and Ctrl+C, Ctrl+X
        /// and Ctrl+V copy, cut and paste. Other modifier combinations are ignored.
        /// </summary>
        private void addressList_KeyDown(object sender, KeyEventArgs e)
        {
            Keys modifier = e.Modifiers;
            if (modifier == Keys.None)
            {
                // Delete needs no modifier key, so Shift+Delete and Ctrl+Delete do nothing here.
                if (e.KeyCode == Keys.Delete)
                {
                    // While a cell is being edited, these keys act on the cell's text instead of
                    // on whole rows.
                    if (!addressList.IsCurrentCellInEditMode)
                        clearRowToolStripMenuItem_Click(this, new EventArgs());
                }
            }
            else if (modifier == Keys.Control)
            {
                // Only C, X and V are handled. Other Ctrl keys reach the form, where Ctrl+T opens
                // the terminal.
                switch (e.KeyCode)
                {
                    case Keys.C:
                        if (!addressList.IsCurrentCellInEditMode)
                            copyRowsToolStripMenuItem_Click(this, new EventArgs());
                        break;
                    case Keys.X:
                        if (!addressList.IsCurrentCellInEditMode)
                            cutRowsToolStripMenuItem_Click(this, new EventArgs());
                        break;
                    case Keys.V:
                        if (!addressList.IsCurrentCellInEditMode)
                            pasteRowsToolStripMenuItem_Click(this, new EventArgs());
                        break;
                }
            }
        }

        /// <summary>
        /// Empties the selected rows through the same reset as Cut, without touching the clipboard.
        /// </summary>
        private void clearRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (addressList.SelectedRows.Count > 0)
                ClearModbusAddressListRows(addressList.SelectedRows);
        }

        /// <summary>
        /// Clears the grid only. Nothing is sent to the device until Apply.
        /// </summary>
        private void btnClearModbusMap_Click(object sender, EventArgs e)
        {
            ClearModbusAddressList();
        }

        /// <summary>
        /// Accepts two file formats. The first is the grid layout that Export CSV writes,
        /// recognised by its header line. The second is the #NAMES layout that
        /// addressList_GenerateCSV produces. Any other first line shows an example of the grid
        /// layout. An empty file does nothing.
        /// </summary>
        private void btnImportCSV_Click(object sender, EventArgs e)
        {
            // The previous file name is cleared so that the dialog does not offer it again.
            importCSVFile.FileName = string.Empty;
            if (DialogResult.OK == importCSVFile.ShowDialog())
            {
                // Rebuilt from the live column headers, giving "Tag Name,Modbus
                // ID,Address,Type,Datatype,Unit,Access,Current Value,". Renaming a column header
                // changes the header that an imported file must carry.
                string table_headers = string.Empty;
                foreach (DataGridViewColumn col in addressList.Columns)
                    table_headers += col.HeaderText + ",";

                try
                {
                    int i = 0;
                    // The file is read as UTF-8, the same encoding that Export CSV writes.
                    var file = new StreamReader(importCSVFile.FileName, Encoding.UTF8);
                    string line = file.ReadLine();
                    if (line != null)
                    {
                        // The header is compared after trailing commas are trimmed from both
                        // sides. Files written by btnExportCSV_Click, which end every line with a
                        // comma, therefore match, and so do files without the trailing comma.
                        if (line.TrimEnd(',') == table_headers.TrimEnd(','))
                        {
                            // The grid is cleared only after the header matches, so picking a file
                            // in the wrong format leaves the current rows untouched.
                            ClearModbusAddressList();

                            string row = string.Empty;
                            // At most as many data lines as grid rows are read. A line with fewer
                            // than four fields leaves its row blank but still uses it up.
                            while ((row = file.ReadLine()) != null && i < addressList.Rows.Count)
                            {
                                // Fields are taken by position. The eighth field, the exported
                                // current value, is not read.
                                string[] data = row.Split(',');
                                if (data.Length >= 4)
                                {
                                    addressList.Rows[i].Cells[COL_NAME].Value = data[0];
                                    addressList.Rows[i].Cells[COL_SLAVE_ID].Value = data[1];
                                    addressList.Rows[i].Cells[COL_ADDRESS].Value = data[2];
                                    // The type is written before the datatype, unit and access, so
                                    // the lock checks below see the state that this type produces.
                                    var regTypeCell = (DataGridViewComboBoxCell)addressList.Rows[i].Cells[COL_TYPE];
                                    if (regTypeCell.Items.Contains(data[3]))
                                        addressList.Rows[i].Cells[COL_TYPE].Value = data[3];
                                    else
                                        regTypeCell.Value = string.Empty;

                                    // Each optional field needs all earlier ones to be present.
                                    // Example: a line with six fields sets the unit but never the
                                    // access.
                                    if (data.Length >= 5)
                                    {
                                        var datatypeCell = (DataGridViewComboBoxCell)addressList.Rows[i].Cells[COL_DATATYPE];
                                        if (!datatypeCell.ReadOnly && datatypeCell.Items.Contains(data[4]))
                                            addressList.Rows[i].Cells[COL_DATATYPE].Value = data[4];

                                        if (data.Length >= 6)
                                        {
                                            var unitCell = (DataGridViewTextBoxCell)addressList.Rows[i].Cells[COL_UNIT];
                                            if (!unitCell.ReadOnly)
                                                addressList.Rows[i].Cells[COL_UNIT].Value = data[5];

                                            if (data.Length >= 7)
                                            {
                                                var accessCell = (DataGridViewComboBoxCell)addressList.Rows[i].Cells[COL_ACCESS];
                                                if (!accessCell.ReadOnly && accessCell.Items.Contains(data[6]))
                                                    addressList.Rows[i].Cells[COL_ACCESS].Value = data[6];
                                            }
                                        }
                                    }

                                    // "Unknown" marks the row as filled in the value column, so a
                                    // later "Updating" pass includes it.
                                    addressList.Rows[i].Cells[COL_VALUE].Value = "Unknown";
                                    addressList.Rows[i].Cells[COL_VALUE].Style = current_value_style;
                                }
                                // The row index moves on for every line read, so a short line
                                // leaves its row blank.
                                ++i;
                            }
                        }
                        else if (line == "#NAMES")
                        {
                            // This branch reads files in the #NAMES format that
                            // addressList_GenerateCSV produces. Every line before "#ROWS," is
                            // skipped, including the column names and #TYPES.
                            List<MapEntry> mapEntries = new List<MapEntry>();
                            string row = null;
                            bool rows_found = false;
                            int num_mapEntries = 0;
                            while ((row = file.ReadLine()) != null)
                            {
                                if (!rows_found)
                                {
                                    if (row.StartsWith("#ROWS,"))
                                    {
                                        string[] rows_data = row.Split(',');
                                        // The #ROWS count limits how many entries are kept, and so
                                        // does the grid size. Lines that fail MapEntry.Parse are
                                        // dropped and do not count.
                                        if (rows_data.Length >= 2 && int.TryParse(rows_data[1].Trim(), out num_mapEntries))
                                            rows_found = true;
                                    }
                                }
                                else if (mapEntries.Count < Math.Min(num_mapEntries, addressList.Rows.Count))
                                {
                                    // Each line after the #ROWS line is parsed by MapEntry.Parse,
                                    // and the entries are kept in file order.
                                    MapEntry mapEntry = new MapEntry();
                                    // A line that fails to parse is dropped and leaves no gap,
                                    // unlike the grid layout, where a short line keeps its row.
                                    if (mapEntry.Parse(row))
                                        mapEntries.Add(mapEntry);
                                }
                            }
                            // FillModbusAddressList returns without changes in offline mode, so
                            // this path changes the grid only when online.
                            if (rows_found)
                                FillModbusAddressList(mapEntries);
                            else
                            {
                                // Shown when the file starts with "#NAMES" but no usable "#ROWS,"
                                // count follows. The example text shows the #NAMES layout.
                                frmDialog dialog = new frmDialog(
                                    "The CSV file selected is not in the correct format.\nPlease use the correct format and try again. (See example below)\n\n\n" +
                                    "Example CSV File Format:\n" +
                                    "#NAMES\n" +
                                    "opcItemPath,name,engUnit,accessRights\n" +
                                    "#TYPES\n" +
                                    "str,str,str,str\n" +
                                    "#ROWS,3\n" +
                                    "1.HRUS1000,Register 1,units,Read_Write\n" +
                                    "1.HRUS1001,Register 2,units,Read_Write\n" +
                                    "1.HRUS1002,Register 3,units,Read_Write\n",
                                    "Unable to Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                dialog.ShowDialog(this);
                            }
                        }
                        else
                        {
                            // Shown when the first line is neither the grid header nor "#NAMES".
                            // The example text shows the grid layout with its trailing commas.
                            frmDialog dialog = new frmDialog(
                                "The CSV file selected is not in the correct format.\nPlease use the correct format and try again. (See example below)\n\n\n" +
                                "Example CSV File Format:\n" +
                                "Tag Name,Modbus ID,Address,Type,Datatype,Unit,Access,Current Value,\n" +
                                "Register 1,1,1000,Holding Register (03),UINT16,units,Read/Write,\n" +
                                "Register 2,1,1001,Holding Register (03),UINT16,units,Read/Write,\n" +
                                "Register 3,1,1002,Holding Register (03),UINT16,units,Read/Write,\n",
                                "Unable to Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            dialog.ShowDialog(this);
                        }
                    }
                    // Reached only when no exception was thrown.
                    file.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes the header and each row that has an ID, address and type, cell by cell, current
        /// value included. The file is overwritten. Any exception is reported in a dialog with its
        /// message.
        /// </summary>
        private void btnExportCSV_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == exportCSVFile.ShowDialog())
            {
                try
                {
                    // append is false, so an existing file is replaced rather than added to.
                    var file = new StreamWriter(exportCSVFile.FileName, false, Encoding.UTF8);
                    foreach (DataGridViewColumn column in addressList.Columns)
                        file.Write(column.HeaderText + ",");
                    file.WriteLine();

                    // Example: a row with a name but no address is skipped. A row with ID "0" is
                    // still written, because the values are not checked here.
                    for (var row = 0; row < addressList.Rows.Count; ++row)
                    {
                        // Only rows with a slave ID, address and type are written. The values are
                        // not validated. Every line, the header included, ends with a comma.
                        if (!string.IsNullOrEmpty(addressList[COL_SLAVE_ID, row].Value?.ToString()) && 
                            !string.IsNullOrEmpty(addressList[COL_ADDRESS, row].Value?.ToString()) && 
                            !string.IsNullOrEmpty(addressList[COL_TYPE, row].Value?.ToString()))
                        {
                            // All eight cells are written, so the current value also ends up in
                            // the file.
                            foreach (DataGridViewCell cell in addressList.Rows[row].Cells)
                                file.Write(cell.Value?.ToString() + ",");
                            file.WriteLine();
                        }
                    }
                    file.Close();
                }
                catch (Exception ex)
                {
                    frmDialog dialog = new frmDialog(
                        "The Modbus Map could not be exported.\n\n" + ex.Message,
                        "Unable to Export CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    dialog.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Adds one checked child node for each row that has an ID, address and type. Each node's
        /// text is the text of the matching XMLSettings.ModbusMap entry followed by the row's first
        /// seven cells, joined by commas.
        /// </summary>
        public void ExportModbusMapToTreeNode(TreeNode modbusMapNode)
        {
            // Blank rows are skipped, and the numbering uses the grid row, so rows 1 and 4 give
            // MapEntry1 and MapEntry4.
            for (var row = 0; row < addressList.Rows.Count; ++row)
            {
                if (!string.IsNullOrEmpty(addressList[COL_SLAVE_ID, row].Value?.ToString()) &&
                    !string.IsNullOrEmpty(addressList[COL_ADDRESS, row].Value?.ToString()) &&
                    !string.IsNullOrEmpty(addressList[COL_TYPE, row].Value?.ToString()))
                {
                    // TrimEnd also strips the commas of empty trailing cells. Example: a coil row
                    // "Flow,1,100,Coil (01),,," becomes "Flow,1,100,Coil (01)".
                    string entry = string.Empty;
                    // Cells.Count - 1 leaves out the current value column.
                    for (var col = 0; col < addressList.Rows[row].Cells.Count - 1; ++col)
                        entry += addressList.Rows[row].Cells[col].Value?.ToString() + ",";

                    // The key uses the 1-based grid row, so blank rows leave gaps in the MapEntry
                    // numbering.
                    modbusMapNode.Nodes.Add($"MapEntry{row + 1}", XMLSettings.ModbusMap[$"MapEntry{row + 1}"].Text + entry.TrimEnd(',')).Checked = true;
                }
            }
        }

        /// <summary>
        /// Marks MapEntry nodes yellow where the node text differs from the grid row at the same
        /// position, and returns true if any node was marked. Nodes that match are not recoloured.
        /// </summary>
        public bool HighlightModbusMap(TreeNodeCollection nodes)
        {
            bool new_settings = false;
            int i = 0;
            // Nodes whose name does not start with "MapEntry" are skipped and do not use up a grid
            // row.
            foreach (TreeNode node in nodes)
            {
                // Nodes are compared with grid rows by position among the MapEntry nodes, not by
                // the number in the node name. A grid row missing its ID, address or type counts
                // as different.
                if (node.Name.StartsWith("MapEntry") && i < addressList.Rows.Count)
                {
                    if (!string.IsNullOrEmpty(addressList[COL_SLAVE_ID, i].Value?.ToString()) &&
                        !string.IsNullOrEmpty(addressList[COL_ADDRESS, i].Value?.ToString()) &&
                        !string.IsNullOrEmpty(addressList[COL_TYPE, i].Value?.ToString()))
                    {
                        string table_entry = string.Empty;
                        for (var j = 0; j < addressList.Rows[i].Cells.Count - 1; ++j)
                            table_entry += addressList.Rows[i].Cells[j].Value?.ToString() + ",";
                        // Trimmed the same way as the export text, so a coil row with empty
                        // trailing cells compares equal to its exported form.
                        table_entry = table_entry.TrimEnd(',');
                        // The comparison is exact and case-sensitive. Any difference in spacing or
                        // letter case marks the node.
                        if (table_entry != node.Text)
                        {
                            node.BackColor = Color.Yellow;
                            new_settings = true;
                        }
                    }
                    else
                    {
                        node.BackColor = Color.Yellow;
                        new_settings = true;
                    }
                    ++i;
                }
            }

            // False means every MapEntry node matched its row, or that there were no MapEntry
            // nodes.
            return new_settings;
        }

        /// <summary>
        /// Clears the grid and then writes each MapEntry node's comma-separated text into the next
        /// free row. The same type-first order and the same ReadOnly and Items checks are used as
        /// in CSV import.
        /// </summary>
        public void ImportTreeNodeToModbusMap(TreeNode modbusMapNode)
        {
            int j = 0;
            // Clearing first resets locks and visibility, so stale rows cannot remain below the
            // imported ones.
            ClearModbusAddressList();
            foreach (TreeNode node in modbusMapNode.Nodes)
            {
                // j moves on only for nodes with at least four fields, so bad nodes leave no blank
                // rows. CSV import, by contrast, uses up a row for every line.
                if (node.Name.StartsWith("MapEntry") && j < addressList.Rows.Count)
                {
                    // The text is split on commas and the fields are read by position: name, ID,
                    // address, type, then the optional datatype, unit and access.
                    string[] data = node.Text.Split(',');
                    if (data.Length >= 4)
                    {
                        addressList.Rows[j].Cells[COL_NAME].Value = data[0];
                        addressList.Rows[j].Cells[COL_SLAVE_ID].Value = data[1];
                        addressList.Rows[j].Cells[COL_ADDRESS].Value = data[2];
                        var regTypeCell = (DataGridViewComboBoxCell)addressList.Rows[j].Cells[COL_TYPE];
                        if (regTypeCell.Items.Contains(data[3]))
                            addressList.Rows[j].Cells[COL_TYPE].Value = data[3];
                        else
                            regTypeCell.Value = string.Empty;
                        if (data.Length >= 5)
                        {
                            var datatypeCell = (DataGridViewComboBoxCell)addressList.Rows[j].Cells[COL_DATATYPE];
                            if (!datatypeCell.ReadOnly && datatypeCell.Items.Contains(data[4]))
                                addressList.Rows[j].Cells[COL_DATATYPE].Value = data[4];

                            if (data.Length >= 6)
                            {
                                var unitCell = (DataGridViewTextBoxCell)addressList.Rows[j].Cells[COL_UNIT];
                                if (!unitCell.ReadOnly)
                                    addressList.Rows[j].Cells[COL_UNIT].Value = data[5];

                                if (data.Length >= 7)
                                {
                                    var accessCell = (DataGridViewComboBoxCell)addressList.Rows[j].Cells[COL_ACCESS];
                                    if (!accessCell.ReadOnly && accessCell.Items.Contains(data[6]))
                                        addressList.Rows[j].Cells[COL_ACCESS].Value = data[6];
                                }
                            }
                        }

                        // As in CSV import, "Unknown" marks the row as holding an entry.
                        addressList.Rows[j].Cells[COL_VALUE].Value = "Unknown";
                        addressList.Rows[j].Cells[COL_VALUE].Style = current_value_style;

                        ++j;
                    }
                }
            }
        }

        /// <summary>
        /// Converts one grid row to a MapEntry.
        /// </summary>
        private bool ValidateModbusAddressListRow(int row, out MapEntry mapEntry)
        {
            // The ID and address are parsed straight into the new entry's fields through out.
            // Example: "12", "100", "Holding Register (03)", "FLOAT", "gpm", "Read/Write" gives
            // SlaveID 12, BaseAddress 100, HOLDING, FLOAT, engUnit "gpm" and writeable true.
            mapEntry = new MapEntry();
            if (row < addressList.Rows.Count)
            {
                // A row counts as valid when the slave ID is 1 to 247, the address parses as a
                // ushort (0 to 65535) and a type is chosen. The name may be empty. Any failure
                // leaves mapEntry null and returns false.
                if (ushort.TryParse(addressList[COL_SLAVE_ID, row].Value?.ToString().Trim(), out mapEntry.SlaveID) && mapEntry.SlaveID >= 1 && mapEntry.SlaveID <= 247)
                {
                    // Trim lets " 100 " pass, although CellValueChanged would already have
                    // normalised typed text.
                    if (ushort.TryParse(addressList[COL_ADDRESS, row].Value?.ToString().Trim(), out mapEntry.BaseAddress))
                    {
                        // Only whether the type is empty matters here. Its text is matched in the
                        // switch below.
                        if (!string.IsNullOrEmpty(addressList[COL_TYPE, row].Value?.ToString()))
                        {
                            // A null name cell gives a null Name. CheckModbusAddressList treats
                            // null and empty names alike.
                            mapEntry.Name = addressList[COL_NAME, row].Value?.ToString().Replace(",", string.Empty).Trim();
                            // Matched against the exact texts of the type column's items.
                            switch (addressList[COL_TYPE, row].Value?.ToString())
                            {
                                case "Coil (01)":
                                    mapEntry.RegisterType = MapEntry.REGISTER_TYPE.COIL;
                                    // Any access text other than "Read Only", empty included,
                                    // counts as writeable.
                                    mapEntry.writeable = (addressList[COL_ACCESS, row].Value?.ToString() != "Read Only");
                                    break;
                                case "Discrete Input (02)":
                                    mapEntry.RegisterType = MapEntry.REGISTER_TYPE.DISCRETE;
                                    // Discrete inputs and input registers are read-only whatever
                                    // the access cell says.
                                    mapEntry.writeable = false;
                                    break;
                                case "Input Register (04)":
                                    mapEntry.RegisterType = MapEntry.REGISTER_TYPE.INPUT;
                                    mapEntry.writeable = false;
                                    break;
                                case "Holding Register (03)":
                                // Unknown type text is treated as a holding register.
                                default:
                                    mapEntry.RegisterType = MapEntry.REGISTER_TYPE.HOLDING;
                                    mapEntry.writeable = (addressList[COL_ACCESS, row].Value?.ToString() != "Read Only");
                                    break;
                            }

                            // Only register types carry a datatype and a unit. Bit types skip
                            // both.
                            if (mapEntry.RegisterType == MapEntry.REGISTER_TYPE.INPUT || mapEntry.RegisterType == MapEntry.REGISTER_TYPE.HOLDING)
                            {
                                switch (addressList[COL_DATATYPE, row].Value?.ToString())
                                {
                                    case "INT16":
                                    // An empty or unknown datatype becomes INT16. BCD and BCD32
                                    // are mapped although neither datatype list offers them.
                                    default:
                                        mapEntry.Datatype = MapEntry.DATATYPE.SINT16;
                                        break;
                                    case "UINT16":
                                        mapEntry.Datatype = MapEntry.DATATYPE.UINT16;
                                        break;
                                    case "INT32":
                                        mapEntry.Datatype = MapEntry.DATATYPE.SINT32;
                                        break;
                                    case "UINT32":
                                        mapEntry.Datatype = MapEntry.DATATYPE.UINT32;
                                        break;
                                    case "FLOAT":
                                        mapEntry.Datatype = MapEntry.DATATYPE.FLOAT;
                                        break;
                                    case "INT64":
                                        mapEntry.Datatype = MapEntry.DATATYPE.SINT64;
                                        break;
                                    case "UINT64":
                                        mapEntry.Datatype = MapEntry.DATATYPE.UINT64;
                                        break;
                                    case "DOUBLE":
                                        mapEntry.Datatype = MapEntry.DATATYPE.DOUBLE;
                                        break;
                                    case "BCD":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BCD16;
                                        break;
                                    case "BCD32":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BCD32;
                                        break;
                                    case "Bit Pos 0":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS0;
                                        break;
                                    case "Bit Pos 1":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS1;
                                        break;
                                    case "Bit Pos 2":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS2;
                                        break;
                                    case "Bit Pos 3":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS3;
                                        break;
                                    case "Bit Pos 4":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS4;
                                        break;
                                    case "Bit Pos 5":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS5;
                                        break;
                                    case "Bit Pos 6":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS6;
                                        break;
                                    case "Bit Pos 7":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS7;
                                        break;
                                    case "Bit Pos 8":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS8;
                                        break;
                                    case "Bit Pos 9":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS9;
                                        break;
                                    case "Bit Pos 10":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS10;
                                        break;
                                    case "Bit Pos 11":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS11;
                                        break;
                                    case "Bit Pos 12":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS12;
                                        break;
                                    case "Bit Pos 13":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS13;
                                        break;
                                    case "Bit Pos 14":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS14;
                                        break;
                                    case "Bit Pos 15":
                                        mapEntry.Datatype = MapEntry.DATATYPE.BITPOS15;
                                        break;
                                }
                                // Commas are removed here as well, so that the name and unit
                                // cannot break the comma-separated map text.
                                mapEntry.engUnit = addressList[COL_UNIT, row].Value?.ToString().Replace(",", string.Empty).Trim();
                            }
                            else
                            {
                                // Coils and discrete inputs always get INT16 and an empty unit.
                                mapEntry.Datatype = MapEntry.DATATYPE.SINT16;
                                mapEntry.engUnit = string.Empty;
                            }

                            // Reached only when the ID, address and type have all passed.
                            return true;
                        }
                    }
                }
            }
            // Set to null on failure, so a caller that ignores the false result gets no partly
            // filled entry.
            mapEntry = null;
            return false;
        }

        /// <summary>
        /// Every valid row is compared with all later rows three times over. For 96 rows that is up
        /// to 4560 pairs per check. All errors are shown together, and false stops Apply.
        /// </summary>
        private bool CheckModbusAddressList()
        {
            // Counts reported groups, not rows. A name shared by three rows adds one error.
            int num_errors = 0;
            string errors = string.Empty;
            // These lists record names and entries that are already reported, so later rows in the
            // same group do not produce a second message.
            List<string> conflictingNames = new List<string>();
            List<MapEntry> conflictingMapEntries = new List<MapEntry>();
            List<MapEntry> conflictingRegisters = new List<MapEntry>();

            for (var row = 0; row < addressList.Rows.Count; ++row)
            {
                // Invalid and blank rows take part in no check.
                if (ValidateModbusAddressListRow(row, out MapEntry mapEntry))
                {
                    // Check for duplicate names
                    if (!conflictingNames.Contains(mapEntry.Name))
                    {
                        // Only later rows are searched, so each group is reported from its first
                        // row.
                        var conflicts = new List<int>();
                        for (var row2 = row + 1; row2 < addressList.Rows.Count; ++row2)
                        {
                            if (ValidateModbusAddressListRow(row2, out MapEntry mapEntry2))
                            {
                                // Names are compared ignoring case under the current culture.
                                // Empty names never conflict with each other.
                                if (!string.IsNullOrEmpty(mapEntry.Name) &&
                                    !string.IsNullOrEmpty(mapEntry2.Name) &&
                                    string.Equals(mapEntry.Name, mapEntry2.Name, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    conflicts.Add(row2);
                                }
                            }
                        }

                        if (conflicts.Count > 0)
                        {
                            ++num_errors;
                            errors += $"Duplicate Tag Name \"{mapEntry.Name}\" on rows {row + 1}";
                            // Example: rows 2, 5 and 9 with the same name produce "Duplicate Tag
                            // Name "Flow" on rows 2, 5 and 9". A single repeat reads "on rows 2
                            // and 5".
                            for (var i = 0; i < conflicts.Count; ++i)
                            {
                                if (i == conflicts.Count - 1)
                                    errors += $" and {conflicts[i] + 1}\n";
                                else
                                    errors += $", {conflicts[i] + 1}";
                            }

                            if (!conflictingNames.Contains(mapEntry.Name))
                                conflictingNames.Add(mapEntry.Name);
                        }
                    }

                    // Check for duplicate map entries
                    if (!conflictingMapEntries.Contains(mapEntry))
                    {
                        // Duplicates are found with MapEntry.Equals, and List.Contains uses the
                        // same Equals. The message names only the slave ID and address.
                        var conflicts = new List<int>();
                        // The same forward-only search as for names, using MapEntry.Equals.
                        for (var row2 = row + 1; row2 < addressList.Rows.Count; ++row2)
                        {
                            if (ValidateModbusAddressListRow(row2, out MapEntry mapEntry2) && mapEntry.Equals(mapEntry2))
                                conflicts.Add(row2);
                        }

                        if (conflicts.Count > 0)
                        {
                            ++num_errors;
                            // The message is built in the same way as for names, with row numbers
                            // counted from 1.
                            errors += $"Duplicate entries for Modbus ID {mapEntry.SlaveID}, Address {mapEntry.BaseAddress} on rows {row + 1}";
                            for (var i = 0; i < conflicts.Count; ++i)
                            {
                                if (i == conflicts.Count - 1)
                                    errors += $" and {conflicts[i] + 1}\n";
                                else
                                    errors += $", {conflicts[i] + 1}";
                            }

                            if (!conflictingMapEntries.Contains(mapEntry))
                                conflictingMapEntries.Add(mapEntry);
                        }
                    }

                    // Check for overlapping registers
                    if (!ranger.Modbus.SupportsOverlappingRegisters && !conflictingRegisters.Contains(mapEntry))
                    {
                        // This check runs only when the device cannot take overlapping registers.
                        // Later rows that overlap are recorded, so each group is reported once,
                        // from its first row.
                        var conflicts = new List<int>();
                        for (var row2 = row + 1; row2 < addressList.Rows.Count; ++row2)
                        {
                            if (ValidateModbusAddressListRow(row2, out MapEntry mapEntry2) && mapEntry.Overlaps(mapEntry2))
                            {
                                conflicts.Add(row2);
                                // Recording the later row here stops it from starting a second
                                // report for the same overlap.
                                if (!conflictingRegisters.Contains(mapEntry2))
                                    conflictingRegisters.Add(mapEntry2);
                            }
                        }

                        // Only the first row of an overlap group gets here with conflicts, because
                        // later members were recorded above.
                        if (conflicts.Count > 0)
                        {
                            ++num_errors;
                            errors += $"Overlapping registers for Modbus ID {mapEntry.SlaveID} on rows {row + 1}";
                            for (var i = 0; i < conflicts.Count; ++i)
                            {
                                if (i == conflicts.Count - 1)
                                    errors += $" and {conflicts[i] + 1}\n";
                                else
                                    errors += $", {conflicts[i] + 1}";
                            }

                            if (!conflictingRegisters.Contains(mapEntry))
                                conflictingRegisters.Add(mapEntry);
                        }
                    }
                }
            }

            // All collected messages are shown in one dialog. Until they are resolved, Apply does
            // nothing further.
            if (num_errors > 0)
            {
                // Button2 is passed as the default button, as in the other dialogs of this form
                // that have one.
                var dialog = new frmDialog($"The Modbus Map contains the following errors:\n\n{errors}", "Modbus Map Errors", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                dialog.ShowDialog(this);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the map and its metrics from the device with a busy dialog and retries, without
        /// writing anything.
        /// </summary>
        private void btnRefreshModbusMap_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                busyWait = new frmBusyWait(ranger);
                // apply false skips both the clear and the import, so setDefaults has no effect
                // here.
                ApplyRefreshModbusMapTask(false, false);
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks for confirmation, then clears the map on the device and reads back the result.
        /// </summary>
        private void btnSetModbusMapToDefaults_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                // No is the default button, so pressing Enter cancels.
                frmDialog confirmation = new frmDialog(
                    "Are you sure you want to set factory defaults?\n\n" +
                    "The Modbus Map will be cleared.\n\n",
                    "Set Factory Defaults?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == confirmation.ShowDialog(this))
                {
                    busyWait = new frmBusyWait(ranger);
                    // With setDefaults set, the map on the device is cleared instead of the grid
                    // being sent. The read-back then fills the grid with what the device reports.
                    ApplyRefreshModbusMapTask(true, true);
                    busyWait.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Validates the grid, then writes it to the device when connected, or stores it locally
        /// when offline. When neither holds, a passing check does nothing.
        /// </summary>
        private void btnApplyModbusMap_Click(object sender, EventArgs e)
        {
            // The map is checked before the connection state, so offline applies are validated as
            // well.
            if (CheckModbusAddressList())
            {
                // The connected case comes first, so a connected device always gets the map even
                // if offline mode is also set.
                if (ranger.IsConnected)
                {
                    busyWait = new frmBusyWait(ranger);
                    ApplyRefreshModbusMapTask(true, false);
                    busyWait.ShowDialog(this);
                }
                else if (parent.getOfflineMode())
                {
                    // Offline apply replaces the map with the valid rows in grid order. Blank or
                    // invalid rows are dropped, and the trigger lists are then rebuilt from the
                    // new map.
                    ranger.Modbus.MapEntries.Clear();
                    // Rows are taken in grid order, so the entry index follows the order of the
                    // valid rows, not the grid row numbers.
                    for (var i = 0; i < addressList.Rows.Count; ++i)
                    {
                        if (ValidateModbusAddressListRow(i, out MapEntry mapEntry))
                            ranger.Modbus.MapEntries.Add(mapEntry);
                    }
                    // The trigger lists are rebuilt offline from the new MapEntries, which keeps
                    // the trigger choices in line with the map.
                    parent.relayControl.FillRelayTriggersListOffline();
                    parent.reportTriggers.FillReportTriggersListOffline();
                }
            }
        }

        /// <summary>
        /// Shared task behind Refresh, Apply and Set to Defaults. (false, false) only reads, (true,
        /// false) imports the grid text and then reads, and (true, true) clears the device map and
        /// then reads. Every pass ends with busyWait.Done deciding whether to repeat. The trigger
        /// lists are refreshed once after the loop.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshModbusMapTask(bool apply, bool setDefaults)
        {
            return Task<CommandStatus>.Factory.StartNew(() =>
            {
                // The starting value is replaced on every pass before Done sees it.
                var task_status = CommandStatus.Succeeded;
                do
                {
                    this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting Ranger");
                    ranger.WakeAndResetConsole();

                    // The write step runs again on every retry pass, not only the first.
                    if (apply)
                    {
                        if (setDefaults)
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Clearing Modbus Map");
                            // ClearMap takes the place of the import, so the grid contents are not
                            // sent on this path.
                            task_status = ranger.Modbus.ClearMap();
                            // A failed write jumps with continue to the loop condition, as it does
                            // in any do-while. The read-back is skipped, and busyWait.Done gets
                            // the failure status to decide whether to go round again.
                            if (task_status == CommandStatus.Succeeded)
                                System.Threading.Thread.Sleep(500);
                            else
                                continue;
                        }
                        else
                        {
                            this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Applying Modbus Map");
                            // The grid is serialised at the moment of each pass, so edits made
                            // while the dialog is open would be in a retry's text.
                            task_status = ranger.Modbus.ImportMap(addressList_GenerateCSV());
                            // There is a 500 ms pause between a successful write and reading the
                            // map back.
                            if (task_status == CommandStatus.Succeeded)
                                System.Threading.Thread.Sleep(500);
                            else
                                continue;
                        }
                    }

                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Modbus Map");
                    // The read-back shows what the device really accepted, which may differ from
                    // the grid that was sent.
                    task_status = ranger.Modbus.RefreshMap();
                    if (task_status == CommandStatus.Succeeded)
                    {
                        this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Modbus Metrics");
                        task_status = ranger.Modbus.ReportShow();

                        // Unlike RefreshModbusMapTask, the grid is refilled only when both the map
                        // read and the metric read succeed.
                        if (task_status == CommandStatus.Succeeded)
                            this.Invoke(new MapEntryListDelegate(FillModbusAddressList), ranger.Modbus.MapEntries);
                    }

                } while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), task_status));

                // The trigger lists are refreshed after the loop ends, whatever the final status.
                if (ranger.ReportTriggers.Supported)
                    this.Invoke(new TriggerListDelegate(parent.reportTriggers.FillReportTriggerList), ranger.ReportTriggers.Triggers);

                // The relay list is refreshed only when relay control is supported, in the same
                // way as the report triggers.
                if (ranger.RelayControl.Supported)
                    this.Invoke(new RelayTriggerListDelegate(parent.relayControl.FillRelayTriggersList), ranger.RelayControl.Triggers);

                // The status that Done accepted, returned to any caller that keeps the task.
                return task_status;
            });
        }

        private void frmModbusMap_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Ctrl+T even when the grid has focus.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.T)
                parent.ShowTerminal();
        }

        /// <summary>
        /// Releases the designer components, which include the context menu, and then the form
        /// itself.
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
        /// The designer's Columns.AddRange order defines the COL_* indices used throughout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle accessRightsStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmModbusMap));
            this.addressList = new DataGridView();
            this.name = new DataGridViewTextBoxColumn();
            this.slave_id = new DataGridViewTextBoxColumn();
            this.base_address = new DataGridViewTextBoxColumn();
            this.register_type = new DataGridViewComboBoxColumn();
            this.datatype = new DataGridViewComboBoxColumn();
            this.engUnit = new DataGridViewTextBoxColumn();
            this.accessRights = new DataGridViewComboBoxColumn();
            this.Value = new DataGridViewTextBoxColumn();
            this.btnSetModbusMapToDefaults = new Button();
            this.btnRefreshModbusMap = new Button();
            this.btnApplyModbusMap = new Button();
            this.btnClearModbusMap = new Button();
            this.btnExportCSV = new Button();
            this.btnImportCSV = new Button();
            this.addressListContextMenu = new ContextMenuStrip(this.components);
            this.cutRowsToolStripMenuItem = new ToolStripMenuItem();
            this.copyRowsToolStripMenuItem = new ToolStripMenuItem();
            this.pasteRowsToolStripMenuItem = new ToolStripMenuItem();
            this.clearRowToolStripMenuItem = new ToolStripMenuItem();
            this.importCSVFile = new OpenFileDialog();
            this.exportCSVFile = new SaveFileDialog();
            this.btnUpdateValues = new Button();
            this.lblModbusAddressBase = new Label();
            ((ISupportInitialize)(this.addressList)).BeginInit();
            this.addressListContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // addressList
            // 
            this.addressList.AllowUserToAddRows = false;
            this.addressList.AllowUserToDeleteRows = false;
            this.addressList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.addressList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.addressList.BackgroundColor = Color.White;
            this.addressList.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = Color.White;
            columnHeadersStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = Color.FromArgb(71, 169, 230);
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.addressList.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.addressList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.addressList.Columns.AddRange(new DataGridViewColumn[] {
                this.name,
                this.slave_id,
                this.base_address,
                this.register_type,
                this.datatype,
                this.engUnit,
                this.accessRights,
                this.Value});
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultStyle.BackColor = SystemColors.Window;
            defaultStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultStyle.ForeColor = SystemColors.WindowText;
            defaultStyle.SelectionBackColor = Color.FromArgb(71, 169, 230);
            defaultStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultStyle.WrapMode = DataGridViewTriState.False;
            this.addressList.DefaultCellStyle = defaultStyle;
            this.addressList.Location = new Point(1, 1);
            this.addressList.Name = "addressList";
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = Color.White;
            rowHeadersStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = Color.FromArgb(71, 169, 230);
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.addressList.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.addressList.RowHeadersWidth = 50;
            rowsStyle.BackColor = Color.White;
            rowsStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowsStyle.ForeColor = SystemColors.WindowText;
            rowsStyle.SelectionBackColor = Color.FromArgb(71, 169, 230);
            rowsStyle.SelectionForeColor = SystemColors.HighlightText;
            this.addressList.RowsDefaultCellStyle = rowsStyle;
            this.addressList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.addressList.Size = new Size(931, 450);
            this.addressList.TabIndex = 0;
            this.addressList.CellValueChanged += new DataGridViewCellEventHandler(this.addressList_CellValueChanged);
            this.addressList.CurrentCellDirtyStateChanged += new EventHandler(this.addressList_CurrentCellDirtyStateChanged);
            this.addressList.KeyDown += new KeyEventHandler(this.addressList_KeyDown);
            this.addressList.MouseClick += new MouseEventHandler(this.addressList_MouseClick);
            this.addressList.MouseDoubleClick += new MouseEventHandler(this.addressList_MouseDoubleClick);
            // 
            // name
            // 
            this.name.FillWeight = 120F;
            this.name.HeaderText = "Tag Name";
            this.name.MaxInputLength = 16;
            this.name.Name = "name";
            this.name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // slave_id
            // 
            this.slave_id.FillWeight = 75F;
            this.slave_id.HeaderText = "Modbus ID";
            this.slave_id.MaxInputLength = 3;
            this.slave_id.Name = "slave_id";
            this.slave_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // base_address
            // 
            this.base_address.FillWeight = 75F;
            this.base_address.HeaderText = "Address";
            this.base_address.MaxInputLength = 5;
            this.base_address.Name = "base_address";
            this.base_address.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // register_type
            // 
            this.register_type.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.register_type.FillWeight = 150F;
            this.register_type.FlatStyle = FlatStyle.Flat;
            this.register_type.HeaderText = "Type";
            this.register_type.Items.AddRange(new object[] {
                "Coil (01)",
                "Discrete Input (02)",
                "Holding Register (03)",
                "Input Register (04)"});
            this.register_type.Name = "register_type";
            // 
            // datatype
            // 
            this.datatype.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.datatype.FlatStyle = FlatStyle.Flat;
            this.datatype.HeaderText = "Datatype";
            this.datatype.Items.AddRange(new object[] {
                "INT16",
                "UINT16",
                "INT32",
                "UINT32",
                "INT64",
                "UINT64",
                "FLOAT",
                "DOUBLE",
                "Bit Pos 0",
                "Bit Pos 1",
                "Bit Pos 2",
                "Bit Pos 3",
                "Bit Pos 4",
                "Bit Pos 5",
                "Bit Pos 6",
                "Bit Pos 7",
                "Bit Pos 8",
                "Bit Pos 9",
                "Bit Pos 10",
                "Bit Pos 11",
                "Bit Pos 12",
                "Bit Pos 13",
                "Bit Pos 14",
                "Bit Pos 15"});
            this.datatype.Name = "datatype";
            // 
            // engUnit
            // 
            this.engUnit.FillWeight = 85F;
            this.engUnit.HeaderText = "Unit";
            this.engUnit.MaxInputLength = 16;
            this.engUnit.Name = "engUnit";
            this.engUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // accessRights
            // 
            accessRightsStyle.BackColor = Color.White;
            this.accessRights.DefaultCellStyle = accessRightsStyle;
            this.accessRights.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.accessRights.DividerWidth = 3;
            this.accessRights.FlatStyle = FlatStyle.Flat;
            this.accessRights.HeaderText = "Access";
            this.accessRights.Items.AddRange(new object[] {
                "Read Only",
                "Read/Write"});
            this.accessRights.Name = "accessRights";
            // 
            // Value
            // 
            this.Value.HeaderText = "Current Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            this.Value.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // btnSetModbusMapToDefaults
            // 
            this.btnSetModbusMapToDefaults.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSetModbusMapToDefaults.BackColor = Color.FromArgb(217, 119, 0);
            this.btnSetModbusMapToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetModbusMapToDefaults.FlatStyle = FlatStyle.Flat;
            this.btnSetModbusMapToDefaults.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSetModbusMapToDefaults.ForeColor = Color.White;
            this.btnSetModbusMapToDefaults.Location = new Point(12, 481);
            this.btnSetModbusMapToDefaults.Margin = new Padding(3, 4, 3, 4);
            this.btnSetModbusMapToDefaults.Name = "btnSetModbusMapToDefaults";
            this.btnSetModbusMapToDefaults.Size = new Size(100, 25);
            this.btnSetModbusMapToDefaults.TabIndex = 1;
            this.btnSetModbusMapToDefaults.Text = "Set to Defaults";
            this.btnSetModbusMapToDefaults.UseVisualStyleBackColor = false;
            this.btnSetModbusMapToDefaults.Click += new EventHandler(this.btnSetModbusMapToDefaults_Click);
            // 
            // btnRefreshModbusMap
            // 
            this.btnRefreshModbusMap.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRefreshModbusMap.BackColor = Color.FromArgb(217, 119, 0);
            this.btnRefreshModbusMap.FlatAppearance.BorderSize = 0;
            this.btnRefreshModbusMap.FlatStyle = FlatStyle.Flat;
            this.btnRefreshModbusMap.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshModbusMap.ForeColor = Color.White;
            this.btnRefreshModbusMap.Location = new Point(717, 481);
            this.btnRefreshModbusMap.Margin = new Padding(3, 4, 3, 4);
            this.btnRefreshModbusMap.Name = "btnRefreshModbusMap";
            this.btnRefreshModbusMap.Size = new Size(100, 25);
            this.btnRefreshModbusMap.TabIndex = 5;
            this.btnRefreshModbusMap.Text = "Refresh";
            this.btnRefreshModbusMap.UseVisualStyleBackColor = false;
            this.btnRefreshModbusMap.Click += new EventHandler(this.btnRefreshModbusMap_Click);
            // 
            // btnApplyModbusMap
            // 
            this.btnApplyModbusMap.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnApplyModbusMap.BackColor = Color.FromArgb(217, 119, 0);
            this.btnApplyModbusMap.FlatAppearance.BorderSize = 0;
            this.btnApplyModbusMap.FlatStyle = FlatStyle.Flat;
            this.btnApplyModbusMap.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnApplyModbusMap.ForeColor = Color.White;
            this.btnApplyModbusMap.Location = new Point(821, 481);
            this.btnApplyModbusMap.Margin = new Padding(3, 4, 3, 4);
            this.btnApplyModbusMap.Name = "btnApplyModbusMap";
            this.btnApplyModbusMap.Size = new Size(100, 25);
            this.btnApplyModbusMap.TabIndex = 6;
            this.btnApplyModbusMap.Text = "Apply";
            this.btnApplyModbusMap.UseVisualStyleBackColor = false;
            this.btnApplyModbusMap.Click += new EventHandler(this.btnApplyModbusMap_Click);
            // 
            // btnClearModbusMap
            // 
            this.btnClearModbusMap.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnClearModbusMap.BackColor = Color.FromArgb(217, 119, 0);
            this.btnClearModbusMap.FlatAppearance.BorderSize = 0;
            this.btnClearModbusMap.FlatStyle = FlatStyle.Flat;
            this.btnClearModbusMap.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnClearModbusMap.ForeColor = Color.White;
            this.btnClearModbusMap.Location = new Point(116, 481);
            this.btnClearModbusMap.Margin = new Padding(3, 4, 3, 4);
            this.btnClearModbusMap.Name = "btnClearModbusMap";
            this.btnClearModbusMap.Size = new Size(100, 25);
            this.btnClearModbusMap.TabIndex = 2;
            this.btnClearModbusMap.Text = "Clear Map";
            this.btnClearModbusMap.UseVisualStyleBackColor = false;
            this.btnClearModbusMap.Click += new EventHandler(this.btnClearModbusMap_Click);
            // 
            // btnExportCSV
            // 
            this.btnExportCSV.Anchor = AnchorStyles.Bottom;
            this.btnExportCSV.BackColor = Color.FromArgb(217, 119, 0);
            this.btnExportCSV.FlatAppearance.BorderSize = 0;
            this.btnExportCSV.FlatStyle = FlatStyle.Flat;
            this.btnExportCSV.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnExportCSV.ForeColor = Color.White;
            this.btnExportCSV.Location = new Point(469, 481);
            this.btnExportCSV.Margin = new Padding(3, 4, 3, 4);
            this.btnExportCSV.Name = "btnExportCSV";
            this.btnExportCSV.Size = new Size(100, 25);
            this.btnExportCSV.TabIndex = 4;
            this.btnExportCSV.Text = "Export CSV";
            this.btnExportCSV.UseVisualStyleBackColor = false;
            this.btnExportCSV.Click += new EventHandler(this.btnExportCSV_Click);
            // 
            // btnImportCSV
            // 
            this.btnImportCSV.Anchor = AnchorStyles.Bottom;
            this.btnImportCSV.BackColor = Color.FromArgb(217, 119, 0);
            this.btnImportCSV.FlatAppearance.BorderSize = 0;
            this.btnImportCSV.FlatStyle = FlatStyle.Flat;
            this.btnImportCSV.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnImportCSV.ForeColor = Color.White;
            this.btnImportCSV.Location = new Point(365, 481);
            this.btnImportCSV.Margin = new Padding(3, 4, 3, 4);
            this.btnImportCSV.Name = "btnImportCSV";
            this.btnImportCSV.Size = new Size(100, 25);
            this.btnImportCSV.TabIndex = 3;
            this.btnImportCSV.Text = "Import CSV";
            this.btnImportCSV.UseVisualStyleBackColor = false;
            this.btnImportCSV.Click += new EventHandler(this.btnImportCSV_Click);
            // 
            // addressListContextMenu
            // 
            this.addressListContextMenu.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.addressListContextMenu.Items.AddRange(new ToolStripItem[] {
                this.cutRowsToolStripMenuItem,
                this.copyRowsToolStripMenuItem,
                this.pasteRowsToolStripMenuItem,
                this.clearRowToolStripMenuItem});
            this.addressListContextMenu.Name = "addressListContextMenu";
            this.addressListContextMenu.Size = new Size(175, 92);
            // 
            // cutRowsToolStripMenuItem
            // 
            this.cutRowsToolStripMenuItem.Name = "cutRowsToolStripMenuItem";
            this.cutRowsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.X;
            this.cutRowsToolStripMenuItem.Size = new Size(174, 22);
            this.cutRowsToolStripMenuItem.Text = "Cut Rows";
            this.cutRowsToolStripMenuItem.Click += new EventHandler(this.cutRowsToolStripMenuItem_Click);
            // 
            // copyRowsToolStripMenuItem
            // 
            this.copyRowsToolStripMenuItem.Name = "copyRowsToolStripMenuItem";
            this.copyRowsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            this.copyRowsToolStripMenuItem.Size = new Size(174, 22);
            this.copyRowsToolStripMenuItem.Text = "Copy Rows";
            this.copyRowsToolStripMenuItem.Click += new EventHandler(this.copyRowsToolStripMenuItem_Click);
            // 
            // pasteRowsToolStripMenuItem
            // 
            this.pasteRowsToolStripMenuItem.Enabled = false;
            this.pasteRowsToolStripMenuItem.Name = "pasteRowsToolStripMenuItem";
            this.pasteRowsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            this.pasteRowsToolStripMenuItem.Size = new Size(174, 22);
            this.pasteRowsToolStripMenuItem.Text = "Paste Rows";
            this.pasteRowsToolStripMenuItem.Click += new EventHandler(this.pasteRowsToolStripMenuItem_Click);
            // 
            // clearRowToolStripMenuItem
            // 
            this.clearRowToolStripMenuItem.Name = "clearRowToolStripMenuItem";
            this.clearRowToolStripMenuItem.ShortcutKeys = Keys.Delete;
            this.clearRowToolStripMenuItem.Size = new Size(174, 22);
            this.clearRowToolStripMenuItem.Text = "Clear Rows";
            this.clearRowToolStripMenuItem.Click += new EventHandler(this.clearRowToolStripMenuItem_Click);
            // 
            // importCSVFile
            // 
            this.importCSVFile.DefaultExt = "csv";
            this.importCSVFile.Filter = "Comma-separated values (*.csv)|*.csv";
            this.importCSVFile.Title = "Import CSV File";
            // 
            // exportCSVFile
            // 
            this.exportCSVFile.DefaultExt = "csv";
            this.exportCSVFile.Filter = "Comma-separated values (*.csv)|*.csv";
            this.exportCSVFile.Title = "Export CSV File";
            // 
            // btnUpdateValues
            // 
            this.btnUpdateValues.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnUpdateValues.BackColor = Color.FromArgb(217, 119, 0);
            this.btnUpdateValues.FlatAppearance.BorderSize = 0;
            this.btnUpdateValues.FlatStyle = FlatStyle.Flat;
            this.btnUpdateValues.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateValues.ForeColor = Color.White;
            this.btnUpdateValues.Location = new Point(717, 453);
            this.btnUpdateValues.Margin = new Padding(3, 4, 3, 4);
            this.btnUpdateValues.Name = "btnUpdateValues";
            this.btnUpdateValues.Size = new Size(204, 25);
            this.btnUpdateValues.TabIndex = 7;
            this.btnUpdateValues.Text = "Update Current Values";
            this.btnUpdateValues.UseVisualStyleBackColor = false;
            this.btnUpdateValues.Click += new EventHandler(this.btnUpdateValues_Click);
            // 
            // lblModbusAddressBase
            // 
            this.lblModbusAddressBase.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblModbusAddressBase.AutoSize = true;
            this.lblModbusAddressBase.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusAddressBase.ForeColor = Color.Black;
            this.lblModbusAddressBase.Location = new Point(210, 458);
            this.lblModbusAddressBase.Name = "lblModbusAddressBase";
            this.lblModbusAddressBase.Size = new Size(482, 15);
            this.lblModbusAddressBase.TabIndex = 17;
            this.lblModbusAddressBase.Text = "Modbus Addresses use Zero Based Addressing (Ex. Holding Register 40001 is entered as 0)";
            // 
            // frmModbusMap
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(933, 519);
            this.Controls.Add(this.lblModbusAddressBase);
            this.Controls.Add(this.btnUpdateValues);
            this.Controls.Add(this.btnExportCSV);
            this.Controls.Add(this.btnImportCSV);
            this.Controls.Add(this.btnClearModbusMap);
            this.Controls.Add(this.btnSetModbusMapToDefaults);
            this.Controls.Add(this.btnRefreshModbusMap);
            this.Controls.Add(this.btnApplyModbusMap);
            this.Controls.Add(this.addressList);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = SystemColors.WindowText;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmModbusMap";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Edit Modbus Map";
            this.FormClosing += new FormClosingEventHandler(this.frmModbusMap_FormClosing);
            this.Load += new EventHandler(this.frmModbusMap_Load);
            this.KeyDown += new KeyEventHandler(this.frmModbusMap_KeyDown);
            ((ISupportInitialize)(this.addressList)).EndInit();
            this.addressListContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
