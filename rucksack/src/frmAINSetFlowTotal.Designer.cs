namespace rucksack {
	partial class frmAINSetFlowTotal {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose (bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent () {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAINSetFlowTotal));
			this.lblAINFlowTotal = new System.Windows.Forms.Label();
			this.tbAINFlowTotal = new System.Windows.Forms.TextBox();
			this.btnAINFlowTotalSet = new System.Windows.Forms.Button();
			this.lblAINFlowTotalUnits = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblAINFlowTotal
			// 
			this.lblAINFlowTotal.AutoSize = true;
			this.lblAINFlowTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAINFlowTotal.ForeColor = System.Drawing.Color.Black;
			this.lblAINFlowTotal.Location = new System.Drawing.Point(12, 20);
			this.lblAINFlowTotal.Name = "lblAINFlowTotal";
			this.lblAINFlowTotal.Size = new System.Drawing.Size(86, 15);
			this.lblAINFlowTotal.TabIndex = 56;
			this.lblAINFlowTotal.Text = "AIN Flow Total:";
			// 
			// tbAINFlowTotal
			// 
			this.tbAINFlowTotal.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbAINFlowTotal.Location = new System.Drawing.Point(110, 17);
			this.tbAINFlowTotal.Name = "tbAINFlowTotal";
			this.tbAINFlowTotal.Size = new System.Drawing.Size(211, 23);
			this.tbAINFlowTotal.TabIndex = 0;
			this.tbAINFlowTotal.TextChanged += new System.EventHandler(this.tbAINFlowTotal_TextChanged);
			this.tbAINFlowTotal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbAINFlowTotal_KeyDown);
			// 
			// btnAINFlowTotalSet
			// 
			this.btnAINFlowTotalSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAINFlowTotalSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnAINFlowTotalSet.Enabled = false;
			this.btnAINFlowTotalSet.FlatAppearance.BorderSize = 0;
			this.btnAINFlowTotalSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAINFlowTotalSet.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
			this.btnAINFlowTotalSet.ForeColor = System.Drawing.Color.White;
			this.btnAINFlowTotalSet.Location = new System.Drawing.Point(327, 17);
			this.btnAINFlowTotalSet.Name = "btnAINFlowTotalSet";
			this.btnAINFlowTotalSet.Size = new System.Drawing.Size(51, 23);
			this.btnAINFlowTotalSet.TabIndex = 1;
			this.btnAINFlowTotalSet.Text = "Set";
			this.btnAINFlowTotalSet.UseVisualStyleBackColor = false;
			this.btnAINFlowTotalSet.Click += new System.EventHandler(this.btnAINFlowTotalSet_Click);
			// 
			// lblAINFlowTotalUnits
			// 
			this.lblAINFlowTotalUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAINFlowTotalUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAINFlowTotalUnits.ForeColor = System.Drawing.Color.Black;
			this.lblAINFlowTotalUnits.Location = new System.Drawing.Point(240, 21);
			this.lblAINFlowTotalUnits.Name = "lblAINFlowTotalUnits";
			this.lblAINFlowTotalUnits.Size = new System.Drawing.Size(80, 15);
			this.lblAINFlowTotalUnits.TabIndex = 62;
			this.lblAINFlowTotalUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// frmAINSetFlowTotal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(390, 52);
			this.Controls.Add(this.lblAINFlowTotalUnits);
			this.Controls.Add(this.btnAINFlowTotalSet);
			this.Controls.Add(this.tbAINFlowTotal);
			this.Controls.Add(this.lblAINFlowTotal);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAINSetFlowTotal";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set AIN Flow Total";
			this.Shown += new System.EventHandler(this.frmAINFlowTotal_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblAINFlowTotal;
		private System.Windows.Forms.TextBox tbAINFlowTotal;
		private System.Windows.Forms.Button btnAINFlowTotalSet;
		private System.Windows.Forms.Label lblAINFlowTotalUnits;
	}
}
