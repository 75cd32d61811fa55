using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace rucksack {
	public partial class frmCertificates : System.Windows.Forms.Form {
		private frmMain parent;
		private SFCore.Ranger ranger;
		private frmBusyWait busyWait;
		// Set once the device's certificates or modem state were changed from this dialog; the
		// dialog then closes with OK so the caller refreshes its status.
		private bool changed = false;

		public frmCertificates (SFCore.Ranger ranger, frmMain parent) {
			InitializeComponent();
			Skin.ApplySkin(this);

			this.ranger = ranger;
			this.parent = parent;

			// Filled from what the Modem already holds until the refresh on Shown has read the
			// device.
			FillCertificates();
			btnLoadUserCertificate_refresh();
		}

		private void frmCertificates_Shown (object sender, EventArgs e) {
			if (ranger.IsConnected) {
				busyWait = new frmBusyWait(ranger);
				RefreshCertificatesTask();
				busyWait.ShowDialog(this);
			}
		}

		private void frmCertificates_FormClosing (object sender, FormClosingEventArgs e) {
			this.DialogResult = changed ? DialogResult.OK : DialogResult.Cancel;
		}

		private void FillCertificate (Label value, bool loaded) {
			value.Text = loaded ? "Loaded" : "Not Loaded";
			value.ForeColor = loaded ? Color.Green : SystemColors.WindowText;
		}

		private void FillCertificates () {
			FillCertificate(FactoryCACertificate, ranger.Modem.FactoryCertificate.CACertificateLoaded);
			FillCertificate(FactoryPublicCertificate, ranger.Modem.FactoryCertificate.PublicCertificateLoaded);
			FillCertificate(FactoryPrivateKey, ranger.Modem.FactoryCertificate.PrivateKeyLoaded);

			FillCertificate(UserCACertificate, ranger.Modem.UserCertificate.CACertificateLoaded);
			FillCertificate(UserPublicCertificate, ranger.Modem.UserCertificate.PublicCertificateLoaded);
			FillCertificate(UserPrivateKey, ranger.Modem.UserCertificate.PrivateKeyLoaded);

			btnClearUserCertificate.Enabled = ranger.Modem.UserCertificate.CACertificateLoaded || ranger.Modem.UserCertificate.PublicCertificateLoaded || ranger.Modem.UserCertificate.PrivateKeyLoaded;
		}

		private void updateStatus (Label statusLabel, Color color, String msg) {
			statusLabel.ForeColor = color;
			statusLabel.Text = msg;
		}

		private delegate void VoidDelegate ();
		private delegate void StringDelegate (string s);
		private delegate bool TaskDoneDelegate (SFCore.CommandStatus status);
		private delegate void LabelColorStringDelegate (Label l, Color c, String s);

		private Task<SFCore.CommandStatus> RefreshCertificatesTask () {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				SFCore.CommandStatus status;
				do {
					this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
					this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
					ranger.WakeAndResetConsole();
					this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading TLS Certificates");
					status = ranger.Modem.RefreshCertificates();
				}
				while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));
				this.Invoke(new VoidDelegate(FillCertificates));
				return status;
			} );
		}

		/// <summary>
		/// The device only writes or clears certificates while the modem is off, so the modem is
		/// powered down first unless it already is.
		/// </summary>
		private SFCore.CommandStatus PowerdownModem () {
			if (ranger.Modem.State != SFCore.Modem.STATE.POWERED_DOWN) {
				this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Powering Down Modem");
				SFCore.CommandStatus status = ranger.Modem.Powerdown();
				if (status == SFCore.CommandStatus.Succeeded) {
					changed = true;
				}
				return status;
			}
			return SFCore.CommandStatus.Succeeded;
		}

		// Clear User Certificate
		private void btnClearUserCertificate_Click (object sender, EventArgs e) {
			if (ranger.IsConnected) {
				updateStatus(lblUserCertificateStatus, SystemColors.WindowText, "");
				frmDialog dialog = new frmDialog("Are you sure you want to clear the User Certificate?\r\n\nThe modem is powered down to clear it.", "Clear User Certificate?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == dialog.ShowDialog(this)) {
					busyWait = new frmBusyWait(ranger);
					ClearUserCertificateTask();
					busyWait.ShowDialog(this);
				}
			}
		}

		private Task<SFCore.CommandStatus> ClearUserCertificateTask () {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				SFCore.CommandStatus status;
				do {
					this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
					this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
					ranger.WakeAndResetConsole();
					status = PowerdownModem();
					if (status == SFCore.CommandStatus.Succeeded) {
						this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Clearing User Certificate");
						status = ranger.Modem.ClearUserCertificate();
						if (status == SFCore.CommandStatus.Succeeded) {
							changed = true;
						}
					}
				}
				while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

				this.Invoke(new VoidDelegate(FillCertificates));
				if (status == SFCore.CommandStatus.Succeeded) {
					this.Invoke(new LabelColorStringDelegate(updateStatus), lblUserCertificateStatus, Color.Green, "User Certificate Cleared");
				}
				else {
					this.Invoke(new LabelColorStringDelegate(updateStatus), lblUserCertificateStatus, Color.Red, "Clear User Certificate Failed");
				}
				return status;
			} );
		}

		// Load User Certificate
		private void btnBrowse_Click (object sender, EventArgs e) {
			TextBox tb = (sender == btnBrowsePrivateKey) ? tbPrivateKeyFile : (sender == btnBrowsePublicCertificate) ? tbPublicCertificateFile : tbCACertificateFile;
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Title = (sender == btnBrowsePrivateKey) ? "Select Private Key" : (sender == btnBrowsePublicCertificate) ? "Select Public Certificate" : "Select CA Certificate";
				dialog.Filter = "PEM Files (*.pem;*.crt;*.cer;*.key)|*.pem;*.crt;*.cer;*.key|All Files (*.*)|*.*";
				dialog.CheckFileExists = true;
				if (!string.IsNullOrEmpty(tb.Text.Trim()) && File.Exists(tb.Text.Trim())) {
					dialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(tb.Text.Trim()));
				}
				if (DialogResult.OK == dialog.ShowDialog(this)) {
					tb.Text = dialog.FileName;
				}
			}
		}

		private void tbCertificateFile_TextChanged (object sender, EventArgs e) {
			TextBox tb = (TextBox)sender;
			updateStatus(lblUserCertificateStatus, SystemColors.WindowText, "");
			tb.BackColor = (string.IsNullOrEmpty(tb.Text.Trim()) || File.Exists(tb.Text.Trim())) ? Color.White : Color.Red;
			btnLoadUserCertificate_refresh();
		}

		/// <summary>
		/// At least one file is needed; every file given must exist. A part left empty is skipped
		/// by the device and keeps what it held.
		/// </summary>
		private void btnLoadUserCertificate_refresh () {
			bool any = false;
			bool valid = true;
			foreach (TextBox tb in new TextBox[] { tbPrivateKeyFile, tbPublicCertificateFile, tbCACertificateFile }) {
				if (!string.IsNullOrEmpty(tb.Text.Trim())) {
					any = true;
					valid &= File.Exists(tb.Text.Trim());
				}
			}
			btnLoadUserCertificate.Enabled = any && valid;
		}

		/// <summary>
		/// Reads a PEM file and checks that its first block is of the kind asked for, e.g. "PRIVATE
		/// KEY" matches both "BEGIN PRIVATE KEY" and "BEGIN RSA PRIVATE KEY". An empty path gives an
		/// empty string; a wrong file gives null, turns its box red and names the fault in the
		/// status label.
		/// </summary>
		private string ReadPEM (TextBox tb, string kind) {
			string path = tb.Text.Trim();
			if (string.IsNullOrEmpty(path)) {
				return string.Empty;
			}
			string pem;
			try {
				pem = File.ReadAllText(path);
			}
			catch (Exception ex) {
				updateStatus(lblUserCertificateStatus, Color.Red, "Cannot Read File");
				tb.BackColor = Color.Red;
				return null;
			}
			int begin = pem.IndexOf("-----BEGIN ");
			int end = (begin >= 0) ? pem.IndexOf("-----", begin + 11) : -1;
			if (begin < 0 || end < 0 || !pem.Substring(begin + 11, end - begin - 11).EndsWith(kind) || pem.IndexOf("-----END ", end) < 0) {
				updateStatus(lblUserCertificateStatus, Color.Red, "Not a PEM " + kind.ToLower() + " file");
				tb.BackColor = Color.Red;
				return null;
			}
			return pem;
		}

		private void btnLoadUserCertificate_Click (object sender, EventArgs e) {
			if (ranger.IsConnected) {
				updateStatus(lblUserCertificateStatus, SystemColors.WindowText, "");
				string privateKey = ReadPEM(tbPrivateKeyFile, "PRIVATE KEY");
				if (privateKey == null) {
					return;
				}
				string publicCertificate = ReadPEM(tbPublicCertificateFile, "CERTIFICATE");
				if (publicCertificate == null) {
					return;
				}
				string caCertificate = ReadPEM(tbCACertificateFile, "CERTIFICATE");
				if (caCertificate == null) {
					return;
				}

				frmDialog dialog = new frmDialog("Are you sure you want to load the User Certificate?\r\n\nThe modem is powered down to load it.", "Load User Certificate?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (DialogResult.Yes == dialog.ShowDialog(this)) {
					busyWait = new frmBusyWait(ranger);
					LoadUserCertificateTask(privateKey, publicCertificate, caCertificate);
					busyWait.ShowDialog(this);
				}
			}
		}

		private Task<SFCore.CommandStatus> LoadUserCertificateTask (string privateKey, string publicCertificate, string caCertificate) {
			return Task<SFCore.CommandStatus>.Factory.StartNew( () => {
				SFCore.CommandStatus status;
				do {
					this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
					this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
					ranger.WakeAndResetConsole();
					status = PowerdownModem();
					if (status == SFCore.CommandStatus.Succeeded) {
						this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Loading User Certificate");
						status = ranger.Modem.LoadUserCertificate(privateKey, publicCertificate, caCertificate);
						if (status == SFCore.CommandStatus.Succeeded) {
							changed = true;
							// The device's own listing confirms which parts it now holds.
							this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Reading TLS Certificates");
							status = ranger.Modem.RefreshCertificates();
						}
					}
				}
				while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));

				this.Invoke(new VoidDelegate(FillCertificates));
				if (status == SFCore.CommandStatus.Succeeded) {
					this.Invoke(new LabelColorStringDelegate(updateStatus), lblUserCertificateStatus, Color.Green, "User Certificate Loaded");
				}
				else {
					this.Invoke(new LabelColorStringDelegate(updateStatus), lblUserCertificateStatus, Color.Red, "Load User Certificate Failed");
				}
				return status;
			} );
		}
	}
}
