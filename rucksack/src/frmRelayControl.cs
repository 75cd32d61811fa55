/*
 * Editor window for a device's relay control settings: an enable/disable choice, an ANY/ALL
 * trigger condition, a minimum energize time, failsafe and latch flags, and a fixed eight-row
 * table of triggers, each with a source, a comparator and energize/de-energize thresholds. Fill
 * methods copy the device state held in ranger.RelayControl into the controls. Change handlers
 * then compare each control against that state and paint differences yellow (bad entries red), and
 * btnApply is enabled only while connected and some yellow mark exists. Apply, Refresh and Set to
 * Defaults run ApplyRefreshRelayControlTask on a worker task behind a frmBusyWait dialog; it
 * writes the yellow-marked settings (or the factory defaults), then re-reads the device and
 * refills the form. Triggers can also be exported to and imported from tree nodes, and offline
 * mode builds the source list from the parent's variant choices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;

namespace rucksack
{
	public partial class frmRelayControl : Form
	{
		#region Private types, classes, etc.
		/// <summary>
		/// Delegate types used with Invoke so the worker task in ApplyRefreshRelayControlTask can
		/// run form and busy-dialog methods, and read control state, on the UI thread.
		/// </summary>
		private delegate bool BoolDelegate();
		private delegate void BoolArgDelegate(bool b);
		private delegate bool TaskDoneDelegate(CommandStatus status);
		private delegate void StringDelegate(string s);
		private delegate void IntDelegate(int i);
		private delegate void VoidDelegate();
		private delegate string TextBoxDelegate(TextBox tb);
		private delegate string ComboBoxDelegate(ComboBox cb);
		private delegate bool RadioButtonDelegate(RadioButton rb);
		private delegate bool CheckBoxDelegate(CheckBox tb);
		#endregion

		#region Properties
		/// <summary>
		/// Set true the first time FillRelayTriggersList has to bring the form up to report
		/// unavailable triggers. Until then the Load handler hides the form, and that first showing
		/// centres it over the parent.
		/// </summary>
		public bool HasBeenShown { get; set; }
		#endregion

		#region Fields/Variables
		/// <summary>
		/// Main window, consulted for offline mode, the offline variant, DIN/HART check boxes and
		/// popups, and asked to refresh its own relay and output displays alongside this form.
		/// </summary>
		private frmMain parent;
		/// <summary>
		/// Busy dialog for the current apply or refresh. It must be assigned before
		/// ApplyRefreshRelayControlTask starts, because the task body reads this field for every
		/// progress message and for the retry decision.
		/// </summary>
		private frmBusyWait busyWait;

		private Ranger ranger;

		/// <summary>
		/// The trigger list last passed to FillRelayTriggersList; CellValueChanged reads it by row
		/// index to restore the stored comparator and thresholds when a source is set back to its
		/// stored value.
		/// </summary>
		private List<RelayControl.Trigger> relayTriggersList;
		/// <summary>
		/// Non-modal warning that lists unavailable trigger sources. While it is still open it is
		/// reused by replacing its text, and it is closed along with this form.
		/// </summary>
		private frmDialog triggerUnavailableWarning;

		/// <summary>
		/// Red style for threshold cells whose text does not parse, or that break the 0/1 rule of
		/// the "=" comparator.
		/// </summary>
		private readonly DataGridViewCellStyle invalid_style;
		/// <summary>
		/// Yellow change mark for grid cells. triggerList_HasChanged counts only cells whose Style
		/// is this exact object, while the other controls are compared by BackColor against its
		/// yellow BackColor.
		/// </summary>
		private readonly DataGridViewCellStyle changed_style;
		/// <summary>
		/// Bold style on a grey background for the read-only Value column, which shows a source's
		/// live value.
		/// </summary>
		private readonly DataGridViewCellStyle current_value_style;

		/// <summary>
		/// Column indices in the order the designer adds the columns to triggersList; if the
		/// designer columns are reordered, these must change with them.
		/// </summary>
		private const int COL_SOURCE = 0;
		private const int COL_VALUE = 1;
		private const int COL_COMPARATOR = 2;
		private const int COL_THRESHOLD_ENERGIZE = 3;
		private const int COL_COMPARATOR_DEENERGIZE = 4;
		private const int COL_THRESHOLD_DEENERGIZE = 5;
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public frmRelayControl(Ranger ranger, frmMain parent)
		{
			this.ranger = ranger;
			this.parent = parent;

			// InitializeComponent creates triggersList, so the styles below, which copy its
			// DefaultCellStyle, must be built after it.
			InitializeComponent();
			Skin.ApplySkin(this);

			triggersList.DoubleBuffered(true);
			// The off-screen start keeps the form out of sight while Load hides it;
			// FillRelayTriggersList moves it over the parent the first time it is shown.
			Location = new Point(-1000, -1000);

			invalid_style = new DataGridViewCellStyle(triggersList.DefaultCellStyle);
			invalid_style.BackColor = Color.Red;
			invalid_style.SelectionForeColor = Color.Black;
			invalid_style.SelectionBackColor = Color.Red;

			changed_style = new DataGridViewCellStyle(triggersList.DefaultCellStyle);
			changed_style.BackColor = Color.Yellow;
			changed_style.SelectionForeColor = Color.Black;
			changed_style.SelectionBackColor = Color.Yellow;

			current_value_style = new DataGridViewCellStyle(triggersList.DefaultCellStyle);
			current_value_style.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold);
			current_value_style.BackColor = System.Drawing.SystemColors.Control;

			// The table always holds exactly eight rows, each starting with source "None". The
			// designer forbids adding or deleting rows, so row i stands for device trigger i
			// everywhere in this form.
			for(int i = 0; i < 8; i++)
			{
				triggersList.Rows.Add(new object[] { "None", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty });
			}
		}

		#region Events
		/// <summary>
		/// Closing is cancelled and the form is only hidden, so the single instance and its table
		/// survive to be shown again. The trigger warning is closed and disposed first.
		/// </summary>
		private void frmRelayControl_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (triggerUnavailableWarning != null)
			{
				triggerUnavailableWarning.Close();
				triggerUnavailableWarning.Dispose();
			}
			e.Cancel = true;
			Hide();
		}

		/// <summary>
		/// Owner-draw handler for cbTriggerCondition. The selected item is filled with the skin's
		/// highlight color instead of the system selection color, and the text is drawn with
		/// NoPrefix so an ampersand shows as itself. When e.Index is -1 there is no item to draw,
		/// and nothing is painted.
		/// </summary>
		private void combobox_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Get the ComboBox.
			ComboBox combo = sender as ComboBox;

			// Draw the default background.
			if (e.Index >= 0)
			{
				if (e.State.HasFlag(DrawItemState.Selected))
				{
					e.Graphics.FillRectangle(new SolidBrush(Skin.MenuHighlightColor), e.Bounds);
				}
				else
				{
					e.Graphics.FillRectangle(new SolidBrush(combo.BackColor), e.Bounds);
				}

				// Draw the text.
				TextRenderer.DrawText(e.Graphics, ((ComboBox)sender).Items[e.Index].ToString(), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.NoPrefix);
				e.DrawFocusRectangle();
			}
		}

		private void frmRelayControl_Load(object sender, EventArgs e)
		{
			// Mono runs Load again when the first opening recreates the handle; only the start hides it.
			if (!HasBeenShown)
			{
				// BeginInvoke queues Hide to run after Load has finished, rather than inside it.
				BeginInvoke(new Action(Hide));
				this.ShowInTaskbar = false;
			}
		}

		/// <summary>
		/// Small getters that serve as Invoke targets, so the worker task reads control text and
		/// check state on the UI thread.
		/// </summary>
		private string getTextBoxText(TextBox tb)
		{
			return tb.Text ;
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
		/// Refreshes without the busy dialog. It does nothing while disconnected, and it ignores
		/// the returned status.
		/// </summary>
		public void RefreshRelayControl()
		{
			if (ranger.IsConnected)
			{
				RefreshRelayControlTask();
			}
		}

		/// <summary>
		/// The device read runs on a thread-pool task. Only FillRelayControlForm is marshalled to
		/// the UI thread, through the blocking Invoke, so the form is refilled before the status is
		/// returned, even when Refresh failed.
		/// </summary>
		private Task<CommandStatus> RefreshRelayControlTask()
		{
			return Task.Factory.StartNew(() =>
			{
				ranger.WakeAndResetConsole();

				CommandStatus status = ranger.RelayControl.Refresh();
				Invoke(new VoidDelegate(FillRelayControlForm));

				return status;
			});
		}

		/// <summary>
		/// After a confirmation whose default button is No, runs the apply task in defaults mode.
		/// That mode disables relay control, writes every listed factory default and clears the
		/// triggers, whatever is marked as changed.
		/// </summary>
		private void btnSetToDefaults_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				frmDialog settoDefaultWarning =
					new frmDialog("Are you sure you want to set factory defaults?" +
						"\n\nThe following settings will be restored to their factory default values:\n\n" +
						"  -Relay Control Triggers\n" +
						"  -Relay Control Condition\n" +
						"  -Relay Min. Energize Time\n" +
						"  -Relay Control Failsafe\n" +
						"  -Relay Control Latch",
						"Set Factory Defaults?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

				if (DialogResult.Yes == settoDefaultWarning.ShowDialog(this))
				{
					// Each button uses the same order: create busyWait, start the task, then call
					// ShowDialog, which blocks this handler until the dialog closes while the task
					// drives the dialog through Invoke. Showing the dialog first would block
					// before the task could start.
					busyWait = new frmBusyWait(ranger);
					ApplyRefreshRelayControlTask(true, true);
					busyWait.ShowDialog(this);
				}
			}
		}

		/// <summary>
		/// Resets all eight rows to "None" in the table only; nothing reaches the device until
		/// Apply.
		/// </summary>
		private void btnClearTable_Click(object sender, EventArgs e)
		{
			ClearRelayTriggersAll();
		}

		/// <summary>
		/// This button is visible only when FillRelayControlState finds relay control enabled,
		/// latched and DOUT[0] off. The unlatch itself is done by the parent's output toggle task.
		/// </summary>
		private void btnUnlatchRelay_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				parent.ToggleDOUT1Task();
			}
		}

		/// <summary>
		/// Delegates entirely to the parent's sensor report task.
		/// </summary>
		private void btnUpdateValues_Click(object sender, EventArgs e)
		{
			parent.SensorReportTask();
		}

		/// <summary>
		/// Runs the apply task in read-only mode: it re-reads the settings and refills the form,
		/// dropping any edits not yet applied.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				busyWait = new frmBusyWait(ranger);
				ApplyRefreshRelayControlTask(false, false);
				busyWait.ShowDialog(this);
			}
		}

		/// <summary>
		/// The whole trigger table is validated first. If any row has an error, a dialog lists the
		/// errors and nothing is sent.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			if (ranger.IsConnected)
			{
				if(CheckRelayTriggerList())
				{
					busyWait = new frmBusyWait(ranger);
					ApplyRefreshRelayControlTask(true, false);
					busyWait.ShowDialog(this);
				}
			}
		}

		/// <summary>
		/// Shared body of Apply, Refresh and Set to Defaults. With apply false it only reads; with
		/// apply true it writes, and setDefaults swaps each changed-mark test for the
		/// factory-default command. A failing step exits with continue, which in this do-while
		/// jumps straight to the loop condition: busyWait.Done receives the failing status, and the
		/// whole sequence reruns from the start while Done returns false. Relay control is switched
		/// off before the other settings are written, and switched on only after the triggers have
		/// been read back.
		/// </summary>
		public Task<CommandStatus> ApplyRefreshRelayControlTask(bool apply, bool setDefaults)
		{
			return Task.Factory.StartNew(() =>
			{
				CommandStatus status = CommandStatus.Succeeded;

				do
				{
					// Every pass, retries included, first resets the dialog to its marquee and
					// wakes the console again.
					Invoke(new VoidDelegate(busyWait.DisplayMarquee));
					
					Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
					ranger.WakeAndResetConsole();

					if(apply)
					{
						// Disable is sent first when defaults are being set, or when the Disabled
						// radio is marked as changed and is checked.
						if (setDefaults || (rbRelayControlDisable.BackColor == changed_style.BackColor && (bool)Invoke(new RadioButtonDelegate(getRadioButtonState), rbRelayControlDisable)))
						{
							Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Relay Control Disabled");

							status = ranger.RelayControl.SetEnabled(false);
							if (status != CommandStatus.Succeeded)
							{
								continue;
							}
						}

						// Each setting below follows the same pattern: in defaults mode it sends
						// the factory-default command, otherwise it sends the user's value only if
						// its control is yellow.
						if (setDefaults)
						{
							Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Relay Min. Energize Time to Factory Default");

							status = ranger.RelayControl.SetMinEnergizeSecsFactoryDefault();
							if (status != CommandStatus.Succeeded)
							{
								continue;
							}
						}
						else if (tbMinEnergizeSeconds.BackColor == changed_style.BackColor)
						{
							Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Relay Min. Energize Time");

							// Only a yellow box reaches this branch.
							// tbMinEnergizeSeconds_TextChanged makes it yellow for empty text, or
							// for a whole number from 1 to 43200 that differs from the device.
							uint relayMinEnergizeSeconds;
							Ranger.TryParseTimeSpan((string)Invoke(new TextBoxDelegate(getTextBoxText), tbMinEnergizeSeconds), out relayMinEnergizeSeconds);

							status = ranger.RelayControl.SetMinEnergizeSecs(relayMinEnergizeSeconds);
							if (status != CommandStatus.Succeeded)
							{
								continue;
							}
						}

						if (setDefaults)
						{
							Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Relay Control Condition to Factory Default");

							status = ranger.RelayControl.SetConditionFactoryDefault();
							if (status != CommandStatus.Succeeded)
							{
								continue;
							}
						}
						else if (cbTriggerCondition.BackColor == changed_style.BackColor)
						{
							Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Relay Control Condition");

							string condition = (string)Invoke(new ComboBoxDelegate(getComboBoxText), cbTriggerCondition);
							status = ranger.RelayControl.SetCondition(condition);
							if (status != CommandStatus.Succeeded)
							{
								continue;
							}
						}

						if (setDefaults)
						{
							Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Failsafe to Factory Default");

							status = ranger.RelayControl.SetFailsafeFactoryDefault();
							if (status != CommandStatus.Succeeded)
							{
								continue;
							}
						}
						else if (cbRelayControlFailsafe.BackColor == changed_style.BackColor)
						{
							Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Failsafe");

							status = ranger.RelayControl.SetFailsafe(cbRelayControlFailsafe.Checked);
							if (status != CommandStatus.Succeeded)
							{
								continue;
							}
						}

						// Latch is written only when the device reports latching support. On other
						// devices FillRelayControlForm disables the check box, and its handler
						// then leaves it white.
						if (ranger.RelayControl.SupportsLatching)
						{
							if (setDefaults)
							{
								Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Latch to Factory Default");

								status = ranger.RelayControl.SetLatchFactoryDefault();
								if (status != CommandStatus.Succeeded)
								{
									continue;
								}
							}
							else if (cbRelayControlLatch.BackColor == changed_style.BackColor)
							{
								Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Latch");

								status = ranger.RelayControl.SetLatch(cbRelayControlLatch.Checked);
								if (status != CommandStatus.Succeeded)
								{
									continue;
								}
							}
						}

						// Defaults mode clears the device's triggers. Otherwise the whole table,
						// unchanged rows included, is sent as one CSV import, but only when some
						// cell carries changed_style.
						if (setDefaults)
						{
							Invoke(new StringDelegate(busyWait.DisplayMessage), "Clearing Relay Control Triggers");

							status = ranger.RelayControl.ClearTriggers();
							if (status != CommandStatus.Succeeded)
							{
								continue;
							}
						}
						else if (triggerList_HasChanged())
						{
							Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Relay Control Triggers");	

							status = ranger.RelayControl.ImportTriggers(triggerList_GenerateCSV());
							if (status != CommandStatus.Succeeded)
							{
								continue;
							}
							// After a successful import, a fixed 500 ms wait comes before the
							// triggers are read back.
							Thread.Sleep(500);
						}

						Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Relay Control Triggers");

						// Every apply reads the device back, so the closing FillRelayControlForm
						// shows the device's actual state rather than the edited values, and
						// settings the device accepted lose their yellow mark.
						status = ranger.RelayControl.Refresh();
						if (status != CommandStatus.Succeeded)
						{
							continue;
						}

						// Enable is sent last, after the settings and triggers have been written
						// and re-read, and only when the Enabled radio is marked as changed and is
						// checked. Defaults mode never re-enables.
						if (!setDefaults && rbRelayControlEnable.BackColor == changed_style.BackColor && (bool)Invoke(new RadioButtonDelegate(getRadioButtonState), rbRelayControlEnable))
						{
							Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Relay Control Enabled");

							status = ranger.RelayControl.SetEnabled(true);
							if (status != CommandStatus.Succeeded)
							{
								continue;
							}
						}
					}
					else
					{
						Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading Relay Control Settings");

						status = ranger.RelayControl.Refresh();
						if (status != CommandStatus.Succeeded)
						{
							continue;
						}
					}

					// The form is refilled only after a completed pass; a failing step skips this
					// call, so a failed pass leaves the form as it was.
					Invoke(new VoidDelegate(FillRelayControlForm));
				}
				while (!(bool)Invoke(new TaskDoneDelegate(busyWait.Done), status));

				return status;
			});
		}

		/// <summary>
		/// Apply is enabled only while connected and while at least one control or trigger cell is
		/// marked yellow. Every change handler ends by calling this, so the button follows the
		/// marks.
		/// </summary>
		private void btnApply_refresh()
		{
			btnApply.Enabled = ranger.IsConnected &&
				(rbRelayControlEnable.BackColor == changed_style.BackColor
				|| rbRelayControlDisable.BackColor == changed_style.BackColor
				|| cbRelayControlFailsafe.BackColor == changed_style.BackColor
				|| cbRelayControlLatch.BackColor == changed_style.BackColor
				|| cbTriggerCondition.BackColor == changed_style.BackColor
				|| tbMinEnergizeSeconds.BackColor == changed_style.BackColor
				|| triggerList_HasChanged());
		}

		/// <summary>
		/// With the "=" comparator, the thresholds act as 0/1 flags and must be opposite. Writing
		/// one threshold sets the other to its complement: energize "0" gives de-energize "1", and
		/// any other text gives "0", and likewise in the other direction.
		/// </summary>
		void swapBooleanValues(int rownum, int column)
		{
			if (column == COL_THRESHOLD_ENERGIZE)
			{
				if (triggersList[COL_THRESHOLD_ENERGIZE, rownum].Value.ToString() == "0")
				{
					triggersList[COL_THRESHOLD_DEENERGIZE, rownum].Value = "1";
				}
				else
				{
					triggersList[COL_THRESHOLD_DEENERGIZE, rownum].Value = "0";
				}
			}
			else if (column == COL_THRESHOLD_DEENERGIZE)
			{
				if (triggersList[COL_THRESHOLD_DEENERGIZE, rownum].Value.ToString() == "0")
				{
					triggersList[COL_THRESHOLD_ENERGIZE, rownum].Value = "1";
				}
				else
				{
					triggersList[COL_THRESHOLD_ENERGIZE, rownum].Value = "0";
				}
			}
		}

		/// <summary>
		/// Central change handler for the trigger grid. It keeps each row consistent and marks the
		/// edited cell by comparing it with the device trigger at the same index. A row index at or
		/// past ranger.RelayControl.Triggers.Count has no stored trigger, so a non-empty entry
		/// there counts as a change. Most offline branches use the default style instead of yellow,
		/// and the handler always ends by refreshing the Apply button.
		/// </summary>
		private void triggerList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView dgv = sender as DataGridView;
			int col = e.ColumnIndex;
			int row = e.RowIndex;

			// Header cells report index -1 and are ignored here, but the Apply state is still
			// refreshed.
			if (col >= 0 && col < dgv.Columns.Count && row >= 0 && row < dgv.Rows.Count)
			{
				switch (col)
				{
					case COL_SOURCE:
						// Source column: "None" empties and locks every other cell in the row. Any
						// other source fills in the live value, unlocks the comparator and
						// thresholds, and loads that source's comparator choices.
						if (!string.IsNullOrEmpty(dgv[col, row].Value?.ToString()))
						{
							if (dgv[col, row].Value.ToString() == "None")
							{
								dgv[COL_VALUE, row].Value = string.Empty;
								dgv[COL_VALUE, row].ReadOnly = true;
								dgv[COL_VALUE, row].Style = dgv.DefaultCellStyle;
								dgv[COL_COMPARATOR, row].Value = string.Empty;
								dgv[COL_COMPARATOR, row].ReadOnly = true;
								dgv[COL_THRESHOLD_ENERGIZE, row].Value = string.Empty;
								dgv[COL_THRESHOLD_ENERGIZE, row].ReadOnly = true;
								dgv[COL_COMPARATOR_DEENERGIZE, row].Value = string.Empty;
								dgv[COL_COMPARATOR_DEENERGIZE, row].ReadOnly = true;
								dgv[COL_THRESHOLD_DEENERGIZE, row].Value = string.Empty;
								dgv[COL_THRESHOLD_DEENERGIZE, row].ReadOnly = true;

								// Setting a stored trigger's source to "None" counts as a change;
								// a row beyond the stored triggers going to "None" does not.
								if (row < ranger.RelayControl.Triggers.Count)
								{
									if(!parent.getOfflineMode())
									{
										dgv[col, row].Style = changed_style;
									}
									else
									{
										dgv[col, row].Style = dgv.DefaultCellStyle;
									}
								}
								else
								{
									dgv[col, row].Style = dgv.DefaultCellStyle;
								}
							}
							else
							{
								dgv[COL_VALUE, row].Value = ranger.RelayControl.TriggerStringValue(dgv[col, row].Value.ToString());
								dgv[COL_VALUE, row].Style = current_value_style;
								dgv[COL_COMPARATOR, row].ReadOnly = false;
								dgv[COL_THRESHOLD_ENERGIZE, row].ReadOnly = false;
								dgv[COL_THRESHOLD_DEENERGIZE, row].ReadOnly = false;

								// Comparator choices differ per source, so this cell gets its own
								// DataSource, which replaces the column's fixed ">", "<", "="
								// items.
								DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgv[COL_COMPARATOR, row];
								comboCell.DataSource = ranger.RelayControl.TriggerStringComparatorList(dgv[col, row].Value.ToString());

								if (row < ranger.RelayControl.Triggers.Count)
								{
									// When the source differs from the stored one, the current
									// comparator is kept only if the new source allows it,
									// otherwise the first allowed one is used, and both thresholds
									// are blanked for re-entry.
									if (dgv[col, row].Value.ToString() != ranger.RelayControl.TagPathToTriggerString(ranger.RelayControl.Triggers[row].TagPath))
									{
										if (!parent.getOfflineMode())
										{
											dgv[col, row].Style = changed_style;
										}
										else
										{
											dgv[col, row].Style = dgv.DefaultCellStyle;
										}

										// "(IList)DataSource ?? Items" reads the choices from
										// DataSource when it is set and falls back to Items
										// otherwise, since the list may live in either.
										if (string.IsNullOrEmpty(dgv[COL_COMPARATOR, row].Value?.ToString()) || !((IList)comboCell.DataSource ?? comboCell.Items).Contains(dgv[COL_COMPARATOR, row].Value.ToString()))
										{
											dgv[COL_COMPARATOR, row].Value = ((IList)comboCell.DataSource ?? comboCell.Items)[0].ToString();
										}

										dgv[COL_THRESHOLD_ENERGIZE, row].Value = string.Empty;
										dgv[COL_THRESHOLD_DEENERGIZE, row].Value = string.Empty;
									}
									else
									{
										// Going back to the stored source restores the stored
										// comparator and thresholds from relayTriggersList and
										// clears the mark.
										dgv[COL_COMPARATOR, row].Value = ranger.RelayControl.TriggerComparatorToString(relayTriggersList[row].Comparator);
										dgv[COL_THRESHOLD_ENERGIZE, row].Value = relayTriggersList[row].Threshold_energize.ToString();
										dgv[COL_THRESHOLD_DEENERGIZE, row].Value = relayTriggersList[row].Threshold_deenergize.ToString();
										dgv[col, row].Style = dgv.DefaultCellStyle;
									}
								}
								else
								{
									if (!parent.getOfflineMode())
									{
										dgv[col, row].Style = changed_style;
									}
									else
									{
										dgv[col, row].Style = dgv.DefaultCellStyle;
									}

									// A new row that gets a source starts with the first allowed
									// comparator.
									dgv[COL_COMPARATOR, row].Value = ((IList)comboCell.DataSource ?? comboCell.Items)[0].ToString();
								}
							}
						}
						else
						{
							dgv[col, row].Style = dgv.DefaultCellStyle;
						}						
						break;
					// Comparator column: the read-only de-energize comparator is derived as the
					// opposite test. "=" stays "=", "<" gives ">=", and anything else (">") gives
					// "<=". For example, "energize when value < 5" pairs with "de-energize when
					// value >=" the de-energize threshold.
					case COL_COMPARATOR:
						if (!string.IsNullOrEmpty(dgv[col, row].Value?.ToString()))
						{
							if (dgv[COL_COMPARATOR, row].Value.ToString() == "=")
							{
								dgv[COL_COMPARATOR_DEENERGIZE, row].Value = "=";
							}
							else if (dgv[COL_COMPARATOR, row].Value.ToString() == "<")
							{
								dgv[COL_COMPARATOR_DEENERGIZE, row].Value = ">=";
							}
							else
							{
								dgv[COL_COMPARATOR_DEENERGIZE, row].Value = "<=";
							}

							if (row < ranger.RelayControl.Triggers.Count)
							{
								if (dgv[col, row].Value.ToString() != ranger.RelayControl.TriggerComparatorToString(ranger.RelayControl.Triggers[row].Comparator))
								{
									if (!parent.getOfflineMode())
									{
										dgv[col, row].Style = changed_style;
										dgv[COL_COMPARATOR_DEENERGIZE, row].Style = changed_style;
									}
									else
									{
										dgv[col, row].Style = dgv.DefaultCellStyle;
										dgv[COL_COMPARATOR_DEENERGIZE, row].Style = dgv.DefaultCellStyle;
									}

									dgv[COL_COMPARATOR_DEENERGIZE, row].Style = changed_style;
								}
								else
								{
									dgv[col, row].Style = dgv.DefaultCellStyle;
									dgv[COL_COMPARATOR_DEENERGIZE, row].Style = dgv.DefaultCellStyle;
								}
							}
							else
							{
								if (!parent.getOfflineMode())
								{
									dgv[col, row].Style = changed_style;
									dgv[COL_COMPARATOR_DEENERGIZE, row].Style = changed_style;
								}
								else
								{
									dgv[col, row].Style = dgv.DefaultCellStyle;
									dgv[COL_COMPARATOR_DEENERGIZE, row].Style = dgv.DefaultCellStyle;
								}
							}
						}
						else//Set back to default entry
						{
							// Emptying the comparator also empties its derived partner; this
							// counts as a change only for a stored trigger.
							dgv[COL_COMPARATOR_DEENERGIZE, row].Value = string.Empty;

							if (row < ranger.RelayControl.Triggers.Count)
							{
								if (!parent.getOfflineMode())
								{
									dgv[col, row].Style = changed_style;
									dgv[COL_COMPARATOR_DEENERGIZE, row].Style = changed_style;
								}
								else
								{
									dgv[col, row].Style = dgv.DefaultCellStyle;
									dgv[COL_COMPARATOR_DEENERGIZE, row].Style = dgv.DefaultCellStyle;
								}
							}
							else
							{
								dgv[col, row].Style = dgv.DefaultCellStyle;
								dgv[COL_COMPARATOR_DEENERGIZE, row].Style = dgv.DefaultCellStyle;
							}
						}
						break;
					// Energize threshold: text that does not parse as a double turns red. With
					// "=", only 0 or 1 is allowed; either one updates the partner threshold, while
					// any other number turns red and the break skips the comparison below.
					case COL_THRESHOLD_ENERGIZE:
						if (!string.IsNullOrEmpty(dgv[col, row].Value?.ToString()))
						{
							double num;
							if (!double.TryParse(dgv[col, row].Value?.ToString(), out num))
							{
								dgv[col, row].Style = invalid_style;
							}
							else
							{
								if ("=" == dgv[COL_COMPARATOR, row].Value.ToString())
								{
									if (0.0 == num || 1.0 == num)
									{
										swapBooleanValues(row, col);
									}
									else
									{
										dgv[col, row].Style = invalid_style;
										break;
									}
								}

								if (row < ranger.RelayControl.Triggers.Count)
								{
									// Values are compared as doubles, so "5" and "5.0" both clear
									// the mark against a stored 5.
									if (num != ranger.RelayControl.Triggers[row].Threshold_energize)
									{
										if (!parent.getOfflineMode())
										{
											dgv[col, row].Style = changed_style;
										}
										else
										{
											dgv[col, row].Style = dgv.DefaultCellStyle;
										}
									}
									else
									{
										dgv[col, row].Style = dgv.DefaultCellStyle;
									}
								}
								else
								{
									if (!parent.getOfflineMode())
									{
										dgv[col, row].Style = changed_style;
									}
									else
									{
										dgv[col, row].Style = dgv.DefaultCellStyle;
									}
								}
							}
						}
						else
						{
							// Clearing a stored trigger's threshold counts as a change; clearing
							// it on a new row does not.
							if (row < ranger.RelayControl.Triggers.Count)
							{
								if (!parent.getOfflineMode())
								{
									dgv[col, row].Style = changed_style;
								}
								else
								{
									dgv[col, row].Style = dgv.DefaultCellStyle;
								}
							}
							else
							{
								dgv[col, row].Style = dgv.DefaultCellStyle;
							}
						}						
						break;
					// Mirror of the energize threshold case, compared against the stored
					// de-energize threshold.
					case COL_THRESHOLD_DEENERGIZE:
						if (!string.IsNullOrEmpty(dgv[col, row].Value?.ToString()))
						{
							double num;
							if (!double.TryParse(dgv[col, row].Value?.ToString(), out num))
							{
								dgv[col, row].Style = invalid_style;
							}
							else
							{
								if ("=" == dgv[COL_COMPARATOR, row].Value.ToString())
								{
									if (0.0 == num || 1.0 == num)
									{
										swapBooleanValues(row, col);
									}
									else
									{
										dgv[col, row].Style = invalid_style;
										break;
									}
								}

								if (row < ranger.RelayControl.Triggers.Count)
								{
									if (num != ranger.RelayControl.Triggers[row].Threshold_deenergize)
									{
										if (!parent.getOfflineMode())
										{
											dgv[col, row].Style = changed_style;
										}
										else
										{
											dgv[col, row].Style = dgv.DefaultCellStyle;
										}
									}
									else
									{
										dgv[col, row].Style = dgv.DefaultCellStyle;
									}
								}
								else
								{
									if (!parent.getOfflineMode())
									{
										dgv[col, row].Style = changed_style;
									}
									else
									{
										dgv[col, row].Style = dgv.DefaultCellStyle;
									}
								}
							}
						}
						else
						{
							if (row < ranger.RelayControl.Triggers.Count)
							{
								if (!parent.getOfflineMode())
								{
									dgv[col, row].Style = changed_style;
								}
								else
								{
									dgv[col, row].Style = dgv.DefaultCellStyle;
								}
							}
							else
							{
								dgv[col, row].Style = dgv.DefaultCellStyle;
							}
						}						
						break;
				}
			}

			btnApply_refresh();
		}

		/// <summary>
		/// Commits as soon as the current cell becomes dirty, so a combo selection or typed text
		/// raises CellValueChanged at once rather than when the cell is left. The editor then takes
		/// the cell's new back color, so a yellow or red mark shows while editing.
		/// </summary>
		private void triggerList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (triggersList.IsCurrentCellDirty)
			{
				triggersList.CommitEdit(DataGridViewDataErrorContexts.Commit);
				triggersList.EditingControl.BackColor = triggersList.CurrentCell.Style.BackColor;
				triggersList.EditingPanel.BackColor = triggersList.CurrentCell.Style.BackColor;
			}
		}

		/// <summary>
		/// A left double-click enters edit mode on the clicked cell and opens the drop-down of a
		/// combo cell, so one double-click is enough to pick a value.
		/// </summary>
		private void triggerList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			DataGridView dgv = sender as DataGridView;
			int row = triggersList.HitTest(e.X, e.Y).RowIndex;
			int col = triggersList.HitTest(e.X, e.Y).ColumnIndex;

			if (row >= 0 && row < dgv.Rows.Count && col >= 0 && col < dgv.Columns.Count && e.Clicks == 2 && e.Button == MouseButtons.Left)
			{
				triggersList.CurrentCell = triggersList[col, row];
				triggersList.BeginEdit(true);
				if (triggersList.CurrentCell is DataGridViewComboBoxCell)
				{
					ComboBox cb = (ComboBox)triggersList.EditingControl;
					if (cb != null)
					{
						cb.DroppedDown = true;
					}
				}
			}
		}

		/// <summary>
		/// True if any grid cell holds the changed_style instance itself; another style object that
		/// is also yellow would not count.
		/// </summary>
		private bool triggerList_HasChanged()
		{
			foreach (DataGridViewRow r in triggersList.Rows)
			{
				foreach (DataGridViewCell c in r.Cells)
				{
					if(c.Style == changed_style)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Turns one row into a Trigger when the row is complete and consistent; otherwise it
		/// returns false with a null trigger. "&gt;" needs energize &gt;= de-energize (10 and 8
		/// pass, 5 and 8 fail), "&lt;" needs energize &lt;= de-energize, and "=" accepts any pair.
		/// The TagPath comes from the source's display string.
		/// </summary>
		private bool ValidateRelayTrigger(int row, out RelayControl.Trigger trigger)
		{
			// A fresh Trigger is needed because the out arguments below parse the thresholds
			// straight into its fields.
			trigger = new RelayControl.Trigger();
			if (row < triggersList.Rows.Count)
			{
				if (!string.IsNullOrEmpty(triggersList[COL_SOURCE, row].Value?.ToString())
					&& "None" != triggersList[COL_SOURCE, row].Value.ToString() 
					&& !string.IsNullOrEmpty(triggersList[COL_COMPARATOR, row].Value.ToString()))
				{
					if (double.TryParse(triggersList[COL_THRESHOLD_ENERGIZE, row].Value?.ToString(), out trigger.Threshold_energize))
					{
						if (double.TryParse(triggersList[COL_THRESHOLD_DEENERGIZE, row].Value?.ToString(), out trigger.Threshold_deenergize))
						{
							trigger.Comparator = ranger.RelayControl.StringToTriggerComparator(triggersList[COL_COMPARATOR, row].Value.ToString());
							if (RelayControl.Trigger.TRIGGER_COMPARATOR.EQUAL_TO == trigger.Comparator ||
								(trigger.Comparator == RelayControl.Trigger.TRIGGER_COMPARATOR.GREATER_THAN && trigger.Threshold_energize >= trigger.Threshold_deenergize) ||
								(RelayControl.Trigger.TRIGGER_COMPARATOR.LESS_THAN == trigger.Comparator && trigger.Threshold_energize <= trigger.Threshold_deenergize))
							{
								trigger.TagPath = ranger.RelayControl.TriggerStringToTagPath(triggersList[COL_SOURCE, row].Value.ToString());

								return true;
							}
						}
					}
				}
			}

			trigger = null;

			return false;
		}

		/// <summary>
		/// Pre-Apply check that gathers each row's errors into one dialog and returns false if any
		/// row fails. Rows with an empty or "None" source are skipped. Row numbers are 1-based, so
		/// the first table row is reported as "Row 1".
		/// </summary>
		private bool CheckRelayTriggerList()
		{
			int errors = 0;
			string errorString = string.Empty;
			List<string> memberStringsUsed = new List<string>();

			for (int i = 0; i < triggersList.Rows.Count; i++) 
			{
				if (!string.IsNullOrEmpty(triggersList[COL_SOURCE, i].Value?.ToString())
					&& "None" != triggersList[COL_SOURCE, i].Value.ToString())
				{
					int localErrors = 0;
					string localErrorString = string.Empty;

					if (string.IsNullOrEmpty(triggersList[COL_COMPARATOR, i].Value.ToString()))
					{
						localErrors++;
						localErrorString += "\n  -Missing Comparator";
					}

					double threshold_energize;
					if (!double.TryParse(triggersList[COL_THRESHOLD_ENERGIZE, i].Value?.ToString(), out threshold_energize))
					{
						localErrors++;
						localErrorString += "\n  -Invalid Energize Threshold";
					}

					double threshold_deenergize;
					if (!double.TryParse(triggersList[COL_THRESHOLD_DEENERGIZE, i].Value?.ToString(), out threshold_deenergize))
					{
						localErrors++;
						localErrorString += "\n  -Invalid De-energize Threshold";
					}

					if (ranger.RelayControl.TriggerComparatorToString(RelayControl.Trigger.TRIGGER_COMPARATOR.GREATER_THAN) == triggersList[COL_COMPARATOR, i].Value.ToString() && threshold_energize < threshold_deenergize)
					{
						localErrors++;
						localErrorString += "\n  -Energize Threshold must be >= De-energize Threshold";
					}
					else if (ranger.RelayControl.TriggerComparatorToString(RelayControl.Trigger.TRIGGER_COMPARATOR.LESS_THAN) == triggersList[COL_COMPARATOR, i].Value.ToString() && threshold_energize > threshold_deenergize)
					{
						localErrors++;
						localErrorString += "\n  -Energize Threshold must be <= De-energize Threshold";
					}
					
					// Duplicates are checked only among rows with no other errors, and by tag
					// path, so two display strings that map to one tag path count as duplicates.
					// The first occurrence is kept and later ones are reported.
					if (localErrors == 0)//Check for duplicates
					{
						string memberString = ranger.RelayControl.TriggerStringToTagPath(triggersList[COL_SOURCE, i].Value.ToString());

						if (memberStringsUsed.Contains(memberString))
						{
							localErrors++;
							localErrorString += "\n  -Duplicate Source";
						}
						else
						{
							memberStringsUsed.Add(memberString);
						}
					}

					if (localErrors > 0)
					{
						errors++;
						errorString += "\nRow " + (i + 1).ToString() + ":";
						errorString += localErrorString;
					}
				}
			}

			if (errors > 0)
			{
				frmDialog errorDlg = new frmDialog("The Relay Control Trigger List contains the following errors:" + errorString, "Relay Control Trigger Errors", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
				errorDlg.ShowDialog(this);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Builds the trigger import text: a #NAMES line, a #TYPES line, #ROWS with the count, then
		/// one "tagPath,comparator,energize,deenergize" line for each row that ValidateRelayTrigger
		/// accepts. Rows it rejects are left out and the count covers only written rows; three
		/// valid rows out of eight give "#ROWS,3".
		/// </summary>
		public string triggerList_GenerateCSV()
		{
			string csv =
				"#NAMES\n" +
				"tagPath,comparator,threshold_energize,threshold_deenergize\n" +
				"#TYPES\n" +
				"str,str,str,str\n";

			int rows = 0;
			string rowsString = "#ROWS,{0}\n";
			string data = string.Empty;

 			for (int i = 0; i < triggersList.Rows.Count; i++)
			{
				RelayControl.Trigger trigger;
				if (ValidateRelayTrigger(i, out trigger))
				{					
					// Thresholds use invariant culture with "G9", so the decimal separator is
					// always '.' and up to nine significant digits are kept; 12.5 is written
					// "12.5" whatever the user's locale.
					data += string.Format("{0},{1},{2},{3}\n",
						trigger.TagPath,
						ranger.RelayControl.TriggerComparatorToString(trigger.Comparator),
						trigger.Threshold_energize.ToString("G9", System.Globalization.CultureInfo.InvariantCulture),
						trigger.Threshold_deenergize.ToString("G9", System.Globalization.CultureInfo.InvariantCulture));

					rows++;
				}
			}

			rowsString = string.Format(rowsString, rows);
			return csv + rowsString + data;
		}
		#endregion

		#region Fill Methods
		/// <summary>
		/// Blank state for when there is no device: nothing checked, check boxes indeterminate,
		/// every mark white, every row "None" and no condition selected.
		/// </summary>
		public void ClearRelayControlForm()
		{
			lblRelayControlState.Text = string.Empty;
			lblRelayControlState.ForeColor = System.Drawing.Color.Black;
			rbRelayControlEnable.Checked = false;
			rbRelayControlEnable.BackColor = System.Drawing.Color.White;
			rbRelayControlDisable.Checked = false;
			rbRelayControlDisable.BackColor = System.Drawing.Color.White;
			cbRelayControlFailsafe.Checked = false;
			// Setting Indeterminate after Checked = false makes the box show neither value.
			cbRelayControlFailsafe.CheckState = CheckState.Indeterminate;
			cbRelayControlFailsafe.BackColor = System.Drawing.Color.White;
			cbRelayControlLatch.Checked = false;
			cbRelayControlLatch.CheckState = CheckState.Indeterminate;
			cbRelayControlLatch.BackColor = System.Drawing.Color.White;
			ClearRelayTriggersAll();
			cbTriggerCondition.SelectedIndex = -1;
			cbTriggerCondition.BackColor = System.Drawing.Color.White;
			tbMinEnergizeSeconds.Text = string.Empty;
			tbMinEnergizeSeconds.BackColor = System.Drawing.Color.White;

			btnUnlatchRelay.Visible = false;
		}

		/// <summary>
		/// Copies ranger.RelayControl into every control, then calls each change handler directly
		/// so the marks are recomputed against the new device values. Does nothing in offline mode.
		/// </summary>
		public void FillRelayControlForm()
		{
			if(!parent.getOfflineMode())
			{
				FillRelayControlState();

				// Both radio handlers are detached while the pair is set, then the handler runs
				// once with both already updated, so it never compares a half-updated pair.
				rbRelayControlEnable.CheckedChanged -= rbEnableDisable_CheckedChanged;
				rbRelayControlDisable.CheckedChanged -= rbEnableDisable_CheckedChanged;
				rbRelayControlEnable.Checked = ranger.RelayControl.Enabled;
				rbRelayControlDisable.Checked = !ranger.RelayControl.Enabled;
				rbRelayControlEnable.CheckedChanged += rbEnableDisable_CheckedChanged;
				rbRelayControlDisable.CheckedChanged += rbEnableDisable_CheckedChanged;
				rbEnableDisable_CheckedChanged(this, new EventArgs());

				// Only ALL_TRIGGERS_ACTIVE shows "ALL"; every other condition value falls back to
				// "ANY".
				switch(ranger.RelayControl.Condition)
				{
					case RelayControl.TRIGGERS_CONDITION.ALL_TRIGGERS_ACTIVE:
						cbTriggerCondition.Text = "ALL";
						break;
					default:
						cbTriggerCondition.Text = "ANY";
						break;
				}
				cbTriggerCondition_SelectedIndexChanged(this, new EventArgs());

				tbMinEnergizeSeconds.Text = ranger.RelayControl.Min_Energize_Secs.ToString();
				tbMinEnergizeSeconds_TextChanged(this, new EventArgs());

				cbRelayControlFailsafe.Checked = ranger.RelayControl.Failsafe;
				// Checked reads as true for an indeterminate box, so setting Checked to true alone
				// would leave a box that ClearRelayControlForm made indeterminate unchanged;
				// CheckState is therefore set explicitly.
				cbRelayControlFailsafe.CheckState = cbRelayControlFailsafe.Checked ? CheckState.Checked : CheckState.Unchecked;
				cbRelayControlFailsafe_CheckedChanged(this, new EventArgs());

				// Without latching support, the box is disabled and unchecked, and its handler
				// then leaves it white because it requires Enabled.
				if (ranger.RelayControl.SupportsLatching)
				{
					cbRelayControlLatch.Enabled = true;
					cbRelayControlLatch.Checked = ranger.RelayControl.Latch;
				}
				else
				{
					cbRelayControlLatch.Enabled = false;
					cbRelayControlLatch.Checked = false;
				}
				cbRelayControlLatch.CheckState = cbRelayControlLatch.Checked ? CheckState.Checked : CheckState.Unchecked;
				cbRelayControlLatch_CheckedChanged(this, new EventArgs());

				// The trigger table is filled last, after which the parent's output displays are
				// refreshed.
				FillRelayTriggersList(ranger.RelayControl.Triggers);

				parent.RefreshIOTabDOUT1();
				parent.RefreshIOTabDOUT1Pulse();
			}
		}

		/// <summary>
		/// Sets the status label. Enabled with DOUT[0] off and latch on reads "Enabled, Latched
		/// De-energized"; enabled with DOUT[0] on reads "Enabled, Energized" in green. DOUT[0]'s
		/// state stands for the relay's energized state.
		/// </summary>
		public void FillRelayControlState()
		{
			if(!parent.getOfflineMode())
			{
				if (ranger.RelayControl.Supported)
				{
					if (ranger.RelayControl.Enabled)
					{
						lblRelayControlState.Text = "Enabled, " + (ranger.Sensor.DOUT[0].State ? "Energized" : (ranger.RelayControl.Latch ? "Latched " : string.Empty) + "De-energized");
						lblRelayControlState.ForeColor = ranger.Sensor.DOUT[0].State ? Color.Green : System.Drawing.Color.Black;
					}
					else
					{
						lblRelayControlState.Text = "Disabled";
						lblRelayControlState.ForeColor = System.Drawing.Color.Black;
					}
				}
				else
				{
					lblRelayControlState.Text = "Not Supported";
					lblRelayControlState.ForeColor = System.Drawing.Color.Black;
				}

				// The unlatch button is offered only when relay control is enabled, latched and
				// DOUT[0] is off.
				btnUnlatchRelay.Visible = ranger.RelayControl.Enabled && ranger.RelayControl.Latch && !ranger.Sensor.DOUT[0].State;

				parent.FillRangerTabRelayControlState();
			}
		}

		/// <summary>
		/// Refreshes only the live Value column from each row's source, leaving sources,
		/// comparators, thresholds and marks untouched. An empty value returns the cell to the
		/// default style, and "None" rows are included because "None" is not empty.
		/// </summary>
		public void FillRelayTriggersListValues() 
		{
			if(!parent.getOfflineMode())
			{
				foreach (DataGridViewRow r in triggersList.Rows)
				{
					if (!string.IsNullOrEmpty(r.Cells[COL_SOURCE].Value?.ToString()))
					{
						r.Cells[COL_VALUE].Value = ranger.RelayControl.TriggerStringValue(r.Cells[COL_SOURCE].Value.ToString());
						r.Cells[COL_VALUE].Style = string.IsNullOrEmpty(r.Cells[COL_VALUE].Value.ToString()) ? triggersList.DefaultCellStyle : current_value_style;
					}
				}
			}
		}

		/// <summary>
		/// Writes the same status text into every row's Value cell, "None" rows included.
		/// </summary>
		public void ClearRelayTriggersCurrentValues(string status)
		{
			foreach (DataGridViewRow r in triggersList.Rows)
			{
				r.Cells[COL_VALUE].Value = status;
				r.Cells[COL_VALUE].Style = current_value_style;
			}
		}
		
		public void ClearRelayTriggersAll()
		{
			foreach (DataGridViewRow dgvr in triggersList.Rows)
			{
				ClearRelayTriggerRow(dgvr);
			}
		}

		public void ClearRelayTriggersRows(DataGridViewSelectedRowCollection rows)
		{
			foreach (DataGridViewRow dgvr in rows)
			{
				ClearRelayTriggerRow(dgvr);
			}
		}

		/// <summary>
		/// Resets one row to "None" with empty, read-only cells. Only the Value cell's style is
		/// reset; the other cells keep theirs.
		/// </summary>
		private void ClearRelayTriggerRow(DataGridViewRow dgvr)
		{
			dgvr.Cells[COL_SOURCE].Value = "None";

			dgvr.Cells[COL_VALUE].Value = string.Empty;
			dgvr.Cells[COL_VALUE].ReadOnly = true;
			dgvr.Cells[COL_VALUE].Style = dgvr.DefaultCellStyle;

			dgvr.Cells[COL_COMPARATOR].Value = string.Empty;
			dgvr.Cells[COL_COMPARATOR].ReadOnly = true;

			dgvr.Cells[COL_THRESHOLD_ENERGIZE].Value = string.Empty;
			dgvr.Cells[COL_THRESHOLD_ENERGIZE].ReadOnly = true;

			dgvr.Cells[COL_COMPARATOR_DEENERGIZE].Value = string.Empty;
			dgvr.Cells[COL_COMPARATOR_DEENERGIZE].ReadOnly = true;

			dgvr.Cells[COL_THRESHOLD_DEENERGIZE].Value = string.Empty;
			dgvr.Cells[COL_THRESHOLD_DEENERGIZE].ReadOnly = true;
		}

		/// <summary>
		/// Turns yellow marks on the settings controls back to white. Every grid cell returns to
		/// the default style, which also removes red marks.
		/// </summary>
		public void ClearChangeIndications()
		{
			if (changed_style.BackColor == rbRelayControlEnable.BackColor)
			{
				rbRelayControlEnable.BackColor = System.Drawing.Color.White;
			}
			if (changed_style.BackColor == rbRelayControlDisable.BackColor)
			{
				rbRelayControlDisable.BackColor = System.Drawing.Color.White;
			}
			if (changed_style.BackColor == rbRelayControlDisable.BackColor)
			{
				rbRelayControlEnable.BackColor = System.Drawing.Color.White;
			}
			if (changed_style.BackColor == cbRelayControlFailsafe.BackColor)
			{
				cbRelayControlFailsafe.BackColor = System.Drawing.Color.White;
			}
			if (changed_style.BackColor == cbTriggerCondition.BackColor)
			{
				cbTriggerCondition.BackColor = System.Drawing.Color.White;
			}
			if (changed_style.BackColor == tbMinEnergizeSeconds.BackColor)
			{
				tbMinEnergizeSeconds.BackColor = System.Drawing.Color.White;
			}

			foreach(DataGridViewRow r in triggersList.Rows)
			{
				foreach(DataGridViewCell c in r.Cells)
				{
					c.Style = triggersList.DefaultCellStyle;
				}
			}
		}

		/// <summary>
		/// Builds the offline source list from the parent's variant and check boxes instead of from
		/// the device. For example, a HART variant with flow measurement off on every DIN and two
		/// HART boxes checked gives 23 entries: None, three per DIN1 to DIN3, AIN1 to AIN3, and
		/// five per HART address.
		/// </summary>
		public void FillRelayTriggersListOffline()
		{
			Ranger.Variant variant = parent.getOfflineVariant();

			DataGridViewComboBoxColumn cboxColumn = (DataGridViewComboBoxColumn)triggersList.Columns[COL_SOURCE];
			List<string> sourcesList = new List<string>(new string[] { "None" });

			// A Pressure device offers only "None". The DIN entries depend on whether flow
			// measurement is checked for each input on the parent.
			if(Ranger.Variant.Pressure != variant)
			{
				if (parent.cbDIN1FlowMeasurement.Checked)
				{
					sourcesList.AddRange(new string[] { "DIN1 Inst. Flow Rate", "DIN1 Avg. Flow Rate" });
				}
				else
				{
					sourcesList.AddRange(new string[] { "DIN1 State", "DIN1 Inst. Frequency", "DIN1 Avg. Frequency" });
				}
				if (parent.cbDIN2FlowMeasurement.Checked)
				{
					sourcesList.AddRange(new string[] { "DIN2 Inst. Flow Rate", "DIN2 Avg. Flow Rate" });
				}
				else
				{
					sourcesList.AddRange(new string[] { "DIN2 State", "DIN2 Inst. Frequency", "DIN2 Avg. Frequency" });
				}
				sourcesList.AddRange(new string[] { "AIN1" });

				if(Ranger.Variant.HART == variant || Ranger.Variant.Standard == variant)
				{
					if (parent.cbDIN3FlowMeasurement.Checked)
					{
						sourcesList.AddRange(new string[] { "DIN3 Inst. Flow Rate", "DIN3 Avg. Flow Rate" });
					}
					else
					{
						sourcesList.AddRange(new string[] { "DIN3 State", "DIN3 Inst. Frequency", "DIN3 Avg. Frequency" });
					}
					sourcesList.AddRange(new string[] { "AIN2", "AIN3" });
				}

				// Modbus and DIN variants add one source per map entry, as "Slave<id>/<name>"; the
				// Standard variant adds no mapped sources.
				if (Ranger.Variant.Modbus == variant || Ranger.Variant.DIN == variant)
				{
					foreach (Modbus.MapEntry e in ranger.Modbus.MapEntries)
					{
						sourcesList.Add("Slave" + e.SlaveID.ToString() + "/" + e.Name);
					}
				}
				else if (Ranger.Variant.HART == variant)
				{
					CheckBox[] hartSensorCheckboxes = new CheckBox[]
					{
						parent.cbHART0, parent.cbHART1, parent.cbHART2, parent.cbHART3, parent.cbHART4, parent.cbHART5, parent.cbHART6, parent.cbHART7,
						parent.cbHART8, parent.cbHART9, parent.cbHART10, parent.cbHART11, parent.cbHART12, parent.cbHART13, parent.cbHART14, parent.cbHART15
					};

					for (int i = 0; i < 16; i++)
					{
						// Each HART check box is read through Invoke on the parent's getter, which
						// runs the read on the UI thread whichever thread calls this method.
						if ((bool)Invoke(new CheckBoxDelegate(parent.getCheckBoxState), hartSensorCheckboxes[i]))
						{
							sourcesList.Add("HART" + i.ToString() + "/Loop Current");
							sourcesList.Add("HART" + i.ToString() + "/Primary Variable");
							sourcesList.Add("HART" + i.ToString() + "/Secondary Variable");
							sourcesList.Add("HART" + i.ToString() + "/Tertiary Variable");
							sourcesList.Add("HART" + i.ToString() + "/Quaternary Variable");
						}
					}
				}
				else if(Ranger.Variant.SDI12 == variant)
				{
					foreach(SDI12.MapEntry e in ranger.SDI12.MapEntries)
					{
						sourcesList.Add("Sensor" + e.SensorAddress.ToString() + "/" + e.Name);
					}
				}
			}

			// Assigning DataSource replaces the Source column's choices with this list.
			cboxColumn.DataSource = sourcesList.ToArray();
		}

		/// <summary>
		/// Rebuilds the table from a device trigger list, online only. Each row is wiped and
		/// unlocked, then row i takes trigger i if its source maps to a string present in the
		/// source choices. Triggers past the eighth are not shown, and rows past the end of the
		/// list become "None". Sources that cannot be shown are collected once each and, if relay
		/// control is enabled, reported in the warning dialog, with the form brought forward.
		/// </summary>
		public void FillRelayTriggersList(List<RelayControl.Trigger> triggers)
		{
			if (!parent.getOfflineMode())
			{
				relayTriggersList = triggers;
				DataGridViewComboBoxColumn cboxColumn = (DataGridViewComboBoxColumn)triggersList.Columns[COL_SOURCE];
				// The choices are read from DataSource, which Mono does not copy into Items.
				cboxColumn.DataSource = ranger.RelayControl.TriggerStringList();

				List<string> invalidMemberStrings = new List<string>();

				foreach (DataGridViewRow r in triggersList.Rows)
				{
					foreach (DataGridViewCell c in r.Cells)
					{
						c.Value = string.Empty;
						c.ReadOnly = false;
						c.Style = triggersList.DefaultCellStyle;
					}
					// Value and the de-energize comparator are locked again because the form
					// computes them.
					r.Cells[COL_VALUE].ReadOnly = true;
					r.Cells[COL_COMPARATOR_DEENERGIZE].ReadOnly = true;

					if(r.Index < relayTriggersList.Count)
					{
						string dataMemberString = ranger.RelayControl.TagPathToTriggerString(relayTriggersList[r.Index].TagPath);

						if (dataMemberString != "None" && ((IList)cboxColumn.DataSource ?? cboxColumn.Items).Contains(dataMemberString))
						{
							r.Cells[COL_SOURCE].Value = dataMemberString;

							r.Cells[COL_VALUE].Value = ranger.RelayControl.TriggerStringValue(dataMemberString);
							r.Cells[COL_VALUE].Style = current_value_style;

							DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)r.Cells[COL_COMPARATOR];
							comboCell.DataSource = ranger.RelayControl.TriggerStringComparatorList(r.Cells[COL_SOURCE].Value.ToString());

							string comparatorString = ranger.RelayControl.TriggerComparatorToString(relayTriggersList[r.Index].Comparator);
							if (((IList)comboCell.DataSource ?? comboCell.Items).Contains(comparatorString))
							{
								r.Cells[COL_COMPARATOR].Value = comparatorString;
							}
							else
							{
								// A stored comparator that the source no longer allows falls back
								// to the source's first choice.
								r.Cells[COL_COMPARATOR].Value = ((IList)comboCell.DataSource ?? comboCell.Items)[0];
							}

							r.Cells[COL_THRESHOLD_ENERGIZE].Value = relayTriggersList[r.Index].Threshold_energize.ToString();
							r.Cells[COL_THRESHOLD_DEENERGIZE].Value = relayTriggersList[r.Index].Threshold_deenergize.ToString();
						}
						else
						{
							if (!invalidMemberStrings.Contains(dataMemberString))
							{
								if (dataMemberString != "None")
								{
									invalidMemberStrings.Add(dataMemberString);
								}
								else
								{
									// When the tag path maps to "None", the raw tag path is listed
									// instead, so the user still sees which source was lost.
									invalidMemberStrings.Add(relayTriggersList[r.Index].TagPath);
								}
							}
							ClearRelayTriggerRow(r);
						}
					}
					else
					{
						ClearRelayTriggerRow(r);
					}
				}
				triggersList.EndEdit();

				if (ranger.RelayControl.Enabled && invalidMemberStrings.Count > 0)
				{
					if (!HasBeenShown)
					{
						// First showing: the form leaves its off-screen start and is centred on
						// the parent. A form 665 wide over a parent 1000 wide at X 100 lands at X
						// 267.
						HasBeenShown = true;
						ShowInTaskbar = true;
						StartPosition = FormStartPosition.Manual;
						Location = new Point(parent.Location.X + ((parent.Width - Width) / 2), parent.Location.Y + ((parent.Height - Height) / 2));
					}

					Show();
					if (WindowState == FormWindowState.Minimized)
					{
						WindowState = FormWindowState.Normal;
					}
					BringToFront();

					string warning = "The following Relay Control Trigger Sources are no longer available:\n\n";
					foreach (string s in invalidMemberStrings)
					{
						warning += "  -" + s + "\n";
					}
					// A warning that is still open is updated in place rather than opened a second
					// time.
					if (triggerUnavailableWarning == null || triggerUnavailableWarning.IsDisposed)
					{
						triggerUnavailableWarning = new frmDialog(warning, "Relay Control Triggers Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						triggerUnavailableWarning.Show(this);
					}
					else
					{
						triggerUnavailableWarning.SetText(warning);
					}
					triggerUnavailableWarning.BringToFront();
				}
			}
		}

		/// <summary>
		/// Adds one checked child node per valid row, keyed "Trigger&lt;n&gt;" with n the 1-based
		/// row number, so skipped rows leave gaps in the numbering. The node text is the
		/// XMLSettings.RelayControlTriggers prefix for that key followed by
		/// "source,comparator,energize,deenergize". It uses the source's display string, not the
		/// tag path that triggerList_GenerateCSV writes.
		/// </summary>
		public void ExportRelayControlTriggersToTreeNode(TreeNode relayControlTriggersNode)
		{
			for(int i = 0; i < triggersList.Rows.Count; i++)
			{
				RelayControl.Trigger trigger;
				if (ValidateRelayTrigger(i, out trigger))
				{
					string relayControlTrigger = string.Format("{0},{1},{2},{3}",
						triggersList[COL_SOURCE, i].Value.ToString(),
						ranger.RelayControl.TriggerComparatorToString(trigger.Comparator),
						trigger.Threshold_energize.ToString("G9", System.Globalization.CultureInfo.InvariantCulture),
						trigger.Threshold_deenergize.ToString("G9", System.Globalization.CultureInfo.InvariantCulture));

					relayControlTriggersNode.Nodes.Add("Trigger" + (i + 1).ToString(), XMLSettings.RelayControlTriggers["Trigger" + (i + 1).ToString()].Text + relayControlTrigger).Checked = true;
				}
			}
		}

		/// <summary>
		/// Matches "Trigger" nodes in order against the table rows: the n-th such node pairs with
		/// row n-1, whatever number its name carries. A node is painted yellow online (white
		/// offline) when its row is incomplete or when the row's
		/// "source,comparator,energize,deenergize" text, with thresholds in invariant "G9", differs
		/// from the node text. The return value says whether any node was marked; trigger nodes
		/// past the eighth are ignored.
		/// </summary>
		public bool HighlightRelayControlTriggers(TreeNodeCollection nodes)
		{
			bool highlighted = false;
			int row = 0;

			foreach (TreeNode t in nodes)
			{
				if (t.Name.StartsWith("Trigger") && row < triggersList.Rows.Count)
				{
					if(!string.IsNullOrEmpty(triggersList[COL_SOURCE, row].Value?.ToString()) && triggersList[COL_SOURCE, row].Value.ToString() != "None")
					{
						if (!string.IsNullOrEmpty(triggersList[COL_COMPARATOR, row].Value?.ToString()))
						{
							double threshold_energize;
							if (!string.IsNullOrEmpty(triggersList[COL_THRESHOLD_ENERGIZE, row].Value?.ToString()) && double.TryParse(triggersList[COL_THRESHOLD_ENERGIZE, row].Value.ToString(), out threshold_energize))
							{
								double threshold_deenergize;
								if (!string.IsNullOrEmpty(triggersList[COL_THRESHOLD_DEENERGIZE, row].Value?.ToString()) && double.TryParse(triggersList[COL_THRESHOLD_DEENERGIZE, row].Value.ToString(), out threshold_deenergize))
								{
									if (string.Format("{0},{1},{2},{3}",
													  triggersList[COL_SOURCE, row].Value.ToString(),
													  triggersList[COL_COMPARATOR, row].Value.ToString(),
													  threshold_energize.ToString("G9", System.Globalization.CultureInfo.InvariantCulture),
													  threshold_deenergize.ToString("G9", System.Globalization.CultureInfo.InvariantCulture)) != t.Text)
									{
										if(!parent.getOfflineMode())
										{
											t.BackColor = Color.Yellow;
										}
										else
										{
											t.BackColor = Color.White;
										}
										highlighted = true;
									}
									// A complete row moves on to the next node whether or not it
									// matched; continue skips the invalid-row marking below.
									row++;
									continue;
								}
							}							
						}						
					}

					//INVALID trigger row
					if(!parent.getOfflineMode())
					{
						t.BackColor = Color.Yellow;
					}
					else
					{
						t.BackColor = Color.White;
					}
					highlighted = true;
					row++;
				}
			}

			return highlighted;
		}

		/// <summary>
		/// Reverse of the export: clears the table, then fills rows from the top using each
		/// "Trigger" node whose text splits into at least four comma-separated parts. Thresholds
		/// are parsed in invariant culture, and the source must be among the current source
		/// choices. A node that fails any test is skipped without using a row, so accepted triggers
		/// are packed together; nodes valid, bad, valid fill rows 1 and 2.
		/// </summary>
		public void ImportTreeNodeToRelayControlTriggers(TreeNode relayControlTriggersNode)
		{
			int row = 0;
			ClearRelayTriggersAll();
			foreach (TreeNode t in relayControlTriggersNode.Nodes)
			{
				if (t.Name.StartsWith("Trigger") && row < triggersList.Rows.Count)
				{
					string[] param = t.Text.Split(new char[] { ',' });
					if (param.Length >= 4)
					{
						string dataMemberString = param[0];
						RelayControl.Trigger.TRIGGER_COMPARATOR comparator;
						switch (param[1])
						{
							case ">":
								comparator = RelayControl.Trigger.TRIGGER_COMPARATOR.GREATER_THAN;
								break;
							case "<":
								comparator = RelayControl.Trigger.TRIGGER_COMPARATOR.LESS_THAN;
								break;
							case "=":
								comparator = RelayControl.Trigger.TRIGGER_COMPARATOR.EQUAL_TO;
								break;
							default:
								// An unknown comparator symbol skips the node; continue here moves
								// the foreach on to the next node.
								continue;
						}
						double threshold_energize;
						double threshold_deenergize;

						if(double.TryParse(param[2].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out threshold_energize) && double.TryParse(param[3].Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out threshold_deenergize) && ((IList)((DataGridViewComboBoxColumn)triggersList.Columns[COL_SOURCE]).DataSource ?? ((DataGridViewComboBoxColumn)triggersList.Columns[COL_SOURCE]).Items).Contains(dataMemberString))
						{
							triggersList.Rows[row].Cells[COL_SOURCE].Value = dataMemberString;

							DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)triggersList.Rows[row].Cells[COL_COMPARATOR];
							comboCell.DataSource = ranger.RelayControl.TriggerStringComparatorList(dataMemberString);

							string comparatorString = ranger.RelayControl.TriggerComparatorToString(comparator);
							if (((IList)comboCell.DataSource ?? comboCell.Items).Contains(comparatorString))
							{
								triggersList.Rows[row].Cells[COL_COMPARATOR].Value = comparatorString;
							}
							else
							{
								triggersList.Rows[row].Cells[COL_COMPARATOR].Value = ((IList)comboCell.DataSource ?? comboCell.Items)[0];
							}

							// Thresholds are written back in the current culture's number format,
							// which the grid handlers parse with double.TryParse.
							triggersList.Rows[row].Cells[COL_THRESHOLD_ENERGIZE].Value = threshold_energize.ToString();
							triggersList.Rows[row].Cells[COL_THRESHOLD_DEENERGIZE].Value = threshold_deenergize.ToString();

							row++;
						}
					}
				}
			}
		}

		/// <summary>
		/// Shared by both radios. Each radio turns yellow when it disagrees with the device's
		/// Enabled flag. With the device enabled and Disabled checked, both turn yellow, since
		/// Enabled is now unchecked. Both stay white offline.
		/// </summary>
		private void rbEnableDisable_CheckedChanged(object sender, EventArgs e)
		{
			if (!parent.getOfflineMode() && rbRelayControlEnable.Checked != ranger.RelayControl.Enabled)
			{
				rbRelayControlEnable.BackColor = Color.Yellow;
			}
			else
			{
				rbRelayControlEnable.BackColor = System.Drawing.Color.White;
			}

			if (!parent.getOfflineMode() && rbRelayControlDisable.Checked == ranger.RelayControl.Enabled)
			{
				rbRelayControlDisable.BackColor = Color.Yellow;
			}
			else
			{
				rbRelayControlDisable.BackColor = System.Drawing.Color.White;
			}

			btnApply_refresh();
		}

		private void cbRelayControlFailsafe_CheckedChanged(object sender, EventArgs e)
		{
			// Yellow, online only, when the box differs from the device's failsafe flag.
			if (!parent.getOfflineMode() && cbRelayControlFailsafe.Checked != ranger.RelayControl.Failsafe)
			{
				cbRelayControlFailsafe.BackColor = Color.Yellow;
			}
			else
			{
				cbRelayControlFailsafe.BackColor = System.Drawing.Color.White;
			}

			btnApply_refresh();
		}

		private void cbRelayControlLatch_CheckedChanged(object sender, EventArgs e)
		{
			// Latch is marked only while the box is enabled, which FillRelayControlForm allows
			// only when the device supports latching.
			if (!parent.getOfflineMode() && cbRelayControlLatch.Enabled && cbRelayControlLatch.Checked != ranger.RelayControl.Latch)
			{
				cbRelayControlLatch.BackColor = Color.Yellow;
			}
			else
			{
				cbRelayControlLatch.BackColor = System.Drawing.Color.White;
			}

			btnApply_refresh();
		}

		private void tbMinEnergizeSeconds_TextChanged(object sender, EventArgs e)
		{
			// Worked cases with the device at 60, online: "120" turns yellow, "60" white, "0",
			// "43201" or "abc" red. Offline, "120" stays white.
			uint secsMinEnergize;
			// Yellow marks an online edit: empty text, or a whole number from 1 to 43200 that
			// differs from the device. Otherwise the box turns red for text that isn't a whole
			// number from 1 to 43200. Empty text stays white offline.
			if (!parent.getOfflineMode() && (string.IsNullOrEmpty(tbMinEnergizeSeconds.Text.Trim()) || ((uint.TryParse(tbMinEnergizeSeconds.Text.Trim(), out secsMinEnergize)) && secsMinEnergize >= 1 && secsMinEnergize <= 43200 && ranger.RelayControl.Min_Energize_Secs != secsMinEnergize)))
			{
				tbMinEnergizeSeconds.BackColor = Color.Yellow;
			}
			else
			{
				if(parent.getOfflineMode() && string.IsNullOrEmpty(tbMinEnergizeSeconds.Text.Trim()))
				{
					tbMinEnergizeSeconds.BackColor = System.Drawing.Color.White;
				}
				else if (!uint.TryParse(tbMinEnergizeSeconds.Text.Trim(), out secsMinEnergize) || secsMinEnergize < 1 || secsMinEnergize > 43200)
				{
					tbMinEnergizeSeconds.BackColor = Color.Red;
				}
				else
				{
					tbMinEnergizeSeconds.BackColor = System.Drawing.Color.White;
				}
			}

			btnApply_refresh();
		}

		private void cbTriggerCondition_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Yellow when the selected text does not contain the device's condition string in
			// upper case; the designer offers only "ANY" and "ALL".
			if (!parent.getOfflineMode() && !cbTriggerCondition.Text.Contains(ranger.RelayControl.ConditionString.ToUpper()))
			{
				cbTriggerCondition.BackColor = Color.Yellow;
			}
			else
			{
				cbTriggerCondition.BackColor = System.Drawing.Color.White;
			}

			btnApply_refresh();
		}
		
		/// <summary>
		/// Copies the selected rows as tab-separated text without headers, then resets those rows
		/// to "None". Copy mode is switched on only around GetClipboardContent because the designer
		/// keeps it disabled, which also turns off the grid's own copy.
		/// </summary>
		private void cutRowsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(triggersList.SelectedRows.Count > 0)
			{
				triggersList.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
				DataObject dataCopy = triggersList.GetClipboardContent();
				triggersList.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
				if (dataCopy != null)
				{
					Clipboard.SetDataObject(dataCopy);
					ClearRelayTriggersRows(triggersList.SelectedRows);
				}
			}
		}

		/// <summary>
		/// Same copy as cut, without clearing the rows.
		/// </summary>
		private void copyRowsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (triggersList.SelectedRows.Count > 0)
			{
				triggersList.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
				DataObject dataCopy = triggersList.GetClipboardContent();
				triggersList.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
				if (dataCopy != null)
				{
					Clipboard.SetDataObject(dataCopy);
				}
			}
		}
		
		/// <summary>
		/// Pastes tab-separated lines downward from the index of SelectedRows[0], one line per row,
		/// stopping at the last row. A line with fewer than six fields is skipped but still uses up
		/// its target row. A comparator is kept only if the target cell's current choices contain
		/// it; otherwise the cell is cleared. Empty entries are dropped by the split, so "\r\n"
		/// line ends create no blank rows.
		/// </summary>
		private void pasteRowsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (triggersList.SelectedRows.Count > 0 && Clipboard.ContainsData(DataFormats.UnicodeText))
			{
				string clipboardText = (string)Clipboard.GetDataObject().GetData(DataFormats.UnicodeText);
				
				if(!string.IsNullOrEmpty(clipboardText))
				{
					char[] rowDelimiter = { '\r', '\n' };
					char[] columnDelimiter = { '\t' };
					string[] rowClips = clipboardText.Split(rowDelimiter, StringSplitOptions.RemoveEmptyEntries);
					int rowCount = triggersList.SelectedRows[0].Index;

					for (int i = 0; i < rowClips.Length && rowCount < triggersList.Rows.Count; i++)
					{
						DataGridViewRow r = triggersList.Rows[rowCount];

						string[] columnValueClip = rowClips[i].Split(columnDelimiter);
						if (columnValueClip.Length >= triggersList.Columns.Count)//Enough columns to fill in?
						{
							r.Cells[COL_SOURCE].Value = columnValueClip[COL_SOURCE];//Fill source
							r.Cells[COL_VALUE].Value = columnValueClip[COL_VALUE];//Fill value

							DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)r.Cells[COL_COMPARATOR];
							if (((IList)comboCell.DataSource ?? comboCell.Items).Contains(columnValueClip[COL_COMPARATOR]))//Check if comparator is valid
							{
								r.Cells[COL_COMPARATOR].Value = columnValueClip[COL_COMPARATOR];//Fill comparator
							}
							else//Clear comparator if unknown
							{
								comboCell.Value = string.Empty;
							}

							r.Cells[COL_THRESHOLD_ENERGIZE].Value = columnValueClip[COL_THRESHOLD_ENERGIZE];//Fill threshold_energize
							r.Cells[COL_THRESHOLD_DEENERGIZE].Value = columnValueClip[COL_THRESHOLD_DEENERGIZE];//Fill threshold_deenergize
						}

						rowCount++;
					}
				}
			}
		}

		/// <summary>
		/// Ctrl+X, Ctrl+C and Ctrl+V act on whole rows only when no cell is being edited, so
		/// in-cell editing keeps its normal clipboard keys. Delete with no modifier clears the
		/// selected rows under the same condition.
		/// </summary>
		private void triggersList_KeyDown(object sender, KeyEventArgs e)
		{
			// Check for modifier keys
			Keys modifierKey = e.Modifiers;
			switch (modifierKey)
			{
				case Keys.Control:
					switch (e.KeyCode)
					{
						case Keys.X:
							if (!triggersList.IsCurrentCellInEditMode)
							{
								cutRowsToolStripMenuItem_Click(this, new EventArgs());
							}
							break;
						case Keys.C:
							if (!triggersList.IsCurrentCellInEditMode)
							{
								copyRowsToolStripMenuItem_Click(this, new EventArgs());
							}
							break;
						case Keys.V:
							if (!triggersList.IsCurrentCellInEditMode)
							{
								pasteRowsToolStripMenuItem_Click(this, new EventArgs());
							}
							break;
					}

					break;
			}

			if (modifierKey == Keys.None && e.KeyCode == Keys.Delete)
			{
				if(!triggersList.IsCurrentCellInEditMode && triggersList.SelectedRows.Count > 0)
				{
					ClearRelayTriggersRows(triggersList.SelectedRows);
				}
			}
		}
		#endregion

		#region Separated event methods
		/// <summary>
		/// KeyPreview is set in the designer, so Ctrl+T opens the parent's terminal from any
		/// control on this form.
		/// </summary>
		private void frmRelayControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.T)
			{
				parent.ShowTerminal();
			}
		}
		/// <summary>
		/// Hover and leave events are forwarded to the parent, which owns the popup help.
		/// </summary>
		public void onMouseHover(object sender, EventArgs e)
		{
			// Popup Box
			parent.onMouseHover(sender, e);
		}
		public void onMouseLeave(object sender, EventArgs e)
		{
			// Clears popup box
			parent.onMouseLeave(sender, e);
		}
		#endregion
	}
}
