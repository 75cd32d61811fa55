/*
 * Provides the window that shows and edits the fast-reporting settings held by
 * ranger.ReportTriggers: an enable choice, mode, duration, condition, report interval, analog
 * sensor on-time and a four-row grid of source, comparator and threshold triggers. The fill
 * methods copy read values into the controls and then call each control's change handler. Each
 * handler colors its control yellow when it differs from the read value, red when it does not
 * parse or is out of range, and white otherwise; offline, nothing is ever yellow.
 * btnApplyTriggers_refresh enables Apply only while connected and while some control or grid cell
 * carries the yellow mark. Apply, Refresh and Set to Defaults start ApplyRefreshTriggersTask on a
 * worker thread, which writes either the yellow settings or factory defaults, reads everything
 * back and refills the form through Invoke. The grid can also be turned into CSV text for
 * ImportTriggers, and exported to or imported from TreeNode settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using SFCore;
using System.Globalization;

namespace rucksack
{
    /// <summary>
    /// One instance is reused: closing only hides it, so its grid rows and styles survive between
    /// showings. Handlers run on the UI thread, while the two task methods call ranger on a worker
    /// thread and return to the form through Invoke.
    /// </summary>
    public class frmReportTriggers : Form
    {
        /// <summary>
        /// Owning main form. Its offline-mode flag, offline variant and DIN/HART checkboxes decide
        /// how every handler colors controls and which sources are offered offline.
        /// </summary>
        private frmMain parent;
        /// <summary>
        /// Busy dialog for the current button action. It is replaced on each click before the
        /// worker task starts, because the task calls DisplayMarquee, DisplayMessage and Done on
        /// whatever instance this field holds.
        /// </summary>
        private frmBusyWait busyWait;
        /// <summary>
        /// Connection to the unit. ranger.ReportTriggers holds the values last read, which every
        /// change handler compares against, and the commands that the apply task sends.
        /// </summary>
        private Ranger ranger;

        /// <summary>
        /// Trigger list last given to FillReportTriggerList while online. CellValueChanged reads it
        /// by row index to restore a row's comparator and threshold when its source is set back to
        /// the read source; it stays null until the first online fill.
        /// </summary>
        private List<SFCore.ReportTriggers.Trigger> reportTriggerList;

        /// <summary>
        /// Warning about unavailable sources. It is kept so that a later fill updates the open
        /// dialog's text instead of opening another; the closing handler disposes it, and
        /// FillReportTriggerList checks IsDisposed before reusing it.
        /// </summary>
        private frmDialog triggerUnavailableWarning;

        /// <summary>
        /// Set the first time FillReportTriggerList shows the window itself. The Load handler and
        /// that method both check it, so the off-screen start and the hidden taskbar entry are
        /// replaced only once.
        /// </summary>
        public bool HasBeenShown { get; set; }

        /// <summary>
        /// Red marker for a threshold that does not parse. It is not the changed marker, so a red
        /// cell by itself never enables Apply.
        /// </summary>
        private readonly DataGridViewCellStyle invalid_style;
        /// <summary>
        /// Yellow marker for a grid cell that differs from the read trigger. triggerList_HasChanged
        /// looks for this exact instance by reference, so a new style object with the same colors
        /// would not count as a change.
        /// </summary>
        private readonly DataGridViewCellStyle changed_style;
        /// <summary>
        /// Bold style for the read-only Value column, which shows a source's current reading or a
        /// status text.
        /// </summary>
        private readonly DataGridViewCellStyle current_value_style;

        /// <summary>
        /// Column indexes. They follow the order Source, Value, Comparator, Threshold in which
        /// InitializeComponent adds the columns, and every cell lookup in this class relies on that
        /// order.
        /// </summary>
        private const int COL_SOURCE = 0;
        private const int COL_VALUE = 1;
        private const int COL_COMPARATOR = 2;
        private const int COL_THRESHOLD = 3;

        public frmReportTriggers(Ranger ranger, frmMain parent)
        {
            this.ranger = ranger;
            this.parent = parent;
            // The controls must exist before the skin, the grid buffering and the styles below can
            // use them; the styles copy triggerList.DefaultCellStyle.
            InitializeComponent();
            Skin.ApplySkin(this);

            this.triggerList.DoubleBuffered(true);

            // Hide this window until all other windows are ready.
            // Displaying this window will be handled by frmMain.
            this.Location = new Point(-1000, -1000);

            // Each marker starts as a copy of the grid's default style, so font and alignment stay
            // the same and only colors or weight differ. The selection colors are pinned so that a
            // selected red or yellow cell keeps its color.
            invalid_style = new DataGridViewCellStyle(triggerList.DefaultCellStyle);
            invalid_style.BackColor = Color.Red;
            invalid_style.SelectionForeColor = Color.Black;
            invalid_style.SelectionBackColor = Color.Red;

            changed_style = new DataGridViewCellStyle(triggerList.DefaultCellStyle);
            changed_style.BackColor = Color.Yellow;
            changed_style.SelectionForeColor = Color.Black;
            changed_style.SelectionBackColor = Color.Yellow;

            current_value_style = new DataGridViewCellStyle(triggerList.DefaultCellStyle);
            current_value_style.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold);
            current_value_style.BackColor = SystemColors.Control;

            // The grid has a fixed four rows, because users cannot add or delete rows, so at most
            // four triggers are shown, exported, imported or sent. Each row starts with source
            // "None" and empty Value and Comparator cells; the Threshold cell is left unset.
            for(int idx = 0; idx < 4; ++idx)
            {
                triggerList.Rows.Add(new object[] { "None", string.Empty, string.Empty });
            }
        }

        private void frmReportTriggers_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The warning dialog goes with this window, so it is closed and disposed here. The
            // field keeps the disposed object, which FillReportTriggerList detects through
            // IsDisposed.
            if (triggerUnavailableWarning != null)
            {
                triggerUnavailableWarning.Close();
                triggerUnavailableWarning.Dispose();
            }
            // Cancelling the close and hiding instead keeps the form, its grid rows and its handle
            // for the next time it is shown.
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Owner-draw handler for cbTriggerCondition and cbTriggerMode. It fills the item rectangle
        /// with Skin.MenuHighlightColor when the item is selected and with the box's own back color
        /// otherwise, then draws the item text.
        /// </summary>
        private void combobox_DrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            ComboBox combobox = sender as ComboBox;

            // Index is -1 when the box has no item to draw, as after SelectedIndex is set to -1;
            // nothing is painted then.
            if ((e.Index >= 0))
            {
                if (e.State.HasFlag(System.Windows.Forms.DrawItemState.Selected))
                {
                    e.Graphics.FillRectangle(new SolidBrush(Skin.MenuHighlightColor), e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(combobox.BackColor), e.Bounds);
                }
                // NoPrefix keeps an ampersand in the item text from being read as a mnemonic
                // marker.
                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, ((ComboBox)sender).Items[e.Index].ToString(), e.Font, e.Bounds, e.ForeColor, System.Windows.Forms.TextFormatFlags.NoPrefix);
                e.DrawFocusRectangle();
            }
        }

        private void frmReportTriggers_Load(object sender, EventArgs e)
        {
            // Mono runs Load again when the first opening recreates the handle; only the start hides it.
            if (!HasBeenShown)
            {
                //hide the form on start
                BeginInvoke(new Action(Hide));
                // The window stays out of the taskbar until FillReportTriggerList first shows it
                // and sets ShowInTaskbar back to true.
                ShowInTaskbar = false;
            }
        }

        /// <summary>
        /// These three readers let the worker thread in ApplyRefreshTriggersTask read a control's
        /// text or checked state: it passes them to Invoke, which runs them on the thread that owns
        /// the control.
        /// </summary>
        private string getTextBoxText(TextBox tb)
        {
            return tb.Text;
        }

        private string getComboBoxText(ComboBox cb)
        {
            return cb.Text;
        }

        private bool getRadioButtonState(RadioButton rb)
        {
            return rb.Checked;
        }

        /// <summary>
        /// Starts a read-only refresh when connected and returns at once. The task is discarded, so
        /// the caller neither waits for it nor sees its status.
        /// </summary>
        public void RefreshReportTriggers()
        {
            if (ranger.IsConnected)
            {
                RefreshReportTriggersTask();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. It wakes the console, reads all trigger settings, then
        /// uses Invoke to refill this form and the parent's status tab on the UI thread; Invoke
        /// blocks the worker until each fill finishes. The form is refilled whatever status Refresh
        /// returned, and that status becomes the task's result.
        /// </summary>
        private Task<CommandStatus> RefreshReportTriggersTask()
        {
            return Task.Factory.StartNew(() =>
            {
                ranger.WakeAndResetConsole();
                CommandStatus ret = ranger.ReportTriggers.Refresh();
                Invoke(new VoidDelegate(FillReportTriggersForm));
                Invoke(new VoidDelegate(parent.FillRangerTabStatus));
                return ret;
            });
        }

        /// <summary>
        /// Delegate types for Invoke calls from the worker thread to the UI thread. Invoke needs a
        /// concrete delegate type, and each one matches the signature of the method it wraps.
        /// </summary>
        private delegate string ComboBoxDelegate(ComboBox cb);
        private delegate string TextBoxDelegate(TextBox tb);
        private delegate bool RadioButtonDelegate(RadioButton rb);
        private delegate bool CheckBoxDelegate(CheckBox cb);
        private delegate bool BoolDelegate();
        private delegate void VoidDelegate();
        private delegate void IntDelegate(int i);
        private delegate void BoolArgDelegate(bool b);
        private delegate void StringDelegate(string s);
        private delegate bool TaskDoneDelegate(CommandStatus status);
        
        /// <summary>
        /// Re-checks the edited cell whenever any grid value changes, whether the user or code
        /// changed it, and sets its style. The cell turns yellow when it differs from
        /// ranger.ReportTriggers.Triggers at the same row, or when a row without a read trigger now
        /// holds one; a threshold that does not parse turns red; anything else gets the default
        /// style, and offline every comparison gives the default style. Setting other cells inside
        /// this handler raises it again for those cells, which is how a source change also restyles
        /// the comparator and threshold.
        /// </summary>
        private void triggerList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            int column = e.ColumnIndex;
            int row = e.RowIndex;

            // Header and out-of-range events carry -1 or stale indexes, so only real cells are
            // styled; Apply is refreshed either way.
            if (0 <= column && column < dgv.Columns.Count && 0 <= row && row < dgv.Rows.Count)
            {
                switch (column)
                {
                    case COL_SOURCE:
                        // An empty source appears when ClearReportTriggerList blanks the grid;
                        // such a cell is only reset to the default style.
                        if (!String.IsNullOrEmpty(dgv[column, row].Value?.ToString()))
                        {
                            // Choosing "None" empties and locks the other cells of the row, so the
                            // row drops out of the CSV and the export.
                            if (dgv[column, row].Value.ToString() == "None")
                            {
                                dgv[COL_COMPARATOR, row].Value = string.Empty;
                                dgv[COL_COMPARATOR, row].ReadOnly = true;
                                dgv[COL_VALUE, row].Value = string.Empty;
                                dgv[COL_VALUE, row].ReadOnly = true;
                                dgv[COL_VALUE, row].Style = dgv.DefaultCellStyle;
                                dgv[COL_THRESHOLD, row].Value = string.Empty;
                                dgv[COL_THRESHOLD, row].ReadOnly = true;
                                // Rows below the read trigger count had a trigger, so "None" there
                                // means removing it and counts as a change online. A "None" in a
                                // row with no read trigger matches the unit and stays plain.
                                if (row < ranger.ReportTriggers.Triggers.Count)
                                {
                                    if (!parent.getOfflineMode())
                                        dgv[column, row].Style = changed_style;
                                    else
                                        dgv[column, row].Style = dgv.DefaultCellStyle;
                                }
                                else
                                {
                                    dgv[column, row].Style = dgv.DefaultCellStyle;
                                }
                            }
                            else
                            {
                                // A real source unlocks the row and shows the source's current
                                // reading. It also gives this comparator cell its own choices from
                                // TriggerStringComparatorList, which replace the column's default
                                // >, <, = items for this row.
                                dgv[COL_VALUE, row].Value = ranger.ReportTriggers.TriggerStringValue(dgv[column, row].Value.ToString());
                                dgv[COL_VALUE, row].Style = current_value_style;

                                dgv[COL_COMPARATOR, row].ReadOnly = false;
                                dgv[COL_THRESHOLD, row].ReadOnly = false;
                                DataGridViewComboBoxCell comparatorCell = (DataGridViewComboBoxCell)dgv[COL_COMPARATOR, row];
                                comparatorCell.DataSource = ranger.ReportTriggers.TriggerStringComparatorList(dgv[column, row].Value.ToString());

                                if (row < ranger.ReportTriggers.Triggers.Count)
                                {
                                    // The source differs from the read trigger's source; the read
                                    // tag path is converted to display text for the comparison.
                                    if (dgv[column, row].Value.ToString() != ranger.ReportTriggers.TagPathToTriggerString(ranger.ReportTriggers.Triggers[row].TagPath))
                                    {
                                        if (!parent.getOfflineMode())
                                            dgv[column, row].Style = changed_style;
                                        else
                                            dgv[column, row].Style = dgv.DefaultCellStyle;
                                        // The current comparator is kept if the new source allows
                                        // it; otherwise the first allowed one is chosen. For
                                        // example, if the new list held only "=", a ">" would
                                        // become "=". The threshold is emptied, so the user must
                                        // enter one for the new source.
                                        if (String.IsNullOrEmpty(dgv[COL_COMPARATOR, row].Value?.ToString()) || !((IList)comparatorCell.DataSource ?? comparatorCell.Items).Contains(dgv[COL_COMPARATOR, row].Value.ToString()))
                                        {
                                            dgv[COL_COMPARATOR, row].Value = ((IList)comparatorCell.DataSource ?? comparatorCell.Items)[0].ToString();
                                        }
                                        dgv[COL_THRESHOLD, row].Value = string.Empty;
                                    }
                                    else
                                    {
                                        // The source is back to the read one, so comparator and
                                        // threshold are restored from reportTriggerList. The
                                        // styles that those two assignments set through this
                                        // handler decide whether the row still shows changes.
                                        dgv[COL_COMPARATOR, row].Value = ranger.ReportTriggers.TriggerComparatorToString(reportTriggerList[row].Comparator);
                                        dgv[COL_THRESHOLD, row].Value = reportTriggerList[row].Threshold.ToString();
                                        dgv[column, row].Style = dgv.DefaultCellStyle;
                                    }
                                }
                                else
                                {
                                    if (!parent.getOfflineMode())
                                        dgv[column, row].Style = changed_style;
                                    else
                                        dgv[column, row].Style = dgv.DefaultCellStyle;
                                    // A new trigger in a row that had none starts with the first
                                    // allowed comparator; its threshold is left as it is.
                                    dgv[COL_COMPARATOR, row].Value = ((IList)comparatorCell.DataSource ?? comparatorCell.Items)[0].ToString();
                                }
                            }
                        }
                        else
                        {
                            dgv[column, row].Style = dgv.DefaultCellStyle;
                        }
                        break;
                    // The comparator is compared as text with the read trigger's comparator,
                    // converted by TriggerComparatorToString.
                    case COL_COMPARATOR:
                        if (!String.IsNullOrEmpty(dgv[column, row].Value?.ToString()))
                        {
                            if (row < ranger.ReportTriggers.Triggers.Count)
                            {
                                if (dgv[column, row].Value.ToString() != ranger.ReportTriggers.TriggerComparatorToString(ranger.ReportTriggers.Triggers[row].Comparator))
                                {
                                    if (!parent.getOfflineMode())
                                        dgv[column, row].Style = changed_style;
                                    else
                                        dgv[column, row].Style = dgv.DefaultCellStyle;
                                }
                                else
                                {
                                    dgv[column, row].Style = dgv.DefaultCellStyle;
                                }
                            }
                            else
                            {
                                if (!parent.getOfflineMode())
                                    dgv[column, row].Style = changed_style;
                                else
                                    dgv[column, row].Style = dgv.DefaultCellStyle;
                            }
                        }
                        else
                        {
                            // An empty comparator on a row with a read trigger differs from the
                            // unit, as when the "None" branch above blanks this cell. On a new row
                            // it stays plain.
                            if (row < ranger.ReportTriggers.Triggers.Count)
                            {
                                if (!parent.getOfflineMode())
                                    dgv[column, row].Style = changed_style;
                                else
                                    dgv[column, row].Style = dgv.DefaultCellStyle;
                            }
                            else
                            {
                                dgv[column, row].Style = dgv.DefaultCellStyle;
                            }
                        }
                        break;
                    // Threshold cells are parsed with the current culture.
                    case COL_THRESHOLD:
                        if (!String.IsNullOrEmpty(dgv[column, row].Value?.ToString()))
                        {
                            double threshold;
                            if (!Double.TryParse(dgv[column, row].Value?.ToString(), out threshold))
                            {
                                // Only the red marker is set. The row stays out of the CSV and the
                                // export while the text does not parse.
                                dgv[column, row].Style = invalid_style;
                            }
                            else
                            {
                                // The text is rewritten in the number's own format, so "05.50"
                                // becomes "5.5", before it is compared numerically with the device
                                // value. The text is set only when it differs, since setting a
                                // cell raises this event again where the runtime does not compare.
                                if (dgv[column, row].Value.ToString() != threshold.ToString())
                                    dgv[column, row].Value = threshold.ToString();
                                if (row < ranger.ReportTriggers.Triggers.Count)
                                {
                                    // Compared as numbers after the text rewrite above. "5.50"
                                    // parses to 5.5 and exactly matches a read threshold of 5.5,
                                    // so the cell goes plain; a different value marks it yellow
                                    // online.
                                    if (threshold != ranger.ReportTriggers.Triggers[row].Threshold)
                                    {
                                        if (!parent.getOfflineMode())
                                            dgv[column, row].Style = changed_style;
                                        else
                                            dgv[column, row].Style = dgv.DefaultCellStyle;
                                    }
                                    else
                                    {
                                        dgv[column, row].Style = dgv.DefaultCellStyle;
                                    }
                                }
                                else
                                {
                                    if (!parent.getOfflineMode())
                                        dgv[column, row].Style = changed_style;
                                    else
                                        dgv[column, row].Style = dgv.DefaultCellStyle;
                                }
                            }
                        }
                        else
                        {
                            // An empty threshold on a row with a read trigger differs from that
                            // trigger; on a new row it stays plain.
                            if (row < ranger.ReportTriggers.Triggers.Count)
                            {
                                if (!parent.getOfflineMode())
                                    dgv[column, row].Style = changed_style;
                                else
                                    dgv[column, row].Style = dgv.DefaultCellStyle;
                            }
                            else
                            {
                                dgv[column, row].Style = dgv.DefaultCellStyle;
                            }
                        }
                        break;
                }
            }
            // Runs after every cell event, so Apply follows the grid's changed markers.
            btnApplyTriggers_refresh();
        }

        private void triggerList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //This event is fired whenever a dgv editing control contents changes.
            if (triggerList.IsCurrentCellDirty)
            {
                // Committing on every dirty change makes CellValueChanged run as soon as a combo
                // item is picked or a key is typed in a threshold. Colors and Apply therefore
                // update live instead of when the cell is left.
                triggerList.CommitEdit(DataGridViewDataErrorContexts.Commit);
                //Need to change color on edit panel since dirty state changed colored editing control but not the panel
                triggerList.EditingControl.BackColor = triggerList.CurrentCell.Style.BackColor;
                triggerList.EditingPanel.BackColor = triggerList.CurrentCell.Style.BackColor;
            }
        }

        /// <summary>
        /// A left double-click on any cell starts editing it at once and, for combo cells, opens
        /// the drop-down, so one double-click reaches the choices. HitTest returns -1 for headers
        /// and empty space, and the bounds check rejects those.
        /// </summary>
        void triggerList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var hit_testing_info = (sender as DataGridView).HitTest(e.X, e.Y);
            int row = hit_testing_info.RowIndex;
            int col = hit_testing_info.ColumnIndex;

            if (0 <= row && row < triggerList.Rows.Count && 0 <= col && col < triggerList.Columns.Count && e.Clicks == 2 && e.Button == MouseButtons.Left)
            {
                triggerList.CurrentCell = triggerList[col, row];
                triggerList.BeginEdit(true);
                if (triggerList.CurrentCell is DataGridViewComboBoxCell)
                {
                    ComboBox comboBox = triggerList.EditingControl as ComboBox;
                    if (comboBox != null)
                        comboBox.DroppedDown = true;
                }
            }
        }

        /// <summary>
        /// Returns true when any grid cell holds the changed_style instance. Offline, no cell is
        /// given that style, so the result is then always false. The break leaves only the inner
        /// loop; the outer loop keeps scanning, which does not change the result.
        /// </summary>
        private bool triggerList_HasChanged()
        {
            bool ret = false;
            foreach (DataGridViewRow row in triggerList.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Style == changed_style)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the text that ImportTriggers receives: a #NAMES block, a #TYPES block, a #ROWS
        /// count and one line per usable grid row, all separated by \n. A row is used only when its
        /// source is neither "None" nor empty, its comparator and threshold are filled, the
        /// threshold parses in the current culture and the source maps to a non-empty tag path.
        /// With no usable rows the text ends with "#ROWS,0\n" and has no item lines.
        /// </summary>
        public string triggerList_GenerateCSV()
        {
            string names = "#NAMES\ntagPath,comparator,threshold\n";
            string types = "#TYPES\nstr,str,str\n";
            
            int i;
            // Counts only the rows actually written, so the #ROWS value always equals the number
            // of item lines.
            int itemCount = 0;
            string items = string.Empty;
            for (i = 0; i < triggerList.Rows.Count; ++i)
            {
                if (!String.IsNullOrEmpty(triggerList[COL_SOURCE, i].Value?.ToString()) &&
                    triggerList[COL_SOURCE, i].Value.ToString() != "None")
                {
                    if (!String.IsNullOrEmpty(triggerList[COL_COMPARATOR, i].Value?.ToString()))
                    {
                        if (!String.IsNullOrEmpty(triggerList[COL_THRESHOLD, i].Value?.ToString()))
                        {
                            double threshold;
                            if (Double.TryParse(triggerList[COL_THRESHOLD, i].Value.ToString(), out threshold))
                            {
                                string tagPath = ranger.ReportTriggers.TriggerStringToTagPath(triggerList[COL_SOURCE, i].Value.ToString());
                                SFCore.ReportTriggers.Trigger.TRIGGER_COMPARATOR comparator = ranger.ReportTriggers.StringToTriggerComparator(triggerList[COL_COMPARATOR, i].Value.ToString());
                                if (!String.IsNullOrEmpty(tagPath))
                                {
                                    if (comparator == SFCore.ReportTriggers.Trigger.TRIGGER_COMPARATOR.EQUAL_TO)
                                    {
                                        // For an equality trigger the threshold is forced to 0 or
                                        // 1: any non-zero value becomes 1 (2.5 gives 1, -3 gives
                                        // 1), and 0 stays 0.
                                        threshold = (double)Convert.ToInt32(Convert.ToBoolean(threshold));
                                    }
                                    // G9 with the invariant culture always writes a dot as the
                                    // decimal separator and keeps up to nine significant digits. A
                                    // threshold typed as "5,5" in a comma locale is therefore sent
                                    // as 5.5. The comparator is written from the parsed enum, not
                                    // from the cell text.
                                    items += string.Format("{0},{1},{2}\n", tagPath, ranger.ReportTriggers.TriggerComparatorToString(comparator), threshold.ToString("G9",CultureInfo.InvariantCulture));
                                    ++itemCount;
                                }
                            }
                        }
                    }
                }
            }
            string rows = "#ROWS,{0}\n";
            rows = string.Format(rows, itemCount);

            return names + types + rows + items;
        }

        /// <summary>
        /// Sets the state label from ranger.ReportTriggers, then has the parent refresh its own
        /// copy of the state. Offline it does nothing.
        /// </summary>
        public void FillReportTriggersState()
        {
            if (!parent.getOfflineMode())
            {
                if (ranger.ReportTriggers.Supported)
                {
                    if (ranger.ReportTriggers.Enabled)
                    {
                        if (ranger.ReportTriggers.Active)
                        {
                            // The elapsed time is the last read StateElapsed plus the whole
                            // seconds since that value was synced, so repeated calls advance the
                            // label between reads. For example, 90 s read 12.7 s ago shows 102 s,
                            // because the cast to int drops the fraction.
                            lblFastReportingState.Text = "Active for " + Ranger.FormatTimeSpan(ranger.ReportTriggers.StateElapsed.Add(new TimeSpan(0, 0, (int)((DateTime.Now - ranger.ReportTriggers.StateElapsedLastSynced).TotalSeconds))));
                            lblFastReportingState.ForeColor = Color.Green;
                        }
                        else
                        {
                            lblFastReportingState.Text = "Inactive";
                            lblFastReportingState.ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        lblFastReportingState.Text = "Disabled";
                        lblFastReportingState.ForeColor = Color.Black;
                    }
                }
                else
                {
                    lblFastReportingState.Text = "Not Supported";
                    lblFastReportingState.ForeColor = Color.Black;
                }
                parent.FillRangerTabReportTriggersState();
            }
        }

        /// <summary>
        /// Blanks every control and the grid. Each value is set first and the white color after,
        /// because setting the value raises the control's change handler, which may color it; the
        /// explicit white then wins.
        /// </summary>
        public void ClearReportTriggersForm()
        {
            lblFastReportingState.Text = String.Empty;
            lblFastReportingState.ForeColor = Color.Black;

            rbTriggersEnable.Checked = false;
            rbTriggersEnable.BackColor = Color.White;
            rbTriggersDisable.Checked = false;
            rbTriggersDisable.BackColor = Color.White;

            cbTriggerMode.SelectedIndex = -1;
            cbTriggerMode.BackColor = Color.White;

            tbTriggerDuration.Text = String.Empty;
            tbTriggerDuration.BackColor = Color.White;

            cbTriggerCondition.SelectedIndex = -1;
            cbTriggerCondition.BackColor = Color.White;

            tbTriggerReportInterval.Text = String.Empty;
            tbTriggerReportInterval.BackColor = Color.White;

            tbTriggerSensorOnTime.Text = String.Empty;
            tbTriggerSensorOnTime.BackColor = Color.White;

            cbTriggerSensorAlwaysOn.Checked = false;
            cbTriggerSensorAlwaysOn.BackColor = Color.White;

            ClearReportTriggerList();
        }

        /// <summary>
        /// Copies every setting read from ranger.ReportTriggers into the controls, online only.
        /// After each assignment the control's handler is called directly: assigning a value equal
        /// to the current one raises no change event, yet the color must still be recomputed
        /// against the new read values. The handlers compare with the values just written, so
        /// controls whose read values are valid come out white.
        /// </summary>
        public void FillReportTriggersForm()
        {
            if(!parent.getOfflineMode())
            {
                FillReportTriggersState();

                rbTriggersEnable.Checked = ranger.ReportTriggers.Enabled;
                rbTriggersDisable.Checked = !ranger.ReportTriggers.Enabled;
                rbTriggersEnableDisable_CheckedChanged(this, new EventArgs());

                // An unknown mode falls back to the first item. The texts must equal the
                // cbTriggerMode items, which the mode handler compares against.
                switch(ranger.ReportTriggers.Mode)
                {
                    case SFCore.ReportTriggers.TRIGGERS_MODE.UNTIL_CLEARED:
                    default:
                        cbTriggerMode.Text = "while Fast Reporting is triggered.";
                        break;
                    case SFCore.ReportTriggers.TRIGGERS_MODE.DURATION:
                        cbTriggerMode.Text = "for Fast Reporting Duration.";
                        break;
                }
                cbTriggerMode_SelectedIndexChanged(this, new EventArgs());

                // Duration_sec is shown through Ranger.FormatTimeSpan, and the duration handler
                // parses the box back with Ranger.TryParseTimeSpan.
                tbTriggerDuration.Text = Ranger.FormatTimeSpan(TimeSpan.FromSeconds(ranger.ReportTriggers.Duration_sec));
                tbTriggerDuration_TextChanged(this, new EventArgs());

                switch(ranger.ReportTriggers.Condition)
                {
                    case SFCore.ReportTriggers.TRIGGERS_CONDITION.ANY_TRIGGERS_ACTIVE:
                    default:
                        cbTriggerCondition.Text = "ANY";
                        break;
                    case SFCore.ReportTriggers.TRIGGERS_CONDITION.ALL_TRIGGERS_ACTIVE:
                        cbTriggerCondition.Text = "ALL";
                        break;
                }
                cbTriggerCondition_SelectedIndexChanged(this, new EventArgs());

                // The box shows the smaller of the fast interval and the EdgeNode interval; 900 s
                // and 600 s show 600 s. tbTriggerReportInterval_TextChanged compares with the same
                // minimum, so the box starts unmarked when that value is in range.
                tbTriggerReportInterval.Text = Ranger.FormatTimeSpan(TimeSpan.FromSeconds(Math.Min(ranger.ReportTriggers.ReportInterval_sec, ranger.EdgeNode.ReportInterval_sec)));
                tbTriggerReportInterval_TextChanged(this, new EventArgs());

                // 3V boards always have SensorAlwaysOn set
                if (ranger.ReportTriggers.SensorAlwaysOn && !ranger.HWConfigIs3V)
                {
                    // The box is disabled before its text changes, so its TextChanged handler,
                    // which paints a disabled box white, does not mark the emptied box.
                    tbTriggerSensorOnTime.Enabled = false;
                    tbTriggerSensorOnTime.Text = string.Empty; //Actually set in cbTriggerSensorAlwaysOn_CheckedChanged below.
                    tbTriggerSensorOnTime_TextChanged(this, new EventArgs());
                    cbTriggerSensorAlwaysOn.Checked = true;
                    cbTriggerSensorAlwaysOn_CheckedChanged(this, new EventArgs());
                }
                else
                {
                    // 3V hardware keeps the on-time box disabled. The read on-time in ms is shown
                    // in seconds: the decimal cast avoids integer division, so 2500 ms gives "2.5"
                    // rather than 2, and "0.###" drops trailing zeros, so 2000 ms gives "2".
                    tbTriggerSensorOnTime.Enabled = !ranger.HWConfigIs3V;
                    tbTriggerSensorOnTime.Text = ((decimal)ranger.ReportTriggers.SensorOnTime_ms / 1000).ToString("0.###");
                    tbTriggerSensorOnTime_TextChanged(this, new EventArgs());
                    cbTriggerSensorAlwaysOn.Checked = false;
                    cbTriggerSensorAlwaysOn_CheckedChanged(this, new EventArgs());
                }

                // The trigger grid is filled last, after the settings controls.
                FillReportTriggerList(ranger.ReportTriggers.Triggers);
            }
        }

        /// <summary>
        /// Blanks every grid cell, including the source, and resets the styles. Each value
        /// assignment raises CellValueChanged, which may paint the cell; the style is set after the
        /// value so the default wins. Read-only flags are left as they were.
        /// </summary>
        public void ClearReportTriggerList()
        {
            foreach (DataGridViewRow row in triggerList.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Value = string.Empty;
                    cell.Style = triggerList.DefaultCellStyle;
                }
            }
        }

        /// <summary>
        /// Puts a row into the "None" state and locks its other cells. Setting the source to "None"
        /// also runs CellValueChanged, which online marks the source yellow when the row index is
        /// below the read trigger count; a trigger dropped here therefore counts as a pending
        /// removal.
        /// </summary>
        private void ClearReportTriggerRow(DataGridViewRow dgvr)
        {
            dgvr.Cells[COL_SOURCE].Value = "None";
            dgvr.Cells[COL_VALUE].Value = string.Empty;
            dgvr.Cells[COL_VALUE].ReadOnly = true;
            dgvr.Cells[COL_VALUE].Style = dgvr.DefaultCellStyle;
            dgvr.Cells[COL_COMPARATOR].Value = string.Empty;
            dgvr.Cells[COL_COMPARATOR].ReadOnly = true;
            dgvr.Cells[COL_THRESHOLD].Value = string.Empty;
            dgvr.Cells[COL_THRESHOLD].ReadOnly = true;
        }

        /// <summary>
        /// Turns every yellow settings control white and leaves red ones as they are. Every grid
        /// cell is reset to the default style, which also removes red thresholds and the bold Value
        /// style.
        /// </summary>
        public void ClearChangeIndications()
        {
            //reset background colors to indicate the state of the device is known
            if (Color.Yellow == rbTriggersEnable.BackColor)
            {
                rbTriggersEnable.BackColor = Color.White;
            }
            if (Color.Yellow == rbTriggersDisable.BackColor)
            {
                rbTriggersDisable.BackColor = Color.White;
            }
            if(Color.Yellow == cbTriggerCondition.BackColor)
            {
                cbTriggerCondition.BackColor = Color.White;
            }
            if (Color.Yellow == cbTriggerMode.BackColor)
            {
                cbTriggerMode.BackColor = Color.White;
            }
            if (Color.Yellow == cbTriggerCondition.BackColor)
            {
                cbTriggerCondition.BackColor = Color.White;
            }
            if (Color.Yellow == tbTriggerDuration.BackColor)
            {
                tbTriggerDuration.BackColor = Color.White;
            }
            if(Color.Yellow == tbTriggerReportInterval.BackColor)
            {
                tbTriggerReportInterval.BackColor = Color.White;
            }
            if(Color.Yellow == tbTriggerSensorOnTime.BackColor)
            {
                tbTriggerSensorOnTime.BackColor = Color.White;
            }
            if(Color.Yellow == cbTriggerSensorAlwaysOn.BackColor)
            {
                cbTriggerSensorAlwaysOn.BackColor = Color.White;
            }
            foreach (DataGridViewRow row in triggerList.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style = triggerList.DefaultCellStyle;
                }
            }
        }

        /// <summary>
        /// Builds the Source choices for offline mode from the parent's offline variant and
        /// checkboxes instead of from the unit. The list always starts with "None". Pressure adds
        /// only PRESS1 entries; every other variant adds DIN1, DIN2, DOUT1 and AIN1 entries plus
        /// the ones for its own variant below.
        /// </summary>
        public void FillReportTriggersListOffline()
        {
            SFCore.Ranger.Variant variant = parent.getOfflineVariant();
            DataGridViewComboBoxColumn sourceColumn = (DataGridViewComboBoxColumn)triggerList.Columns[COL_SOURCE];
            List<string> sources = new List<string>(new string[] { "None" });

            if(SFCore.Ranger.Variant.Pressure == variant)
            {
                sources.AddRange(new string[] { "PRESS1", "PRESS1 Minimum", "PRESS1 Maximum", "PRESS1 Average" });
            }
            else
            {
                // A DIN input set to flow measurement offers flow-rate sources; otherwise it
                // offers state and frequency sources.
                if(parent.cbDIN1FlowMeasurement.Checked)
                {
                    sources.AddRange(new string[] { "DIN1 Inst. Flow Rate", "DIN1 Avg. Flow Rate" });
                }
                else
                {
                    sources.AddRange(new string[] { "DIN1 State", "DIN1 Inst. Frequency", "DIN1 Avg. Frequency" });
                }
                if(parent.cbDIN2FlowMeasurement.Checked)
                {
                    sources.AddRange(new string[] { "DIN2 Inst. Flow Rate", "DIN2 Avg. Flow Rate" });
                }
                else
                {
                    sources.AddRange(new string[] { "DIN2 State", "DIN2 Inst. Frequency", "DIN2 Avg. Frequency" });
                }
                sources.AddRange(new string[] { "DOUT1 State", "AIN1" });

                // The HART and Standard variants add a third digital input and two more analog
                // inputs.
                if(SFCore.Ranger.Variant.HART == variant
                   || SFCore.Ranger.Variant.Standard == variant)
                {
                    if(parent.cbDIN3FlowMeasurement.Checked)
                    {
                        sources.AddRange(new string[] { "DIN3 Inst. Flow Rate", "DIN3 Avg. Flow Rate" });
                    }
                    else
                    {
                        sources.AddRange(new string[] { "DIN3 State", "DIN3 Inst. Frequency", "DIN3 Avg. Frequency" });
                    }
                    sources.Add("AIN2");
                    sources.Add("AIN3");
                }

                // The Modbus and DIN variants add one source per Modbus map entry, built as
                // "Slave" + slave ID + "/" + entry name; slave 3 with an entry named Level gives
                // "Slave3/Level".
                if(SFCore.Ranger.Variant.DIN == variant
                   || SFCore.Ranger.Variant.Modbus == variant)
                {
                    foreach(SFCore.Modbus.MapEntry modbusEntry in ranger.Modbus.MapEntries)
                    {
                        sources.Add("Slave" + modbusEntry.SlaveID.ToString() + "/" + modbusEntry.Name);
                    }
                }
                else if(SFCore.Ranger.Variant.HART == variant)
                {
                    CheckBox[] hartCheckBoxes =
                    {
                        parent.cbHART0,
                        parent.cbHART1,
                        parent.cbHART2,
                        parent.cbHART3,
                        parent.cbHART4,
                        parent.cbHART5,
                        parent.cbHART6,
                        parent.cbHART7,
                        parent.cbHART8,
                        parent.cbHART9,
                        parent.cbHART10,
                        parent.cbHART11,
                        parent.cbHART12,
                        parent.cbHART13,
                        parent.cbHART14,
                        parent.cbHART15
                    };
                    // Each checked HART address adds five sources. With cbHART0 and cbHART3
                    // checked this loop adds ten, from "HART0/Loop Current" to "HART3/Quaternary
                    // Variable". Each checkbox is read through Invoke on the thread that owns this
                    // form.
                    for(int idx = 0; idx < 16; ++idx)
                    {
                        if((bool)Invoke(new CheckBoxDelegate(parent.getCheckBoxState), hartCheckBoxes[idx]))
                        {
                            sources.Add("HART" + idx.ToString() + "/Loop Current");
                            sources.Add("HART" + idx.ToString() + "/Primary Variable");
                            sources.Add("HART" + idx.ToString() + "/Secondary Variable");
                            sources.Add("HART" + idx.ToString() + "/Tertiary Variable");
                            sources.Add("HART" + idx.ToString() + "/Quaternary Variable");
                        }
                    }
                }
                else if(SFCore.Ranger.Variant.SDI12 == variant)
                {
                    // The SDI12 variant adds one source per map entry, built as "Sensor" + sensor
                    // address + "/" + entry name.
                    foreach(SFCore.SDI12.MapEntry sdi12Entry in ranger.SDI12.MapEntries)
                    {
                        sources.Add("Sensor" + sdi12Entry.SensorAddress.ToString() + "/" + sdi12Entry.Name);
                    }
                }
            }

            // Replacing DataSource changes the choices for every Source cell.
            // FillReportTriggerList and the import check values against this list.
            sourceColumn.DataSource = sources.ToArray();
        }

        /// <summary>
        /// Rebuilds all four rows from the given triggers, online only. Each row is first reset to
        /// empty, unlocked and plain. A row below the list count then shows its trigger if its
        /// source is offered, and otherwise goes to "None" with the source recorded as unavailable;
        /// rows beyond the list go to "None". Every assignment raises CellValueChanged, which
        /// styles the cells against ranger.ReportTriggers.Triggers.
        /// </summary>
        public void FillReportTriggerList(List<SFCore.ReportTriggers.Trigger> triggers)
        {
            if (!parent.getOfflineMode())
            {
                reportTriggerList = triggers;

                DataGridViewComboBoxColumn sourceColumn = (DataGridViewComboBoxColumn)triggerList.Columns[COL_SOURCE];
                // The source list must be set before the rows, because a source is only used if it
                // appears in this list.
                // The choices are read from DataSource, which Mono does not copy into Items.
                sourceColumn.DataSource = ranger.ReportTriggers.TriggerStringList();

                List<string> badTriggers = new List<string>();

                foreach (DataGridViewRow row in triggerList.Rows)
                {
                    // fill the rows of the dgvs with generic data first
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Value = string.Empty;
                        cell.ReadOnly = false;
                        cell.Style = triggerList.DefaultCellStyle;
                    }
                    // Value is always read-only; it only shows the current reading.
                    row.Cells[COL_VALUE].ReadOnly = true;
                    if (row.Index < reportTriggerList.Count)
                    {
                        string t = ranger.ReportTriggers.TagPathToTriggerString(reportTriggerList[row.Index].TagPath);
                        // A trigger is shown only when its source has a display name and is among
                        // the offered sources.
                        if (t != "None" && ((IList)sourceColumn.DataSource ?? sourceColumn.Items).Contains(t))
                        {
                            row.Cells[COL_SOURCE].Value = t;
                            row.Cells[COL_VALUE].Value = ranger.ReportTriggers.TriggerStringValue(t);
                            row.Cells[COL_VALUE].Style = current_value_style;
                            DataGridViewComboBoxCell comparatorCell = (DataGridViewComboBoxCell)row.Cells[COL_COMPARATOR];
                            comparatorCell.DataSource = ranger.ReportTriggers.TriggerStringComparatorList(row.Cells[COL_SOURCE].Value.ToString());
                            string c = ranger.ReportTriggers.TriggerComparatorToString(reportTriggerList[row.Index].Comparator);
                            // If the stored comparator is not allowed for this source, the first
                            // allowed one is shown instead, and CellValueChanged then marks it as
                            // differing.
                            if (((IList)comparatorCell.DataSource ?? comparatorCell.Items).Contains(c))
                            {
                                row.Cells[COL_COMPARATOR].Value = c;
                            }
                            else
                            {
                                row.Cells[COL_COMPARATOR].Value = ((IList)comparatorCell.DataSource ?? comparatorCell.Items)[0];
                            }
                            // The threshold is written in the current culture, the same culture
                            // the threshold branch of CellValueChanged uses to parse and rewrite
                            // it.
                            row.Cells[COL_THRESHOLD].Value = reportTriggerList[row.Index].Threshold.ToString();
                        }
                        else
                        {
                            // Each unavailable source is listed once. When the tag path has no
                            // display name and comes back as "None", the raw tag path is listed,
                            // so the warning still names it.
                            if (!badTriggers.Contains(t))
                            {
                                if (t != "None")
                                {
                                    badTriggers.Add(t);
                                }
                                else
                                {
                                    badTriggers.Add(reportTriggerList[row.Index].TagPath);
                                }
                            }
                            ClearReportTriggerRow(row);
                        }
                    }
                    else
                    {
                        ClearReportTriggerRow(row);
                    }
                }
                // Ends any edit in progress, so an open editor does not keep showing the value
                // from before this fill.
                triggerList.EndEdit();

                // The warning appears only while triggers are enabled. This window is brought up
                // first, so the dialog can be owned by it.
                if (ranger.ReportTriggers.Enabled && badTriggers.Count > 0)
                {
                    // On first display the window is shown in the taskbar and centered over the
                    // parent, which replaces the off-screen start location set in the constructor.
                    if (!HasBeenShown)
                    {
                        HasBeenShown = true;
                        ShowInTaskbar = true;
                        StartPosition = FormStartPosition.Manual;
                        this.Location = new Point(parent.Location.X + (parent.Width - this.Width) / 2, parent.Location.Y + (parent.Height - this.Height) / 2);
                    }
                    base.Show();
                    if (this.WindowState == FormWindowState.Minimized)
                        this.WindowState = FormWindowState.Normal;
                    this.BringToFront();

                    string badTriggersStr = "The following Fast Reporting Trigger Sources are no longer available:\n\n";
                    foreach (string badTrigger in badTriggers)
                    {
                        badTriggersStr += "  -" + badTrigger + "\n";
                    }
                    // A dialog the user has closed is disposed, so a new one is made; an open
                    // dialog only gets the new list.
                    if (triggerUnavailableWarning == null || triggerUnavailableWarning.IsDisposed)
                    {
                        triggerUnavailableWarning = new frmDialog(badTriggersStr, "Fast Reporting Triggers Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        triggerUnavailableWarning.Show(this);
                    }
                    else
                    {
                        triggerUnavailableWarning.SetText(badTriggersStr);
                    }
                    triggerUnavailableWarning.BringToFront();
                }
            }
        }

        /// <summary>
        /// Refreshes only the Value column from the latest readings, online. A row with any source
        /// text is queried, including "None"; an empty reading gets the plain style and any other
        /// reading the bold one.
        /// </summary>
        public void FillReportTriggerListValues()
        {
            if (!parent.getOfflineMode())
            {
                foreach (DataGridViewRow row in triggerList.Rows)
                {
                    if (!String.IsNullOrEmpty(row.Cells[COL_SOURCE].Value?.ToString()))
                    {
                        row.Cells[COL_VALUE].Value = ranger.ReportTriggers.TriggerStringValue(row.Cells[COL_SOURCE].Value.ToString());
                        row.Cells[COL_VALUE].Style = String.IsNullOrEmpty(row.Cells[COL_VALUE].Value.ToString()) ? triggerList.DefaultCellStyle : current_value_style;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the same status text into every Value cell, in bold, whatever the row's source.
        /// </summary>
        public void ClearReportTriggersCurrentValues(string status)
        {
            foreach (DataGridViewRow row in triggerList.Rows)
            {
                row.Cells[COL_VALUE].Value = status;
                row.Cells[COL_VALUE].Style = current_value_style;
            }
        }

        /// <summary>
        /// Adds one checked child node per usable grid row, using the same rules as
        /// triggerList_GenerateCSV. The node key is "Trigger" plus the row number counted from 1,
        /// so gaps remain: usable rows 0 and 2 give Trigger1 and Trigger3. The text is the
        /// XMLSettings entry's text for that key, followed by the display source, the comparator
        /// and the G9 invariant threshold.
        /// </summary>
        public void ExportFastReportingTriggersToTreeNode(TreeNode fastReportingTriggersNode)
        {
            for (int i = 0; i < triggerList.Rows.Count; ++i)
            {
                if (!String.IsNullOrEmpty(triggerList[COL_SOURCE, i].Value?.ToString()) &&
                    triggerList[COL_SOURCE, i].Value.ToString() != "None")
                {
                    if (!String.IsNullOrEmpty(triggerList[COL_COMPARATOR, i].Value?.ToString()))
                    {
                        if (!String.IsNullOrEmpty(triggerList[COL_THRESHOLD, i].Value?.ToString()))
                        {
                            double threshold;
                            if (Double.TryParse(triggerList[COL_THRESHOLD, i].Value.ToString(), out threshold))
                            {
                                string time = string.Format("{0},{1},{2}", triggerList[COL_SOURCE, i].Value.ToString(), triggerList[COL_COMPARATOR, i].Value.ToString(), threshold.ToString("G9", CultureInfo.InvariantCulture));
                                fastReportingTriggersNode.Nodes.Add("Trigger" + (i + 1).ToString(), XMLSettings.FastReportingTriggers["Trigger" + (i + 1).ToString()].Text + time).Checked = true;
                            }
                        }
                    }
                }
            }
        }

        // return true when a trigger has changed
        public bool HighlightFastReportingTriggers(TreeNodeCollection nodes)
        {
            // Walks the nodes whose name starts with "Trigger" and pairs the k-th such node with
            // grid row k, whatever number follows in its name; at most four nodes are checked. A
            // node is marked when its text differs from the row's "source,comparator,threshold"
            // string, or when the row is not usable; a matching node keeps its color. The mark is
            // yellow online and white offline, and in both cases the result becomes true.
            bool hasChanged = false;
            int cnt = 0;
            foreach (TreeNode node in nodes)
            {
                if (node.Name.StartsWith("Trigger") && cnt < triggerList.Rows.Count)
                {
                    if (!string.IsNullOrEmpty(triggerList[COL_SOURCE, cnt].Value?.ToString()) &&
                        triggerList[COL_SOURCE, cnt].Value.ToString() != "None")
                    {
                        if (!string.IsNullOrEmpty(triggerList[COL_COMPARATOR, cnt].Value?.ToString()))
                        {
                            if (!string.IsNullOrEmpty(triggerList[COL_THRESHOLD, cnt].Value?.ToString()))
                            {
                                double threshold;
                                if (Double.TryParse(triggerList[COL_THRESHOLD, cnt].Value.ToString(), out threshold))
                                {
                                    string time = string.Format("{0},{1},{2}", triggerList[COL_SOURCE, cnt].Value.ToString(), triggerList[COL_COMPARATOR, cnt].Value.ToString(), threshold.ToString("G9", CultureInfo.InvariantCulture));
                                    if (time != node.Text)
                                    {
                                        if (!parent.getOfflineMode())
                                            node.BackColor = Color.Yellow;
                                        else
                                            node.BackColor = Color.White;
                                        hasChanged = true;
                                    }
                                    // continue skips the fall-through below, which marks nodes
                                    // whose row is not complete.
                                    ++cnt;
                                    continue;
                                }
                            }
                        }
                    }

                    if (!parent.getOfflineMode())
                        node.BackColor = Color.Yellow;
                    else
                        node.BackColor = Color.White;
                    hasChanged = true;
                    ++cnt;
                }
            }
            return hasChanged;
        }

        /// <summary>
        /// Clears the grid, then fills rows in order from child nodes named "Trigger..." whose text
        /// splits into at least three comma fields: source, comparator symbol and threshold. A node
        /// is skipped when its symbol is not exactly "&gt;", "&lt;" or "=", its threshold does not
        /// parse, or its source is not offered. A skipped node uses no row, so later nodes move up;
        /// filling stops after four rows.
        /// </summary>
        public void ImportTreeNodeToFastReportingTriggers(TreeNode fastReportingTriggersNode)
        {
            int cnt = 0;
            ClearReportTriggerList();

            foreach (TreeNode node in fastReportingTriggersNode.Nodes)
            {
                if (node.Name.StartsWith("Trigger"))
                {
                    if (cnt >= triggerList.Rows.Count)
                    {
                        break;
                    }

                    string[] values = node.Text.Split(',');
                    if (values.Length >= 3)
                    {
                        string source = values[0];
                        SFCore.ReportTriggers.Trigger.TRIGGER_COMPARATOR comparator;
                        switch(values[1])
                        {
                            case ">": comparator = SFCore.ReportTriggers.Trigger.TRIGGER_COMPARATOR.GREATER_THAN;
                                break;
                            case "<": comparator = SFCore.ReportTriggers.Trigger.TRIGGER_COMPARATOR.LESS_THAN;
                                break;
                            case "=": comparator = SFCore.ReportTriggers.Trigger.TRIGGER_COMPARATOR.EQUAL_TO;
                                break;
                            // continue inside the switch moves on to the next node, skipping this
                            // one.
                            default: continue;
                        }
                        double threshold;
                        // The threshold parses with the invariant culture and any number style, so
                        // " 1.5e3" gives 1500. It is written back in the current culture, the form
                        // that CellValueChanged parses.
                        if(Double.TryParse(values[2].Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out threshold))
                        {
                            DataGridViewComboBoxColumn sourceColumn = (DataGridViewComboBoxColumn)triggerList.Columns[COL_SOURCE];
                            if (((IList)sourceColumn.DataSource ?? sourceColumn.Items).Contains(source))
                            {
                                // Setting the source raises CellValueChanged, which unlocks the
                                // row, fills its Value cell and installs its comparator list; the
                                // lines below then set the comparator and threshold.
                                triggerList.Rows[cnt].Cells[COL_SOURCE].Value = source;
                                DataGridViewComboBoxCell comparatorCell = (DataGridViewComboBoxCell)triggerList.Rows[cnt].Cells[COL_COMPARATOR];
                                comparatorCell.DataSource = ranger.ReportTriggers.TriggerStringComparatorList(source);
                                string comparatorString = ranger.ReportTriggers.TriggerComparatorToString(comparator);
                                // The imported comparator is kept if the source allows it;
                                // otherwise the first allowed one is used.
                                if (((IList)comparatorCell.DataSource ?? comparatorCell.Items).Contains(comparatorString))
                                {
                                    triggerList.Rows[cnt].Cells[COL_COMPARATOR].Value = comparatorString;
                                }
                                else
                                {
                                    triggerList.Rows[cnt].Cells[COL_COMPARATOR].Value = ((IList)comparatorCell.DataSource ?? comparatorCell.Items)[0];
                                }
                                triggerList.Rows[cnt].Cells[COL_THRESHOLD].Value = threshold.ToString();
                                ++cnt;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles both radio buttons. Enable turns yellow when its checked state differs from the
        /// read Enabled flag, and Disable when its checked state equals that flag, so switching
        /// either way marks both. For example, with triggers read as enabled and Disabled chosen,
        /// Enable is unchecked (not equal to true) and Disable is checked (equal to true). Offline,
        /// both stay white.
        /// </summary>
        private void rbTriggersEnableDisable_CheckedChanged(object sender, EventArgs e)
        {
            if (!parent.getOfflineMode() && rbTriggersEnable.Checked != ranger.ReportTriggers.Enabled)
            {
                rbTriggersEnable.BackColor = Color.Yellow;
            }
            else
            {
                rbTriggersEnable.BackColor = Color.White;
            }
            if (!parent.getOfflineMode() && rbTriggersDisable.Checked == ranger.ReportTriggers.Enabled)
            {
                rbTriggersDisable.BackColor = Color.Yellow;
            }
            else
            {
                rbTriggersDisable.BackColor = Color.White;
            }
            btnApplyTriggers_refresh();
        }

        /// <summary>
        /// Mode turns yellow online when the selected text does not match the read mode's text. The
        /// duration box and its label are enabled only in the duration mode, online or offline.
        /// </summary>
        private void cbTriggerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!parent.getOfflineMode() && (ranger.ReportTriggers.Mode == SFCore.ReportTriggers.TRIGGERS_MODE.UNTIL_CLEARED && cbTriggerMode.Text != "while Fast Reporting is triggered." ||
                ranger.ReportTriggers.Mode == SFCore.ReportTriggers.TRIGGERS_MODE.DURATION && cbTriggerMode.Text != "for Fast Reporting Duration."))
            {
                cbTriggerMode.BackColor = Color.Yellow;
            }
            else
            {
                cbTriggerMode.BackColor = Color.White;
            }
            btnApplyTriggers_refresh();
            tbTriggerDuration.Enabled = lblTriggersDuration.Enabled = cbTriggerMode.Text == "for Fast Reporting Duration.";
        }

        /// <summary>
        /// Online, an empty box is yellow, and so is a parsed value between 5 and 43200 s (12
        /// hours) that differs from the read duration. Offline, an empty box is white. Any other
        /// text that does not parse, or a value out of range such as 4 s, is red. An in-range value
        /// equal to the read one, or any valid value offline, is white.
        /// </summary>
        private void tbTriggerDuration_TextChanged(object sender, EventArgs e)
        {
            uint duration_sec;
            if (!parent.getOfflineMode() && ((String.IsNullOrEmpty(tbTriggerDuration.Text.Trim()) ||
                (Ranger.TryParseTimeSpan(tbTriggerDuration.Text.Trim(), out duration_sec) && duration_sec >= 5 && duration_sec <= 43200 &&
                ranger.ReportTriggers.Duration_sec != duration_sec))))
            {
                tbTriggerDuration.BackColor = Color.Yellow;
            }
            else if (parent.getOfflineMode() && String.IsNullOrEmpty(tbTriggerDuration.Text.Trim()))
            {
                tbTriggerDuration.BackColor = Color.White;
            }
            else if (!Ranger.TryParseTimeSpan(tbTriggerDuration.Text.Trim(), out duration_sec) || duration_sec < 5 || duration_sec > 43200)
            {
                tbTriggerDuration.BackColor = Color.Red;
            }
            else
            {
                tbTriggerDuration.BackColor = Color.White;
            }
            btnApplyTriggers_refresh();
        }

        /// <summary>
        /// Turns yellow online when the selected text does not contain the read condition string in
        /// upper case; a read "any" matches the "ANY" item.
        /// </summary>
        private void cbTriggerCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!parent.getOfflineMode() && !cbTriggerCondition.Text.Contains(ranger.ReportTriggers.ConditionString.ToUpper()))
            {
                cbTriggerCondition.BackColor = Color.Yellow;
            }
            else 
            {
                cbTriggerCondition.BackColor = Color.White;
            }
            btnApplyTriggers_refresh();
        }

        /// <summary>
        /// Uses the same rules as the duration box, but the range runs from the EdgeNode's
        /// MinReportInterval_sec to its ReportInterval_sec, and the value is compared with the same
        /// minimum that FillReportTriggersForm shows. With an EdgeNode interval of 600 s, 900 s is
        /// red, and 300 s, if not below the minimum, is yellow while the shown value is 600 s.
        /// </summary>
        private void tbTriggerReportInterval_TextChanged(object sender, EventArgs e)
        {
            uint reportInterval_sec;
            if (!parent.getOfflineMode() && ((String.IsNullOrEmpty(tbTriggerReportInterval.Text.Trim()) ||
                (Ranger.TryParseTimeSpan(tbTriggerReportInterval.Text.Trim(), out reportInterval_sec) && reportInterval_sec >= ranger.EdgeNode.MinReportInterval_sec && reportInterval_sec <= ranger.EdgeNode.ReportInterval_sec &&
                Math.Min(ranger.ReportTriggers.ReportInterval_sec, ranger.EdgeNode.ReportInterval_sec) != reportInterval_sec))))
            {
                tbTriggerReportInterval.BackColor = Color.Yellow;
            }
            else if (parent.getOfflineMode() && String.IsNullOrEmpty(tbTriggerReportInterval.Text.Trim()))
            {
                tbTriggerReportInterval.BackColor = Color.White;
            }
            else if (!Ranger.TryParseTimeSpan(tbTriggerReportInterval.Text.Trim(), out reportInterval_sec) || reportInterval_sec < ranger.EdgeNode.MinReportInterval_sec || reportInterval_sec > ranger.EdgeNode.ReportInterval_sec)
            {
                tbTriggerReportInterval.BackColor = Color.Red;
            }
            else
            {
                tbTriggerReportInterval.BackColor = Color.White;
            }
            btnApplyTriggers_refresh();
        }

        /// <summary>
        /// Accepts 0 to 120 s and compares it in whole milliseconds. For example, "1.25" becomes
        /// 1250 ms, and "0.0004" becomes 0 ms. Online, an empty box is red, as is any text that
        /// does not parse. A disabled box is always white, so the always-on state is tracked only
        /// through the checkbox.
        /// </summary>
        private void tbTriggerSensorOnTime_TextChanged(object sender, EventArgs e)
        {
            if (tbTriggerSensorOnTime.Enabled)
            {
                decimal sensorOnTime_s;
                // decimal.TryParse uses the current culture. The read value is compared after the
                // box value is converted to whole ms by truncation.
                if (!parent.getOfflineMode() && decimal.TryParse(tbTriggerSensorOnTime.Text.Trim(), out sensorOnTime_s) && sensorOnTime_s >= 0 && sensorOnTime_s <= 120 &&
                    ranger.ReportTriggers.SensorOnTime_ms != (int)(sensorOnTime_s * 1000))
                {
                    tbTriggerSensorOnTime.BackColor = Color.Yellow;
                }
                else if (parent.getOfflineMode() && String.IsNullOrEmpty(tbTriggerSensorOnTime.Text.Trim()))
                {
                    tbTriggerSensorOnTime.BackColor = Color.White;
                }
                else if (!decimal.TryParse(tbTriggerSensorOnTime.Text.Trim(), out sensorOnTime_s) || sensorOnTime_s < 0 || sensorOnTime_s > 120)
                {
                    tbTriggerSensorOnTime.BackColor = Color.Red;
                }
                else
                {
                    tbTriggerSensorOnTime.BackColor = Color.White;
                }
            }
            else
            {
                tbTriggerSensorOnTime.BackColor = Color.White;
            }
            btnApplyTriggers_refresh();
        }

        /// <summary>
        /// Keeps the on-time box consistent with the always-on checkbox. Offline, the Pressure
        /// variant is treated as hardware that cannot take an on-time value.
        /// </summary>
        public void cbTriggerSensorAlwaysOn_CheckedChanged(object sender, EventArgs e)
        {
            // 3V boards have HW REV that forces SensorAlwaysOn.  These boards do not support the sensox on time field.
            // Disable the sensor on time boxes in this mode.
            // Should have already been handled in either fill function but handle in case it was changed since then.
            bool has3vHW = ((!parent.getOfflineMode() && ranger.HWConfigIs3V) || (parent.getOfflineMode() && parent.getOfflineVariant() == Ranger.Variant.Pressure));

            // When the box is checked, the on-time box is disabled before it is emptied, so its
            // TextChanged handler paints it white rather than red.
            if (cbTriggerSensorAlwaysOn.Checked)
            {
                cbTriggerSensorAlwaysOn.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold);
                tbTriggerSensorOnTime.Enabled = false;
                tbTriggerSensorOnTime.Text = string.Empty;
            }
            else
            {
                cbTriggerSensorAlwaysOn.Font = new Font("Segoe UI", 9f, FontStyle.Regular);
                tbTriggerSensorOnTime.Enabled = !has3vHW;
                // When the unit reports always-on, or offline, a fixed starting value is shown:
                // "0.09" s with has3vHW, otherwise "2" s. In all other cases the read on-time is
                // shown in seconds.
                if (ranger.ReportTriggers.SensorAlwaysOn || parent.getOfflineMode())
                {
                    tbTriggerSensorOnTime.Text = has3vHW ? "0.09" : "2";
                }
                else
                {
                    tbTriggerSensorOnTime.Text = ((decimal)ranger.ReportTriggers.SensorOnTime_ms / 1000).ToString("0.###");
                }
            }
            // The checkbox turns yellow online only when it differs from the read always-on flag.
            // The apply task sends always-on or the on-time when either this checkbox or the
            // on-time box is yellow.
            if (!parent.getOfflineMode() && ranger.ReportTriggers.SensorAlwaysOn != cbTriggerSensorAlwaysOn.Checked)
            {
                cbTriggerSensorAlwaysOn.BackColor = Color.Yellow;
            }
            else
            {
                cbTriggerSensorAlwaysOn.BackColor = Color.White;
            }
            btnApplyTriggers_refresh();
        }

        /// <summary>
        /// Apply is enabled only while connected and while at least one settings control is yellow
        /// or a grid cell has changed_style. Red controls neither enable it nor get sent, because
        /// the apply task writes only yellow settings.
        /// </summary>
        private void btnApplyTriggers_refresh()
        {
            btnApplyTriggers.Enabled = (ranger.IsConnected && (
                rbTriggersEnable.BackColor == Color.Yellow || rbTriggersDisable.BackColor == Color.Yellow ||
                cbTriggerMode.BackColor == Color.Yellow ||
                tbTriggerDuration.BackColor == Color.Yellow ||
                cbTriggerCondition.BackColor == Color.Yellow ||
                tbTriggerReportInterval.BackColor == Color.Yellow ||
                tbTriggerSensorOnTime.BackColor == Color.Yellow || cbTriggerSensorAlwaysOn.BackColor == Color.Yellow ||
                triggerList_HasChanged()));
        }

        /// <summary>
        /// busyWait is created before the task starts, because the task calls it through Invoke at
        /// once. ShowDialog then runs a modal loop on the UI thread, where those Invoke calls are
        /// processed. With apply set to false the task only reads.
        /// </summary>
        private void btnRefreshTriggers_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                busyWait = new frmBusyWait(ranger);
                ApplyRefreshTriggersTask(false, false);
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks first, with No as the default button. On Yes, the task writes factory defaults for
        /// every setting regardless of control colors, clears all triggers and leaves fast
        /// reporting disabled.
        /// </summary>
        private void btnSetTriggersToDefaults_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                frmDialog warning = new frmDialog("Are you sure you want to set factory defaults?\n\n" +
                    "The following settings will be restored to their factory default values:\n\n" +
                    "  -Fast Reporting Triggers\n" +
                    "  -Trigger Fast Reporting condition\n" +
                    "  -Remain Fast Reporting condition\n" +
                    "  -Fast Reporting Duration\n" +
                    "  -Fast Reporting Report Interval\n" +
                    "  -Fast Reporting Analog Sensor On Time", "Set Factory Defaults?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == warning.ShowDialog(this))
                {
                    busyWait = new frmBusyWait(ranger);
                    ApplyRefreshTriggersTask(true, true);
                    busyWait.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Writes only the settings whose controls are yellow, then reads everything back.
        /// </summary>
        private void btnApplyTriggers_Click(object sender, EventArgs e)
        {
            if (ranger.IsConnected)
            {
                busyWait = new frmBusyWait(ranger);
                ApplyRefreshTriggersTask(true, false);
                busyWait.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs on a worker thread and returns the last status. When applying, each pass wakes the
        /// console and disables first if asked. It then writes mode, duration, condition, report
        /// interval, sensor on-time and triggers in that order, reads the settings back and enables
        /// last if asked. Any failed step continues to the loop test, where busyWait.Done decides
        /// from the status whether the task ends or the whole pass runs again from the start.
        /// </summary>
        public Task<CommandStatus> ApplyRefreshTriggersTask(bool apply, bool setDefaults)
        {
            return Task.Factory.StartNew(() =>
            {
                CommandStatus ret = CommandStatus.Succeeded;
                do
                {
                    Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
                    ranger.WakeAndResetConsole();
                    if (apply)
                    {
                        // Disable is sent first for defaults, or when the Disable button is both
                        // marked and checked.
                        if (setDefaults || (rbTriggersDisable.BackColor == Color.Yellow && (bool)Invoke(new RadioButtonDelegate(getRadioButtonState), rbTriggersDisable)))
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Disabled");
                            ret = ranger.ReportTriggers.SetEnabled(false);
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Mode to Factory Default");
                            ret = ranger.ReportTriggers.SetModeFactoryDefault();
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (cbTriggerMode.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Mode");
                            string mode = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbTriggerMode);
                            ret = ranger.ReportTriggers.SetMode(mode);
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Duration to Factory Default");
                            ret = ranger.ReportTriggers.SetDurationFactoryDefault();
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }
                        else if(tbTriggerDuration.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Duration");
                            uint duration_sec;
                            // A yellow box parsed in range, or is empty: the parse then gives 0,
                            // which SetDuration sends as the factory default.
                            Ranger.TryParseTimeSpan((string)Invoke(new TextBoxDelegate(getTextBoxText), tbTriggerDuration), out duration_sec);
                            ret = ranger.ReportTriggers.SetDuration(duration_sec);
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Condition to Factory Default");
                            ret = ranger.ReportTriggers.SetConditionFactoryDefault();
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }
                        else if(cbTriggerCondition.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Condition");
                            string condition = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbTriggerCondition);
                            ret = ranger.ReportTriggers.SetCondition(condition);
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Report Interval to Factory Default");
                            ret = ranger.ReportTriggers.SetReportIntervalFactoryDefault();
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (tbTriggerReportInterval.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Report Interval");
                            uint reportInterval_sec;
                            Ranger.TryParseTimeSpan((string)Invoke(new TextBoxDelegate(getTextBoxText), tbTriggerReportInterval), out reportInterval_sec);
                            ret = ranger.ReportTriggers.SetReportInterval(reportInterval_sec);
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Sensor On Time to Factory Default");
                            ret = ranger.ReportTriggers.SetSensorOnTimeFactoryDefault();
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (tbTriggerSensorOnTime.BackColor == Color.Yellow || cbTriggerSensorAlwaysOn.BackColor == Color.Yellow)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Analog Sensor On Time");
                            if (cbTriggerSensorAlwaysOn.Checked)
                            {
                                ret = ranger.ReportTriggers.SetSensorAlwaysOn();
                            }
                            else
                            {
                                decimal sensorOnTime_s;
                                decimal.TryParse(((string)Invoke(new TextBoxDelegate(getTextBoxText), tbTriggerSensorOnTime)).Trim(), out sensorOnTime_s);
                                // Seconds are converted to whole ms by truncation: "1.2345" gives
                                // 1234.
                                ret = ranger.ReportTriggers.SetSensorOnTime((int)(sensorOnTime_s * 1000));
                            }
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }

                        if (setDefaults)
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Clearing Fast Reporting Triggers");
                            // For defaults, every trigger on the unit is cleared instead of
                            // sending the grid.
                            ret = ranger.ReportTriggers.ClearTriggers();
                            if (ret != CommandStatus.Succeeded)
                                continue;
                        }
                        else if (triggerList_HasChanged())
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Triggers");
                            // The grid goes to the unit as the CSV from triggerList_GenerateCSV,
                            // which leaves out rows without a usable trigger.
                            ret = ranger.ReportTriggers.ImportTriggers(triggerList_GenerateCSV());
                            if (ret != CommandStatus.Succeeded)
                                continue;
                            System.Threading.Thread.Sleep(500);
                        }

                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Fast Reporting Triggers");
                        // Reading back after all writes puts the unit's actual values into
                        // ranger.ReportTriggers, and the refill then compares the controls against
                        // them.
                        ret = ranger.ReportTriggers.Refresh();
                        if (ret != CommandStatus.Succeeded)
                            continue;

                        // Enable is sent only after the settings have been written and read back,
                        // and never for defaults.
                        if(!setDefaults && rbTriggersEnable.BackColor == Color.Yellow && (bool)Invoke(new RadioButtonDelegate(getRadioButtonState), rbTriggersEnable))
                        {
                            Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Fast Reporting Enabled");
                            ret = ranger.ReportTriggers.SetEnabled(true);
                        }
                        // When no enable was sent, ret still holds the read-back status, which
                        // passed.
                        if (ret != CommandStatus.Succeeded)
                            continue;
                    }
                    else
                    {
                        Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Fast Reporting Settings");
                        ret = ranger.ReportTriggers.Refresh();
                        if (ret != CommandStatus.Succeeded)
                            continue;
                    }
                    // The refill runs only after a pass with no failed step, because every failure
                    // continues past it; the refill recolors the controls against the new values.
                    Invoke(new VoidDelegate(FillReportTriggersForm));
                    Invoke(new VoidDelegate(parent.FillRangerTabStatus));

                } while (!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), ret));
                // ret holds the status of the last step tried. A failed status is also returned
                // here once busyWait.Done ends the loop.
                return ret;
            });
        }

        /// <summary>
        /// Ctrl+T opens the parent's terminal. KeyPreview lets the form see the key before the
        /// focused control does.
        /// </summary>
        private void frmReportTriggers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.T)
            {
                parent.ShowTerminal();
            }
        }

        /// <summary>
        /// Hover and leave events from the labels are passed on to the parent, which handles them.
        /// </summary>
        public void onMouseHover(object sender, EventArgs e)
        {
            parent.onMouseHover(sender, e);
        }

        public void onMouseLeave(object sender, EventArgs e)
        {
            parent.onMouseLeave(sender, e);
        }

        /// <summary>
        /// components is never assigned in this class, so only base.Dispose does any work here.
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
        /// Creates and lays out the controls. The code relies on these settings: the grid's column
        /// order matches the COL_ constants, and users cannot add or delete rows. The Value column
        /// is read-only, the Comparator column's default items are &gt;, &lt; and =,
        /// cbTriggerCondition holds ANY and ALL, and cbTriggerMode holds the two mode texts that
        /// the handlers compare with. Apply starts disabled, and both combo boxes are owner-drawn
        /// drop-down lists painted by combobox_DrawItem.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportTriggers));
            this.lblReportSettingsinFastReporting = new System.Windows.Forms.Label();
            this.btnSetTriggersToDefaults = new System.Windows.Forms.Button();
            this.btnRefreshTriggers = new System.Windows.Forms.Button();
            this.btnApplyTriggers = new System.Windows.Forms.Button();
            this.lblTriggersReportInterval = new System.Windows.Forms.Label();
            this.lblTriggersAnalogSensorOnTime = new System.Windows.Forms.Label();
            this.rbTriggersEnable = new System.Windows.Forms.RadioButton();
            this.rbTriggersDisable = new System.Windows.Forms.RadioButton();
            this.lblTriggerConditionPt1 = new System.Windows.Forms.Label();
            this.lblTriggersDuration = new System.Windows.Forms.Label();
            this.lblTriggerConditionPt3 = new System.Windows.Forms.Label();
            this.triggerList = new System.Windows.Forms.DataGridView();
            this.Source = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Comparator = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Threshold = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbTriggerDuration = new System.Windows.Forms.TextBox();
            this.tbTriggerReportInterval = new System.Windows.Forms.TextBox();
            this.cbTriggerSensorAlwaysOn = new System.Windows.Forms.CheckBox();
            this.tbTriggerSensorOnTime = new System.Windows.Forms.TextBox();
            this.cbTriggerCondition = new System.Windows.Forms.ComboBox();
            this.cbTriggerMode = new System.Windows.Forms.ComboBox();
            this.lblFastReportingTriggers = new System.Windows.Forms.Label();
            this.lblTriggerConditionPt2 = new System.Windows.Forms.Label();
            this.lblFastReportingSettings = new System.Windows.Forms.Label();
            this.lblFastReporting = new System.Windows.Forms.Label();
            this.lblFastReportingState = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.triggerList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblReportSettingsinFastReporting
            // 
            this.lblReportSettingsinFastReporting.AutoSize = true;
            this.lblReportSettingsinFastReporting.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportSettingsinFastReporting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblReportSettingsinFastReporting.Location = new System.Drawing.Point(3, 272);
            this.lblReportSettingsinFastReporting.Name = "lblReportSettingsinFastReporting";
            this.lblReportSettingsinFastReporting.Size = new System.Drawing.Size(243, 17);
            this.lblReportSettingsinFastReporting.TabIndex = 17;
            this.lblReportSettingsinFastReporting.Text = "Report Settings used in Fast Reporting";
            // 
            // btnSetTriggersToDefaults
            // 
            this.btnSetTriggersToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetTriggersToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetTriggersToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetTriggersToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetTriggersToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetTriggersToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetTriggersToDefaults.Location = new System.Drawing.Point(12, 363);
            this.btnSetTriggersToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetTriggersToDefaults.Name = "btnSetTriggersToDefaults";
            this.btnSetTriggersToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetTriggersToDefaults.TabIndex = 9;
            this.btnSetTriggersToDefaults.Text = "Set to Defaults";
            this.btnSetTriggersToDefaults.UseVisualStyleBackColor = false;
            this.btnSetTriggersToDefaults.Click += new System.EventHandler(this.btnSetTriggersToDefaults_Click);
            // 
            // btnRefreshTriggers
            // 
            this.btnRefreshTriggers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshTriggers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnRefreshTriggers.FlatAppearance.BorderSize = 0;
            this.btnRefreshTriggers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshTriggers.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshTriggers.ForeColor = System.Drawing.Color.White;
            this.btnRefreshTriggers.Location = new System.Drawing.Point(189, 363);
            this.btnRefreshTriggers.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshTriggers.Name = "btnRefreshTriggers";
            this.btnRefreshTriggers.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshTriggers.TabIndex = 8;
            this.btnRefreshTriggers.Text = "Refresh";
            this.btnRefreshTriggers.UseVisualStyleBackColor = false;
            this.btnRefreshTriggers.Click += new System.EventHandler(this.btnRefreshTriggers_Click);
            // 
            // btnApplyTriggers
            // 
            this.btnApplyTriggers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyTriggers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnApplyTriggers.Enabled = false;
            this.btnApplyTriggers.FlatAppearance.BorderSize = 0;
            this.btnApplyTriggers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyTriggers.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplyTriggers.ForeColor = System.Drawing.Color.White;
            this.btnApplyTriggers.Location = new System.Drawing.Point(292, 363);
            this.btnApplyTriggers.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApplyTriggers.Name = "btnApplyTriggers";
            this.btnApplyTriggers.Size = new System.Drawing.Size(100, 25);
            this.btnApplyTriggers.TabIndex = 7;
            this.btnApplyTriggers.Text = "Apply";
            this.btnApplyTriggers.UseVisualStyleBackColor = false;
            this.btnApplyTriggers.Click += new System.EventHandler(this.btnApplyTriggers_Click);
            // 
            // lblTriggersReportInterval
            // 
            this.lblTriggersReportInterval.AutoSize = true;
            this.lblTriggersReportInterval.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTriggersReportInterval.ForeColor = System.Drawing.Color.Black;
            this.lblTriggersReportInterval.Location = new System.Drawing.Point(6, 296);
            this.lblTriggersReportInterval.Name = "lblTriggersReportInterval";
            this.lblTriggersReportInterval.Size = new System.Drawing.Size(147, 15);
            this.lblTriggersReportInterval.TabIndex = 79;
            this.lblTriggersReportInterval.Text = "Report Interval (hh:mm:ss)";
            this.lblTriggersReportInterval.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblTriggersReportInterval.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblTriggersAnalogSensorOnTime
            // 
            this.lblTriggersAnalogSensorOnTime.AutoSize = true;
            this.lblTriggersAnalogSensorOnTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTriggersAnalogSensorOnTime.ForeColor = System.Drawing.Color.Black;
            this.lblTriggersAnalogSensorOnTime.Location = new System.Drawing.Point(6, 318);
            this.lblTriggersAnalogSensorOnTime.Name = "lblTriggersAnalogSensorOnTime";
            this.lblTriggersAnalogSensorOnTime.Size = new System.Drawing.Size(159, 15);
            this.lblTriggersAnalogSensorOnTime.TabIndex = 80;
            this.lblTriggersAnalogSensorOnTime.Text = "Analog Sensor On Time (sec)";
            this.lblTriggersAnalogSensorOnTime.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblTriggersAnalogSensorOnTime.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // rbTriggersEnable
            // 
            this.rbTriggersEnable.AutoSize = true;
            this.rbTriggersEnable.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTriggersEnable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.rbTriggersEnable.Location = new System.Drawing.Point(101, 3);
            this.rbTriggersEnable.Name = "rbTriggersEnable";
            this.rbTriggersEnable.Size = new System.Drawing.Size(74, 21);
            this.rbTriggersEnable.TabIndex = 10;
            this.rbTriggersEnable.Text = "Enabled";
            this.rbTriggersEnable.UseVisualStyleBackColor = true;
            this.rbTriggersEnable.CheckedChanged += new System.EventHandler(this.rbTriggersEnableDisable_CheckedChanged);
            // 
            // rbTriggersDisable
            // 
            this.rbTriggersDisable.AutoSize = true;
            this.rbTriggersDisable.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTriggersDisable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.rbTriggersDisable.Location = new System.Drawing.Point(174, 3);
            this.rbTriggersDisable.Name = "rbTriggersDisable";
            this.rbTriggersDisable.Size = new System.Drawing.Size(77, 21);
            this.rbTriggersDisable.TabIndex = 11;
            this.rbTriggersDisable.Text = "Disabled";
            this.rbTriggersDisable.UseVisualStyleBackColor = true;
            this.rbTriggersDisable.CheckedChanged += new System.EventHandler(this.rbTriggersEnableDisable_CheckedChanged);
            // 
            // lblTriggerConditionPt1
            // 
            this.lblTriggerConditionPt1.AutoSize = true;
            this.lblTriggerConditionPt1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTriggerConditionPt1.ForeColor = System.Drawing.Color.Black;
            this.lblTriggerConditionPt1.Location = new System.Drawing.Point(6, 196);
            this.lblTriggerConditionPt1.Name = "lblTriggerConditionPt1";
            this.lblTriggerConditionPt1.Size = new System.Drawing.Size(154, 15);
            this.lblTriggerConditionPt1.TabIndex = 83;
            this.lblTriggerConditionPt1.Text = "Trigger Fast Reporting when";
            this.lblTriggerConditionPt1.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblTriggerConditionPt1.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblTriggersDuration
            // 
            this.lblTriggersDuration.AutoSize = true;
            this.lblTriggersDuration.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTriggersDuration.ForeColor = System.Drawing.Color.Black;
            this.lblTriggersDuration.Location = new System.Drawing.Point(6, 242);
            this.lblTriggersDuration.Name = "lblTriggersDuration";
            this.lblTriggersDuration.Size = new System.Drawing.Size(188, 15);
            this.lblTriggersDuration.TabIndex = 84;
            this.lblTriggersDuration.Text = "Fast Reporting Duration (h:mm:ss)";
            this.lblTriggersDuration.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblTriggersDuration.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblTriggerConditionPt3
            // 
            this.lblTriggerConditionPt3.AutoSize = true;
            this.lblTriggerConditionPt3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTriggerConditionPt3.ForeColor = System.Drawing.Color.Black;
            this.lblTriggerConditionPt3.Location = new System.Drawing.Point(6, 219);
            this.lblTriggerConditionPt3.Name = "lblTriggerConditionPt3";
            this.lblTriggerConditionPt3.Size = new System.Drawing.Size(126, 15);
            this.lblTriggerConditionPt3.TabIndex = 85;
            this.lblTriggerConditionPt3.Text = "Remain Fast Reporting";
            this.lblTriggerConditionPt3.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblTriggerConditionPt3.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // triggerList
            // 
            this.triggerList.AllowUserToAddRows = false;
            this.triggerList.AllowUserToDeleteRows = false;
            this.triggerList.AllowUserToResizeRows = false;
            this.triggerList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.triggerList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.triggerList.BackgroundColor = System.Drawing.Color.White;
            this.triggerList.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.triggerList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.triggerList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.triggerList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Source,
            this.Value,
            this.Comparator,
            this.Threshold});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.triggerList.DefaultCellStyle = dataGridViewCellStyle2;
            this.triggerList.Location = new System.Drawing.Point(5, 53);
            this.triggerList.Name = "triggerList";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.triggerList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.triggerList.RowHeadersVisible = false;
            this.triggerList.RowHeadersWidth = 50;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.triggerList.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.triggerList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.triggerList.Size = new System.Drawing.Size(394, 113);
            this.triggerList.TabIndex = 0;
            this.triggerList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.triggerList_CellValueChanged);
            this.triggerList.CurrentCellDirtyStateChanged += new System.EventHandler(this.triggerList_CurrentCellDirtyStateChanged);
            this.triggerList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.triggerList_MouseDoubleClick);
            // 
            // Source
            // 
            this.Source.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Source.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Source.HeaderText = "Source";
            this.Source.MaxDropDownItems = 60;
            this.Source.Name = "Source";
            // 
            // Value
            // 
            this.Value.FillWeight = 50F;
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Comparator
            // 
            this.Comparator.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Comparator.FillWeight = 55F;
            this.Comparator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Comparator.HeaderText = "Comparator";
            this.Comparator.Items.AddRange(new object[] {
            ">",
            "<",
            "="});
            this.Comparator.MaxDropDownItems = 3;
            this.Comparator.Name = "Comparator";
            // 
            // Threshold
            // 
            this.Threshold.FillWeight = 60F;
            this.Threshold.HeaderText = "Threshold";
            this.Threshold.Name = "Threshold";
            this.Threshold.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tbTriggerDuration
            // 
            this.tbTriggerDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTriggerDuration.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTriggerDuration.Location = new System.Drawing.Point(195, 239);
            this.tbTriggerDuration.MaxLength = 32;
            this.tbTriggerDuration.Name = "tbTriggerDuration";
            this.tbTriggerDuration.Size = new System.Drawing.Size(204, 23);
            this.tbTriggerDuration.TabIndex = 3;
            this.tbTriggerDuration.TextChanged += new System.EventHandler(this.tbTriggerDuration_TextChanged);
            // 
            // tbTriggerReportInterval
            // 
            this.tbTriggerReportInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTriggerReportInterval.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTriggerReportInterval.Location = new System.Drawing.Point(195, 293);
            this.tbTriggerReportInterval.MaxLength = 32;
            this.tbTriggerReportInterval.Name = "tbTriggerReportInterval";
            this.tbTriggerReportInterval.Size = new System.Drawing.Size(204, 23);
            this.tbTriggerReportInterval.TabIndex = 4;
            this.tbTriggerReportInterval.TextChanged += new System.EventHandler(this.tbTriggerReportInterval_TextChanged);
            // 
            // cbTriggerSensorAlwaysOn
            // 
            this.cbTriggerSensorAlwaysOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTriggerSensorAlwaysOn.AutoSize = true;
            this.cbTriggerSensorAlwaysOn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTriggerSensorAlwaysOn.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbTriggerSensorAlwaysOn.Location = new System.Drawing.Point(279, 318);
            this.cbTriggerSensorAlwaysOn.Name = "cbTriggerSensorAlwaysOn";
            this.cbTriggerSensorAlwaysOn.Size = new System.Drawing.Size(120, 19);
            this.cbTriggerSensorAlwaysOn.TabIndex = 6;
            this.cbTriggerSensorAlwaysOn.Text = "Sensor Always On";
            this.cbTriggerSensorAlwaysOn.UseVisualStyleBackColor = true;
            this.cbTriggerSensorAlwaysOn.CheckedChanged += new System.EventHandler(this.cbTriggerSensorAlwaysOn_CheckedChanged);
            // 
            // tbTriggerSensorOnTime
            // 
            this.tbTriggerSensorOnTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTriggerSensorOnTime.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTriggerSensorOnTime.Location = new System.Drawing.Point(195, 315);
            this.tbTriggerSensorOnTime.Name = "tbTriggerSensorOnTime";
            this.tbTriggerSensorOnTime.Size = new System.Drawing.Size(78, 23);
            this.tbTriggerSensorOnTime.TabIndex = 5;
            this.tbTriggerSensorOnTime.TextChanged += new System.EventHandler(this.tbTriggerSensorOnTime_TextChanged);
            // 
            // cbTriggerCondition
            // 
            this.cbTriggerCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTriggerCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTriggerCondition.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTriggerCondition.ForeColor = System.Drawing.Color.Black;
            this.cbTriggerCondition.Items.AddRange(new object[] {
            "ANY",
            "ALL"});
            this.cbTriggerCondition.Location = new System.Drawing.Point(161, 193);
            this.cbTriggerCondition.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbTriggerCondition.MaxDropDownItems = 64;
            this.cbTriggerCondition.Name = "cbTriggerCondition";
            this.cbTriggerCondition.Size = new System.Drawing.Size(56, 24);
            this.cbTriggerCondition.TabIndex = 1;
            this.cbTriggerCondition.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbTriggerCondition.SelectedIndexChanged += new System.EventHandler(this.cbTriggerCondition_SelectedIndexChanged);
            // 
            // cbTriggerMode
            // 
            this.cbTriggerMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTriggerMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTriggerMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTriggerMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTriggerMode.ForeColor = System.Drawing.Color.Black;
            this.cbTriggerMode.Items.AddRange(new object[] {
            "while Fast Reporting is triggered.",
            "for Fast Reporting Duration."});
            this.cbTriggerMode.Location = new System.Drawing.Point(133, 216);
            this.cbTriggerMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbTriggerMode.MaxDropDownItems = 64;
            this.cbTriggerMode.Name = "cbTriggerMode";
            this.cbTriggerMode.Size = new System.Drawing.Size(266, 24);
            this.cbTriggerMode.TabIndex = 2;
            this.cbTriggerMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbTriggerMode.SelectedIndexChanged += new System.EventHandler(this.cbTriggerMode_SelectedIndexChanged);
            // 
            // lblFastReportingTriggers
            // 
            this.lblFastReportingTriggers.AutoSize = true;
            this.lblFastReportingTriggers.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFastReportingTriggers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblFastReportingTriggers.Location = new System.Drawing.Point(3, 33);
            this.lblFastReportingTriggers.Name = "lblFastReportingTriggers";
            this.lblFastReportingTriggers.Size = new System.Drawing.Size(149, 17);
            this.lblFastReportingTriggers.TabIndex = 93;
            this.lblFastReportingTriggers.Text = "Fast Reporting Triggers";
            this.lblFastReportingTriggers.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblFastReportingTriggers.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblTriggerConditionPt2
            // 
            this.lblTriggerConditionPt2.AutoSize = true;
            this.lblTriggerConditionPt2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTriggerConditionPt2.ForeColor = System.Drawing.Color.Black;
            this.lblTriggerConditionPt2.Location = new System.Drawing.Point(219, 196);
            this.lblTriggerConditionPt2.Name = "lblTriggerConditionPt2";
            this.lblTriggerConditionPt2.Size = new System.Drawing.Size(179, 15);
            this.lblTriggerConditionPt2.TabIndex = 94;
            this.lblTriggerConditionPt2.Text = "Fast Reporting Triggers are TRUE.";
            // 
            // lblFastReportingSettings
            // 
            this.lblFastReportingSettings.AutoSize = true;
            this.lblFastReportingSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFastReportingSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblFastReportingSettings.Location = new System.Drawing.Point(3, 173);
            this.lblFastReportingSettings.Name = "lblFastReportingSettings";
            this.lblFastReportingSettings.Size = new System.Drawing.Size(150, 17);
            this.lblFastReportingSettings.TabIndex = 95;
            this.lblFastReportingSettings.Text = "Fast Reporting Settings";
            // 
            // lblFastReporting
            // 
            this.lblFastReporting.AutoSize = true;
            this.lblFastReporting.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFastReporting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblFastReporting.Location = new System.Drawing.Point(3, 5);
            this.lblFastReporting.Margin = new System.Windows.Forms.Padding(3);
            this.lblFastReporting.Name = "lblFastReporting";
            this.lblFastReporting.Size = new System.Drawing.Size(97, 17);
            this.lblFastReporting.TabIndex = 0;
            this.lblFastReporting.Text = "Fast Reporting";
            this.lblFastReporting.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblFastReporting.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblFastReportingState
            // 
            this.lblFastReportingState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFastReportingState.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFastReportingState.ForeColor = System.Drawing.Color.Black;
            this.lblFastReportingState.Location = new System.Drawing.Point(245, 5);
            this.lblFastReportingState.Margin = new System.Windows.Forms.Padding(3);
            this.lblFastReportingState.Name = "lblFastReportingState";
            this.lblFastReportingState.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFastReportingState.Size = new System.Drawing.Size(157, 17);
            this.lblFastReportingState.TabIndex = 97;
            this.lblFastReportingState.Text = "Disabled";
            this.lblFastReportingState.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // frmReportTriggers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(404, 401);
            this.Controls.Add(this.lblFastReportingSettings);
            this.Controls.Add(this.lblFastReportingTriggers);
            this.Controls.Add(this.cbTriggerMode);
            this.Controls.Add(this.cbTriggerCondition);
            this.Controls.Add(this.cbTriggerSensorAlwaysOn);
            this.Controls.Add(this.tbTriggerReportInterval);
            this.Controls.Add(this.triggerList);
            this.Controls.Add(this.lblTriggerConditionPt3);
            this.Controls.Add(this.lblTriggersDuration);
            this.Controls.Add(this.lblTriggerConditionPt1);
            this.Controls.Add(this.rbTriggersDisable);
            this.Controls.Add(this.rbTriggersEnable);
            this.Controls.Add(this.lblTriggersAnalogSensorOnTime);
            this.Controls.Add(this.lblTriggersReportInterval);
            this.Controls.Add(this.btnSetTriggersToDefaults);
            this.Controls.Add(this.btnRefreshTriggers);
            this.Controls.Add(this.btnApplyTriggers);
            this.Controls.Add(this.lblReportSettingsinFastReporting);
            this.Controls.Add(this.lblTriggerConditionPt2);
            this.Controls.Add(this.tbTriggerSensorOnTime);
            this.Controls.Add(this.tbTriggerDuration);
            this.Controls.Add(this.lblFastReporting);
            this.Controls.Add(this.lblFastReportingState);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReportTriggers";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Fast Reporting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReportTriggers_FormClosing);
            this.Load += new System.EventHandler(this.frmReportTriggers_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmReportTriggers_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.triggerList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Never assigned in this class; Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblReportSettingsinFastReporting;
        private System.Windows.Forms.Label lblTriggersReportInterval;
        private System.Windows.Forms.Label lblTriggerConditionPt1;
        private System.Windows.Forms.Label lblTriggerConditionPt3;
        protected internal System.Windows.Forms.RadioButton rbTriggersEnable;
        protected internal System.Windows.Forms.RadioButton rbTriggersDisable;
        protected internal System.Windows.Forms.DataGridView triggerList;
        protected internal System.Windows.Forms.TextBox tbTriggerDuration;
        protected internal System.Windows.Forms.TextBox tbTriggerReportInterval;
        protected internal System.Windows.Forms.CheckBox cbTriggerSensorAlwaysOn;
        protected internal System.Windows.Forms.TextBox tbTriggerSensorOnTime;
        protected internal System.Windows.Forms.ComboBox cbTriggerCondition;
        protected internal System.Windows.Forms.ComboBox cbTriggerMode;
        private System.Windows.Forms.Label lblFastReportingTriggers;
        private System.Windows.Forms.Label lblTriggerConditionPt2;
        private System.Windows.Forms.Label lblFastReportingSettings;
        protected internal System.Windows.Forms.Label lblTriggersDuration;
        protected internal System.Windows.Forms.Label lblTriggersAnalogSensorOnTime;
        /// <summary>
        /// Column objects for the grid. The code reaches columns by their position through the COL_
        /// constants, not through these fields.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn Source;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewComboBoxColumn Comparator;
        private System.Windows.Forms.DataGridViewTextBoxColumn Threshold;
        protected internal System.Windows.Forms.Label lblFastReporting;
        protected internal System.Windows.Forms.Label lblFastReportingState;
        public System.Windows.Forms.Button btnRefreshTriggers;
        public System.Windows.Forms.Button btnApplyTriggers;
        public System.Windows.Forms.Button btnSetTriggersToDefaults;
    }
}
