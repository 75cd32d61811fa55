using System;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace rucksack {
	public partial class frmDINSetCount : System.Windows.Forms.Form {
		private frmMain parent;
		private SFCore.Ranger ranger;
		private uint din_id;

		public delegate void FillDINCountDelegate ();
		private FillDINCountDelegate fillDINCount;

		public frmDINSetCount(SFCore.Ranger ranger, frmMain parent, uint din_id, FillDINCountDelegate fillDINCount) {
			InitializeComponent();
			Skin.ApplySkin(this);

			this.ranger = ranger;
			this.parent = parent;

			if (din_id < SFCore.Sensor.NUM_DIN) {
				this.din_id = din_id;
			}

			this.fillDINCount = fillDINCount;

			this.Text = string.Format("Set DIN{0} Count", this.din_id + 1);
			lblDINCount.Text = string.Format("DIN{0} Count:", this.din_id + 1);
		}

		private void frmDINSetCount_Shown (object sender, EventArgs e) {
			tbDINCount.Text = ranger.Sensor.DIN[din_id].Count.ToString();
			// The cached count stays read-only until the refresh from the device has refilled it.
			tbDINCount.Enabled = false;
			RefreshDINCountTask();
		}

		private void FillDINCount () {
			tbDINCount.Enabled = true;
			tbDINCount.Focus();
			tbDINCount.Text = ranger.Sensor.DIN[din_id].Count.ToString();
			tbDINCount.SelectAll();
			fillDINCount.Invoke();
		}

		private delegate void VoidDelegate ();

		private delegate string TextBoxDelegate (TextBox tb);
		private string getTextBoxText (TextBox tb) { return tb.Text; }

		private Task<SFCore.CommandStatus> RefreshDINCountTask () {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				ranger.WakeAndResetConsole();
				SFCore.CommandStatus status = ranger.Sensor.RefreshDIN(din_id);
				this.Invoke(new VoidDelegate(FillDINCount), null);
				return status;
			} );
		}

		private void btnDINCountSet_Click (object sender, EventArgs e) {
			ulong v;
			// A count is a whole number of pulses, so signs, decimals and empty text are refused.
			if (ranger.IsConnected && ulong.TryParse(tbDINCount.Text.Trim(), out v)) {
				frmDialog dialog = new frmDialog(string.Format("Are you sure you want to set DIN{0} Count to {1}?", din_id + 1, v), string.Format("Set DIN{0} Count?", din_id + 1), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == dialog.ShowDialog(this)) {
					SetDINCountTask();
				}
			}
		}

		private Task<SFCore.CommandStatus> SetDINCountTask () {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				ranger.WakeAndResetConsole();
				SFCore.CommandStatus status;
				ulong v;
				if (ulong.TryParse(((string)this.Invoke(new TextBoxDelegate(getTextBoxText), tbDINCount)).Trim(), out v)) {
					// The set command answers with the new count, which the parser stores.
					status = ranger.Sensor.SetDINCount(din_id, v);
					this.Invoke(new VoidDelegate(FillDINCount), null);
				} else {
					status = SFCore.CommandStatus.InvalidArgument;
				}
				return status;
			} );
		}

		private void tbDINCount_TextChanged (object sender, EventArgs e) {
			ulong v;
			btnDINCountSet.Enabled = ulong.TryParse(tbDINCount.Text.Trim(), out v);
		}

		private void tbDINCount_KeyDown (object sender, KeyEventArgs e) {
			if (e.Modifiers == 0) {
				if (e.KeyCode == Keys.Return) {
					btnDINCountSet_Click(this, new EventArgs());
				}
			}
		}
	}
}
