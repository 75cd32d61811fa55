using System.Windows.Forms;

namespace rucksack
{
    partial class frmMain
    {
        private void InitializeComponentPart7()
        {
            this.tbAIN3HighAlarmThreshold.Location = new System.Drawing.Point(167, 316);
            this.tbAIN3HighAlarmThreshold.Name = "tbAIN3HighAlarmThreshold";
            this.tbAIN3HighAlarmThreshold.Size = new System.Drawing.Size(222, 23);
            this.tbAIN3HighAlarmThreshold.TabIndex = 15;
            this.tbAIN3HighAlarmThreshold.TextChanged += new System.EventHandler(this.tbAIN3HighAlarmThreshold_TextChanged);
            // 
            // tbAIN3LowAlarmThreshold
            // 
            this.tbAIN3LowAlarmThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN3LowAlarmThreshold.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN3LowAlarmThreshold.Location = new System.Drawing.Point(167, 294);
            this.tbAIN3LowAlarmThreshold.Name = "tbAIN3LowAlarmThreshold";
            this.tbAIN3LowAlarmThreshold.Size = new System.Drawing.Size(222, 23);
            this.tbAIN3LowAlarmThreshold.TabIndex = 14;
            this.tbAIN3LowAlarmThreshold.TextChanged += new System.EventHandler(this.tbAIN3LowAlarmThreshold_TextChanged);
            // 
            // tbAIN3ScaleHigh
            // 
            this.tbAIN3ScaleHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN3ScaleHigh.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN3ScaleHigh.Location = new System.Drawing.Point(167, 250);
            this.tbAIN3ScaleHigh.Name = "tbAIN3ScaleHigh";
            this.tbAIN3ScaleHigh.Size = new System.Drawing.Size(222, 23);
            this.tbAIN3ScaleHigh.TabIndex = 11;
            this.tbAIN3ScaleHigh.TextChanged += new System.EventHandler(this.tbAIN3ScaleHigh_TextChanged);
            // 
            // tbAIN3ScaleLow
            // 
            this.tbAIN3ScaleLow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN3ScaleLow.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN3ScaleLow.Location = new System.Drawing.Point(167, 228);
            this.tbAIN3ScaleLow.Name = "tbAIN3ScaleLow";
            this.tbAIN3ScaleLow.Size = new System.Drawing.Size(222, 23);
            this.tbAIN3ScaleLow.TabIndex = 10;
            this.tbAIN3ScaleLow.TextChanged += new System.EventHandler(this.tbAIN3ScaleLow_TextChanged);
            // 
            // tbAIN3ScaleUnits
            // 
            this.tbAIN3ScaleUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN3ScaleUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN3ScaleUnits.Location = new System.Drawing.Point(167, 206);
            this.tbAIN3ScaleUnits.MaxLength = 16;
            this.tbAIN3ScaleUnits.Name = "tbAIN3ScaleUnits";
            this.tbAIN3ScaleUnits.Size = new System.Drawing.Size(222, 23);
            this.tbAIN3ScaleUnits.TabIndex = 9;
            this.tbAIN3ScaleUnits.TextChanged += new System.EventHandler(this.tbAIN3ScaleUnits_TextChanged);
            // 
            // lblAIN3HighAlarmThreshold
            // 
            this.lblAIN3HighAlarmThreshold.AutoSize = true;
            this.lblAIN3HighAlarmThreshold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3HighAlarmThreshold.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3HighAlarmThreshold.Location = new System.Drawing.Point(6, 319);
            this.lblAIN3HighAlarmThreshold.Name = "lblAIN3HighAlarmThreshold";
            this.lblAIN3HighAlarmThreshold.Size = new System.Drawing.Size(152, 15);
            this.lblAIN3HighAlarmThreshold.TabIndex = 82;
            this.lblAIN3HighAlarmThreshold.Text = "AIN3 High Alarm Threshold";
            this.lblAIN3HighAlarmThreshold.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN3HighAlarmThreshold.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN3LowAlarmThreshold
            // 
            this.lblAIN3LowAlarmThreshold.AutoSize = true;
            this.lblAIN3LowAlarmThreshold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3LowAlarmThreshold.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3LowAlarmThreshold.Location = new System.Drawing.Point(6, 297);
            this.lblAIN3LowAlarmThreshold.Name = "lblAIN3LowAlarmThreshold";
            this.lblAIN3LowAlarmThreshold.Size = new System.Drawing.Size(148, 15);
            this.lblAIN3LowAlarmThreshold.TabIndex = 81;
            this.lblAIN3LowAlarmThreshold.Text = "AIN3 Low Alarm Threshold";
            this.lblAIN3LowAlarmThreshold.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN3LowAlarmThreshold.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN3ScaleHigh
            // 
            this.lblAIN3ScaleHigh.AutoSize = true;
            this.lblAIN3ScaleHigh.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3ScaleHigh.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3ScaleHigh.Location = new System.Drawing.Point(6, 253);
            this.lblAIN3ScaleHigh.Name = "lblAIN3ScaleHigh";
            this.lblAIN3ScaleHigh.Size = new System.Drawing.Size(92, 15);
            this.lblAIN3ScaleHigh.TabIndex = 80;
            this.lblAIN3ScaleHigh.Text = "AIN3 Scale High";
            this.lblAIN3ScaleHigh.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN3ScaleHigh.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN3ScaleLow
            // 
            this.lblAIN3ScaleLow.AutoSize = true;
            this.lblAIN3ScaleLow.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3ScaleLow.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3ScaleLow.Location = new System.Drawing.Point(6, 231);
            this.lblAIN3ScaleLow.Name = "lblAIN3ScaleLow";
            this.lblAIN3ScaleLow.Size = new System.Drawing.Size(88, 15);
            this.lblAIN3ScaleLow.TabIndex = 79;
            this.lblAIN3ScaleLow.Text = "AIN3 Scale Low";
            this.lblAIN3ScaleLow.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN3ScaleLow.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN3ScaleUnits
            // 
            this.lblAIN3ScaleUnits.AutoSize = true;
            this.lblAIN3ScaleUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3ScaleUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3ScaleUnits.Location = new System.Drawing.Point(6, 209);
            this.lblAIN3ScaleUnits.Name = "lblAIN3ScaleUnits";
            this.lblAIN3ScaleUnits.Size = new System.Drawing.Size(93, 15);
            this.lblAIN3ScaleUnits.TabIndex = 78;
            this.lblAIN3ScaleUnits.Text = "AIN3 Scale Units";
            this.lblAIN3ScaleUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN3ScaleUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // cbAIN2AnalogMode
            // 
            this.cbAIN2AnalogMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN2AnalogMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN2AnalogMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN2AnalogMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN2AnalogMode.Items.AddRange(new object[] {
            "1-5 Volts",
            "0-15 Volts"});
            this.cbAIN2AnalogMode.Location = new System.Drawing.Point(167, 22);
            this.cbAIN2AnalogMode.Name = "cbAIN2AnalogMode";
            this.cbAIN2AnalogMode.Size = new System.Drawing.Size(222, 24);
            this.cbAIN2AnalogMode.TabIndex = 0;
            this.cbAIN2AnalogMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN2AnalogMode.SelectedIndexChanged += new System.EventHandler(this.cbAIN2AnalogMode_Changed);
            // 
            // lblAIN2AnalogMode
            // 
            this.lblAIN2AnalogMode.AutoSize = true;
            this.lblAIN2AnalogMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2AnalogMode.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2AnalogMode.Location = new System.Drawing.Point(6, 25);
            this.lblAIN2AnalogMode.Name = "lblAIN2AnalogMode";
            this.lblAIN2AnalogMode.Size = new System.Drawing.Size(108, 15);
            this.lblAIN2AnalogMode.TabIndex = 67;
            this.lblAIN2AnalogMode.Text = "AIN2 Analog Mode";
            this.lblAIN2AnalogMode.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN2AnalogMode.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // tbAIN2HighAlarmThreshold
            // 
            this.tbAIN2HighAlarmThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN2HighAlarmThreshold.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN2HighAlarmThreshold.Location = new System.Drawing.Point(167, 155);
            this.tbAIN2HighAlarmThreshold.Name = "tbAIN2HighAlarmThreshold";
            this.tbAIN2HighAlarmThreshold.Size = new System.Drawing.Size(222, 23);
            this.tbAIN2HighAlarmThreshold.TabIndex = 7;
            this.tbAIN2HighAlarmThreshold.TextChanged += new System.EventHandler(this.tbAIN2HighAlarmThreshold_TextChanged);
            // 
            // tbAIN2LowAlarmThreshold
            // 
            this.tbAIN2LowAlarmThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN2LowAlarmThreshold.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN2LowAlarmThreshold.Location = new System.Drawing.Point(167, 133);
            this.tbAIN2LowAlarmThreshold.Name = "tbAIN2LowAlarmThreshold";
            this.tbAIN2LowAlarmThreshold.Size = new System.Drawing.Size(222, 23);
            this.tbAIN2LowAlarmThreshold.TabIndex = 6;
            this.tbAIN2LowAlarmThreshold.TextChanged += new System.EventHandler(this.tbAIN2LowAlarmThreshold_TextChanged);
            // 
            // tbAIN2ScaleUnits
            // 
            this.tbAIN2ScaleUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN2ScaleUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN2ScaleUnits.Location = new System.Drawing.Point(167, 45);
            this.tbAIN2ScaleUnits.MaxLength = 16;
            this.tbAIN2ScaleUnits.Name = "tbAIN2ScaleUnits";
            this.tbAIN2ScaleUnits.Size = new System.Drawing.Size(222, 23);
            this.tbAIN2ScaleUnits.TabIndex = 1;
            this.tbAIN2ScaleUnits.TextChanged += new System.EventHandler(this.tbAIN2ScaleUnits_TextChanged);
            // 
            // lblAIN2HighAlarmThreshold
            // 
            this.lblAIN2HighAlarmThreshold.AutoSize = true;
            this.lblAIN2HighAlarmThreshold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2HighAlarmThreshold.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2HighAlarmThreshold.Location = new System.Drawing.Point(6, 158);
            this.lblAIN2HighAlarmThreshold.Name = "lblAIN2HighAlarmThreshold";
            this.lblAIN2HighAlarmThreshold.Size = new System.Drawing.Size(152, 15);
            this.lblAIN2HighAlarmThreshold.TabIndex = 66;
            this.lblAIN2HighAlarmThreshold.Text = "AIN2 High Alarm Threshold";
            this.lblAIN2HighAlarmThreshold.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN2HighAlarmThreshold.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN2LowAlarmThreshold
            // 
            this.lblAIN2LowAlarmThreshold.AutoSize = true;
            this.lblAIN2LowAlarmThreshold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2LowAlarmThreshold.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2LowAlarmThreshold.Location = new System.Drawing.Point(6, 136);
            this.lblAIN2LowAlarmThreshold.Name = "lblAIN2LowAlarmThreshold";
            this.lblAIN2LowAlarmThreshold.Size = new System.Drawing.Size(148, 15);
            this.lblAIN2LowAlarmThreshold.TabIndex = 65;
            this.lblAIN2LowAlarmThreshold.Text = "AIN2 Low Alarm Threshold";
            this.lblAIN2LowAlarmThreshold.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN2LowAlarmThreshold.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN2ScaleHigh
            // 
            this.lblAIN2ScaleHigh.AutoSize = true;
            this.lblAIN2ScaleHigh.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2ScaleHigh.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2ScaleHigh.Location = new System.Drawing.Point(6, 92);
            this.lblAIN2ScaleHigh.Name = "lblAIN2ScaleHigh";
            this.lblAIN2ScaleHigh.Size = new System.Drawing.Size(92, 15);
            this.lblAIN2ScaleHigh.TabIndex = 64;
            this.lblAIN2ScaleHigh.Text = "AIN2 Scale High";
            this.lblAIN2ScaleHigh.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN2ScaleHigh.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN2ScaleLow
            // 
            this.lblAIN2ScaleLow.AutoSize = true;
            this.lblAIN2ScaleLow.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2ScaleLow.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2ScaleLow.Location = new System.Drawing.Point(6, 70);
            this.lblAIN2ScaleLow.Name = "lblAIN2ScaleLow";
            this.lblAIN2ScaleLow.Size = new System.Drawing.Size(88, 15);
            this.lblAIN2ScaleLow.TabIndex = 63;
            this.lblAIN2ScaleLow.Text = "AIN2 Scale Low";
            this.lblAIN2ScaleLow.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN2ScaleLow.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN2ScaleUnits
            // 
            this.lblAIN2ScaleUnits.AutoSize = true;
            this.lblAIN2ScaleUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2ScaleUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2ScaleUnits.Location = new System.Drawing.Point(6, 48);
            this.lblAIN2ScaleUnits.Name = "lblAIN2ScaleUnits";
            this.lblAIN2ScaleUnits.Size = new System.Drawing.Size(93, 15);
            this.lblAIN2ScaleUnits.TabIndex = 62;
            this.lblAIN2ScaleUnits.Text = "AIN2 Scale Units";
            this.lblAIN2ScaleUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN2ScaleUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblA2Settings
            // 
            this.lblA2Settings.AutoSize = true;
            this.lblA2Settings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblA2Settings.Location = new System.Drawing.Point(3, 3);
            this.lblA2Settings.Name = "lblA2Settings";
            this.lblA2Settings.Size = new System.Drawing.Size(57, 17);
            this.lblA2Settings.TabIndex = 16;
            this.lblA2Settings.Text = "Settings";
            // 
            // lblAIN3ScaleLowRawUnits
            // 
            this.lblAIN3ScaleLowRawUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3ScaleLowRawUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3ScaleLowRawUnits.Location = new System.Drawing.Point(107, 231);
            this.lblAIN3ScaleLowRawUnits.Name = "lblAIN3ScaleLowRawUnits";
            this.lblAIN3ScaleLowRawUnits.Size = new System.Drawing.Size(62, 15);
            this.lblAIN3ScaleLowRawUnits.TabIndex = 103;
            this.lblAIN3ScaleLowRawUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAIN3ScaleHighRawUnits
            // 
            this.lblAIN3ScaleHighRawUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3ScaleHighRawUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3ScaleHighRawUnits.Location = new System.Drawing.Point(107, 253);
            this.lblAIN3ScaleHighRawUnits.Name = "lblAIN3ScaleHighRawUnits";
            this.lblAIN3ScaleHighRawUnits.Size = new System.Drawing.Size(62, 15);
            this.lblAIN3ScaleHighRawUnits.TabIndex = 104;
            this.lblAIN3ScaleHighRawUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAIN2ScaleHighUnits
            // 
            this.lblAIN2ScaleHighUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAIN2ScaleHighUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2ScaleHighUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2ScaleHighUnits.Location = new System.Drawing.Point(308, 93);
            this.lblAIN2ScaleHighUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblAIN2ScaleHighUnits.Name = "lblAIN2ScaleHighUnits";
            this.lblAIN2ScaleHighUnits.Size = new System.Drawing.Size(80, 15);
            this.lblAIN2ScaleHighUnits.TabIndex = 106;
            this.lblAIN2ScaleHighUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAIN2ScaleHighUnits.Visible = false;
            // 
            // lblAIN2ScaleLowUnits
            // 
            this.lblAIN2ScaleLowUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAIN2ScaleLowUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2ScaleLowUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2ScaleLowUnits.Location = new System.Drawing.Point(308, 71);
            this.lblAIN2ScaleLowUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblAIN2ScaleLowUnits.Name = "lblAIN2ScaleLowUnits";
            this.lblAIN2ScaleLowUnits.Size = new System.Drawing.Size(80, 15);
            this.lblAIN2ScaleLowUnits.TabIndex = 105;
            this.lblAIN2ScaleLowUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAIN2ScaleLowUnits.Visible = false;
            // 
            // tbAIN2ScaleLow
            // 
            this.tbAIN2ScaleLow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN2ScaleLow.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN2ScaleLow.Location = new System.Drawing.Point(167, 67);
            this.tbAIN2ScaleLow.Name = "tbAIN2ScaleLow";
            this.tbAIN2ScaleLow.Size = new System.Drawing.Size(222, 23);
            this.tbAIN2ScaleLow.TabIndex = 2;
            this.tbAIN2ScaleLow.TextChanged += new System.EventHandler(this.tbAIN2ScaleLow_TextChanged);
            // 
            // lblAIN2ScaleLowRawUnits
            // 
            this.lblAIN2ScaleLowRawUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2ScaleLowRawUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2ScaleLowRawUnits.Location = new System.Drawing.Point(107, 70);
            this.lblAIN2ScaleLowRawUnits.Name = "lblAIN2ScaleLowRawUnits";
            this.lblAIN2ScaleLowRawUnits.Size = new System.Drawing.Size(62, 15);
            this.lblAIN2ScaleLowRawUnits.TabIndex = 101;
            this.lblAIN2ScaleLowRawUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbAIN2ScaleHigh
            // 
            this.tbAIN2ScaleHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN2ScaleHigh.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN2ScaleHigh.Location = new System.Drawing.Point(167, 89);
            this.tbAIN2ScaleHigh.Name = "tbAIN2ScaleHigh";
            this.tbAIN2ScaleHigh.Size = new System.Drawing.Size(222, 23);
            this.tbAIN2ScaleHigh.TabIndex = 3;
            this.tbAIN2ScaleHigh.TextChanged += new System.EventHandler(this.tbAIN2ScaleHigh_TextChanged);
            // 
            // lblAIN2ScaleHighRawUnits
            // 
            this.lblAIN2ScaleHighRawUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2ScaleHighRawUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2ScaleHighRawUnits.Location = new System.Drawing.Point(107, 92);
            this.lblAIN2ScaleHighRawUnits.Name = "lblAIN2ScaleHighRawUnits";
            this.lblAIN2ScaleHighRawUnits.Size = new System.Drawing.Size(62, 15);
            this.lblAIN2ScaleHighRawUnits.TabIndex = 102;
            this.lblAIN2ScaleHighRawUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnResetDIN3Count
            // 
            this.btnResetDIN3Count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN3Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN3Count.FlatAppearance.BorderSize = 0;
            this.btnResetDIN3Count.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN3Count.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetDIN3Count.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN3Count.Location = new System.Drawing.Point(344, 388);
            this.btnResetDIN3Count.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN3Count.Name = "btnResetDIN3Count";
            this.btnResetDIN3Count.Size = new System.Drawing.Size(45, 23);
            this.btnResetDIN3Count.TabIndex = 19;
            this.btnResetDIN3Count.Text = "Reset";
            this.btnResetDIN3Count.UseVisualStyleBackColor = false;
            this.btnResetDIN3Count.Visible = false;
            this.btnResetDIN3Count.Click += new System.EventHandler(this.btnResetDIN3Count_Click);
            // 
            // btnSetDIN3Count
            // 
            this.btnSetDIN3Count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetDIN3Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetDIN3Count.FlatAppearance.BorderSize = 0;
            this.btnSetDIN3Count.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetDIN3Count.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetDIN3Count.ForeColor = System.Drawing.Color.White;
            this.btnSetDIN3Count.Location = new System.Drawing.Point(308, 388);
            this.btnSetDIN3Count.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetDIN3Count.Name = "btnSetDIN3Count";
            this.btnSetDIN3Count.Size = new System.Drawing.Size(35, 23);
            this.btnSetDIN3Count.TabIndex = 18;
            this.btnSetDIN3Count.Text = "Set";
            this.btnSetDIN3Count.UseVisualStyleBackColor = false;
            this.btnSetDIN3Count.Visible = false;
            this.btnSetDIN3Count.Click += new System.EventHandler(this.btnSetDIN3Count_Click);
            // 
            // btnCalibrateAIN2
            // 
            this.btnCalibrateAIN2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalibrateAIN2.AutoSize = true;
            this.btnCalibrateAIN2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnCalibrateAIN2.FlatAppearance.BorderSize = 0;
            this.btnCalibrateAIN2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalibrateAIN2.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrateAIN2.ForeColor = System.Drawing.Color.White;
            this.btnCalibrateAIN2.Location = new System.Drawing.Point(219, 111);
            this.btnCalibrateAIN2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCalibrateAIN2.Name = "btnCalibrateAIN2";
            this.btnCalibrateAIN2.Size = new System.Drawing.Size(90, 23);
            this.btnCalibrateAIN2.TabIndex = 4;
            this.btnCalibrateAIN2.Text = "Calibrate AIN2";
            this.btnCalibrateAIN2.UseVisualStyleBackColor = false;
            this.btnCalibrateAIN2.Click += new System.EventHandler(this.btnCalibrateAIN2_Click);
            // 
            // btnZeroAIN2
            // 
            this.btnZeroAIN2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZeroAIN2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnZeroAIN2.FlatAppearance.BorderSize = 0;
            this.btnZeroAIN2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZeroAIN2.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZeroAIN2.ForeColor = System.Drawing.Color.White;
            this.btnZeroAIN2.Location = new System.Drawing.Point(310, 111);
            this.btnZeroAIN2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZeroAIN2.Name = "btnZeroAIN2";
            this.btnZeroAIN2.Size = new System.Drawing.Size(79, 23);
            this.btnZeroAIN2.TabIndex = 5;
            this.btnZeroAIN2.Text = "Zero AIN2";
            this.btnZeroAIN2.UseVisualStyleBackColor = false;
            this.btnZeroAIN2.Click += new System.EventHandler(this.btnZeroAIN2_Click);
            // 
            // btnCalibrateAIN3
            // 
            this.btnCalibrateAIN3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalibrateAIN3.AutoSize = true;
            this.btnCalibrateAIN3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnCalibrateAIN3.FlatAppearance.BorderSize = 0;
            this.btnCalibrateAIN3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalibrateAIN3.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrateAIN3.ForeColor = System.Drawing.Color.White;
            this.btnCalibrateAIN3.Location = new System.Drawing.Point(219, 272);
            this.btnCalibrateAIN3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCalibrateAIN3.Name = "btnCalibrateAIN3";
            this.btnCalibrateAIN3.Size = new System.Drawing.Size(90, 23);
            this.btnCalibrateAIN3.TabIndex = 12;
            this.btnCalibrateAIN3.Text = "Calibrate AIN3";
            this.btnCalibrateAIN3.UseVisualStyleBackColor = false;
            this.btnCalibrateAIN3.Click += new System.EventHandler(this.btnCalibrateAIN3_Click);
            // 
            // btnZeroAIN3
            // 
            this.btnZeroAIN3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZeroAIN3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnZeroAIN3.FlatAppearance.BorderSize = 0;
            this.btnZeroAIN3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZeroAIN3.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZeroAIN3.ForeColor = System.Drawing.Color.White;
            this.btnZeroAIN3.Location = new System.Drawing.Point(310, 272);
            this.btnZeroAIN3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZeroAIN3.Name = "btnZeroAIN3";
            this.btnZeroAIN3.Size = new System.Drawing.Size(79, 23);
            this.btnZeroAIN3.TabIndex = 13;
            this.btnZeroAIN3.Text = "Zero AIN3";
            this.btnZeroAIN3.UseVisualStyleBackColor = false;
            this.btnZeroAIN3.Click += new System.EventHandler(this.btnZeroAIN3_Click);
            // 
            // ModbusPage
            // 
            this.ModbusPage.BackColor = System.Drawing.Color.White;
            this.ModbusPage.Controls.Add(this.cbModbusMode);
            this.ModbusPage.Controls.Add(this.cbModbusBaudRate);
            this.ModbusPage.Controls.Add(this.cbModbusForceWriteMultiple);
            this.ModbusPage.Controls.Add(this.lblModbusForceWriteMultiple);
            this.ModbusPage.Controls.Add(this.lblModbusRegisterMap);
            this.ModbusPage.Controls.Add(this.modbusInfo);
            this.ModbusPage.Controls.Add(this.cbModbusRegisterFormat);
            this.ModbusPage.Controls.Add(this.lblModbusRegisterFormat);
            this.ModbusPage.Controls.Add(this.tbModbusResponseTimeout);
            this.ModbusPage.Controls.Add(this.tbModbusRequestDelay);
            this.ModbusPage.Controls.Add(this.btnViewEditModbusAddressList);
            this.ModbusPage.Controls.Add(this.btnSetModbusToDefaults);
            this.ModbusPage.Controls.Add(this.btnRefreshModbus);
            this.ModbusPage.Controls.Add(this.btnApplyModbus);
            this.ModbusPage.Controls.Add(this.lblModbusResponseTimeout);
            this.ModbusPage.Controls.Add(this.lblModbusRequestDelay);
            this.ModbusPage.Controls.Add(this.lblModbusMode);
            this.ModbusPage.Controls.Add(this.lblModbusBaudRate);
            this.ModbusPage.Controls.Add(this.lblModbusSettings);
            this.ModbusPage.Location = new System.Drawing.Point(4, 24);
            this.ModbusPage.Name = "ModbusPage";
            this.ModbusPage.Padding = new System.Windows.Forms.Padding(3);
            this.ModbusPage.Size = new System.Drawing.Size(392, 517);
            this.ModbusPage.TabIndex = 9;
            this.ModbusPage.Text = "Modbus";
            // 
            // cbModbusMode
            // 
            this.cbModbusMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbModbusMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbModbusMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModbusMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbModbusMode.Items.AddRange(new object[] {
            "8N1",
            "8N2",
            "8E1",
            "8E2"});
            this.cbModbusMode.Location = new System.Drawing.Point(143, 109);
            this.cbModbusMode.Name = "cbModbusMode";
            this.cbModbusMode.Size = new System.Drawing.Size(246, 24);
            this.cbModbusMode.TabIndex = 2;
            this.cbModbusMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbModbusMode.SelectedIndexChanged += new System.EventHandler(this.cbModbusMode_Changed);
            // 
            // cbModbusBaudRate
            // 
            this.cbModbusBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbModbusBaudRate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbModbusBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModbusBaudRate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbModbusBaudRate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "28800",
            "31250",
            "38400",
            "56000",
            "57600",
            "76800",
            "115200"});
            this.cbModbusBaudRate.Location = new System.Drawing.Point(143, 86);
            this.cbModbusBaudRate.Name = "cbModbusBaudRate";
            this.cbModbusBaudRate.Size = new System.Drawing.Size(246, 24);
            this.cbModbusBaudRate.TabIndex = 1;
            this.cbModbusBaudRate.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbModbusBaudRate.SelectedIndexChanged += new System.EventHandler(this.cbModbusBaudRate_Changed);
            // 
            // cbModbusForceWriteMultiple
            // 
            this.cbModbusForceWriteMultiple.AutoSize = true;
            this.cbModbusForceWriteMultiple.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbModbusForceWriteMultiple.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbModbusForceWriteMultiple.ForeColor = System.Drawing.Color.Black;
            this.cbModbusForceWriteMultiple.Location = new System.Drawing.Point(142, 203);
            this.cbModbusForceWriteMultiple.Name = "cbModbusForceWriteMultiple";
            this.cbModbusForceWriteMultiple.Padding = new System.Windows.Forms.Padding(1);
            this.cbModbusForceWriteMultiple.Size = new System.Drawing.Size(17, 16);
            this.cbModbusForceWriteMultiple.TabIndex = 6;
            this.cbModbusForceWriteMultiple.UseVisualStyleBackColor = false;
            this.cbModbusForceWriteMultiple.CheckedChanged += new System.EventHandler(this.cbModbusForceWriteMultiple_CheckedChanged);
            // 
            // lblModbusForceWriteMultiple
            // 
            this.lblModbusForceWriteMultiple.AutoSize = true;
            this.lblModbusForceWriteMultiple.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusForceWriteMultiple.ForeColor = System.Drawing.Color.Black;
            this.lblModbusForceWriteMultiple.Location = new System.Drawing.Point(6, 202);
            this.lblModbusForceWriteMultiple.Name = "lblModbusForceWriteMultiple";
            this.lblModbusForceWriteMultiple.Size = new System.Drawing.Size(114, 15);
            this.lblModbusForceWriteMultiple.TabIndex = 116;
            this.lblModbusForceWriteMultiple.Text = "Force Write Multiple";
            this.lblModbusForceWriteMultiple.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModbusForceWriteMultiple.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblModbusRegisterMap
            // 
            this.lblModbusRegisterMap.AutoSize = true;
            this.lblModbusRegisterMap.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusRegisterMap.ForeColor = System.Drawing.Color.Black;
            this.lblModbusRegisterMap.Location = new System.Drawing.Point(6, 229);
            this.lblModbusRegisterMap.Name = "lblModbusRegisterMap";
            this.lblModbusRegisterMap.Size = new System.Drawing.Size(123, 15);
            this.lblModbusRegisterMap.TabIndex = 55;
            this.lblModbusRegisterMap.Text = "Modbus Register Map";
            this.lblModbusRegisterMap.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModbusRegisterMap.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // modbusInfo
            // 
            this.modbusInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.modbusInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.modbusInfo.Columns.AddRange(new ColumnHeader[] {
            this.modbusDescription,
            this.modbusValue});
            this.modbusInfo.FullRowSelect = true;
            this.modbusInfo.GridLines = true;
            this.modbusInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.modbusInfo.HideSelection = false;
            ListViewItem listViewItem36 = new ListViewItem(new ListViewItem.ListViewSubItem[] {
            new ListViewItem.ListViewSubItem(null, "Passing / Total Reads"),
            new ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            listViewItem36.UseItemStyleForSubItems = false;
            ListViewItem listViewItem37 = new ListViewItem(new ListViewItem.ListViewSubItem[] {
            new ListViewItem.ListViewSubItem(null, "Polled Devices"),
            new ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            listViewItem37.UseItemStyleForSubItems = false;
            ListViewItem listViewItem38 = new ListViewItem(new ListViewItem.ListViewSubItem[] {
            new ListViewItem.ListViewSubItem(null, "SF Cloud Subscription"),
            new ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            listViewItem38.UseItemStyleForSubItems = false;
            this.modbusInfo.Items.AddRange(new ListViewItem[] {
            listViewItem36,
            listViewItem37,
            listViewItem38});
            this.modbusInfo.Location = new System.Drawing.Point(3, 3);
            this.modbusInfo.MultiSelect = false;
            this.modbusInfo.Name = "modbusInfo";
            this.modbusInfo.Scrollable = false;
            this.modbusInfo.ShowItemToolTips = true;
            this.modbusInfo.Size = new System.Drawing.Size(386, 59);
            this.modbusInfo.TabIndex = 0;
            this.modbusInfo.UseCompatibleStateImageBehavior = false;
            this.modbusInfo.View = System.Windows.Forms.View.Details;
            this.modbusInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseClick);
            this.modbusInfo.Resize += new System.EventHandler(this.ListView_Resize);
            // 
            // modbusDescription
            // 
            this.modbusDescription.Text = "";
            this.modbusDescription.Width = 162;
            // 
            // modbusValue
            // 
            this.modbusValue.Text = "";
            this.modbusValue.Width = 223;
            // 
            // cbModbusRegisterFormat
            // 
            this.cbModbusRegisterFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbModbusRegisterFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbModbusRegisterFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModbusRegisterFormat.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbModbusRegisterFormat.Items.AddRange(new object[] {
            "High Word/High Byte (ABCD)",
            "Low Word/High Byte (CDAB)",
            "High Word/Low Byte (BADC)",
            "Low Word/Low Byte (DCBA)"});
            this.cbModbusRegisterFormat.Location = new System.Drawing.Point(143, 176);
            this.cbModbusRegisterFormat.Name = "cbModbusRegisterFormat";
            this.cbModbusRegisterFormat.Size = new System.Drawing.Size(246, 24);
            this.cbModbusRegisterFormat.TabIndex = 5;
            this.cbModbusRegisterFormat.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbModbusRegisterFormat.SelectedIndexChanged += new System.EventHandler(this.cbModbusRegisterFormat_Changed);
            // 
            // lblModbusRegisterFormat
            // 
            this.lblModbusRegisterFormat.AutoSize = true;
            this.lblModbusRegisterFormat.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusRegisterFormat.ForeColor = System.Drawing.Color.Black;
            this.lblModbusRegisterFormat.Location = new System.Drawing.Point(6, 179);
            this.lblModbusRegisterFormat.Name = "lblModbusRegisterFormat";
            this.lblModbusRegisterFormat.Size = new System.Drawing.Size(90, 15);
            this.lblModbusRegisterFormat.TabIndex = 53;
            this.lblModbusRegisterFormat.Text = "Register Format";
            this.lblModbusRegisterFormat.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModbusRegisterFormat.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // tbModbusResponseTimeout
            // 
            this.tbModbusResponseTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbModbusResponseTimeout.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbModbusResponseTimeout.Location = new System.Drawing.Point(143, 154);
            this.tbModbusResponseTimeout.MaxLength = 4;
            this.tbModbusResponseTimeout.Name = "tbModbusResponseTimeout";
            this.tbModbusResponseTimeout.Size = new System.Drawing.Size(246, 23);
            this.tbModbusResponseTimeout.TabIndex = 4;
            this.tbModbusResponseTimeout.TextChanged += new System.EventHandler(this.tbModbusResponseTimeout_TextChanged);
            // 
            // tbModbusRequestDelay
            // 
            this.tbModbusRequestDelay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbModbusRequestDelay.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbModbusRequestDelay.Location = new System.Drawing.Point(143, 132);
            this.tbModbusRequestDelay.MaxLength = 4;
            this.tbModbusRequestDelay.Name = "tbModbusRequestDelay";
            this.tbModbusRequestDelay.Size = new System.Drawing.Size(246, 23);
            this.tbModbusRequestDelay.TabIndex = 3;
            this.tbModbusRequestDelay.TextChanged += new System.EventHandler(this.tbModbusRequestDelay_TextChanged);
            // 
            // btnViewEditModbusAddressList
            // 
            this.btnViewEditModbusAddressList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewEditModbusAddressList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnViewEditModbusAddressList.FlatAppearance.BorderSize = 0;
            this.btnViewEditModbusAddressList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewEditModbusAddressList.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewEditModbusAddressList.ForeColor = System.Drawing.Color.White;
            this.btnViewEditModbusAddressList.Location = new System.Drawing.Point(143, 225);
            this.btnViewEditModbusAddressList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnViewEditModbusAddressList.Name = "btnViewEditModbusAddressList";
            this.btnViewEditModbusAddressList.Size = new System.Drawing.Size(246, 25);
            this.btnViewEditModbusAddressList.TabIndex = 7;
            this.btnViewEditModbusAddressList.Text = "View/Edit Modbus Map";
            this.btnViewEditModbusAddressList.UseVisualStyleBackColor = false;
            this.btnViewEditModbusAddressList.Click += new System.EventHandler(this.btnViewEditModbusAddressList_Click);
            // 
            // btnSetModbusToDefaults
            // 
            this.btnSetModbusToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetModbusToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetModbusToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetModbusToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetModbusToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetModbusToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetModbusToDefaults.Location = new System.Drawing.Point(3, 488);
            this.btnSetModbusToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetModbusToDefaults.Name = "btnSetModbusToDefaults";
            this.btnSetModbusToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetModbusToDefaults.TabIndex = 10;
            this.btnSetModbusToDefaults.Text = "Set to Defaults";
            this.btnSetModbusToDefaults.UseVisualStyleBackColor = false;
            this.btnSetModbusToDefaults.Click += new System.EventHandler(this.btnSetModbusToDefaults_Click);
            // 
            // btnRefreshModbus
            // 
            this.btnRefreshModbus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshModbus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnRefreshModbus.FlatAppearance.BorderSize = 0;
            this.btnRefreshModbus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshModbus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnRefreshModbus.ForeColor = System.Drawing.Color.White;
            this.btnRefreshModbus.Location = new System.Drawing.Point(186, 488);
            this.btnRefreshModbus.Name = "btnRefreshModbus";
            this.btnRefreshModbus.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshModbus.TabIndex = 9;
            this.btnRefreshModbus.Text = "Refresh";
            this.btnRefreshModbus.UseVisualStyleBackColor = false;
            this.btnRefreshModbus.Click += new System.EventHandler(this.btnRefreshModbus_Click);
            // 
            // btnApplyModbus
            // 
            this.btnApplyModbus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyModbus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnApplyModbus.Enabled = false;
            this.btnApplyModbus.FlatAppearance.BorderSize = 0;
            this.btnApplyModbus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyModbus.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnApplyModbus.ForeColor = System.Drawing.Color.White;
            this.btnApplyModbus.Location = new System.Drawing.Point(289, 488);
            this.btnApplyModbus.Name = "btnApplyModbus";
            this.btnApplyModbus.Size = new System.Drawing.Size(100, 25);
            this.btnApplyModbus.TabIndex = 8;
            this.btnApplyModbus.Text = "Apply";
            this.btnApplyModbus.UseVisualStyleBackColor = false;
            this.btnApplyModbus.Click += new System.EventHandler(this.btnApplyModbus_Click);
            // 
            // lblModbusResponseTimeout
            // 
            this.lblModbusResponseTimeout.AutoSize = true;
            this.lblModbusResponseTimeout.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusResponseTimeout.ForeColor = System.Drawing.Color.Black;
            this.lblModbusResponseTimeout.Location = new System.Drawing.Point(6, 157);
            this.lblModbusResponseTimeout.Name = "lblModbusResponseTimeout";
            this.lblModbusResponseTimeout.Size = new System.Drawing.Size(131, 15);
            this.lblModbusResponseTimeout.TabIndex = 51;
            this.lblModbusResponseTimeout.Text = "Response Timeout (ms)";
            this.lblModbusResponseTimeout.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModbusResponseTimeout.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblModbusRequestDelay
            // 
            this.lblModbusRequestDelay.AutoSize = true;
            this.lblModbusRequestDelay.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusRequestDelay.ForeColor = System.Drawing.Color.Black;
            this.lblModbusRequestDelay.Location = new System.Drawing.Point(6, 135);
            this.lblModbusRequestDelay.Name = "lblModbusRequestDelay";
            this.lblModbusRequestDelay.Size = new System.Drawing.Size(108, 15);
            this.lblModbusRequestDelay.TabIndex = 50;
            this.lblModbusRequestDelay.Text = "Request Delay (ms)";
            this.lblModbusRequestDelay.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModbusRequestDelay.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblModbusMode
            // 
            this.lblModbusMode.AutoSize = true;
            this.lblModbusMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusMode.ForeColor = System.Drawing.Color.Black;
            this.lblModbusMode.Location = new System.Drawing.Point(6, 112);
            this.lblModbusMode.Name = "lblModbusMode";
            this.lblModbusMode.Size = new System.Drawing.Size(108, 15);
            this.lblModbusMode.TabIndex = 48;
            this.lblModbusMode.Text = "RS-485 UART Mode";
            // 
            // lblModbusBaudRate
            // 
            this.lblModbusBaudRate.AutoSize = true;
            this.lblModbusBaudRate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusBaudRate.ForeColor = System.Drawing.Color.Black;
            this.lblModbusBaudRate.Location = new System.Drawing.Point(6, 89);
            this.lblModbusBaudRate.Name = "lblModbusBaudRate";
            this.lblModbusBaudRate.Size = new System.Drawing.Size(99, 15);
            this.lblModbusBaudRate.TabIndex = 47;
            this.lblModbusBaudRate.Text = "RS-485 Baud Rate";
            // 
            // lblModbusSettings
            // 
            this.lblModbusSettings.AutoSize = true;
            this.lblModbusSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbusSettings.Location = new System.Drawing.Point(3, 67);
            this.lblModbusSettings.Name = "lblModbusSettings";
            this.lblModbusSettings.Size = new System.Drawing.Size(57, 17);
            this.lblModbusSettings.TabIndex = 16;
            this.lblModbusSettings.Text = "Settings";
            this.lblModbusSettings.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModbusSettings.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // flowPage
            // 
            this.flowPage.BackColor = System.Drawing.Color.White;
            this.flowPage.Controls.Add(this.FlowPanel);
            this.flowPage.Controls.Add(this.lblFlowSettings);
            this.flowPage.Controls.Add(this.btnSetFlowToDefaults);
            this.flowPage.Controls.Add(this.btnRefreshFlow);
            this.flowPage.Controls.Add(this.btnApplyFlow);
            this.flowPage.Location = new System.Drawing.Point(4, 24);
            this.flowPage.Name = "flowPage";
            this.flowPage.Padding = new System.Windows.Forms.Padding(3);
            this.flowPage.Size = new System.Drawing.Size(392, 517);
            this.flowPage.TabIndex = 7;
            this.flowPage.Text = "Flow";
            // 
            // FlowPanel
            // 
            this.FlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowPanel.BackColor = System.Drawing.Color.White;
            this.FlowPanel.Controls.Add(this.FlowTableLayoutPanel);
            this.FlowPanel.Location = new System.Drawing.Point(0, 22);
            this.FlowPanel.Name = "FlowPanel";
            this.FlowPanel.Size = new System.Drawing.Size(392, 461);
            this.FlowPanel.TabIndex = 0;
            // 
            // FlowTableLayoutPanel
            // 
            this.FlowTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlowTableLayoutPanel.AutoSize = true;
            this.FlowTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FlowTableLayoutPanel.ColumnCount = 1;
            this.FlowTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FlowTableLayoutPanel.Controls.Add(this.ContractPeriodPanel, 0, 0);
            this.FlowTableLayoutPanel.Controls.Add(this.AIN3FlowPanel, 0, 6);
            this.FlowTableLayoutPanel.Controls.Add(this.AIN2FlowPanel, 0, 5);
            this.FlowTableLayoutPanel.Controls.Add(this.AIN1FlowPanel, 0, 4);
            this.FlowTableLayoutPanel.Controls.Add(this.DIN1FlowPanel, 0, 1);
            this.FlowTableLayoutPanel.Controls.Add(this.DIN3FlowPanel, 0, 3);
            this.FlowTableLayoutPanel.Controls.Add(this.DIN2FlowPanel, 0, 2);
            this.FlowTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.FlowTableLayoutPanel.Name = "FlowTableLayoutPanel";
            this.FlowTableLayoutPanel.RowCount = 7;
            this.FlowTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.FlowTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.FlowTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.FlowTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.FlowTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.FlowTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.FlowTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.FlowTableLayoutPanel.Size = new System.Drawing.Size(388, 1229);
            this.FlowTableLayoutPanel.TabIndex = 0;
            // 
            // ContractPeriodPanel
            // 
            this.ContractPeriodPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ContractPeriodPanel.Controls.Add(this.gbContractMode);
            this.ContractPeriodPanel.Controls.Add(this.lblContractMin);
            this.ContractPeriodPanel.Controls.Add(this.tbContractMin);
            this.ContractPeriodPanel.Controls.Add(this.tbContractHour);
            this.ContractPeriodPanel.Controls.Add(this.lblContractHour);
            this.ContractPeriodPanel.Controls.Add(this.lblContractMode);
            this.ContractPeriodPanel.Location = new System.Drawing.Point(3, 3);
            this.ContractPeriodPanel.Name = "ContractPeriodPanel";
            this.ContractPeriodPanel.Size = new System.Drawing.Size(382, 47);
            this.ContractPeriodPanel.TabIndex = 0;
            // 
            // gbContractMode
            // 
            this.gbContractMode.Controls.Add(this.rbHourly);
            this.gbContractMode.Controls.Add(this.rbDaily);
            this.gbContractMode.Location = new System.Drawing.Point(106, 1);
            this.gbContractMode.Margin = new System.Windows.Forms.Padding(0);
            this.gbContractMode.Name = "gbContractMode";
            this.gbContractMode.Padding = new System.Windows.Forms.Padding(0);
            this.gbContractMode.Size = new System.Drawing.Size(121, 36);
            this.gbContractMode.TabIndex = 0;
            this.gbContractMode.TabStop = false;
            // 
            // rbHourly
            // 
            this.rbHourly.AutoSize = true;
            this.rbHourly.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbHourly.ForeColor = System.Drawing.Color.Black;
            this.rbHourly.Location = new System.Drawing.Point(56, 12);
            this.rbHourly.Margin = new System.Windows.Forms.Padding(0);
            this.rbHourly.Name = "rbHourly";
            this.rbHourly.Size = new System.Drawing.Size(61, 19);
            this.rbHourly.TabIndex = 1;
            this.rbHourly.Text = "Hourly";
            this.rbHourly.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbHourly.UseVisualStyleBackColor = true;
            this.rbHourly.CheckedChanged += new System.EventHandler(this.rbHourly_CheckedChanged);
            // 
            // rbDaily
            // 
            this.rbDaily.AutoSize = true;
            this.rbDaily.Checked = true;
            this.rbDaily.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDaily.ForeColor = System.Drawing.Color.Black;
            this.rbDaily.Location = new System.Drawing.Point(4, 12);
            this.rbDaily.Margin = new System.Windows.Forms.Padding(0);
            this.rbDaily.Name = "rbDaily";
            this.rbDaily.Size = new System.Drawing.Size(52, 19);
            this.rbDaily.TabIndex = 0;
            this.rbDaily.TabStop = true;
            this.rbDaily.Text = "Daily";
            this.rbDaily.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbDaily.UseVisualStyleBackColor = true;
            this.rbDaily.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // lblContractMin
            // 
            this.lblContractMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblContractMin.AutoSize = true;
            this.lblContractMin.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContractMin.ForeColor = System.Drawing.Color.Black;
            this.lblContractMin.Location = new System.Drawing.Point(261, 27);
            this.lblContractMin.Name = "lblContractMin";
            this.lblContractMin.Size = new System.Drawing.Size(85, 15);
            this.lblContractMin.TabIndex = 90;
            this.lblContractMin.Text = "Minute (00-59)";
            this.lblContractMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblContractMin.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblContractMin.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // tbContractMin
            // 
            this.tbContractMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbContractMin.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbContractMin.Location = new System.Drawing.Point(352, 23);
            this.tbContractMin.MaxLength = 2;
            this.tbContractMin.Name = "tbContractMin";
            this.tbContractMin.Size = new System.Drawing.Size(29, 23);
            this.tbContractMin.TabIndex = 2;
            this.tbContractMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbContractMin.TextChanged += new System.EventHandler(this.tbContractMin_TextChanged);
            // 
            // tbContractHour
            // 
            this.tbContractHour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbContractHour.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbContractHour.Location = new System.Drawing.Point(352, 1);
            this.tbContractHour.MaxLength = 2;
            this.tbContractHour.Name = "tbContractHour";
            this.tbContractHour.Size = new System.Drawing.Size(29, 23);
            this.tbContractHour.TabIndex = 1;
            this.tbContractHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbContractHour.TextChanged += new System.EventHandler(this.tbContractHour_TextChanged);
        }
    }
}
