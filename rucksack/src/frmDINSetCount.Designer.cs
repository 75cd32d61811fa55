namespace rucksack {
	partial class frmDINSetCount {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose (bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent () {
			this.lblDINCount = new System.Windows.Forms.Label();
			this.tbDINCount = new System.Windows.Forms.TextBox();
			this.btnDINCountSet = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDINCount
			// 
			this.lblDINCount.AutoSize = true;
			this.lblDINCount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDINCount.ForeColor = System.Drawing.Color.Black;
			this.lblDINCount.Location = new System.Drawing.Point(12, 20);
			this.lblDINCount.Name = "lblDINCount";
			this.lblDINCount.Size = new System.Drawing.Size(67, 15);
			this.lblDINCount.TabIndex = 56;
			this.lblDINCount.Text = "DIN Count:";
			// 
			// tbDINCount
			// 
			this.tbDINCount.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbDINCount.Location = new System.Drawing.Point(110, 17);
			this.tbDINCount.Name = "tbDINCount";
			this.tbDINCount.Size = new System.Drawing.Size(211, 23);
			this.tbDINCount.TabIndex = 0;
			this.tbDINCount.TextChanged += new System.EventHandler(this.tbDINCount_TextChanged);
			this.tbDINCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDINCount_KeyDown);
			// 
			// btnDINCountSet
			// 
			this.btnDINCountSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDINCountSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnDINCountSet.Enabled = false;
			this.btnDINCountSet.FlatAppearance.BorderSize = 0;
			this.btnDINCountSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDINCountSet.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
			this.btnDINCountSet.ForeColor = System.Drawing.Color.White;
			this.btnDINCountSet.Location = new System.Drawing.Point(327, 17);
			this.btnDINCountSet.Name = "btnDINCountSet";
			this.btnDINCountSet.Size = new System.Drawing.Size(51, 23);
			this.btnDINCountSet.TabIndex = 1;
			this.btnDINCountSet.Text = "Set";
			this.btnDINCountSet.UseVisualStyleBackColor = false;
			this.btnDINCountSet.Click += new System.EventHandler(this.btnDINCountSet_Click);
			// 
			// frmDINSetCount
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(390, 52);
			this.Controls.Add(this.btnDINCountSet);
			this.Controls.Add(this.tbDINCount);
			this.Controls.Add(this.lblDINCount);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDINSetCount";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set DIN Count";
			this.Shown += new System.EventHandler(this.frmDINSetCount_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblDINCount;
		private System.Windows.Forms.TextBox tbDINCount;
		private System.Windows.Forms.Button btnDINCountSet;
	}
}
