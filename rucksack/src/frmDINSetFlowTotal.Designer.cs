namespace rucksack {
	partial class frmDINSetFlowTotal {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose (bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent () {
			this.lblDINFlowTotal = new System.Windows.Forms.Label();
			this.tbDINFlowTotal = new System.Windows.Forms.TextBox();
			this.btnDINFlowTotalSet = new System.Windows.Forms.Button();
			this.lblDINFlowTotalUnits = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblDINFlowTotal
			// 
			this.lblDINFlowTotal.AutoSize = true;
			this.lblDINFlowTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDINFlowTotal.ForeColor = System.Drawing.Color.Black;
			this.lblDINFlowTotal.Location = new System.Drawing.Point(12, 20);
			this.lblDINFlowTotal.Name = "lblDINFlowTotal";
			this.lblDINFlowTotal.Size = new System.Drawing.Size(86, 15);
			this.lblDINFlowTotal.TabIndex = 56;
			this.lblDINFlowTotal.Text = "DIN Flow Total:";
			// 
			// tbDINFlowTotal
			// 
			this.tbDINFlowTotal.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbDINFlowTotal.Location = new System.Drawing.Point(110, 17);
			this.tbDINFlowTotal.Name = "tbDINFlowTotal";
			this.tbDINFlowTotal.Size = new System.Drawing.Size(211, 23);
			this.tbDINFlowTotal.TabIndex = 0;
			this.tbDINFlowTotal.TextChanged += new System.EventHandler(this.tbDINFlowTotal_TextChanged);
			this.tbDINFlowTotal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDINFlowTotal_KeyDown);
			// 
			// btnDINFlowTotalSet
			// 
			this.btnDINFlowTotalSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDINFlowTotalSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnDINFlowTotalSet.Enabled = false;
			this.btnDINFlowTotalSet.FlatAppearance.BorderSize = 0;
			this.btnDINFlowTotalSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDINFlowTotalSet.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
			this.btnDINFlowTotalSet.ForeColor = System.Drawing.Color.White;
			this.btnDINFlowTotalSet.Location = new System.Drawing.Point(327, 17);
			this.btnDINFlowTotalSet.Name = "btnDINFlowTotalSet";
			this.btnDINFlowTotalSet.Size = new System.Drawing.Size(51, 23);
			this.btnDINFlowTotalSet.TabIndex = 1;
			this.btnDINFlowTotalSet.Text = "Set";
			this.btnDINFlowTotalSet.UseVisualStyleBackColor = false;
			this.btnDINFlowTotalSet.Click += new System.EventHandler(this.btnDINFlowTotalSet_Click);
			// 
			// lblDINFlowTotalUnits
			// 
			this.lblDINFlowTotalUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDINFlowTotalUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDINFlowTotalUnits.ForeColor = System.Drawing.Color.Black;
			this.lblDINFlowTotalUnits.Location = new System.Drawing.Point(240, 21);
			this.lblDINFlowTotalUnits.Name = "lblDINFlowTotalUnits";
			this.lblDINFlowTotalUnits.Size = new System.Drawing.Size(80, 15);
			this.lblDINFlowTotalUnits.TabIndex = 62;
			this.lblDINFlowTotalUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// frmDINSetFlowTotal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(390, 52);
			this.Controls.Add(this.lblDINFlowTotalUnits);
			this.Controls.Add(this.btnDINFlowTotalSet);
			this.Controls.Add(this.tbDINFlowTotal);
			this.Controls.Add(this.lblDINFlowTotal);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDINSetFlowTotal";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set DIN Flow Total";
			this.Shown += new System.EventHandler(this.frmDINFlowTotal_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblDINFlowTotal;
		private System.Windows.Forms.TextBox tbDINFlowTotal;
		private System.Windows.Forms.Button btnDINFlowTotalSet;
		private System.Windows.Forms.Label lblDINFlowTotalUnits;
	}
}
