/*
 * Shows and edits a sixteen-row SDI-12 map for a connected Ranger. Each row ties a tag name to a
 * sensor address, a measurement request (M! to M9!), a value position and a unit, and has a
 * read-only current value. Background tasks wake the device and read or write the map through
 * ranger.SDI12, then use Invoke to send results back to the UI thread. There FillSDI12Map copies
 * the entries into the grid and into mapEntryList, the list every current-value lookup matches
 * names against. Sensor events fill the Value column as metrics arrive or reports finish, while
 * edits are normalised and coloured as they are committed. Rows leave through CSV export, the
 * device CSV and tree nodes, and come back through CSV import, tree import and clipboard paste.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;

namespace rucksack
{
    /// <summary>
    /// Closing this form only hides it, so the instance and the event handlers it attaches to
    /// ranger in the constructor stay alive after the user closes the window.
    /// </summary>
    public class frmSDI12Map : Form
    {
        /// <summary>
        /// The main window supplies offline mode, the terminal, SDI-12 statistics and the report
        /// and relay trigger tabs that this form refreshes.
        /// </summary>
        private frmMain parent;
        /// <summary>
        /// The progress dialog for the background task now running. Each button handler creates a
        /// new one before it starts a task, because the task loop calls its DisplayMessage,
        /// AllowCancellation and Done methods through Invoke.
        /// </summary>
        private frmBusyWait busyWait;
        /// <summary>
        /// Manual-reset event. SensorReportFinished sets it, and SensorReportTask resets it before
        /// each StartReport and then blocks on it until the report ends or the timeout passes.
        /// </summary>
        private EventWaitHandle waitReportFinished;
        private Ranger ranger;
        /// <summary>
        /// Entries most recently shown by FillSDI12Map. Grid row i stands for entry i, and current
        /// values are placed by comparing metric names with these entries' names. It starts empty,
        /// so no value is written until the first fill.
        /// </summary>
        private List<SDI12.MapEntry> mapEntryList;

        /// <summary>
        /// Typed delegates let worker threads pass methods and their arguments to Control.Invoke,
        /// which runs them on the UI thread.
        /// </summary>
        private delegate void VoidDelegate();
        private delegate bool BoolDelegate();
        private delegate void StringDelegate(String s);
        private delegate void BoolArgDelegate(bool b);
        private delegate void IntDelegate(int i);
        private delegate void TriggerListDelegate(List<ReportTriggers.Trigger> list);
        private delegate void RelayTriggerListDelegate(List<RelayControl.Trigger> list);
        private delegate void SDI12MapEntryListDelegate(List<SDI12.MapEntry> list);
        private delegate void MetricDelegate(SDI12.Metric metric);
        private delegate bool TaskDoneDelegate(CommandStatus status);

        /// <summary>
        /// These indexes must follow the designer column order: name, sensorAddress, command,
        /// dataNumber, engUnit, Value. Paste and import address their cells by these
        /// constants too.
        /// </summary>
        private const int COL_NAME = 0;
        private const int COL_SENSOR_ADDRESS = 1;
        private const int COL_COMMAND = 2;
        private const int COL_DATA_NUM = 3;
        private const int COL_UNIT = 4;
        private const int COL_VALUE = 5;

        /// <summary>
        /// Each style is a copy of the grid's default style with its own colours. Red marks invalid
        /// input, yellow marks a change from the device or a non-success reading, and grey marks
        /// read-only or current-value cells. Where the selection colours equal the back colour, the
        /// marking stays visible while a row is selected.
        /// </summary>
        private readonly DataGridViewCellStyle invalid_style;
        private readonly DataGridViewCellStyle changed_style;
        private readonly DataGridViewCellStyle read_only_style;
        private readonly DataGridViewCellStyle current_value_style;
        private readonly DataGridViewCellStyle exception_style;
        private readonly DataGridViewCellStyle error_style;

        /// <summary>
        /// When true, the Load handler returns at once, so the start-up hide runs only on a load
        /// that comes before this flag is set.
        /// </summary>
        public bool HasBeenShown { get; set; }
        
        /// <summary>
        /// Builds the styles and the sixteen empty rows, and subscribes to the sensor report and
        /// SDI-12 metric events of the ranger it is given.
        /// </summary>
        public frmSDI12Map(Ranger ranger, frmMain parent)
        {
            InitializeComponent();

            Skin.ApplySkin(this);

            this.ranger = ranger;
            this.parent = parent;

            mapEntryList = new List<SDI12.MapEntry>();

            // Starts unsignalled. As a manual-reset event, one Set releases the waiting task and
            // stays signalled until the next Reset.
            waitReportFinished = new EventWaitHandle(false, EventResetMode.ManualReset);

            // These handlers may run off the UI thread, so both of them reach the grid only
            // through Invoke.
            ranger.Sensor.ReportFinished += SensorReportFinished;
            ranger.SDI12.MetricReported += SDI12MetricReported;

            map.DoubleBuffered(true);

            // Building each style from DefaultCellStyle keeps the grid's font, alignment and fore
            // colour. Only the properties set below differ.
            invalid_style = new DataGridViewCellStyle(map.DefaultCellStyle);
            invalid_style.BackColor = Color.Red;
            invalid_style.SelectionForeColor = Color.Black;
            invalid_style.SelectionBackColor = Color.Red;

            changed_style = new DataGridViewCellStyle(map.DefaultCellStyle);
            changed_style.BackColor = Color.Yellow;
            changed_style.SelectionForeColor = Color.Black;
            changed_style.SelectionBackColor = Color.Yellow;

            read_only_style = new DataGridViewCellStyle(map.DefaultCellStyle);
            read_only_style.BackColor = SystemColors.Control;

            current_value_style = new DataGridViewCellStyle(map.DefaultCellStyle);
            current_value_style.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            current_value_style.BackColor = SystemColors.Control;

            exception_style = new DataGridViewCellStyle(map.DefaultCellStyle);
            exception_style.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            exception_style.BackColor = Color.Yellow;
            exception_style.SelectionForeColor = Color.Black;
            exception_style.SelectionBackColor = Color.Yellow;

            error_style = new DataGridViewCellStyle(map.DefaultCellStyle);
            error_style.Font = new Font("Segoe UI Semibold", 9, FontStyle.Bold);
            error_style.BackColor = Color.Red;
            error_style.SelectionForeColor = Color.Black;
            error_style.SelectionBackColor = Color.Red;

            // The map always has exactly sixteen rows (the designer forbids adding or deleting
            // rows), and CSV import stops at the same count. Header numbers start at 1, as do the
            // row numbers in CheckSDI12Map's messages.
            for (int i = 0; i < 16; i++)
            {
                map.Rows.Add(new object[] { String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty });
                map.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }

            // The grid raises DataError, for example, when a combo cell holds a value that is not
            // in its item list. The handler below keeps such errors from being thrown.
            map.DataError += DataGridView_DataError;
        }

        private void DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Not quite sure why this is even an occurrence, but throwing an exception kills the app
            e.ThrowException = false;
        }

        /// <summary>
        /// Offline, only Apply stays usable. Online, the map is reloaded from the device in the
        /// background with no busy dialog.
        /// </summary>
        public void RefreshSDI12Map()
        {
            bool offline = parent.getOfflineMode();

            // If we are offline don't let them set the map or update the current values
            btnSetSDI12MapToDefaults.Enabled = !offline;
            btnUpdateValues.Enabled = !offline;
            btnRefreshSDI12Map.Enabled = !offline;

            // Apply stays enabled offline because its handler then copies the grid into
            // ranger.SDI12.MapEntries without talking to the device.
            btnApplySDI12Map.Enabled = true;

            // If we are online, refresh/reload the map
            if (ranger.IsConnected)
            {
                // The returned task is not awaited. The grid fills itself through Invoke when the
                // device answers, and the status is discarded.
                RefreshSDI12MapTask();
            }
        }

        /// <summary>
        /// On a pool thread this wakes the device, reads the map, and asks for the metrics report
        /// only if the read succeeded. It fills the grid whatever the status, from whatever
        /// MapEntries then holds.
        /// </summary>
        private Task<CommandStatus> RefreshSDI12MapTask()
        {
            return Task.Factory.StartNew(() =>
            {
                ranger.WakeAndResetConsole();

                CommandStatus status = ranger.SDI12.RefreshMap();
                if (status == CommandStatus.Succeeded)
                {
                    status = ranger.SDI12.ReportShow();
                }
                
                // Invoke blocks the worker until FillSDI12Map has finished on the UI thread, so
                // the status is returned only after the grid shows the entries.
                Invoke(new SDI12MapEntryListDelegate(this.FillSDI12Map), new object[] { ranger.SDI12.MapEntries });
                
                return status;
            });
        }

        /// <summary>
        /// Because the close is cancelled, the form is never disposed by the user, and later View
        /// or Edit calls can show the same instance again.
        /// </summary>
        private void frmSDI12Map_FormClosing(object sender, FormClosingEventArgs e)
        {
            // this prevents the form from closing (and being disposed) instead
            // it only hides the form (which prevents disposing)

            e.Cancel = true;
            this.Hide();
        }

        private void frmSDI12Map_Load(object sender, EventArgs e)
        {
            // Mono raises Load again when the first View/Edit sets ShowInTaskbar (a new handle); only
            // the Load at start-up hides the window.
            if (HasBeenShown)
                return;
            // BeginInvoke queues the Hide so it runs after Load returns, when the form is actually
            // on screen. Calling Hide inside Load would come before the form is shown.
            BeginInvoke(new Action(Hide));
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Only acts when connected. The dialog receives the same wait handle that the report task
        /// blocks on.
        /// </summary>
        private void btnUpdateValues_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                busyWait = new frmBusyWait(ranger, waitReportFinished);

                // The task starts before ShowDialog because ShowDialog blocks until the dialog
                // closes. The task's Invoke calls are served by the dialog's modal message loop.
                SensorReportTask();

                // Pop up status window
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Repeats wake, map read, grid fill, report start and bounded wait until busyWait.Done
        /// returns true for the latest status. Done therefore decides whether a failure is retried.
        /// Each message shown in the dialog names the step now running.
        /// </summary>
        public Task<CommandStatus> SensorReportTask()
        {
            return Task.Factory.StartNew(() =>
            {
                CommandStatus status = CommandStatus.Succeeded;

                do
                {
                    Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting Ranger");
                    ranger.WakeAndResetConsole();


                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading SDI12 Map");
                    // If the map read fails, the report is not started and the loop goes straight
                    // to Done with the failing status.
                    status = ranger.SDI12.RefreshMap();
                    if (status == CommandStatus.Succeeded)
                    {
                        Invoke(new SDI12MapEntryListDelegate(this.FillSDI12Map), new object[] { ranger.SDI12.MapEntries });

                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Updating Current SDI12 Values");
                        // The reset must come before StartReport. A reset placed after it could
                        // wipe the signal of a report that had already finished, making the wait
                        // run its full timeout.
                        waitReportFinished.Reset();
                        status = ranger.Sensor.StartReport();
                        if (status == CommandStatus.Succeeded)
                        {
                            // The main window's metric list and every non-empty Value cell show
                            // "Updating" until the finished event refills them.
                            Invoke(new StringDelegate(parent.ClearReportedMetrics), "Updating");
                            Invoke(new StringDelegate(ClearSDI12MapCurrentValues), "Updating");

                            // Wait for report to finish
                            Invoke(new BoolArgDelegate(busyWait.AllowCancellation), true);
                            // The timeout is five seconds beyond the device's own estimate, so an
                            // estimate of 3000 ms waits at most 8000 ms. The result of WaitOne is
                            // ignored, so a timeout goes on to Done with StartReport's status.
                            waitReportFinished.WaitOne(5000 + ranger.Sensor.EstimatedReportDuration_ms);
                        }
                    }
                }
                while (!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), status));

                return status;
            });
        }

        /// <summary>
        /// Setting the event first lets a waiting SensorReportTask resume. The grid is refreshed
        /// only when the hardware has an SDI-12 card and the device reports SDI-12 support.
        /// </summary>
        private void SensorReportFinished(Object sender, EventArgs e)
        {
            waitReportFinished.Set();

            if ((ranger.HWConfigHasSDI12Card) && (ranger.SDI12.Supported))
            {
                Invoke(new VoidDelegate(FillSDI12MapCurrentValues));
            }
        }

        /// <summary>
        /// Each metric updates its own row as it arrives, independent of the report-finished
        /// refill.
        /// </summary>
        private void SDI12MetricReported(object sender, SDI12MetricEventArgs e)
        {

            Invoke(new MetricDelegate(UpdateSDI12MapCurrentValues), e.Metric);
        }

        /// <summary>
        /// Only rows that already show a value get the status text, such as "Updating". Blank rows
        /// stay blank, which keeps unmapped rows empty.
        /// </summary>
        public void ClearSDI12MapCurrentValues(String status)
        {
            foreach(DataGridViewRow row in map.Rows)
            {
                if (!String.IsNullOrEmpty(row.Cells[COL_VALUE].Value?.ToString()))
                {
                    row.Cells[COL_VALUE].Style = current_value_style;
                    row.Cells[COL_VALUE].Value = status;
                }
            }
        }

        /// <summary>
        /// Offline this does nothing. Otherwise each row below mapEntryList.Count takes the first
        /// metric whose name equals its entry's name exactly (case-sensitive). It shows "Unknown"
        /// when no metric matches, and rows past the list are left alone.
        /// </summary>
        public void FillSDI12MapCurrentValues()
        {
            if (!parent.getOfflineMode())
            {
                foreach (DataGridViewRow row in map.Rows)
                {
                    if (row.Index < mapEntryList.Count)
                    {
                        SDI12.Metric metric = null;

                        // Search for metric
                        foreach (SDI12.Metric m in ranger.SDI12.Metrics)
                        {
                            if (m.name == mapEntryList[row.Index].Name)
                            {
                                metric = m;
                                break;
                            }
                        }

                        // If found (must use same name for measurement to work as expected)
                        if (metric != null)
                        {
                            // The row shows the metric's value whatever its status. Only the style
                            // tells a good reading from a bad one.
                            row.Cells[COL_VALUE].Value = metric.value;

                            // The colour depends on REQUEST_STATUS ordering: SUCCESS is normal,
                            // TIMEOUT and above are red, and anything between is yellow.
                            if (metric.status == SDI12.REQUEST_STATUS.SUCCESS)
                            {
                                row.Cells[COL_VALUE].Style = current_value_style;
                            }
                            else if (metric.status >= SDI12.REQUEST_STATUS.TIMEOUT)
                            {
                                row.Cells[COL_VALUE].Style = error_style;
                            }
                            else
                            {
                                row.Cells[COL_VALUE].Style = exception_style;
                            }
                        }
                        else
                        {
                            row.Cells[COL_VALUE].Value = "Unknown";
                            row.Cells[COL_VALUE].Style = current_value_style; 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the metric into the first row whose entry has the same name, then stops, so a
        /// repeated name updates only its first row. Rows at or beyond mapEntryList.Count are never
        /// matched.
        /// </summary>
        public void UpdateSDI12MapCurrentValues(SDI12.Metric metric)
        {
            foreach (DataGridViewRow row in map.Rows)
            {
                if (row.Index < mapEntryList.Count)
                {
                    if (metric.name == mapEntryList[row.Index].Name)
                    {
                        // The styles follow the same REQUEST_STATUS ordering as
                        // FillSDI12MapCurrentValues: SUCCESS normal, TIMEOUT and above red,
                        // anything between yellow.
                        row.Cells[COL_VALUE].Value = metric.value;
                        if (metric.status == SDI12.REQUEST_STATUS.SUCCESS)
                        {
                            row.Cells[COL_VALUE].Style = current_value_style;
                        }
                        else if (metric.status >= SDI12.REQUEST_STATUS.TIMEOUT)
                        {
                            row.Cells[COL_VALUE].Style = error_style;
                        }
                        else
                        {
                            row.Cells[COL_VALUE].Style = exception_style;
                        }
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Empties every cell, restores the default style and makes the row editable again. Only
        /// the Value column is kept read-only. mapEntryList is left unchanged, so later metric
        /// lookups still use the earlier entries by row index.
        /// </summary>
        public void ClearSDI12Map()
        {
            foreach (DataGridViewRow row in map.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Value = String.Empty;
                    cell.Style = map.DefaultCellStyle;
                    cell.ReadOnly = false;
                }

                // Always read-only
                row.Cells[COL_VALUE].ReadOnly = true;
            }
        }

        /// <summary>
        /// Same reset as ClearSDI12Map, applied to the selected rows only. Cut and Delete use it.
        /// </summary>
        public void ClearSDI12MapRows(DataGridViewSelectedRowCollection rows)
        {
            foreach (DataGridViewRow row in rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Value = String.Empty;
                    cell.Style = map.DefaultCellStyle;
                    cell.ReadOnly = false;
                }

                // Always read-only
                row.Cells[COL_VALUE].ReadOnly = true;
            }
        }

        /// <summary>
        /// Offline this does nothing. Otherwise it keeps the list it is given in mapEntryList,
        /// clears every row, and writes one entry per row from the top, leaving rows past the list
        /// blank. Then it refreshes current values, ends any edit and updates the main window's
        /// statistics.
        /// </summary>
        public void FillSDI12Map(List<SDI12.MapEntry> map_entries)
        {
            if (!parent.getOfflineMode())
            {
                // From here on, current-value lookups match against this list by row index.
                mapEntryList = map_entries; // save it for later

                foreach (DataGridViewRow row in map.Rows)
                {
                    // Clear all cells
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Value = String.Empty;
                        cell.Style = map.DefaultCellStyle;
                        cell.ReadOnly = false;
                    }

                    // Clearing made every cell editable, so the Value column is made read-only
                    // again.
                    row.Cells[COL_VALUE].ReadOnly = true;

                    if (row.Index < mapEntryList.Count)
                    {
                        // Setting Value raises CellValueChanged, which compares each cell with
                        // ranger.SDI12.MapEntries at the same row. Entries that differ from the
                        // device's map therefore come out in the changed style.
                        row.Cells[COL_NAME].Value = mapEntryList[row.Index].Name;
                        // The address is stored as a number and written as text so it matches the
                        // combo items "0" to "9".
                        row.Cells[COL_SENSOR_ADDRESS].Value = mapEntryList[row.Index].SensorAddress.ToString();
                        // The command number becomes its request string, for example 2 becomes
                        // "M2!". A number outside 0 to 9 gives an empty cell.
                        row.Cells[COL_COMMAND].Value = getCommandString(mapEntryList[row.Index].Command);
                        row.Cells[COL_DATA_NUM].Value = mapEntryList[row.Index].DataNumber.ToString();
                        row.Cells[COL_UNIT].Value = mapEntryList[row.Index].engUnit;
                    }
                }

                FillSDI12MapCurrentValues();

                // EndEdit commits an edit the user may have had open, so the filled value is not
                // overwritten when the editing control closes.
                map.EndEdit();

                parent.FillSDI12TabStatistics();
            }
        }

        /// <summary>
        /// Normalises the edited cell and picks its colour. A valid value that differs from
        /// ranger.SDI12.MapEntries at the same row index gets the changed style. That comparison is
        /// made only online and only for rows inside that list; other rows get the default style.
        /// Values written back here raise the event again, and the second pass sees the normalised
        /// text.
        /// </summary>
        private void map_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            // Check against what is actually connected to see if we have these entries
            // Check for invalid or changed entries

            if ((columnIndex >= 0) && (columnIndex < dgv.Columns.Count) &&
               (rowIndex >= 0) && (rowIndex < dgv.Rows.Count))
            {
                switch (columnIndex)
                {
                    // Commas are removed because rows are later joined with commas for CSV files
                    // and tree nodes. For example " Temp,1 " becomes "Temp1".
                    case COL_NAME: // Check for spaces and comma
                        if (!String.IsNullOrEmpty(dgv[columnIndex, rowIndex].Value?.ToString()))
                        {
                            if (dgv[columnIndex, rowIndex].Value.ToString().Contains(","))
                            {
                                dgv[columnIndex, rowIndex].Value = dgv[columnIndex, rowIndex].Value.ToString().Replace(",", String.Empty);
                            }
                            dgv[columnIndex, rowIndex].Value = dgv[columnIndex, rowIndex].Value.ToString().Trim();

                            // Check for change
                            if ((rowIndex < ranger.SDI12.MapEntries.Count) &&
                                (dgv[columnIndex, rowIndex].Value.ToString() != ranger.SDI12.MapEntries[rowIndex].Name) &&
                                (!parent.getOfflineMode()))
                            {
                                dgv[columnIndex, rowIndex].Style = changed_style;
                            }
                            else
                            {
                                dgv[columnIndex, rowIndex].Style = dgv.DefaultCellStyle;
                            }
                        }
                        else
                        {
                            dgv[columnIndex, rowIndex].Style = dgv.DefaultCellStyle;
                        }
                        break;

                    case COL_SENSOR_ADDRESS: // Check for 0-9
                        if (!String.IsNullOrEmpty(dgv[columnIndex, rowIndex].Value?.ToString()))
                        {
                            UInt16 value;
                            // Parsing as UInt16 rejects negative and non-numeric text. "12" parses
                            // but fails the 0 to 9 range, so the cell turns red.
                            if ((!UInt16.TryParse(dgv[columnIndex, rowIndex].Value?.ToString(), out value)) ||
                                (value > 9))
                            {
                                dgv[columnIndex, rowIndex].Style = invalid_style;
                            }
                            else
                            {
                                // Mono raises CellValueChanged again for an equal new string, so only a
                                // change is written back.
                                if (dgv[columnIndex, rowIndex].Value.ToString() != value.ToString())
                                    dgv[columnIndex, rowIndex].Value = value.ToString();

                                // Check for change
                                if ((rowIndex < ranger.SDI12.MapEntries.Count) &&
                                    (value != ranger.SDI12.MapEntries[rowIndex].SensorAddress) &&
                                    (!parent.getOfflineMode()))
                                {
                                    dgv[columnIndex, rowIndex].Style = changed_style;
                                }
                                else
                                {
                                    dgv[columnIndex, rowIndex].Style = dgv.DefaultCellStyle;
                                }
                            }
                        }
                        else
                        {
                            dgv[columnIndex, rowIndex].Style = dgv.DefaultCellStyle;
                        }
                        break;

                    case COL_COMMAND: // Check for 0-9
                        if (!String.IsNullOrEmpty(dgv[columnIndex, rowIndex].Value?.ToString()))
                        {
                            UInt16 value;
                            // Only the exact strings "M!" to "M9!" are accepted. A failed match
                            // sets the number to 10, which the range check also rejects.
                            if ((!isCommandString(dgv[columnIndex, rowIndex].Value?.ToString(), out value)) ||
                                (value > 9))
                            {
                                dgv[columnIndex, rowIndex].Style = invalid_style;
                            }
                            else
                            {
                                // Writing back getCommandString of the parsed number puts the same
                                // text into the cell, so valid input is unchanged.
                                dgv[columnIndex, rowIndex].Value = getCommandString(value);

                                // Check for change
                                if ((rowIndex < ranger.SDI12.MapEntries.Count) &&
                                    (value != ranger.SDI12.MapEntries[rowIndex].Command) &&
                                    (!parent.getOfflineMode()))
                                {
                                    dgv[columnIndex, rowIndex].Style = changed_style;
                                }
                                else
                                {
                                    dgv[columnIndex, rowIndex].Style = dgv.DefaultCellStyle;
                                }
                            }
                        }
                        else
                        {
                            dgv[columnIndex, rowIndex].Style = dgv.DefaultCellStyle;
                        }
                        break;

                    case COL_DATA_NUM: // Check for 1-9
                        if (!String.IsNullOrEmpty(dgv[columnIndex, rowIndex].Value?.ToString()))
                        {
                            UInt16 value;
                            // Value positions run from 1 to 9, so "0" is marked invalid even
                            // though it parses.
                            if ((!UInt16.TryParse(dgv[columnIndex, rowIndex].Value?.ToString(), out value)) ||
                                (value < 1) || (value > 9))
                            {
                                dgv[columnIndex, rowIndex].Style = invalid_style;
                            }
                            else
                            {
                                if (dgv[columnIndex, rowIndex].Value.ToString() != value.ToString())
                                    dgv[columnIndex, rowIndex].Value = value.ToString();

                                // Check for change
                                if ((rowIndex < ranger.SDI12.MapEntries.Count) &&
                                    (value != ranger.SDI12.MapEntries[rowIndex].DataNumber) &&
                                    (!parent.getOfflineMode()))
                                {
                                    dgv[columnIndex, rowIndex].Style = changed_style;
                                }
                                else
                                {
                                    dgv[columnIndex, rowIndex].Style = dgv.DefaultCellStyle;
                                }
                            }
                        }
                        else
                        {
                            dgv[columnIndex, rowIndex].Style = dgv.DefaultCellStyle;
                        }
                        break;

                    // Same cleanup as the name column. A read-only unit cell that is unchanged, or
                    // empty, gets the grey read-only style instead of the default one.
                    case COL_UNIT: // Check for spaces and comma
                        if (!String.IsNullOrEmpty(dgv[columnIndex, rowIndex].Value?.ToString()))
                        {
                            if (dgv[columnIndex, rowIndex].Value.ToString().Contains(","))
                            {
                                dgv[columnIndex, rowIndex].Value = dgv[columnIndex, rowIndex].Value.ToString().Replace(",", String.Empty);
                            }
                            dgv[columnIndex, rowIndex].Value = dgv[columnIndex, rowIndex].Value.ToString().Trim();

                            // Check for change
                            if ((rowIndex < ranger.SDI12.MapEntries.Count) &&
                                (dgv[columnIndex, rowIndex].Value.ToString() != ranger.SDI12.MapEntries[rowIndex].engUnit) &&
                                (!parent.getOfflineMode()))
                            {
                                dgv[columnIndex, rowIndex].Style = changed_style;
                            }
                            else if (dgv[columnIndex, rowIndex].ReadOnly)
                            {
                                dgv[columnIndex, rowIndex].Style = read_only_style;
                            }
                            else
                            {
                                dgv[columnIndex, rowIndex].Style = dgv.DefaultCellStyle;
                            }
                        }
                        else
                        {
                            if (dgv[columnIndex, rowIndex].ReadOnly)
                            {
                                dgv[columnIndex, rowIndex].Style = read_only_style;
                            }
                            else
                            {
                                dgv[columnIndex, rowIndex].Style = dgv.DefaultCellStyle;
                            }
                        }
                        break;

                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// Committing as soon as the cell turns dirty makes a combo choice validate and recolour
        /// the moment it is picked, not when the user leaves the cell.
        /// </summary>
        private void map_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (map.IsCurrentCellDirty)
            {
                // This fires the cell value changed handler
                map.CommitEdit(DataGridViewDataErrorContexts.Commit);

                // The open editor copies the cell's new back colour so the red or yellow marking
                // shows while editing continues.
                map.EditingControl.BackColor = map.CurrentCell.Style.BackColor;
                map.EditingPanel.BackColor = map.CurrentCell.Style.BackColor;
            }
        }

        /// <summary>
        /// Builds the CSV text that ApplyRefreshSDI12MapTask sends to the device: a names and types
        /// header, a "#ROWS,n" line, then one line per row that ValidateSDI12MapRow accepts. Blank
        /// or incomplete rows are skipped. The command is written as its number, for example 2, not
        /// "M2!".
        /// </summary>
        public String map_GenerateCSV()
        {
            String csv_header = "#NAMES\ntagName,sensorAddr,measurementReq,valuePosition,engUnit\n#TYPES\nstr,str,str,str,str\n";
            int rows = 0;
            String rows_header = "#ROWS,{0}\n";
            String csv_rows = String.Empty;

            for(int i = 0; i < map.Rows.Count; i++)
            {
                SDI12.MapEntry entry;
                if (ValidateSDI12MapRow(i, out entry))
                {
                    csv_rows += String.Format("{0},{1},{2},{3},{4}\n", entry.Name, entry.SensorAddress.ToString(),
                                                entry.Command, entry.DataNumber.ToString(), entry.engUnit);
                    rows++;
                }
            }

            // The row count is known only after the loop, so the header is formatted last. Two
            // valid rows give "#ROWS,2".
            rows_header = String.Format(rows_header, rows);

            return csv_header + rows_header + csv_rows;
        }

        /// <summary>
        /// A single right-click on a cell selects that row unless it is already selected, which
        /// keeps a multi-row selection intact. The paste item is enabled only while the clipboard
        /// holds Unicode text.
        /// </summary>
        private void map_MouseClick(object sender, MouseEventArgs e)
        {
            int rowIndex = map.HitTest(e.X, e.Y).RowIndex;
            int colIndex = map.HitTest(e.X, e.Y).ColumnIndex;

            if ((rowIndex >= 0) && (rowIndex < map.Rows.Count) &&
                (colIndex >= 0) && (colIndex < map.Columns.Count) &&
                (e.Clicks == 1) && (e.Button == MouseButtons.Right))
            {
                if (!map.Rows[rowIndex].Selected)
                {
                    // Clear all selections
                    map.ClearSelection();

                    // Select this row
                    map.Rows[rowIndex].Selected = true;
                }

                if (Clipboard.ContainsData(DataFormats.UnicodeText))
                {
                    pasteRowsToolStripMenuItem.Enabled = true;
                }
                else
                {
                    pasteRowsToolStripMenuItem.Enabled = false;
                }

                mapContextMenu.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// A left double-click puts the cell into edit mode and, for combo columns, opens the
        /// dropdown, so one gesture is enough to pick a value.
        /// </summary>
        private void map_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int rowIndex = map.HitTest(e.X, e.Y).RowIndex;
            int colIndex = map.HitTest(e.X, e.Y).ColumnIndex;

            if ((rowIndex >= 0) && (rowIndex < map.Rows.Count) &&
                (colIndex >= 0) && (colIndex < map.Columns.Count) &&
                (e.Clicks == 2) && (e.Button == MouseButtons.Left))
            {
                map.CurrentCell = map[colIndex, rowIndex];
                map.BeginEdit(true);

                // If this cell is a combo-box then show the dropdown
                if (map.CurrentCell is DataGridViewComboBoxCell)
                {
                    // For combo cells the editing control is a ComboBox, and setting DroppedDown
                    // opens its list.
                    ComboBox cb = (ComboBox)map.EditingControl;
                    if (cb != null)
                    {
                        cb.DroppedDown = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copy mode is Disable by default, under which GetClipboardContent gives no data. Copy
        /// mode is switched on only around the call, so copies happen only through these handlers.
        /// The selected rows go to the clipboard as tab-separated text without headers, the layout
        /// paste splits on, and then they are cleared.
        /// </summary>
        private void cutRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (map.SelectedRows.Count > 0)
            {
                map.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

                DataObject data = map.GetClipboardContent(); // Get selected data (with selection order)

                map.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;

                if (data != null)
                {
                    Clipboard.SetDataObject(data);

                    // Now clear
                    ClearSDI12MapRows(map.SelectedRows);
                }
            }
        }

        /// <summary>
        /// Same clipboard capture as cut, without clearing the rows afterwards.
        /// </summary>
        private void copyRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (map.SelectedRows.Count > 0)
            {
                map.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

                DataObject data = map.GetClipboardContent(); // Get selected data (with selection order)

                map.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;

                if (data != null)
                {
                    Clipboard.SetDataObject(data);
                }
            }
        }

        /// <summary>
        /// Pastes one clipboard line per grid row, starting at the first row in SelectedRows. Lines
        /// that would land past the last row are dropped. A line with fewer than four tab-separated
        /// fields still uses up a row but changes nothing. For example, "A\t0\tM!\t1\tC" pasted on
        /// row 3 fills row 3 with name A, address 0, M!, position 1 and unit C.
        /// </summary>
        private void pasteRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((map.SelectedRows.Count > 0) && (Clipboard.ContainsData(DataFormats.UnicodeText)))
            {
                String data = (String)Clipboard.GetDataObject().GetData(DataFormats.UnicodeText);
                if (!String.IsNullOrEmpty(data))
                {
                    char[] rowSplitter = { '\r', '\n' };
                    char[] colSplitter = { '\t' };

                    // Splitting on both '\r' and '\n' and removing empty entries stops a "\r\n"
                    // line ending from producing blank rows.
                    String[] rowsInClipboard = data.Split(rowSplitter, StringSplitOptions.RemoveEmptyEntries);

                    int current_row = map.SelectedRows[0].Index;

                    for (int r = 0; r < rowsInClipboard.Length; r++)
                    {
                        if (current_row < map.Rows.Count)
                        {
                            String[] valuesInRow = rowsInClipboard[r].Split(colSplitter);

                            // Copied rows carry the Value column as a sixth field, but only the
                            // first five are used.
                            if (valuesInRow.Length >= 4)
                            {
                                // Tag Name
                                map.Rows[current_row].Cells[COL_NAME].Value = valuesInRow[0];

                                // Sensor Address
                                DataGridViewComboBoxCell cb_sa = (DataGridViewComboBoxCell)map.Rows[current_row].Cells[COL_SENSOR_ADDRESS];
                                // A combo cell takes a pasted value only if it is one of its
                                // items. Anything else, such as "10" for the address, leaves the
                                // cell empty.
                                if (cb_sa.Items.Contains(valuesInRow[1]))
                                {
                                    map.Rows[current_row].Cells[COL_SENSOR_ADDRESS].Value = valuesInRow[1];
                                }
                                else
                                {
                                    cb_sa.Value = String.Empty;
                                }

                                // Command
                                DataGridViewComboBoxCell cb_cm = (DataGridViewComboBoxCell)map.Rows[current_row].Cells[COL_COMMAND];
                                if (cb_cm.Items.Contains(valuesInRow[2]))
                                {
                                    map.Rows[current_row].Cells[COL_COMMAND].Value = valuesInRow[2];
                                }
                                else
                                {
                                    cb_cm.Value = String.Empty;
                                }

                                // Data Number
                                DataGridViewComboBoxCell cb_dn = (DataGridViewComboBoxCell)map.Rows[current_row].Cells[COL_DATA_NUM];
                                if (cb_dn.Items.Contains(valuesInRow[3]))
                                {
                                    map.Rows[current_row].Cells[COL_DATA_NUM].Value = valuesInRow[3];
                                }
                                else
                                {
                                    cb_dn.Value = String.Empty;
                                }

                                // Unit (only if not read-only)
                                if (valuesInRow.Length > 4)
                                {
                                    if (!((DataGridViewTextBoxCell)map.Rows[current_row].Cells[COL_UNIT]).ReadOnly)
                                    {
                                        // Unit
                                        map.Rows[current_row].Cells[COL_UNIT].Value = valuesInRow[4];
                                    }
                                }

                                // Clear the Last Value cell just in case
                                map.Rows[current_row].Cells[COL_VALUE].Value = String.Empty;
                                // The pasted row no longer matches any reading, so its old current
                                // value is removed.
                                map.Rows[current_row].Cells[COL_VALUE].Style = current_value_style;

                            }
                        }
                        current_row++;
                    }
                }
            }
        }

        /// <summary>
        /// The shortcuts act only when no cell is being edited. Inside an editing text box, Ctrl+C,
        /// Ctrl+V, Ctrl+X and Delete keep their usual text behaviour.
        /// </summary>
        private void map_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Modifiers)
            {
                case Keys.Control:
                    switch(e.KeyCode)
                    {
                        case Keys.C: // CTRL+C
                            if (!map.IsCurrentCellInEditMode)
                            {
                                copyRowsToolStripMenuItem_Click(this, new EventArgs());
                            }
                            break;

                        case Keys.V: // CTRL+V
                            if (!map.IsCurrentCellInEditMode)
                            {
                                pasteRowsToolStripMenuItem_Click(this, new EventArgs());
                            }
                            break;

                        case Keys.X: // CTRL+X
                            if (!map.IsCurrentCellInEditMode)
                            {
                                cutRowsToolStripMenuItem_Click(this, new EventArgs());
                            }
                            break;

                        default:
                            break;
                    }
                    break;

                case Keys.None:
                    if (e.KeyCode == (Keys.Delete))
                    {
                        if (!map.IsCurrentCellInEditMode)
                        {
                            clearRowToolStripMenuItem_Click(this, new EventArgs());
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Delete and the context menu both land here, and nothing happens without a selected row.
        /// </summary>
        private void clearRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (map.SelectedRows.Count > 0)
            {
                ClearSDI12MapRows(map.SelectedRows);
            }
        }

        private void btnClearSDI12Map_Click(object sender, EventArgs e)
        {
            ClearSDI12Map();
        }

        /// <summary>
        /// Accepts two layouts. The first is this form's own export, recognised when the first line
        /// equals the column header texts joined by commas (trailing commas ignored). The second is
        /// the device layout starting "#NAMES". Any exception while reading is caught and ignored
        /// without a message.
        /// </summary>
        private void btnImportCSV_Click(object sender, EventArgs e)
        {
            // Clear out any previous filename
            importCSVFile.FileName = String.Empty;

            // Bring up file select dialog
            if (DialogResult.OK == importCSVFile.ShowDialog())
            {
                // This is what the columns are set to
                String columnHeader = String.Empty;
                foreach (DataGridViewColumn column in map.Columns)
                {
                    columnHeader += column.HeaderText + ",";
                }

                try
                {
                    int index = 0;

                    // The file is read as UTF-8, the same encoding btnExportCSV_Click writes.
                    StreamReader file_reader =  new StreamReader(importCSVFile.FileName, Encoding.UTF8);
                    String header = file_reader.ReadLine(); // Pull off header line and compare strings with above
                    if (header != null)
                    {
                        // For the current columns this compares with "Name,Sensor
                        // Address,Measurement Request,Value Position,Unit,Current Value". A header
                        // missing the trailing comma still matches.
                        if (header.TrimEnd(new char[] { ',' }) == columnHeader.TrimEnd(new char[] { ',' }))
                        {
                            ClearSDI12Map();

                            String data;
                            // At most sixteen data lines are read. A line with fewer than four
                            // comma-separated fields still takes a row and leaves it empty.
                            while (((data = file_reader.ReadLine()) != null) && (index < 16))
                            {
                                String[] token_data = data.Split(new char[] {','});

                                if (token_data.Length >= 4)
                                {
                                    // Tag Name
                                    map.Rows[index].Cells[COL_NAME].Value = token_data[0];

                                    // Sensor Address
                                    DataGridViewComboBoxCell cb_sa = (DataGridViewComboBoxCell)map.Rows[index].Cells[COL_SENSOR_ADDRESS];
                                    // As with paste, combo cells accept only exact item text. An
                                    // address or position that fails is left empty rather than
                                    // rejected.
                                    if (cb_sa.Items.Contains(token_data[1]))
                                    {
                                        map.Rows[index].Cells[COL_SENSOR_ADDRESS].Value = token_data[1];
                                    }
                                    else
                                    {
                                        cb_sa.Value = String.Empty;
                                    }

                                    // Command
                                    DataGridViewComboBoxCell cb_cm = (DataGridViewComboBoxCell)map.Rows[index].Cells[COL_COMMAND];
                                    if (cb_cm.Items.Contains(token_data[2]))
                                    {
                                        map.Rows[index].Cells[COL_COMMAND].Value = token_data[2];
                                    }
                                    else
                                    {
                                        cb_cm.Value = String.Empty;
                                    }

                                    // Data Number
                                    DataGridViewComboBoxCell cb_dn = (DataGridViewComboBoxCell)map.Rows[index].Cells[COL_DATA_NUM];
                                    if (cb_dn.Items.Contains(token_data[3]))
                                    {
                                        map.Rows[index].Cells[COL_DATA_NUM].Value = token_data[3];
                                    }
                                    else
                                    {
                                        cb_dn.Value = String.Empty;
                                    }

                                    // Unit (only if not read only
                                    if (token_data.Length > 4)
                                    {
                                        if (!((DataGridViewTextBoxCell)map.Rows[index].Cells[COL_UNIT]).ReadOnly)
                                        {
                                            // Unit
                                            map.Rows[index].Cells[COL_UNIT].Value = token_data[4];
                                        }
                                    }

                                    // An imported row has no reading yet, so its Value shows
                                    // "Unknown" in the current-value style.
                                    map.Rows[index].Cells[COL_VALUE].Value = "Unknown";
                                    map.Rows[index].Cells[COL_VALUE].Style = current_value_style;
                                }
                                index++;
                            }
                        }
                        else if (header == "#NAMES")
                        {
                            // Lines before the first parsable "#ROWS,n" line, such as the names
                            // and types lines, are ignored. After it, up to min(n, 16) lines are
                            // turned into entries by MapEntry.Parse, and lines it rejects are
                            // skipped without counting. For example "#ROWS,3" followed by three
                            // valid lines gives three entries.
                            List<SDI12.MapEntry> mapEntries = new List<SDI12.MapEntry>();

                            String aLine;
                            bool supported = false;
                            int num_rows = 0;
                            while ((aLine = file_reader.ReadLine()) != null)
                            {
                                if (!supported)
                                {
                                    if (aLine.StartsWith("#ROWS,"))
                                    {
                                        String[] values = aLine.Split(new [] {','});

                                        if(values.Length >= 2)
                                        {
                                            if (Int32.TryParse(values[1].Trim(), out num_rows))
                                            {
                                                supported = true;
                                            }
                                        }
                                    }
                                }
                                else if (mapEntries.Count < Math.Min(num_rows, 16))
                                {
                                    SDI12.MapEntry entry = new SDI12.MapEntry();
                                    if (entry.Parse(aLine))
                                    {
                                        mapEntries.Add(entry);
                                    }
                                }
                            }

                            if (supported)
                            {
                                // This fills only the grid and mapEntryList. The device map
                                // changes only when Apply is pressed.
                                FillSDI12Map(mapEntries);
                            }
                            else
                            {
                                frmDialog frmMessageBox = new frmDialog("The CSV file selected is not in the correct format.\n" +
                                                                  "Please use the correct format and try again. (See example below)\n\n\n" +
                                                                  "Example CSV File Format:\n" +
                                                                  "#NAMES\ntagname,sensorAddr,measurementReq,valuePosition,engUnit\n#TYPES\nstr,str,str,str,str\n#ROWS,3\n" +
                                                                  "Sensor0M1,0,M,1,units\n" +
                                                                  "Sensor0M2,0,M,2,units\n" +
                                                                  "Sensor0M3,0,M,3,units\n",
                                    "Unable to Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                frmMessageBox.ShowDialog(this);
                            }
                        }
                        else
                        {
                            frmDialog frmMessageBox = new frmDialog("The CSV file selected is not in the correct format.\n" +
                                                              "Please use the correct format and try again. (See example below)\n\n\n" +
                                                              "Example CSV File Format:\n" +
                                                              "Tag Name,Sensor Address,measurementReq,valuePosition,Unit,Current Value,\n" +
                                                              "Sensor0M1,0,M,1,units,\n" +
                                                              "Sensor0M2,0,M,2,units,\n" +
                                                              "Sensor0M3,0,M,3,units,\n",
                                "Unable to Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            frmMessageBox.ShowDialog(this);
                        }
                    }
                    file_reader.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes every column header followed by a comma, then every row whose address, command
        /// and value position are all set; the name may be empty. Each cell is written, Current
        /// Value included, followed by a comma. This is exactly the layout the first branch of
        /// import reads back.
        /// </summary>
        private void btnExportCSV_Click(object sender, EventArgs e)
        {
            // Bring up file select dialog
            if (DialogResult.OK == exportCSVFile.ShowDialog())
            {
                try
                {
                    StreamWriter file_writer = new StreamWriter(exportCSVFile.FileName, false, Encoding.UTF8);

                    // Write header
                    foreach (DataGridViewColumn column in map.Columns)
                    {
                        file_writer.Write(column.HeaderText + ",");
                    }
                    file_writer.WriteLine();

                    // Write entries
                    for (int row = 0; row < map.Rows.Count; row++)
                    {
                        // Cells that are not valid are written as shown. Only empty address,
                        // command or position cells cause a row to be left out.
                        if (!String.IsNullOrEmpty(map[COL_SENSOR_ADDRESS, row].Value?.ToString()))
                        {
                            if (!String.IsNullOrEmpty(map[COL_COMMAND, row].Value?.ToString()))
                            {
                                if (!String.IsNullOrEmpty(map[COL_DATA_NUM, row].Value?.ToString()))
                                {
                                    foreach (DataGridViewCell cell in map.Rows[row].Cells)
                                    {
                                        file_writer.Write(cell.Value?.ToString() + ",");
                                    }
                                    file_writer.WriteLine();
                                }
                            }
                        }
                    }
                    
                    file_writer.Close();
                }
                catch (Exception ex)
                {
                    // Any failure to open or write the file is reported with the exception's
                    // message.
                    frmDialog frmMessageBox = new frmDialog("The CSV file could not be exported.\n\n" + ex.Message,
                        "Unable to Export CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    frmMessageBox.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Adds a checked child node for each row whose name, address, command and value position
        /// are all set. Nodes are named "MapEntry" plus the 1-based row number, and their text is
        /// the first five cells joined by commas, for example "Temp,0,M!,1,C".
        /// </summary>
        public void ExportSDI12MapToTreeNode(TreeNode sdi12MapNode)
        {
            for (int y = 0; y < map.Rows.Count; y++)
            {
                if (!String.IsNullOrEmpty(map[COL_NAME, y].Value?.ToString()))
                {
                    if (!String.IsNullOrEmpty(map[COL_SENSOR_ADDRESS, y].Value?.ToString()))
                    {
                        if (!String.IsNullOrEmpty(map[COL_COMMAND, y].Value?.ToString()))
                        {
                            if (!String.IsNullOrEmpty(map[COL_DATA_NUM, y].Value?.ToString()))
                            {
                                String rowStr = string.Empty;

                                // Stopping one cell short leaves out the Value column, so node
                                // text holds only the map fields.
                                for (int x = 0; x < map.Rows[y].Cells.Count - 1; x++)
                                {
                                    rowStr += map.Rows[y].Cells[x].Value?.ToString() + ",";
                                }

                                TreeNode node = sdi12MapNode.Nodes.Add("MapEntry" + (y + 1).ToString(), rowStr.TrimEnd(new char[] { ','} ));
                                node.Checked = true;
                                sdi12MapNode.Expand();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs the k-th node whose name starts with "MapEntry" with grid row k, by order and not
        /// by the number in the name. It turns a node yellow when the row text differs or the row
        /// lacks a name, address, command or position, and returns true if any node was marked.
        /// Matching nodes keep their colour, and other nodes neither move the index nor change
        /// colour.
        /// </summary>
        public bool HighlightSDI12Map(TreeNodeCollection nodes)
        {
            bool modified = false;

            int index = 0;
            foreach (TreeNode node in nodes)
            {
                if ((node.Name.StartsWith("MapEntry")) && (index < map.Rows.Count))
                {
                    if (!String.IsNullOrEmpty(map[COL_NAME, index].Value?.ToString()))
                    {
                        if (!String.IsNullOrEmpty(map[COL_SENSOR_ADDRESS, index].Value?.ToString()))
                        {
                            if (!String.IsNullOrEmpty(map[COL_COMMAND, index].Value?.ToString()))
                            {
                                if (!String.IsNullOrEmpty(map[COL_DATA_NUM, index].Value?.ToString()))
                                {
                                    String rowStr = string.Empty;
                                    for (int x = 0; x < map.Rows[index].Cells.Count - 1; x++)
                                    {
                                        rowStr += map.Rows[index].Cells[x].Value?.ToString() + ",";
                                    }

                                    // The row text is built exactly as in
                                    // ExportSDI12MapToTreeNode, so an unchanged row equals its
                                    // node's text.
                                    rowStr = rowStr.TrimEnd(new char[] { ',' });

                                    if (rowStr != node.Text)
                                    {
                                        node.BackColor = Color.Yellow;
                                        modified = true;
                                    }

                                    index++;
                                    // continue skips the invalid-row marking below, which is
                                    // reached only when one of the four cells is empty.
                                    continue; // Skip the error below
                                }
                            }
                        }
                    }

                    // Invalid row
                    node.BackColor = Color.Yellow;
                    modified = true;

                    index++;
                }
            }

            return modified;
        }

        /// <summary>
        /// Clears the grid, then writes the k-th "MapEntry" node into row k using the same field
        /// rules as CSV import. Nodes whose text has fewer than four fields still use up a row, and
        /// nodes past the sixteenth row are ignored.
        /// </summary>
        public void ImportTreeNodeToSDI12Map(TreeNode sdi12MapNode)
        {
            int index = 0;
            ClearSDI12Map();
            foreach (TreeNode node in sdi12MapNode.Nodes)
            {
                if ((node.Name.StartsWith("MapEntry")) && (index < map.Rows.Count))
                {
                    String[] token_data = node.Text.Split(new char[] { ',' });

                    if (token_data.Length >= 4)
                    {
                        // Tag Name
                        map.Rows[index].Cells[COL_NAME].Value = token_data[0];

                        // Sensor Address
                        DataGridViewComboBoxCell cb_sa = (DataGridViewComboBoxCell)map.Rows[index].Cells[COL_SENSOR_ADDRESS];
                        if (cb_sa.Items.Contains(token_data[1]))
                        {
                            map.Rows[index].Cells[COL_SENSOR_ADDRESS].Value = token_data[1];
                        }
                        else
                        {
                            cb_sa.Value = String.Empty;
                        }

                        // Command
                        DataGridViewComboBoxCell cb_cm = (DataGridViewComboBoxCell)map.Rows[index].Cells[COL_COMMAND];
                        if (cb_cm.Items.Contains(token_data[2]))
                        {
                            map.Rows[index].Cells[COL_COMMAND].Value = token_data[2];
                        }
                        else
                        {
                            cb_cm.Value = String.Empty;
                        }

                        // Data Number
                        DataGridViewComboBoxCell cb_dn = (DataGridViewComboBoxCell)map.Rows[index].Cells[COL_DATA_NUM];
                        if (cb_dn.Items.Contains(token_data[3]))
                        {
                            map.Rows[index].Cells[COL_DATA_NUM].Value = token_data[3];
                        }
                        else
                        {
                            cb_dn.Value = String.Empty;
                        }

                        // Unit (only if not read only)
                        if (token_data.Length > 4)
                        {
                            if (!((DataGridViewTextBoxCell)map.Rows[index].Cells[COL_UNIT]).ReadOnly)
                            {
                                // Unit
                                map.Rows[index].Cells[COL_UNIT].Value = token_data[4];
                            }
                        }

                        map.Rows[index].Cells[COL_VALUE].Value = "Unknown";
                        map.Rows[index].Cells[COL_VALUE].Style = current_value_style;
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Succeeds only when the address and value position parse as UInt16 and the command is one
        /// of "M!" to "M9!". Cell text is trimmed first. Ranges are not checked here; they rely on
        /// the combo items and the cell handler. An empty name or unit is accepted. On failure
        /// mapEntry is null.
        /// </summary>
        private bool ValidateSDI12MapRow(int row, out SDI12.MapEntry mapEntry)
        {
            mapEntry = new SDI12.MapEntry();

            if (row < map.Rows.Count)
            {
                if (UInt16.TryParse(map[COL_SENSOR_ADDRESS, row].Value?.ToString().Trim(), out mapEntry.SensorAddress))
                {
                    if (isCommandString(map[COL_COMMAND, row].Value?.ToString().Trim(), out mapEntry.Command))
                    {
                        if (UInt16.TryParse(map[COL_DATA_NUM, row].Value?.ToString().Trim(), out mapEntry.DataNumber))
                        {
                            // Commas are removed again so text entered before validation ran
                            // cannot break the comma-separated output.
                            mapEntry.Name = map[COL_NAME, row].Value?.ToString().Replace(",", String.Empty).Trim();
                            mapEntry.engUnit = map[COL_UNIT, row].Value?.ToString().Replace(",", String.Empty).Trim();
                            return true;
                        }
                    }
                }
            }

            mapEntry = null;
            return false;
        }

        /// <summary>
        /// Checks every valid row with a non-empty name for two kinds of duplicate among the rows
        /// below it: the same name, ignoring case, and the same address, command and value
        /// position. All findings go into one dialog, and the method returns false if there were
        /// any, so Apply stops.
        /// </summary>
        private bool CheckSDI12Map()
        {
            int errorCount = 0;
            string errorMessages = String.Empty;
            List<String> reportedNames = new List<String>();
            List<SDI12.MapEntry> reportedEntries = new List<SDI12.MapEntry>();

            for (int row = 0; row < map.Rows.Count; row++)
            {
                SDI12.MapEntry mapEntry;

                // If this row isn't empty check for duplicates
                if ((ValidateSDI12MapRow(row, out mapEntry)) && (String.Empty != mapEntry.Name))
                {
                    // if this isn't reported yet search the rest of the map for entries that are the same
                    if (!reportedNames.Contains(mapEntry.Name))
                    {
                        List<int> duplicatedRows = new List<int>();
                        // Only later rows are compared. Once a name is reported it goes into
                        // reportedNames, so the later rows of the same group do not report it
                        // again. Names in rows 1, 4 and 6 give "on rows 1, 4 and 6".
                        for (int r = row + 1; r < map.Rows.Count; r++)
                        {
                            SDI12.MapEntry compareMapEntry;
                            if (ValidateSDI12MapRow(r, out compareMapEntry))
                            {
                                // Rows with empty names are never counted as duplicates of each
                                // other.
                                if ((string.IsNullOrEmpty(mapEntry.Name)) || (string.IsNullOrEmpty(compareMapEntry.Name)))
                                {
                                    continue; // Cannot compare empty string
                                }

                                if (string.Equals(mapEntry.Name, compareMapEntry.Name, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    duplicatedRows.Add(r);
                                }
                            }
                        }

                        // if there were duplicates, report them
                        if (duplicatedRows.Count > 0)
                        {
                            errorCount++;

                            errorMessages += "Duplicate Tag Name \"" + mapEntry.Name + "\" on rows " + (row + 1).ToString();
                            for (int i = 0; i < duplicatedRows.Count; i++)
                            {
                                if (i == (duplicatedRows.Count - 1))
                                {
                                    // The last duplicate row is joined with " and ", and any
                                    // earlier ones with ", ". One duplicate in row 5 of row 2's
                                    // name gives "on rows 2 and 5".
                                    errorMessages += " and " + (duplicatedRows[i] + 1).ToString() + "\n";
                                }
                                else
                                {
                                    errorMessages += ", " + (duplicatedRows[i] + 1).ToString();
                                }
                            }

                            if (!reportedNames.Contains(mapEntry.Name)) reportedNames.Add(mapEntry.Name);
                        }
                    }

                    // if this entry isn't reported yet search the rest of the map for entries that are the same
                    if ((!reportedEntries.Contains(mapEntry)))
                    {
                        List<int> duplicatedRows = new List<int>();
                        for (int r = row + 1; r < map.Rows.Count; r++)
                        {
                            SDI12.MapEntry compareMapEntry;
                            if (ValidateSDI12MapRow(r, out compareMapEntry))
                            {
                                // Two rows clash when they read the same value position of the
                                // same measurement request from the same sensor address, whatever
                                // their names.
                                if ((mapEntry.SensorAddress == compareMapEntry.SensorAddress) &&
                                    (mapEntry.Command == compareMapEntry.Command) &&
                                    (mapEntry.DataNumber == compareMapEntry.DataNumber))
                                {
                                    duplicatedRows.Add(r);
                                }
                            }
                        }

                        // if there were duplicates, report them
                        if (duplicatedRows.Count > 0)
                        {
                            errorCount++;

                            // The command is shown as its number, for example 2 for "M2!".
                            errorMessages += "Duplicate entries for SDI12 SensorAddress " + mapEntry.SensorAddress.ToString() + ", MeasurementRequest " + mapEntry.Command.ToString() + ", ValuePosition " + mapEntry.DataNumber.ToString() + " on rows " + (row + 1).ToString();
                            for (int i = 0; i < duplicatedRows.Count; i++)
                            {
                                if (i == (duplicatedRows.Count - 1))
                                {
                                    errorMessages += " and " + (duplicatedRows[i] + 1).ToString() + "\n";
                                }
                                else
                                {
                                    errorMessages += ", " + (duplicatedRows[i] + 1).ToString();
                                }

                            }

                            if (!reportedEntries.Contains(mapEntry)) reportedEntries.Add(mapEntry);
                        }
                    }

                }
            }

            if (errorCount > 0)
            {
                frmDialog frmMessageBox = new frmDialog("The SDI12 Map contains the following errors:\n\n" + errorMessages, "SDI12 Map Errors", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                frmMessageBox.ShowDialog(this);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the map and metrics from the device without writing anything.
        /// </summary>
        private void btnRefreshSDI12Map_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                busyWait = new frmBusyWait(ranger);
                ApplyRefreshSDI12MapTask(false, false);

                // Pop up status window
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// After a Yes, the device map is cleared and then read back, so the grid ends up showing
        /// the cleared map.
        /// </summary>
        private void btnSetSDI12MapToDefaults_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog frmMessageBox = new frmDialog("Are you sure you want to set factory defaults?" +
                                                    "\n\nThe SDI-12 Map will be cleared.\n\n", "Set Factory Defaults?",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == frmMessageBox.ShowDialog(this))
                {
                    busyWait = new frmBusyWait(ranger);
                    ApplyRefreshSDI12MapTask(true, true); // apply == true, setDefaults == true

                    // Pop up status window
                    busyWait.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Checks the map for duplicates first. Online, it sends the grid to the device and reads
        /// it back. Offline, it replaces ranger.SDI12.MapEntries with the grid's valid rows and
        /// refills both trigger lists offline. When neither connected nor offline, nothing is done.
        /// </summary>
        private void btnApplySDI12Map_Click(object sender, EventArgs e)
        {
            if (CheckSDI12Map())
            {
                if (ranger.IsConnected)
                {
                    busyWait = new frmBusyWait(ranger);
                    ApplyRefreshSDI12MapTask(true, false); // apply == true, setDefaults == false

                    // Pop up status window
                    busyWait.ShowDialog(this);
                }
                else
                {
                    // Allow us to import csv or edit map even if not connected
                    if (parent.getOfflineMode())
                    {
                        // Rows that fail ValidateSDI12MapRow are left out, so blank rows do not
                        // become map entries.
                        ranger.SDI12.MapEntries.Clear();
                        for (int r = 0; r < map.Rows.Count; r++)
                        {
                            SDI12.MapEntry entry;
                            if (ValidateSDI12MapRow(r, out entry))
                            {
                                ranger.SDI12.MapEntries.Add(entry);
                            }
                        }
                      
                        parent.relayControl.FillRelayTriggersListOffline();
                        parent.reportTriggers.FillReportTriggersListOffline();
                    }
                }
            }
        }

        /// <summary>
        /// Repeats until busyWait.Done accepts the status. With apply set, it first clears the
        /// device map (setDefaults) or imports the grid as CSV, waits 500 ms, then reads the map
        /// and metrics back. The grid is refilled only when both reads succeed. After the loop,
        /// whatever its final status, the report and relay trigger tabs are refilled if the device
        /// supports them.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshSDI12MapTask(bool apply, bool setDefaults)
        {
            return Task.Factory.StartNew(() =>
            {
                CommandStatus status = CommandStatus.Succeeded;

                do
                {
                    Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting Ranger");
                    ranger.WakeAndResetConsole();

                    if (apply)
                    {
                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Clearing SDI12 Map");
                            status = ranger.SDI12.ClearMap();
                        }
                        else
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Applying SDI12 Map");
                            // The grid's valid rows go to the device in the format map_GenerateCSV
                            // builds.
                            status = ranger.SDI12.ImportMap(map_GenerateCSV());
                        }

                        if (status != CommandStatus.Succeeded)
                        {
                            // In a do-while, continue jumps to the loop condition. A failed clear
                            // or import therefore skips the pause and the read-back, and Done
                            // receives the failing status.
                            continue;
                        }

                        // Let ranger process clear/import map before refreshing
                        Thread.Sleep(500);
                    }

                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading SDI12 Map");
                    status = ranger.SDI12.RefreshMap();
                    if (status == CommandStatus.Succeeded)
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading SDI12 Metrics");
                        status = ranger.SDI12.ReportShow();

                        if (status == CommandStatus.Succeeded)
                        {
                            // The device's freshly read entries replace mapEntryList and the grid
                            // contents.
                            Invoke(new SDI12MapEntryListDelegate(this.FillSDI12Map), new object[] { ranger.SDI12.MapEntries });
                        }
                    }
                }
                while (!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), status));

                // Fill the RT and RTT tabs with updated
                if (ranger.ReportTriggers.Supported)
                {
                    // Each list is the one ranger holds after the map read, passed to the main
                    // window's tab on the UI thread.
                    Invoke(new TriggerListDelegate(parent.reportTriggers.FillReportTriggerList), ranger.ReportTriggers.Triggers);
                }
                if (ranger.RelayControl.Supported)
                {
                    Invoke(new RelayTriggerListDelegate(parent.relayControl.FillRelayTriggersList), ranger.RelayControl.Triggers);
                }

                return status;
            });
        }

    /// <summary>
    /// KeyPreview lets the form see Ctrl+T before the grid, so it works whichever control has
    /// focus.
    /// </summary>
    private void frmSDI12Map_KeyDown(object sender, KeyEventArgs e)
    {
        // Bring up terminal window on CTRL+T
        if (e.Modifiers == Keys.Control)
        {
            if (e.KeyCode == (Keys.T))
            {
                parent.ShowTerminal();
            }
        }
    }
    /// <summary>
    /// Maps 0 to "M!" and n to "Mn!" for 1 to 9, the reverse of isCommandString. Any other number
    /// gives an empty string.
    /// </summary>
    private String getCommandString(UInt16 command)
        {
            switch (command)
            {
                case (0): return "M!";
                case (1): return "M1!";
                case (2): return "M2!";
                case (3): return "M3!";
                case (4): return "M4!";
                case (5): return "M5!";
                case (6): return "M6!";
                case (7): return "M7!";
                case (8): return "M8!";
                case (9): return "M9!";
                default: return "";
            }
        }

        /// <summary>
        /// Matches exactly and with case, so "m1!" or " M1! " fails; ValidateSDI12MapRow trims
        /// before calling. A null string reaches the default case. On failure the number is 10, one
        /// above the valid range.
        /// </summary>
        private bool isCommandString(String command, out UInt16 commandNum)
        {
            switch (command) 
            {
                case ("M!"):
                    commandNum = 0;
                    return true;
                case ("M1!"):
                    commandNum = 1;
                    return true;
                case ("M2!"):
                    commandNum = 2;
                    return true;
                case ("M3!"):
                    commandNum = 3;
                    return true;
                case ("M4!"):
                    commandNum = 4;
                    return true;
                case ("M5!"):
                    commandNum = 5;
                    return true;
                case ("M6!"):
                    commandNum = 6;
                    return true;
                case ("M7!"):
                    commandNum = 7;
                    return true;
                case ("M8!"):
                    commandNum = 8;
                    return true;
                case ("M9!"):
                    commandNum = 9;
                    return true;
                default:
                    commandNum = 10;
                    return false;
        }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu, so disposing the form also disposes the menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSDI12Map));
            this.map = new System.Windows.Forms.DataGridView();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sensorAddress = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.command = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataNumber = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.engUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRefreshSDI12Map = new System.Windows.Forms.Button();
            this.btnApplySDI12Map = new System.Windows.Forms.Button();
            this.btnClearSDI12Map = new System.Windows.Forms.Button();
            this.btnExportCSV = new System.Windows.Forms.Button();
            this.btnImportCSV = new System.Windows.Forms.Button();
            this.mapContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importCSVFile = new System.Windows.Forms.OpenFileDialog();
            this.exportCSVFile = new System.Windows.Forms.SaveFileDialog();
            this.btnUpdateValues = new System.Windows.Forms.Button();
            this.btnSetSDI12MapToDefaults = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.map)).BeginInit();
            this.mapContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // map
            // 
            this.map.AllowUserToAddRows = false;
            this.map.AllowUserToDeleteRows = false;
            this.map.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.map.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.map.BackgroundColor = System.Drawing.Color.White;
            this.map.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.map.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.map.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.map.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.name,
            this.sensorAddress,
            this.command,
            this.dataNumber,
            this.engUnit,
            this.Value});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.NullValue = false;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.map.DefaultCellStyle = dataGridViewCellStyle2;
            this.map.Location = new System.Drawing.Point(1, 1);
            this.map.Name = "map";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.map.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.map.RowHeadersVisible = false;
            this.map.RowHeadersWidth = 50;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.map.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.map.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.map.Size = new System.Drawing.Size(797, 397);
            this.map.TabIndex = 0;
            this.map.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.map_CellValueChanged);
            this.map.CurrentCellDirtyStateChanged += new System.EventHandler(this.map_CurrentCellDirtyStateChanged);
            this.map.KeyDown += new System.Windows.Forms.KeyEventHandler(this.map_KeyDown);
            this.map.MouseClick += new System.Windows.Forms.MouseEventHandler(this.map_MouseClick);
            this.map.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.map_MouseDoubleClick);
            // 
            // name
            // 
            this.name.FillWeight = 125F;
            this.name.HeaderText = "Name";
            this.name.MaxInputLength = 16;
            this.name.Name = "name";
            this.name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sensorAddress
            // 
            this.sensorAddress.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.sensorAddress.FillWeight = 90F;
            this.sensorAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sensorAddress.HeaderText = "Sensor Address";
            this.sensorAddress.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.sensorAddress.Name = "sensorAddress";
            this.sensorAddress.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // command
            // 
            this.command.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.command.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.command.HeaderText = "Measurement Request";
            this.command.Items.AddRange(new object[] {
            "M!",
            "M1!",
            "M2!",
            "M3!",
            "M4!",
            "M5!",
            "M6!",
            "M7!",
            "M8!",
            "M9!"});
            this.command.Name = "command";
            // 
            // dataNumber
            // 
            this.dataNumber.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dataNumber.FillWeight = 90F;
            this.dataNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataNumber.HeaderText = "Value Position";
            this.dataNumber.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.dataNumber.Name = "dataNumber";
            // 
            // engUnit
            // 
            this.engUnit.FillWeight = 90F;
            this.engUnit.HeaderText = "Unit";
            this.engUnit.MaxInputLength = 16;
            this.engUnit.Name = "engUnit";
            this.engUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Value
            // 
            this.Value.FillWeight = 110F;
            this.Value.HeaderText = "Current Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnRefreshSDI12Map
            // 
            this.btnRefreshSDI12Map.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshSDI12Map.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnRefreshSDI12Map.FlatAppearance.BorderSize = 0;
            this.btnRefreshSDI12Map.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshSDI12Map.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshSDI12Map.ForeColor = System.Drawing.Color.White;
            this.btnRefreshSDI12Map.Location = new System.Drawing.Point(583, 428);
            this.btnRefreshSDI12Map.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshSDI12Map.Name = "btnRefreshSDI12Map";
            this.btnRefreshSDI12Map.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshSDI12Map.TabIndex = 4;
            this.btnRefreshSDI12Map.Text = "Refresh";
            this.btnRefreshSDI12Map.UseVisualStyleBackColor = false;
            this.btnRefreshSDI12Map.Click += new System.EventHandler(this.btnRefreshSDI12Map_Click);
            // 
            // btnApplySDI12Map
            // 
            this.btnApplySDI12Map.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplySDI12Map.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnApplySDI12Map.FlatAppearance.BorderSize = 0;
            this.btnApplySDI12Map.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplySDI12Map.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplySDI12Map.ForeColor = System.Drawing.Color.White;
            this.btnApplySDI12Map.Location = new System.Drawing.Point(687, 428);
            this.btnApplySDI12Map.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApplySDI12Map.Name = "btnApplySDI12Map";
            this.btnApplySDI12Map.Size = new System.Drawing.Size(100, 25);
            this.btnApplySDI12Map.TabIndex = 5;
            this.btnApplySDI12Map.Text = "Apply";
            this.btnApplySDI12Map.UseVisualStyleBackColor = false;
            this.btnApplySDI12Map.Click += new System.EventHandler(this.btnApplySDI12Map_Click);
            // 
            // btnClearSDI12Map
            // 
            this.btnClearSDI12Map.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearSDI12Map.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnClearSDI12Map.FlatAppearance.BorderSize = 0;
            this.btnClearSDI12Map.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearSDI12Map.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearSDI12Map.ForeColor = System.Drawing.Color.White;
            this.btnClearSDI12Map.Location = new System.Drawing.Point(116, 428);
            this.btnClearSDI12Map.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClearSDI12Map.Name = "btnClearSDI12Map";
            this.btnClearSDI12Map.Size = new System.Drawing.Size(100, 25);
            this.btnClearSDI12Map.TabIndex = 1;
            this.btnClearSDI12Map.Text = "Clear Map";
            this.btnClearSDI12Map.UseVisualStyleBackColor = false;
            this.btnClearSDI12Map.Click += new System.EventHandler(this.btnClearSDI12Map_Click);
            // 
            // btnExportCSV
            // 
            this.btnExportCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnExportCSV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnExportCSV.FlatAppearance.BorderSize = 0;
            this.btnExportCSV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportCSV.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportCSV.ForeColor = System.Drawing.Color.White;
            this.btnExportCSV.Location = new System.Drawing.Point(428, 428);
            this.btnExportCSV.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExportCSV.Name = "btnExportCSV";
            this.btnExportCSV.Size = new System.Drawing.Size(100, 25);
            this.btnExportCSV.TabIndex = 3;
            this.btnExportCSV.Text = "Export CSV";
            this.btnExportCSV.UseVisualStyleBackColor = false;
            this.btnExportCSV.Click += new System.EventHandler(this.btnExportCSV_Click);
            // 
            // btnImportCSV
            // 
            this.btnImportCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnImportCSV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnImportCSV.FlatAppearance.BorderSize = 0;
            this.btnImportCSV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportCSV.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportCSV.ForeColor = System.Drawing.Color.White;
            this.btnImportCSV.Location = new System.Drawing.Point(324, 428);
            this.btnImportCSV.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportCSV.Name = "btnImportCSV";
            this.btnImportCSV.Size = new System.Drawing.Size(100, 25);
            this.btnImportCSV.TabIndex = 2;
            this.btnImportCSV.Text = "Import CSV";
            this.btnImportCSV.UseVisualStyleBackColor = false;
            this.btnImportCSV.Click += new System.EventHandler(this.btnImportCSV_Click);
            // 
            // mapContextMenu
            // 
            this.mapContextMenu.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mapContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutRowsToolStripMenuItem,
            this.copyRowsToolStripMenuItem,
            this.pasteRowsToolStripMenuItem,
            this.clearRowToolStripMenuItem});
            this.mapContextMenu.Name = "addressListContextMenu";
            this.mapContextMenu.Size = new System.Drawing.Size(175, 92);
            // 
            // cutRowsToolStripMenuItem
            // 
            this.cutRowsToolStripMenuItem.Name = "cutRowsToolStripMenuItem";
            this.cutRowsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutRowsToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.cutRowsToolStripMenuItem.Text = "Cut Rows";
            this.cutRowsToolStripMenuItem.Click += new System.EventHandler(this.cutRowsToolStripMenuItem_Click);
            // 
            // copyRowsToolStripMenuItem
            // 
            this.copyRowsToolStripMenuItem.Name = "copyRowsToolStripMenuItem";
            this.copyRowsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyRowsToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.copyRowsToolStripMenuItem.Text = "Copy Rows";
            this.copyRowsToolStripMenuItem.Click += new System.EventHandler(this.copyRowsToolStripMenuItem_Click);
            // 
            // pasteRowsToolStripMenuItem
            // 
            this.pasteRowsToolStripMenuItem.Enabled = false;
            this.pasteRowsToolStripMenuItem.Name = "pasteRowsToolStripMenuItem";
            this.pasteRowsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteRowsToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.pasteRowsToolStripMenuItem.Text = "Paste Rows";
            this.pasteRowsToolStripMenuItem.Click += new System.EventHandler(this.pasteRowsToolStripMenuItem_Click);
            // 
            // clearRowToolStripMenuItem
            // 
            this.clearRowToolStripMenuItem.Name = "clearRowToolStripMenuItem";
            this.clearRowToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.clearRowToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.clearRowToolStripMenuItem.Text = "Clear Rows";
            this.clearRowToolStripMenuItem.Click += new System.EventHandler(this.clearRowToolStripMenuItem_Click);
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
            this.btnUpdateValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateValues.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnUpdateValues.FlatAppearance.BorderSize = 0;
            this.btnUpdateValues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateValues.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateValues.ForeColor = System.Drawing.Color.White;
            this.btnUpdateValues.Location = new System.Drawing.Point(583, 400);
            this.btnUpdateValues.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUpdateValues.Name = "btnUpdateValues";
            this.btnUpdateValues.Size = new System.Drawing.Size(204, 25);
            this.btnUpdateValues.TabIndex = 6;
            this.btnUpdateValues.Text = "Update Current Values";
            this.btnUpdateValues.UseVisualStyleBackColor = false;
            this.btnUpdateValues.Click += new System.EventHandler(this.btnUpdateValues_Click);
            // 
            // btnSetSDI12MapToDefaults
            // 
            this.btnSetSDI12MapToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetSDI12MapToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetSDI12MapToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetSDI12MapToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetSDI12MapToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetSDI12MapToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetSDI12MapToDefaults.Location = new System.Drawing.Point(12, 428);
            this.btnSetSDI12MapToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetSDI12MapToDefaults.Name = "btnSetSDI12MapToDefaults";
            this.btnSetSDI12MapToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetSDI12MapToDefaults.TabIndex = 7;
            this.btnSetSDI12MapToDefaults.Text = "Set to Defaults";
            this.btnSetSDI12MapToDefaults.UseVisualStyleBackColor = false;
            this.btnSetSDI12MapToDefaults.Click += new System.EventHandler(this.btnSetSDI12MapToDefaults_Click);
            // 
            // frmSDI12Map
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(799, 466);
            this.Controls.Add(this.btnSetSDI12MapToDefaults);
            this.Controls.Add(this.btnUpdateValues);
            this.Controls.Add(this.btnExportCSV);
            this.Controls.Add(this.btnImportCSV);
            this.Controls.Add(this.btnClearSDI12Map);
            this.Controls.Add(this.btnRefreshSDI12Map);
            this.Controls.Add(this.btnApplySDI12Map);
            this.Controls.Add(this.map);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmSDI12Map";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Edit SDI-12 Map";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSDI12Map_FormClosing);
            this.Load += new System.EventHandler(this.frmSDI12Map_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSDI12Map_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.map)).EndInit();
            this.mapContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The grid's column order must stay name, sensor address, command, value position, unit,
        /// current value for the COL_ indexes to address the right cells.
        /// </summary>
        private DataGridView map;
        private Button btnRefreshSDI12Map;
        private Button btnApplySDI12Map;
        private Button btnClearSDI12Map;
        private Button btnExportCSV;
        private Button btnImportCSV;
        private ContextMenuStrip mapContextMenu;
        private ToolStripMenuItem copyRowsToolStripMenuItem;
        private ToolStripMenuItem clearRowToolStripMenuItem;
        private OpenFileDialog importCSVFile;
        private SaveFileDialog exportCSVFile;
        private ToolStripMenuItem cutRowsToolStripMenuItem;
        private ToolStripMenuItem pasteRowsToolStripMenuItem;
        private Button btnUpdateValues;
        private DataGridViewTextBoxColumn name;
        private DataGridViewComboBoxColumn sensorAddress;
        private DataGridViewComboBoxColumn command;
        private DataGridViewComboBoxColumn dataNumber;
        private DataGridViewTextBoxColumn engUnit;
        /// <summary>
        /// This column is read-only in the designer, and every clear makes its cells read-only
        /// again.
        /// </summary>
        private DataGridViewTextBoxColumn Value;
        private Button btnSetSDI12MapToDefaults;
    }
}
