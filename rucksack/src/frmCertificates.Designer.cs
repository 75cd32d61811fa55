namespace rucksack {
	partial class frmCertificates {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose (bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent () {
			this.lblFactoryCertificate = new System.Windows.Forms.Label();
			this.lblFactoryCACertificate = new System.Windows.Forms.Label();
			this.FactoryCACertificate = new System.Windows.Forms.Label();
			this.lblFactoryPublicCertificate = new System.Windows.Forms.Label();
			this.FactoryPublicCertificate = new System.Windows.Forms.Label();
			this.lblFactoryPrivateKey = new System.Windows.Forms.Label();
			this.FactoryPrivateKey = new System.Windows.Forms.Label();
			this.lblUserCertificate = new System.Windows.Forms.Label();
			this.lblUserCACertificate = new System.Windows.Forms.Label();
			this.UserCACertificate = new System.Windows.Forms.Label();
			this.lblUserPublicCertificate = new System.Windows.Forms.Label();
			this.UserPublicCertificate = new System.Windows.Forms.Label();
			this.lblUserPrivateKey = new System.Windows.Forms.Label();
			this.UserPrivateKey = new System.Windows.Forms.Label();
			this.btnClearUserCertificate = new System.Windows.Forms.Button();
			this.lblLoadUserCertificate = new System.Windows.Forms.Label();
			this.lblPrivateKeyFile = new System.Windows.Forms.Label();
			this.tbPrivateKeyFile = new System.Windows.Forms.TextBox();
			this.btnBrowsePrivateKey = new System.Windows.Forms.Button();
			this.lblPublicCertificateFile = new System.Windows.Forms.Label();
			this.tbPublicCertificateFile = new System.Windows.Forms.TextBox();
			this.btnBrowsePublicCertificate = new System.Windows.Forms.Button();
			this.lblCACertificateFile = new System.Windows.Forms.Label();
			this.tbCACertificateFile = new System.Windows.Forms.TextBox();
			this.btnBrowseCACertificate = new System.Windows.Forms.Button();
			this.btnLoadUserCertificate = new System.Windows.Forms.Button();
			this.lblUserCertificateStatus = new System.Windows.Forms.Label();
			this.lblModemPowerdownInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblFactoryCertificate
			// 
			this.lblFactoryCertificate.AutoSize = true;
			this.lblFactoryCertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFactoryCertificate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.lblFactoryCertificate.Location = new System.Drawing.Point(6, 6);
			this.lblFactoryCertificate.Margin = new System.Windows.Forms.Padding(3);
			this.lblFactoryCertificate.Name = "lblFactoryCertificate";
			this.lblFactoryCertificate.Size = new System.Drawing.Size(233, 17);
			this.lblFactoryCertificate.TabIndex = 100;
			this.lblFactoryCertificate.Text = "Factory Certificate (Security Tag 1)";
			// 
			// lblFactoryCACertificate
			// 
			this.lblFactoryCACertificate.AutoSize = true;
			this.lblFactoryCACertificate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFactoryCACertificate.ForeColor = System.Drawing.Color.Black;
			this.lblFactoryCACertificate.Location = new System.Drawing.Point(16, 30);
			this.lblFactoryCACertificate.Name = "lblFactoryCACertificate";
			this.lblFactoryCACertificate.Size = new System.Drawing.Size(105, 15);
			this.lblFactoryCACertificate.TabIndex = 101;
			this.lblFactoryCACertificate.Text = "CA Certificate:";
			// 
			// FactoryCACertificate
			// 
			this.FactoryCACertificate.AutoSize = true;
			this.FactoryCACertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FactoryCACertificate.ForeColor = System.Drawing.Color.Black;
			this.FactoryCACertificate.Location = new System.Drawing.Point(150, 30);
			this.FactoryCACertificate.Name = "FactoryCACertificate";
			this.FactoryCACertificate.Size = new System.Drawing.Size(70, 15);
			this.FactoryCACertificate.TabIndex = 102;
			this.FactoryCACertificate.Text = "Not Loaded";
			// 
			// lblFactoryPublicCertificate
			// 
			this.lblFactoryPublicCertificate.AutoSize = true;
			this.lblFactoryPublicCertificate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFactoryPublicCertificate.ForeColor = System.Drawing.Color.Black;
			this.lblFactoryPublicCertificate.Location = new System.Drawing.Point(16, 50);
			this.lblFactoryPublicCertificate.Name = "lblFactoryPublicCertificate";
			this.lblFactoryPublicCertificate.Size = new System.Drawing.Size(105, 15);
			this.lblFactoryPublicCertificate.TabIndex = 103;
			this.lblFactoryPublicCertificate.Text = "Public Certificate:";
			// 
			// FactoryPublicCertificate
			// 
			this.FactoryPublicCertificate.AutoSize = true;
			this.FactoryPublicCertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FactoryPublicCertificate.ForeColor = System.Drawing.Color.Black;
			this.FactoryPublicCertificate.Location = new System.Drawing.Point(150, 50);
			this.FactoryPublicCertificate.Name = "FactoryPublicCertificate";
			this.FactoryPublicCertificate.Size = new System.Drawing.Size(70, 15);
			this.FactoryPublicCertificate.TabIndex = 104;
			this.FactoryPublicCertificate.Text = "Not Loaded";
			// 
			// lblFactoryPrivateKey
			// 
			this.lblFactoryPrivateKey.AutoSize = true;
			this.lblFactoryPrivateKey.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFactoryPrivateKey.ForeColor = System.Drawing.Color.Black;
			this.lblFactoryPrivateKey.Location = new System.Drawing.Point(16, 70);
			this.lblFactoryPrivateKey.Name = "lblFactoryPrivateKey";
			this.lblFactoryPrivateKey.Size = new System.Drawing.Size(105, 15);
			this.lblFactoryPrivateKey.TabIndex = 105;
			this.lblFactoryPrivateKey.Text = "Private Key:";
			// 
			// FactoryPrivateKey
			// 
			this.FactoryPrivateKey.AutoSize = true;
			this.FactoryPrivateKey.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FactoryPrivateKey.ForeColor = System.Drawing.Color.Black;
			this.FactoryPrivateKey.Location = new System.Drawing.Point(150, 70);
			this.FactoryPrivateKey.Name = "FactoryPrivateKey";
			this.FactoryPrivateKey.Size = new System.Drawing.Size(70, 15);
			this.FactoryPrivateKey.TabIndex = 106;
			this.FactoryPrivateKey.Text = "Not Loaded";
			// 
			// lblUserCertificate
			// 
			this.lblUserCertificate.AutoSize = true;
			this.lblUserCertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUserCertificate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.lblUserCertificate.Location = new System.Drawing.Point(6, 100);
			this.lblUserCertificate.Margin = new System.Windows.Forms.Padding(3);
			this.lblUserCertificate.Name = "lblUserCertificate";
			this.lblUserCertificate.Size = new System.Drawing.Size(215, 17);
			this.lblUserCertificate.TabIndex = 110;
			this.lblUserCertificate.Text = "User Certificate (Security Tag 2)";
			// 
			// lblUserCACertificate
			// 
			this.lblUserCACertificate.AutoSize = true;
			this.lblUserCACertificate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUserCACertificate.ForeColor = System.Drawing.Color.Black;
			this.lblUserCACertificate.Location = new System.Drawing.Point(16, 124);
			this.lblUserCACertificate.Name = "lblUserCACertificate";
			this.lblUserCACertificate.Size = new System.Drawing.Size(105, 15);
			this.lblUserCACertificate.TabIndex = 111;
			this.lblUserCACertificate.Text = "CA Certificate:";
			// 
			// UserCACertificate
			// 
			this.UserCACertificate.AutoSize = true;
			this.UserCACertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UserCACertificate.ForeColor = System.Drawing.Color.Black;
			this.UserCACertificate.Location = new System.Drawing.Point(150, 124);
			this.UserCACertificate.Name = "UserCACertificate";
			this.UserCACertificate.Size = new System.Drawing.Size(70, 15);
			this.UserCACertificate.TabIndex = 112;
			this.UserCACertificate.Text = "Not Loaded";
			// 
			// lblUserPublicCertificate
			// 
			this.lblUserPublicCertificate.AutoSize = true;
			this.lblUserPublicCertificate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUserPublicCertificate.ForeColor = System.Drawing.Color.Black;
			this.lblUserPublicCertificate.Location = new System.Drawing.Point(16, 144);
			this.lblUserPublicCertificate.Name = "lblUserPublicCertificate";
			this.lblUserPublicCertificate.Size = new System.Drawing.Size(105, 15);
			this.lblUserPublicCertificate.TabIndex = 113;
			this.lblUserPublicCertificate.Text = "Public Certificate:";
			// 
			// UserPublicCertificate
			// 
			this.UserPublicCertificate.AutoSize = true;
			this.UserPublicCertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UserPublicCertificate.ForeColor = System.Drawing.Color.Black;
			this.UserPublicCertificate.Location = new System.Drawing.Point(150, 144);
			this.UserPublicCertificate.Name = "UserPublicCertificate";
			this.UserPublicCertificate.Size = new System.Drawing.Size(70, 15);
			this.UserPublicCertificate.TabIndex = 114;
			this.UserPublicCertificate.Text = "Not Loaded";
			// 
			// lblUserPrivateKey
			// 
			this.lblUserPrivateKey.AutoSize = true;
			this.lblUserPrivateKey.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUserPrivateKey.ForeColor = System.Drawing.Color.Black;
			this.lblUserPrivateKey.Location = new System.Drawing.Point(16, 164);
			this.lblUserPrivateKey.Name = "lblUserPrivateKey";
			this.lblUserPrivateKey.Size = new System.Drawing.Size(105, 15);
			this.lblUserPrivateKey.TabIndex = 115;
			this.lblUserPrivateKey.Text = "Private Key:";
			// 
			// UserPrivateKey
			// 
			this.UserPrivateKey.AutoSize = true;
			this.UserPrivateKey.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.UserPrivateKey.ForeColor = System.Drawing.Color.Black;
			this.UserPrivateKey.Location = new System.Drawing.Point(150, 164);
			this.UserPrivateKey.Name = "UserPrivateKey";
			this.UserPrivateKey.Size = new System.Drawing.Size(70, 15);
			this.UserPrivateKey.TabIndex = 116;
			this.UserPrivateKey.Text = "Not Loaded";
			// 
			// btnClearUserCertificate
			// 
			this.btnClearUserCertificate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnClearUserCertificate.Enabled = false;
			this.btnClearUserCertificate.FlatAppearance.BorderSize = 0;
			this.btnClearUserCertificate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClearUserCertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClearUserCertificate.ForeColor = System.Drawing.Color.White;
			this.btnClearUserCertificate.Location = new System.Drawing.Point(16, 190);
			this.btnClearUserCertificate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnClearUserCertificate.Name = "btnClearUserCertificate";
			this.btnClearUserCertificate.Size = new System.Drawing.Size(177, 25);
			this.btnClearUserCertificate.TabIndex = 0;
			this.btnClearUserCertificate.Text = "Clear User Certificate";
			this.btnClearUserCertificate.UseVisualStyleBackColor = false;
			this.btnClearUserCertificate.Click += new System.EventHandler(this.btnClearUserCertificate_Click);
			// 
			// lblLoadUserCertificate
			// 
			this.lblLoadUserCertificate.AutoSize = true;
			this.lblLoadUserCertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLoadUserCertificate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.lblLoadUserCertificate.Location = new System.Drawing.Point(6, 232);
			this.lblLoadUserCertificate.Margin = new System.Windows.Forms.Padding(3);
			this.lblLoadUserCertificate.Name = "lblLoadUserCertificate";
			this.lblLoadUserCertificate.Size = new System.Drawing.Size(143, 17);
			this.lblLoadUserCertificate.TabIndex = 120;
			this.lblLoadUserCertificate.Text = "Load User Certificate";
			// 
			// lblPrivateKeyFile
			// 
			this.lblPrivateKeyFile.AutoSize = true;
			this.lblPrivateKeyFile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPrivateKeyFile.ForeColor = System.Drawing.Color.Black;
			this.lblPrivateKeyFile.Location = new System.Drawing.Point(16, 261);
			this.lblPrivateKeyFile.Name = "lblPrivateKeyFile";
			this.lblPrivateKeyFile.Size = new System.Drawing.Size(128, 15);
			this.lblPrivateKeyFile.TabIndex = 121;
			this.lblPrivateKeyFile.Text = "Private Key File:";
			// 
			// tbPrivateKeyFile
			// 
			this.tbPrivateKeyFile.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbPrivateKeyFile.Location = new System.Drawing.Point(150, 258);
			this.tbPrivateKeyFile.Name = "tbPrivateKeyFile";
			this.tbPrivateKeyFile.Size = new System.Drawing.Size(247, 23);
			this.tbPrivateKeyFile.TabIndex = 1;
			this.tbPrivateKeyFile.TextChanged += new System.EventHandler(this.tbCertificateFile_TextChanged);
			// 
			// btnBrowsePrivateKey
			// 
			this.btnBrowsePrivateKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnBrowsePrivateKey.FlatAppearance.BorderSize = 0;
			this.btnBrowsePrivateKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBrowsePrivateKey.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowsePrivateKey.ForeColor = System.Drawing.Color.White;
			this.btnBrowsePrivateKey.Location = new System.Drawing.Point(403, 258);
			this.btnBrowsePrivateKey.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnBrowsePrivateKey.Name = "btnBrowsePrivateKey";
			this.btnBrowsePrivateKey.Size = new System.Drawing.Size(35, 23);
			this.btnBrowsePrivateKey.TabIndex = 2;
			this.btnBrowsePrivateKey.Text = "...";
			this.btnBrowsePrivateKey.UseVisualStyleBackColor = false;
			this.btnBrowsePrivateKey.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblPublicCertificateFile
			// 
			this.lblPublicCertificateFile.AutoSize = true;
			this.lblPublicCertificateFile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPublicCertificateFile.ForeColor = System.Drawing.Color.Black;
			this.lblPublicCertificateFile.Location = new System.Drawing.Point(16, 291);
			this.lblPublicCertificateFile.Name = "lblPublicCertificateFile";
			this.lblPublicCertificateFile.Size = new System.Drawing.Size(128, 15);
			this.lblPublicCertificateFile.TabIndex = 122;
			this.lblPublicCertificateFile.Text = "Public Certificate File:";
			// 
			// tbPublicCertificateFile
			// 
			this.tbPublicCertificateFile.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbPublicCertificateFile.Location = new System.Drawing.Point(150, 288);
			this.tbPublicCertificateFile.Name = "tbPublicCertificateFile";
			this.tbPublicCertificateFile.Size = new System.Drawing.Size(247, 23);
			this.tbPublicCertificateFile.TabIndex = 3;
			this.tbPublicCertificateFile.TextChanged += new System.EventHandler(this.tbCertificateFile_TextChanged);
			// 
			// btnBrowsePublicCertificate
			// 
			this.btnBrowsePublicCertificate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnBrowsePublicCertificate.FlatAppearance.BorderSize = 0;
			this.btnBrowsePublicCertificate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBrowsePublicCertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowsePublicCertificate.ForeColor = System.Drawing.Color.White;
			this.btnBrowsePublicCertificate.Location = new System.Drawing.Point(403, 288);
			this.btnBrowsePublicCertificate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnBrowsePublicCertificate.Name = "btnBrowsePublicCertificate";
			this.btnBrowsePublicCertificate.Size = new System.Drawing.Size(35, 23);
			this.btnBrowsePublicCertificate.TabIndex = 4;
			this.btnBrowsePublicCertificate.Text = "...";
			this.btnBrowsePublicCertificate.UseVisualStyleBackColor = false;
			this.btnBrowsePublicCertificate.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblCACertificateFile
			// 
			this.lblCACertificateFile.AutoSize = true;
			this.lblCACertificateFile.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCACertificateFile.ForeColor = System.Drawing.Color.Black;
			this.lblCACertificateFile.Location = new System.Drawing.Point(16, 321);
			this.lblCACertificateFile.Name = "lblCACertificateFile";
			this.lblCACertificateFile.Size = new System.Drawing.Size(128, 15);
			this.lblCACertificateFile.TabIndex = 123;
			this.lblCACertificateFile.Text = "CA Certificate File:";
			// 
			// tbCACertificateFile
			// 
			this.tbCACertificateFile.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbCACertificateFile.Location = new System.Drawing.Point(150, 318);
			this.tbCACertificateFile.Name = "tbCACertificateFile";
			this.tbCACertificateFile.Size = new System.Drawing.Size(247, 23);
			this.tbCACertificateFile.TabIndex = 5;
			this.tbCACertificateFile.TextChanged += new System.EventHandler(this.tbCertificateFile_TextChanged);
			// 
			// btnBrowseCACertificate
			// 
			this.btnBrowseCACertificate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnBrowseCACertificate.FlatAppearance.BorderSize = 0;
			this.btnBrowseCACertificate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBrowseCACertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowseCACertificate.ForeColor = System.Drawing.Color.White;
			this.btnBrowseCACertificate.Location = new System.Drawing.Point(403, 318);
			this.btnBrowseCACertificate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnBrowseCACertificate.Name = "btnBrowseCACertificate";
			this.btnBrowseCACertificate.Size = new System.Drawing.Size(35, 23);
			this.btnBrowseCACertificate.TabIndex = 6;
			this.btnBrowseCACertificate.Text = "...";
			this.btnBrowseCACertificate.UseVisualStyleBackColor = false;
			this.btnBrowseCACertificate.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnLoadUserCertificate
			// 
			this.btnLoadUserCertificate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnLoadUserCertificate.Enabled = false;
			this.btnLoadUserCertificate.FlatAppearance.BorderSize = 0;
			this.btnLoadUserCertificate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLoadUserCertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnLoadUserCertificate.ForeColor = System.Drawing.Color.White;
			this.btnLoadUserCertificate.Location = new System.Drawing.Point(16, 352);
			this.btnLoadUserCertificate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnLoadUserCertificate.Name = "btnLoadUserCertificate";
			this.btnLoadUserCertificate.Size = new System.Drawing.Size(177, 25);
			this.btnLoadUserCertificate.TabIndex = 7;
			this.btnLoadUserCertificate.Text = "Load User Certificate";
			this.btnLoadUserCertificate.UseVisualStyleBackColor = false;
			this.btnLoadUserCertificate.Click += new System.EventHandler(this.btnLoadUserCertificate_Click);
			// 
			// lblUserCertificateStatus
			// 
			this.lblUserCertificateStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUserCertificateStatus.ForeColor = System.Drawing.Color.Black;
			this.lblUserCertificateStatus.Location = new System.Drawing.Point(199, 357);
			this.lblUserCertificateStatus.Margin = new System.Windows.Forms.Padding(3);
			this.lblUserCertificateStatus.Name = "lblUserCertificateStatus";
			this.lblUserCertificateStatus.Size = new System.Drawing.Size(239, 15);
			this.lblUserCertificateStatus.TabIndex = 130;
			this.lblUserCertificateStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblModemPowerdownInfo
			// 
			this.lblModemPowerdownInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblModemPowerdownInfo.ForeColor = System.Drawing.Color.Black;
			this.lblModemPowerdownInfo.Location = new System.Drawing.Point(13, 386);
			this.lblModemPowerdownInfo.Name = "lblModemPowerdownInfo";
			this.lblModemPowerdownInfo.Size = new System.Drawing.Size(425, 44);
			this.lblModemPowerdownInfo.TabIndex = 131;
			this.lblModemPowerdownInfo.Text = "Select the PEM files to load; a part left empty is skipped. The modem is powered down while the User Certificate is loaded or cleared.";
			// 
			// frmCertificates
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(450, 438);
			this.Controls.Add(this.lblModemPowerdownInfo);
			this.Controls.Add(this.lblUserCertificateStatus);
			this.Controls.Add(this.btnLoadUserCertificate);
			this.Controls.Add(this.btnBrowseCACertificate);
			this.Controls.Add(this.tbCACertificateFile);
			this.Controls.Add(this.lblCACertificateFile);
			this.Controls.Add(this.btnBrowsePublicCertificate);
			this.Controls.Add(this.tbPublicCertificateFile);
			this.Controls.Add(this.lblPublicCertificateFile);
			this.Controls.Add(this.btnBrowsePrivateKey);
			this.Controls.Add(this.tbPrivateKeyFile);
			this.Controls.Add(this.lblPrivateKeyFile);
			this.Controls.Add(this.lblLoadUserCertificate);
			this.Controls.Add(this.btnClearUserCertificate);
			this.Controls.Add(this.UserPrivateKey);
			this.Controls.Add(this.lblUserPrivateKey);
			this.Controls.Add(this.UserPublicCertificate);
			this.Controls.Add(this.lblUserPublicCertificate);
			this.Controls.Add(this.UserCACertificate);
			this.Controls.Add(this.lblUserCACertificate);
			this.Controls.Add(this.lblUserCertificate);
			this.Controls.Add(this.FactoryPrivateKey);
			this.Controls.Add(this.lblFactoryPrivateKey);
			this.Controls.Add(this.FactoryPublicCertificate);
			this.Controls.Add(this.lblFactoryPublicCertificate);
			this.Controls.Add(this.FactoryCACertificate);
			this.Controls.Add(this.lblFactoryCACertificate);
			this.Controls.Add(this.lblFactoryCertificate);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCertificates";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TLS Certificates";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCertificates_FormClosing);
			this.Shown += new System.EventHandler(this.frmCertificates_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblFactoryCertificate;
		private System.Windows.Forms.Label lblFactoryCACertificate;
		private System.Windows.Forms.Label FactoryCACertificate;
		private System.Windows.Forms.Label lblFactoryPublicCertificate;
		private System.Windows.Forms.Label FactoryPublicCertificate;
		private System.Windows.Forms.Label lblFactoryPrivateKey;
		private System.Windows.Forms.Label FactoryPrivateKey;
		private System.Windows.Forms.Label lblUserCertificate;
		private System.Windows.Forms.Label lblUserCACertificate;
		private System.Windows.Forms.Label UserCACertificate;
		private System.Windows.Forms.Label lblUserPublicCertificate;
		private System.Windows.Forms.Label UserPublicCertificate;
		private System.Windows.Forms.Label lblUserPrivateKey;
		private System.Windows.Forms.Label UserPrivateKey;
		private System.Windows.Forms.Button btnClearUserCertificate;
		private System.Windows.Forms.Label lblLoadUserCertificate;
		private System.Windows.Forms.Label lblPrivateKeyFile;
		private System.Windows.Forms.TextBox tbPrivateKeyFile;
		private System.Windows.Forms.Button btnBrowsePrivateKey;
		private System.Windows.Forms.Label lblPublicCertificateFile;
		private System.Windows.Forms.TextBox tbPublicCertificateFile;
		private System.Windows.Forms.Button btnBrowsePublicCertificate;
		private System.Windows.Forms.Label lblCACertificateFile;
		private System.Windows.Forms.TextBox tbCACertificateFile;
		private System.Windows.Forms.Button btnBrowseCACertificate;
		private System.Windows.Forms.Button btnLoadUserCertificate;
		private System.Windows.Forms.Label lblUserCertificateStatus;
		private System.Windows.Forms.Label lblModemPowerdownInfo;
	}
}
