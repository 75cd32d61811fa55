using System;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace rucksack {
	public partial class frmDINSetFlowTotal : System.Windows.Forms.Form {
		private frmMain parent;
		private SFCore.Ranger ranger;
		private uint din_id;

		public delegate void FillDINFlowTotalDelegate ();
		private FillDINFlowTotalDelegate fillDINFlowTotal;

		public frmDINSetFlowTotal(SFCore.Ranger ranger, frmMain parent, uint din_id, FillDINFlowTotalDelegate fillDINFlowTotal) {
			InitializeComponent();
			Skin.ApplySkin(this);

			this.ranger = ranger;
			this.parent = parent;

			if (din_id < SFCore.Sensor.NUM_DIN) {
				this.din_id = din_id;
			}

			this.fillDINFlowTotal = fillDINFlowTotal;
			// The units label sits inside the text box, pinned to its right edge.
			lblDINFlowTotalUnits.Parent = tbDINFlowTotal;
			lblDINFlowTotalUnits.Location = new System.Drawing.Point(tbDINFlowTotal.Width - lblDINFlowTotalUnits.Width - lblDINFlowTotalUnits.Margin.Right, lblDINFlowTotalUnits.Margin.Top);

			this.Text = string.Format("Set DIN{0} Flow Total", this.din_id + 1);
			lblDINFlowTotal.Text = string.Format("DIN{0} Flow Total:", this.din_id + 1);
		}

		private void frmDINFlowTotal_Shown (object sender, EventArgs e) {
			lblDINFlowTotalUnits.Text = !string.IsNullOrEmpty(ranger.Sensor.DIN[din_id].FlowTotalUnits) ? ranger.Sensor.DIN[din_id].FlowTotalUnits : "";
			tbDINFlowTotal.Text = ranger.Sensor.DIN[din_id].FlowTotal.ToString("0.###");
			// The cached total stays read-only until the refresh from the device has refilled it.
			tbDINFlowTotal.Enabled = false;
			RefreshDINFlowTotalTask();
		}

		private void FillDINFlowTotal () {
			lblDINFlowTotalUnits.Text = !string.IsNullOrEmpty(ranger.Sensor.DIN[din_id].FlowTotalUnits) ? ranger.Sensor.DIN[din_id].FlowTotalUnits : "";
			tbDINFlowTotal.Enabled = true;
			tbDINFlowTotal.Focus();
			tbDINFlowTotal.Text = ranger.Sensor.DIN[din_id].FlowTotal.ToString("0.###");
			tbDINFlowTotal.SelectAll();
			fillDINFlowTotal.Invoke();
		}

		private delegate void VoidDelegate ();

		private delegate string TextBoxDelegate (TextBox tb);
		private string getTextBoxText (TextBox tb) { return tb.Text; }

		private Task<SFCore.CommandStatus> RefreshDINFlowTotalTask () {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				ranger.WakeAndResetConsole();
				SFCore.CommandStatus status = ranger.Sensor.RefreshDIN(din_id);
				this.Invoke(new VoidDelegate(FillDINFlowTotal), null);
				return status;
			} );
		}

		private void btnDINFlowTotalSet_Click (object sender, EventArgs e) {
			float v;
			if (ranger.IsConnected && !string.IsNullOrEmpty(tbDINFlowTotal.Text.Trim()) && float.TryParse(tbDINFlowTotal.Text.Trim(), out v) && v >= 0) {
				frmDialog dialog = new frmDialog(string.Format("Are you sure you want to set DIN{0} Flow Total to " + v.ToString() + " " + lblDINFlowTotalUnits.Text + "?", din_id + 1), string.Format("Set DIN{0} Flow Total?", din_id + 1), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == dialog.ShowDialog(this)) {
					SetDINFlowTotalTask();
				}
			}
		}

		private Task<SFCore.CommandStatus> SetDINFlowTotalTask () {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				ranger.WakeAndResetConsole();
				SFCore.CommandStatus status;
				float v;
				if (float.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbDINFlowTotal)).Trim(), out v) && v >= 0) {
					status = ranger.Sensor.SetDINFlowTotal(din_id, v);
					if (status == SFCore.CommandStatus.Succeeded) {
						status = ranger.Sensor.RefreshDIN(din_id);
					}
					this.Invoke(new VoidDelegate(FillDINFlowTotal), null);
				} else {
					status = SFCore.CommandStatus.InvalidArgument;
				}
				return status;
			} );
		}

		private void tbDINFlowTotal_TextChanged (object sender, EventArgs e) {
			float v;
			btnDINFlowTotalSet.Enabled = !string.IsNullOrEmpty(tbDINFlowTotal.Text.Trim()) && float.TryParse(tbDINFlowTotal.Text.Trim(), out v) && v >= 0;
		}

		private void tbDINFlowTotal_KeyDown (object sender, KeyEventArgs e) {
			if (e.Modifiers == 0) {
				if (e.KeyCode == Keys.Return) {
					btnDINFlowTotalSet_Click(this, new EventArgs());
				}
			}
		}
	}
}
