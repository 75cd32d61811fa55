/*
 * Dialog for zeroing one analog input, or the pressure sensor when the hardware reports the 3V
 * configuration, and for clearing that zero. It fills its fields in the constructor from sensor
 * data already held, without refreshing from the device. Set starts a background task that reports
 * progress in a frmBusyWait and repeats the write until that window's Done accepts the status.
 * Clear asks for confirmation and then runs a single background reset. Both tasks reach controls
 * only through Invoke and redraw the fields with FillAINZeroing.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace rucksack {
	public partial class frmAINZeroing : System.Windows.Forms.Form {
		private frmMain parent;
		private SFCore.Ranger ranger;
		private uint ain_id;
		/// <summary>
		/// Shared by the Set click handler, which creates and shows it, and the worker task, which
		/// drives it; a new one is made for every Set.
		/// </summary>
		private frmBusyWait busyWait;

		public frmAINZeroing (SFCore.Ranger ranger, frmMain parent, uint ain_id) {
			InitializeComponent();
			Skin.ApplySkin(this);

			this.ranger = ranger;
			this.parent = parent;

			// Only ids below 3 are stored; any other id leaves the field at its default of 0.
			if (ain_id < 3) {
				this.ain_id = ain_id;
			}

			if (ranger.HWConfigIs3V) {
				this.Text = "Zero Pressure Sensor";
				lblAINZeroValue.Text = "Gauge Pressure:";
				lblAINZeroOffset.Text = "Zero Offset:";
			}
			else {
				this.Text = string.Format("Zero AIN{0}", ain_id + 1);
				lblAINZeroValue.Text = string.Format("AIN{0} Zero Value:", ain_id + 1);
				lblAINZeroOffset.Text = string.Format("AIN{0} Zero Offset:", ain_id + 1);
			}

			// The units label is placed inside the value box and right-aligned: x = box width −
			// label width − right margin, e.g. 209 − 80 − 3 = 126.
			lblAINZeroUnits.Parent = tbAINZeroValue;
			lblAINZeroUnits.Location = new System.Drawing.Point(tbAINZeroValue.Width - lblAINZeroUnits.Width - lblAINZeroUnits.Margin.Right, lblAINZeroUnits.Margin.Top);
			FillAINZeroing();
		}

		private void frmAINZeroing_Shown (object sender, EventArgs e) {
			btnAINZeroSet.Focus();
		}

		private void FillAINZeroing () {
			if (ranger.HWConfigIs3V) {
				// In the 3V case the units always come from input 0: the pressure unit name, or
				// the scale units when that name is "Custom".
				lblAINZeroUnits.Text = ranger.Sensor.AIN[0].PressureUnitsString == "Custom" ? ranger.Sensor.AIN[0].ScaleUnits : ranger.Sensor.AIN[0].PressureUnitsString;
			}
			else {
				// Scaled inputs show their scale units; unscaled ones show the raw units for their
				// mode.
				lblAINZeroUnits.Text = ranger.Sensor.AIN[ain_id].ScalingEnabled ? ranger.Sensor.AIN[ain_id].ScaleUnits : SFCore.Sensor.AIN_Config.GetRawUnits(ranger.Sensor.AIN[ain_id].Mode);
			}
			if (ranger.Sensor.AIN[ain_id].ZeroOffset != 0) {
				// The format always shows a sign and up to six decimals, so 0.25 gives "+0.25" and
				// -1.5 gives "-1.5"; an offset of exactly zero is shown as not set.
				AINZeroOffset.Text = ranger.Sensor.AIN[ain_id].ZeroOffset.ToString("+0.######;-0.######;0");
				if (!string.IsNullOrEmpty(ranger.Sensor.AIN[ain_id].ZeroOffsetUnits)) {
					AINZeroOffset.Text += " " + ranger.Sensor.AIN[ain_id].ZeroOffsetUnits;
				}
			}
			else {
				AINZeroOffset.Text = "Not Set";
			}
		}

		private delegate void VoidDelegate ();
		private delegate void StringDelegate (string s);
		private delegate bool TaskDoneDelegate (SFCore.CommandStatus status);

		private delegate string TextBoxDelegate (TextBox tb);
		private string getTextBoxText (TextBox tb) { return tb.Text; }

		private void btnAINZeroSet_Click (object sender, EventArgs e) {
			float v;
			if (ranger.IsConnected && !string.IsNullOrEmpty(tbAINZeroValue.Text.Trim()) && float.TryParse(tbAINZeroValue.Text.Trim(), out v)) {
				busyWait = new frmBusyWait(ranger);
				// The task starts before the modal busy window opens; its Invoke calls are served
				// by the message loop that ShowDialog runs, so the window can show progress while
				// it is modal.
				SetAINZeroTask();
				busyWait.ShowDialog(this);
			}
		}

		private Task<SFCore.CommandStatus> SetAINZeroTask () {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				SFCore.CommandStatus status = SFCore.CommandStatus.Succeeded;
				// Each pass repeats the whole attempt; busyWait.Done decides from the status
				// whether to stop, so retrying is left to that window.
				do {
					this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
					this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
					ranger.WakeAndResetConsole();
					float v;
					// Any parsable float is accepted here, negatives included.
					if (float.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbAINZeroValue)).Trim(), out v)) {
						if (ranger.HWConfigIs3V) {
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), string.Format("Zeroing Pressure Sensor to ", ain_id + 1) + v.ToString() + " " + lblAINZeroUnits.Text);
						}
						else {
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), string.Format("Zeroing AIN{0} to ", ain_id + 1) + v.ToString() + " " + lblAINZeroUnits.Text);
						}
						status = ranger.Sensor.SetAINZeroValue(ain_id, v);
						this.Invoke(new VoidDelegate(FillAINZeroing), null);
					}
					else {
						status = SFCore.CommandStatus.InvalidArgument;
					}
				}
				while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));
				return status;
			} );
		}

		private void btnAINZeroReset_Click (object sender, EventArgs e) {
			if (ranger.IsConnected) {
				frmDialog dialog;
				if (ranger.HWConfigIs3V) {
					// Button2 makes No the default in both wordings.
					dialog = new frmDialog(string.Format("Are you sure you want to clear the Pressure Sensor Zero Offset?", ain_id + 1), string.Format("Clear Pressure Sensor Zero Offset?", ain_id + 1), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				}
				else {
					dialog = new frmDialog(string.Format("Are you sure you want to clear the AIN{0} Zero Offset?", ain_id + 1), string.Format("Clear AIN{0} Zero Offset?", ain_id + 1), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				}
				if (DialogResult.Yes == dialog.ShowDialog(this)) {
					ResetAINZeroTask();
				}
			}
		}

		private Task<SFCore.CommandStatus> ResetAINZeroTask () {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				// Runs once with no busy window; the status is not shown to the user, only the
				// redrawn offset.
				ranger.WakeAndResetConsole();
				SFCore.CommandStatus status = ranger.Sensor.ResetAINZeroValue(ain_id);
				this.Invoke(new VoidDelegate(FillAINZeroing), null);
				return status;
			} );
		}

		private void tbAINZeroValue_TextChanged (object sender, EventArgs e) {
			float v;
			// Any text that parses as a float enables Set, including negative values.
			btnAINZeroSet.Enabled = !string.IsNullOrEmpty(tbAINZeroValue.Text.Trim()) && float.TryParse(tbAINZeroValue.Text.Trim(), out v);
		}

		private void tbAINZeroValue_KeyDown (object sender, KeyEventArgs e) {
			// Only a bare Enter submits; Enter with Shift, Ctrl or Alt is ignored.
			if (e.Modifiers == 0) {
				if (e.KeyCode == Keys.Return) {
					btnAINZeroSet_Click(this, new EventArgs());
				}
			}
		}
	}
}
