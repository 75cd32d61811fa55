namespace rucksack
{
    partial class frmRTDZeroing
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRTDZeroing));
            this.lblRTDZeroOffset = new System.Windows.Forms.Label();
            this.lblRTDZeroValue = new System.Windows.Forms.Label();
            this.tbRTDZeroValue = new System.Windows.Forms.TextBox();
            this.btnRTDZeroSet = new System.Windows.Forms.Button();
            this.RTDZeroOffset = new System.Windows.Forms.Label();
            this.btnRTDZeroReset = new System.Windows.Forms.Button();
            this.lblRTDZeroUnits = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblRTDZeroOffset
            // 
            this.lblRTDZeroOffset.AutoSize = true;
            this.lblRTDZeroOffset.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTDZeroOffset.ForeColor = System.Drawing.Color.Black;
            this.lblRTDZeroOffset.Location = new System.Drawing.Point(12, 48);
            this.lblRTDZeroOffset.Name = "lblRTDZeroOffset";
            this.lblRTDZeroOffset.Size = new System.Drawing.Size(92, 15);
            this.lblRTDZeroOffset.TabIndex = 55;
            this.lblRTDZeroOffset.Text = "RTD Zero Offset:";
            // 
            // lblRTDZeroValue
            // 
            this.lblRTDZeroValue.AutoSize = true;
            this.lblRTDZeroValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTDZeroValue.ForeColor = System.Drawing.Color.Black;
            this.lblRTDZeroValue.Location = new System.Drawing.Point(12, 20);
            this.lblRTDZeroValue.Name = "lblRTDZeroValue";
            this.lblRTDZeroValue.Size = new System.Drawing.Size(99, 15);
            this.lblRTDZeroValue.TabIndex = 56;
            this.lblRTDZeroValue.Text = "RTD Temperature:";
            // 
            // tbRTDZeroValue
            // 
            this.tbRTDZeroValue.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRTDZeroValue.Location = new System.Drawing.Point(112, 17);
            this.tbRTDZeroValue.Name = "tbRTDZeroValue";
            this.tbRTDZeroValue.Size = new System.Drawing.Size(209, 23);
            this.tbRTDZeroValue.TabIndex = 0;
            this.tbRTDZeroValue.TextChanged += new System.EventHandler(this.tbRTDZeroValue_TextChanged);
            this.tbRTDZeroValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbRTDZeroValue_KeyDown);
            // 
            // btnRTDZeroSet
            // 
            this.btnRTDZeroSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRTDZeroSet.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnRTDZeroSet.Enabled = false;
            this.btnRTDZeroSet.FlatAppearance.BorderSize = 0;
            this.btnRTDZeroSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRTDZeroSet.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnRTDZeroSet.ForeColor = System.Drawing.Color.White;
            this.btnRTDZeroSet.Location = new System.Drawing.Point(327, 17);
            this.btnRTDZeroSet.Name = "btnRTDZeroSet";
            this.btnRTDZeroSet.Size = new System.Drawing.Size(51, 23);
            this.btnRTDZeroSet.TabIndex = 1;
            this.btnRTDZeroSet.Text = "Set";
            this.btnRTDZeroSet.UseVisualStyleBackColor = false;
            this.btnRTDZeroSet.Click += new System.EventHandler(this.btnRTDZeroSet_Click);
            // 
            // RTDZeroOffset
            // 
            this.RTDZeroOffset.AutoSize = true;
            this.RTDZeroOffset.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTDZeroOffset.ForeColor = System.Drawing.Color.Black;
            this.RTDZeroOffset.Location = new System.Drawing.Point(109, 48);
            this.RTDZeroOffset.Name = "RTDZeroOffset";
            this.RTDZeroOffset.Size = new System.Drawing.Size(58, 15);
            this.RTDZeroOffset.TabIndex = 59;
            this.RTDZeroOffset.Text = "Unknown";
            // 
            // btnRTDZeroReset
            // 
            this.btnRTDZeroReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRTDZeroReset.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnRTDZeroReset.FlatAppearance.BorderSize = 0;
            this.btnRTDZeroReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRTDZeroReset.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnRTDZeroReset.ForeColor = System.Drawing.Color.White;
            this.btnRTDZeroReset.Location = new System.Drawing.Point(327, 45);
            this.btnRTDZeroReset.Name = "btnRTDZeroReset";
            this.btnRTDZeroReset.Size = new System.Drawing.Size(51, 23);
            this.btnRTDZeroReset.TabIndex = 2;
            this.btnRTDZeroReset.Text = "Clear";
            this.btnRTDZeroReset.UseVisualStyleBackColor = false;
            this.btnRTDZeroReset.Click += new System.EventHandler(this.btnRTDZeroReset_Click);
            // 
            // lblRTDZeroUnits
            // 
            this.lblRTDZeroUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRTDZeroUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTDZeroUnits.ForeColor = System.Drawing.Color.Black;
            this.lblRTDZeroUnits.Location = new System.Drawing.Point(240, 21);
            this.lblRTDZeroUnits.Name = "lblRTDZeroUnits";
            this.lblRTDZeroUnits.Size = new System.Drawing.Size(80, 15);
            this.lblRTDZeroUnits.TabIndex = 61;
            this.lblRTDZeroUnits.Text = "°C";
            this.lblRTDZeroUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // frmRTDZeroing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(390, 81);
            this.Controls.Add(this.lblRTDZeroUnits);
            this.Controls.Add(this.btnRTDZeroReset);
            this.Controls.Add(this.RTDZeroOffset);
            this.Controls.Add(this.btnRTDZeroSet);
            this.Controls.Add(this.tbRTDZeroValue);
            this.Controls.Add(this.lblRTDZeroValue);
            this.Controls.Add(this.lblRTDZeroOffset);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRTDZeroing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zero RTD Sensor in °C";
            this.Shown += new System.EventHandler(this.frmRTDZeroing_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblRTDZeroOffset;
        private System.Windows.Forms.Label lblRTDZeroValue;
        private System.Windows.Forms.TextBox tbRTDZeroValue;
        private System.Windows.Forms.Button btnRTDZeroSet;
        private System.Windows.Forms.Label RTDZeroOffset;
        private System.Windows.Forms.Button btnRTDZeroReset;
        private System.Windows.Forms.Label lblRTDZeroUnits;
    }
}
