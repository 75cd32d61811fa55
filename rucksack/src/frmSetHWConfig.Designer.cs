namespace rucksack
{
    partial class frmSetHWConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDaughtercard = new System.Windows.Forms.Label();
            this.cbDaughtercard = new System.Windows.Forms.ComboBox();
            this.btnSetDaughtercard = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDaughtercard
            // 
            this.lblDaughtercard.AutoSize = true;
            this.lblDaughtercard.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDaughtercard.ForeColor = System.Drawing.Color.Black;
            this.lblDaughtercard.Location = new System.Drawing.Point(12, 20);
            this.lblDaughtercard.Name = "lblDaughtercard";
            this.lblDaughtercard.Size = new System.Drawing.Size(81, 15);
            this.lblDaughtercard.TabIndex = 56;
            this.lblDaughtercard.Text = "Daughtercard:";
            // 
            // cbDaughtercard
            // 
            this.cbDaughtercard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDaughtercard.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDaughtercard.FormattingEnabled = true;
            this.cbDaughtercard.Location = new System.Drawing.Point(110, 17);
            this.cbDaughtercard.Name = "cbDaughtercard";
            this.cbDaughtercard.Size = new System.Drawing.Size(211, 23);
            this.cbDaughtercard.TabIndex = 0;
            this.cbDaughtercard.SelectedIndexChanged += new System.EventHandler(this.cbDaughtercard_SelectedIndexChanged);
            // 
            // btnSetDaughtercard
            // 
            this.btnSetDaughtercard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetDaughtercard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetDaughtercard.Enabled = false;
            this.btnSetDaughtercard.FlatAppearance.BorderSize = 0;
            this.btnSetDaughtercard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetDaughtercard.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnSetDaughtercard.ForeColor = System.Drawing.Color.White;
            this.btnSetDaughtercard.Location = new System.Drawing.Point(327, 17);
            this.btnSetDaughtercard.Name = "btnSetDaughtercard";
            this.btnSetDaughtercard.Size = new System.Drawing.Size(51, 23);
            this.btnSetDaughtercard.TabIndex = 1;
            this.btnSetDaughtercard.Text = "Set";
            this.btnSetDaughtercard.UseVisualStyleBackColor = false;
            this.btnSetDaughtercard.Click += new System.EventHandler(this.btnSetDaughtercard_Click);
            // 
            // frmSetHWConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(390, 52);
            this.Controls.Add(this.btnSetDaughtercard);
            this.Controls.Add(this.cbDaughtercard);
            this.Controls.Add(this.lblDaughtercard);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetHWConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Daughtercard";
            this.Shown += new System.EventHandler(this.frmSetHWConfig_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDaughtercard;
        private System.Windows.Forms.ComboBox cbDaughtercard;
        private System.Windows.Forms.Button btnSetDaughtercard;
    }
}
