/*
 * Dialog for entering a new flow total for one analog input and writing it to the connected
 * device. When shown, it locks the box while a background task wakes the device and re-reads the
 * input. FillAINFlowTotal then runs on the UI thread to show the fresh value and units, unlock the
 * box and call back to the caller. The Set button and the Enter key both pass through a Yes/No
 * confirmation to a second background task, which writes the value and, on success, reads it back.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace rucksack {
	public partial class frmAINSetFlowTotal : System.Windows.Forms.Form {
		private frmMain parent;
		private SFCore.Ranger ranger;
		private uint ain_id;

		public delegate void FillAINFlowTotalDelegate ();
		/// <summary>
		/// Caller's callback, run at the end of every refill of the box so the caller can update
		/// its own view.
		/// </summary>
		private FillAINFlowTotalDelegate fillAINFlowTotal;

		public frmAINSetFlowTotal(SFCore.Ranger ranger, frmMain parent, uint ain_id, FillAINFlowTotalDelegate fillAINFlowTotal) {
			InitializeComponent();
			Skin.ApplySkin(this);

			this.ranger = ranger;
			this.parent = parent;

			// Only ids below 3 are stored; any other id leaves the field at its default of 0.
			if (ain_id < 3) {
				this.ain_id = ain_id;
			}

			this.fillAINFlowTotal = fillAINFlowTotal;
			// The units label is moved inside the text box and right-aligned there: with the box
			// 211 wide, the label 80 wide and a right margin of 3, x = 211 − 80 − 3 = 128.
			lblAINFlowTotalUnits.Parent = tbAINFlowTotal;
			lblAINFlowTotalUnits.Location = new System.Drawing.Point(tbAINFlowTotal.Width - lblAINFlowTotalUnits.Width - lblAINFlowTotalUnits.Margin.Right, lblAINFlowTotalUnits.Margin.Top);
			
			this.Text = string.Format("Set AIN{0} Flow Total", ain_id + 1);
			lblAINFlowTotal.Text = string.Format("AIN{0} Flow Total:", ain_id + 1);
		}

		private void frmAINFlowTotal_Shown (object sender, EventArgs e) {
			lblAINFlowTotalUnits.Text = !string.IsNullOrEmpty(ranger.Sensor.AIN[ain_id].FlowTotalUnits) ? ranger.Sensor.AIN[ain_id].FlowTotalUnits : "";
			tbAINFlowTotal.Text = ranger.Sensor.AIN[ain_id].FlowTotal.ToString("0.###");
			// Typing stays locked until the refresh finishes and FillAINFlowTotal re-enables the
			// box.
			tbAINFlowTotal.Enabled = false;
			RefreshAINFlowTotalTask();
		}

		private void FillAINFlowTotal () {
			lblAINFlowTotalUnits.Text = !string.IsNullOrEmpty(ranger.Sensor.AIN[ain_id].FlowTotalUnits) ? ranger.Sensor.AIN[ain_id].FlowTotalUnits : "";
			tbAINFlowTotal.Enabled = true;
			tbAINFlowTotal.Focus();
			tbAINFlowTotal.Text = ranger.Sensor.AIN[ain_id].FlowTotal.ToString("0.###");
			tbAINFlowTotal.SelectAll();
			fillAINFlowTotal.Invoke();
		}

		private delegate void VoidDelegate ();
		private delegate void StringDelegate (string s);
		private delegate bool TaskDoneDelegate (SFCore.CommandStatus status);

		private delegate string TextBoxDelegate (TextBox tb);
		private string getTextBoxText (TextBox tb) { return tb.Text; }

		private Task<SFCore.CommandStatus> RefreshAINFlowTotalTask () {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				ranger.WakeAndResetConsole();
				SFCore.CommandStatus status = ranger.Sensor.RefreshAIN(ain_id);
				// Controls may only be touched on the UI thread, so the refill is marshalled
				// there; Invoke waits until it has run.
				this.Invoke(new VoidDelegate(FillAINFlowTotal), null);
				return status;
			} );
		}

		private void btnAINFlowTotalSet_Click (object sender, EventArgs e) {
			float v;
			if (ranger.IsConnected && !string.IsNullOrEmpty(tbAINFlowTotal.Text.Trim()) && float.TryParse(tbAINFlowTotal.Text.Trim(), out v) && v >= 0) {
				// Button2 makes No the default answer.
				frmDialog dialog = new frmDialog(string.Format("Are you sure you want to set AIN{0} Flow Total to " + v.ToString() + " " + lblAINFlowTotalUnits.Text + "?", ain_id + 1), string.Format("Set AIN{0} Flow Total?", ain_id + 1), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == dialog.ShowDialog(this)) {
					SetAINFlowTotalTask();
				}
			}
		}

		private Task<SFCore.CommandStatus> SetAINFlowTotalTask () {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				ranger.WakeAndResetConsole();
				SFCore.CommandStatus status;
				float v;
				// The box text is read through Invoke and checked again on the worker; unparsable
				// or negative text yields InvalidArgument and nothing is written.
				if (float.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbAINFlowTotal)).Trim(), out v) && v >= 0) {
					status = ranger.Sensor.SetAINFlowTotal(ain_id, v);
					if (status == SFCore.CommandStatus.Succeeded) {
						// Read back only after a successful write; the refill below runs either
						// way.
						status = ranger.Sensor.RefreshAIN(ain_id);
					}
					this.Invoke(new VoidDelegate(FillAINFlowTotal), null);
				} else {
					status = SFCore.CommandStatus.InvalidArgument;
				}
				return status;
			} );
		}

		private void tbAINFlowTotal_TextChanged (object sender, EventArgs e) {
			float v;
			// Enabled only for text that parses as a non-negative float, so "12.5" enables it
			// while "-1" or "abc" do not.
			btnAINFlowTotalSet.Enabled = !string.IsNullOrEmpty(tbAINFlowTotal.Text.Trim()) && float.TryParse(tbAINFlowTotal.Text.Trim(), out v) && v >= 0;
		}

		private void tbAINFlowTotal_KeyDown (object sender, KeyEventArgs e) {
			// Only a bare Enter submits; Enter with Shift, Ctrl or Alt is ignored.
			if (e.Modifiers == 0) {
				if (e.KeyCode == Keys.Return) {
					btnAINFlowTotalSet_Click(this, new EventArgs());
				}
			}
		}
	}
}
