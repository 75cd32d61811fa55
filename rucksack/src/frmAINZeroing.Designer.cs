namespace rucksack {
	partial class frmAINZeroing {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose (bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent () {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAINZeroing));
			this.lblAINZeroOffset = new System.Windows.Forms.Label();
			this.lblAINZeroValue = new System.Windows.Forms.Label();
			this.tbAINZeroValue = new System.Windows.Forms.TextBox();
			this.btnAINZeroSet = new System.Windows.Forms.Button();
			this.AINZeroOffset = new System.Windows.Forms.Label();
			this.btnAINZeroReset = new System.Windows.Forms.Button();
			this.lblAINZeroUnits = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblAINZeroOffset
			// 
			this.lblAINZeroOffset.AutoSize = true;
			this.lblAINZeroOffset.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAINZeroOffset.ForeColor = System.Drawing.Color.Black;
			this.lblAINZeroOffset.Location = new System.Drawing.Point(12, 48);
			this.lblAINZeroOffset.Name = "lblAINZeroOffset";
			this.lblAINZeroOffset.Size = new System.Drawing.Size(92, 15);
			this.lblAINZeroOffset.TabIndex = 55;
			this.lblAINZeroOffset.Text = "AIN Zero Offset:";
			// 
			// lblAINZeroValue
			// 
			this.lblAINZeroValue.AutoSize = true;
			this.lblAINZeroValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAINZeroValue.ForeColor = System.Drawing.Color.Black;
			this.lblAINZeroValue.Location = new System.Drawing.Point(12, 20);
			this.lblAINZeroValue.Name = "lblAINZeroValue";
			this.lblAINZeroValue.Size = new System.Drawing.Size(88, 15);
			this.lblAINZeroValue.TabIndex = 56;
			this.lblAINZeroValue.Text = "AIN Zero Value:";
			// 
			// tbAINZeroValue
			// 
			this.tbAINZeroValue.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbAINZeroValue.Location = new System.Drawing.Point(112, 17);
			this.tbAINZeroValue.Name = "tbAINZeroValue";
			this.tbAINZeroValue.Size = new System.Drawing.Size(209, 23);
			this.tbAINZeroValue.TabIndex = 0;
			this.tbAINZeroValue.TextChanged += new System.EventHandler(this.tbAINZeroValue_TextChanged);
			this.tbAINZeroValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbAINZeroValue_KeyDown);
			// 
			// btnAINZeroSet
			// 
			this.btnAINZeroSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAINZeroSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnAINZeroSet.Enabled = false;
			this.btnAINZeroSet.FlatAppearance.BorderSize = 0;
			this.btnAINZeroSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAINZeroSet.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
			this.btnAINZeroSet.ForeColor = System.Drawing.Color.White;
			this.btnAINZeroSet.Location = new System.Drawing.Point(327, 17);
			this.btnAINZeroSet.Name = "btnAINZeroSet";
			this.btnAINZeroSet.Size = new System.Drawing.Size(51, 23);
			this.btnAINZeroSet.TabIndex = 1;
			this.btnAINZeroSet.Text = "Set";
			this.btnAINZeroSet.UseVisualStyleBackColor = false;
			this.btnAINZeroSet.Click += new System.EventHandler(this.btnAINZeroSet_Click);
			// 
			// AINZeroOffset
			// 
			this.AINZeroOffset.AutoSize = true;
			this.AINZeroOffset.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AINZeroOffset.ForeColor = System.Drawing.Color.Black;
			this.AINZeroOffset.Location = new System.Drawing.Point(109, 48);
			this.AINZeroOffset.Name = "AINZeroOffset";
			this.AINZeroOffset.Size = new System.Drawing.Size(58, 15);
			this.AINZeroOffset.TabIndex = 59;
			this.AINZeroOffset.Text = "Unknown";
			// 
			// btnAINZeroReset
			// 
			this.btnAINZeroReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAINZeroReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnAINZeroReset.FlatAppearance.BorderSize = 0;
			this.btnAINZeroReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAINZeroReset.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
			this.btnAINZeroReset.ForeColor = System.Drawing.Color.White;
			this.btnAINZeroReset.Location = new System.Drawing.Point(327, 45);
			this.btnAINZeroReset.Name = "btnAINZeroReset";
			this.btnAINZeroReset.Size = new System.Drawing.Size(51, 23);
			this.btnAINZeroReset.TabIndex = 2;
			this.btnAINZeroReset.Text = "Clear";
			this.btnAINZeroReset.UseVisualStyleBackColor = false;
			this.btnAINZeroReset.Click += new System.EventHandler(this.btnAINZeroReset_Click);
			// 
			// lblAINZeroUnits
			// 
			this.lblAINZeroUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAINZeroUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAINZeroUnits.ForeColor = System.Drawing.Color.Black;
			this.lblAINZeroUnits.Location = new System.Drawing.Point(240, 21);
			this.lblAINZeroUnits.Name = "lblAINZeroUnits";
			this.lblAINZeroUnits.Size = new System.Drawing.Size(80, 15);
			this.lblAINZeroUnits.TabIndex = 61;
			this.lblAINZeroUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// frmAINZeroing
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(390, 81);
			this.Controls.Add(this.lblAINZeroUnits);
			this.Controls.Add(this.btnAINZeroReset);
			this.Controls.Add(this.AINZeroOffset);
			this.Controls.Add(this.btnAINZeroSet);
			this.Controls.Add(this.tbAINZeroValue);
			this.Controls.Add(this.lblAINZeroValue);
			this.Controls.Add(this.lblAINZeroOffset);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAINZeroing";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zero AIN";
			this.Shown += new System.EventHandler(this.frmAINZeroing_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblAINZeroOffset;
		private System.Windows.Forms.Label lblAINZeroValue;
		private System.Windows.Forms.TextBox tbAINZeroValue;
		private System.Windows.Forms.Button btnAINZeroSet;
		private System.Windows.Forms.Label AINZeroOffset;
		private System.Windows.Forms.Button btnAINZeroReset;
		private System.Windows.Forms.Label lblAINZeroUnits;
	}
}
