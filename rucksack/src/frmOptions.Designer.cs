namespace rucksack
{
    partial class frmOptions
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
            this.lblLogFile = new System.Windows.Forms.Label();
            this.lblLogDirectory = new System.Windows.Forms.Label();
            this.logDirectory = new System.Windows.Forms.TextBox();
            this.btnBrowseLogDirectory = new System.Windows.Forms.Button();
            this.lblLogFilename = new System.Windows.Forms.Label();
            this.logFilename = new System.Windows.Forms.TextBox();
            this.logTimestampFilename = new System.Windows.Forms.CheckBox();
            this.logTimestampFilenameFormat = new System.Windows.Forms.TextBox();
            this.lblLogFilenameExample = new System.Windows.Forms.Label();
            this.logTimestampEachLine = new System.Windows.Forms.CheckBox();
            this.logTimestampEachLineFormat = new System.Windows.Forms.TextBox();
            this.lblLogLineExample = new System.Windows.Forms.Label();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.showMQTTTab = new System.Windows.Forms.CheckBox();
            this.showSparkPlugTab = new System.Windows.Forms.CheckBox();
            this.showToolTips = new System.Windows.Forms.CheckBox();
            this.showTagProperties = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLogFile
            // 
            this.lblLogFile.AutoSize = true;
            this.lblLogFile.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblLogFile.Location = new System.Drawing.Point(12, 12);
            this.lblLogFile.Name = "lblLogFile";
            this.lblLogFile.TabIndex = 20;
            this.lblLogFile.Text = "Log File";
            // 
            // lblLogDirectory
            // 
            this.lblLogDirectory.AutoSize = true;
            this.lblLogDirectory.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogDirectory.ForeColor = System.Drawing.Color.Black;
            this.lblLogDirectory.Location = new System.Drawing.Point(24, 43);
            this.lblLogDirectory.Name = "lblLogDirectory";
            this.lblLogDirectory.TabIndex = 21;
            this.lblLogDirectory.Text = "Directory:";
            // 
            // logDirectory
            // 
            this.logDirectory.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logDirectory.Location = new System.Drawing.Point(150, 40);
            this.logDirectory.Name = "logDirectory";
            this.logDirectory.Size = new System.Drawing.Size(282, 23);
            this.logDirectory.TabIndex = 0;
            // 
            // btnBrowseLogDirectory
            // 
            this.btnBrowseLogDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseLogDirectory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnBrowseLogDirectory.FlatAppearance.BorderSize = 0;
            this.btnBrowseLogDirectory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowseLogDirectory.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnBrowseLogDirectory.ForeColor = System.Drawing.Color.White;
            this.btnBrowseLogDirectory.Location = new System.Drawing.Point(438, 40);
            this.btnBrowseLogDirectory.Name = "btnBrowseLogDirectory";
            this.btnBrowseLogDirectory.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseLogDirectory.TabIndex = 1;
            this.btnBrowseLogDirectory.Text = "Browse";
            this.btnBrowseLogDirectory.UseVisualStyleBackColor = false;
            this.btnBrowseLogDirectory.Click += new System.EventHandler(this.btnBrowseLogDirectory_Click);
            // 
            // lblLogFilename
            // 
            this.lblLogFilename.AutoSize = true;
            this.lblLogFilename.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFilename.ForeColor = System.Drawing.Color.Black;
            this.lblLogFilename.Location = new System.Drawing.Point(24, 72);
            this.lblLogFilename.Name = "lblLogFilename";
            this.lblLogFilename.TabIndex = 22;
            this.lblLogFilename.Text = "Filename:";
            // 
            // logFilename
            // 
            this.logFilename.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logFilename.Location = new System.Drawing.Point(150, 69);
            this.logFilename.Name = "logFilename";
            this.logFilename.Size = new System.Drawing.Size(348, 23);
            this.logFilename.TabIndex = 2;
            this.logFilename.TextChanged += new System.EventHandler(this.log_Changed);
            // 
            // logTimestampFilename
            // 
            this.logTimestampFilename.AutoSize = true;
            this.logTimestampFilename.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logTimestampFilename.ForeColor = System.Drawing.Color.Black;
            this.logTimestampFilename.Location = new System.Drawing.Point(24, 100);
            this.logTimestampFilename.Name = "logTimestampFilename";
            this.logTimestampFilename.TabIndex = 3;
            this.logTimestampFilename.Text = "Add Timestamp:";
            this.logTimestampFilename.UseVisualStyleBackColor = true;
            this.logTimestampFilename.CheckedChanged += new System.EventHandler(this.log_Changed);
            // 
            // logTimestampFilenameFormat
            // 
            this.logTimestampFilenameFormat.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logTimestampFilenameFormat.Location = new System.Drawing.Point(150, 98);
            this.logTimestampFilenameFormat.Name = "logTimestampFilenameFormat";
            this.logTimestampFilenameFormat.Size = new System.Drawing.Size(348, 23);
            this.logTimestampFilenameFormat.TabIndex = 4;
            this.logTimestampFilenameFormat.TextChanged += new System.EventHandler(this.log_Changed);
            // 
            // lblLogFilenameExample
            // 
            this.lblLogFilenameExample.AutoEllipsis = true;
            this.lblLogFilenameExample.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFilenameExample.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblLogFilenameExample.Location = new System.Drawing.Point(150, 125);
            this.lblLogFilenameExample.Name = "lblLogFilenameExample";
            this.lblLogFilenameExample.Size = new System.Drawing.Size(348, 17);
            this.lblLogFilenameExample.TabIndex = 23;
            this.lblLogFilenameExample.UseMnemonic = false;
            // 
            // logTimestampEachLine
            // 
            this.logTimestampEachLine.AutoSize = true;
            this.logTimestampEachLine.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logTimestampEachLine.ForeColor = System.Drawing.Color.Black;
            this.logTimestampEachLine.Location = new System.Drawing.Point(24, 149);
            this.logTimestampEachLine.Name = "logTimestampEachLine";
            this.logTimestampEachLine.TabIndex = 5;
            this.logTimestampEachLine.Text = "Timestamp Lines:";
            this.logTimestampEachLine.UseVisualStyleBackColor = true;
            this.logTimestampEachLine.CheckedChanged += new System.EventHandler(this.log_Changed);
            // 
            // logTimestampEachLineFormat
            // 
            this.logTimestampEachLineFormat.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logTimestampEachLineFormat.Location = new System.Drawing.Point(150, 147);
            this.logTimestampEachLineFormat.Name = "logTimestampEachLineFormat";
            this.logTimestampEachLineFormat.Size = new System.Drawing.Size(348, 23);
            this.logTimestampEachLineFormat.TabIndex = 6;
            this.logTimestampEachLineFormat.TextChanged += new System.EventHandler(this.log_Changed);
            // 
            // lblLogLineExample
            // 
            this.lblLogLineExample.AutoEllipsis = true;
            this.lblLogLineExample.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogLineExample.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblLogLineExample.Location = new System.Drawing.Point(150, 174);
            this.lblLogLineExample.Name = "lblLogLineExample";
            this.lblLogLineExample.Size = new System.Drawing.Size(348, 17);
            this.lblLogLineExample.TabIndex = 24;
            this.lblLogLineExample.UseMnemonic = false;
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblDisplay.Location = new System.Drawing.Point(12, 204);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.TabIndex = 25;
            this.lblDisplay.Text = "Display";
            // 
            // showMQTTTab
            // 
            this.showMQTTTab.AutoSize = true;
            this.showMQTTTab.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showMQTTTab.ForeColor = System.Drawing.Color.Black;
            this.showMQTTTab.Location = new System.Drawing.Point(24, 230);
            this.showMQTTTab.Name = "showMQTTTab";
            this.showMQTTTab.TabIndex = 7;
            this.showMQTTTab.Text = "Show MQTT Tab";
            this.showMQTTTab.UseVisualStyleBackColor = true;
            // 
            // showSparkPlugTab
            // 
            this.showSparkPlugTab.AutoSize = true;
            this.showSparkPlugTab.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showSparkPlugTab.ForeColor = System.Drawing.Color.Black;
            this.showSparkPlugTab.Location = new System.Drawing.Point(24, 255);
            this.showSparkPlugTab.Name = "showSparkPlugTab";
            this.showSparkPlugTab.TabIndex = 8;
            this.showSparkPlugTab.Text = "Show Sparkplug Tab";
            this.showSparkPlugTab.UseVisualStyleBackColor = true;
            // 
            // showToolTips
            // 
            this.showToolTips.AutoSize = true;
            this.showToolTips.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showToolTips.ForeColor = System.Drawing.Color.Black;
            this.showToolTips.Location = new System.Drawing.Point(24, 280);
            this.showToolTips.Name = "showToolTips";
            this.showToolTips.TabIndex = 9;
            this.showToolTips.Text = "Display ToolTips";
            this.showToolTips.UseVisualStyleBackColor = true;
            this.showToolTips.CheckedChanged += new System.EventHandler(this.showToolTips_CheckedChanged);
            // 
            // showTagProperties
            // 
            this.showTagProperties.AutoSize = true;
            this.showTagProperties.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showTagProperties.ForeColor = System.Drawing.Color.Black;
            this.showTagProperties.Location = new System.Drawing.Point(44, 305);
            this.showTagProperties.Name = "showTagProperties";
            this.showTagProperties.TabIndex = 10;
            this.showTagProperties.Text = "Include Tag Properties";
            this.showTagProperties.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(342, 342);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(423, 342);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(510, 377);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.showTagProperties);
            this.Controls.Add(this.showToolTips);
            this.Controls.Add(this.showSparkPlugTab);
            this.Controls.Add(this.showMQTTTab);
            this.Controls.Add(this.lblDisplay);
            this.Controls.Add(this.lblLogLineExample);
            this.Controls.Add(this.logTimestampEachLineFormat);
            this.Controls.Add(this.logTimestampEachLine);
            this.Controls.Add(this.lblLogFilenameExample);
            this.Controls.Add(this.logTimestampFilenameFormat);
            this.Controls.Add(this.logTimestampFilename);
            this.Controls.Add(this.logFilename);
            this.Controls.Add(this.lblLogFilename);
            this.Controls.Add(this.btnBrowseLogDirectory);
            this.Controls.Add(this.logDirectory);
            this.Controls.Add(this.lblLogDirectory);
            this.Controls.Add(this.lblLogFile);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblLogFile;
        private System.Windows.Forms.Label lblLogDirectory;
        protected internal System.Windows.Forms.TextBox logDirectory;
        private System.Windows.Forms.Button btnBrowseLogDirectory;
        private System.Windows.Forms.Label lblLogFilename;
        protected internal System.Windows.Forms.TextBox logFilename;
        protected internal System.Windows.Forms.CheckBox logTimestampFilename;
        protected internal System.Windows.Forms.TextBox logTimestampFilenameFormat;
        private System.Windows.Forms.Label lblLogFilenameExample;
        protected internal System.Windows.Forms.CheckBox logTimestampEachLine;
        protected internal System.Windows.Forms.TextBox logTimestampEachLineFormat;
        private System.Windows.Forms.Label lblLogLineExample;
        private System.Windows.Forms.Label lblDisplay;
        protected internal System.Windows.Forms.CheckBox showMQTTTab;
        protected internal System.Windows.Forms.CheckBox showSparkPlugTab;
        protected internal System.Windows.Forms.CheckBox showToolTips;
        protected internal System.Windows.Forms.CheckBox showTagProperties;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
