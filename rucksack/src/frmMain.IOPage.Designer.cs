using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace rucksack
{
    partial class frmMain
    {
        #region Windows Form Designer generated code
        /// <summary>    
        /// Required method for Designer support - do not modify    
        /// the contents of this method with the code editor.    
        /// </summary>

        private void InitializeComponentPart5()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "GPS State"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Automatic Update Interval"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "GPS Fix Timeout (mm:ss)"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Last GPS Fix Local Time"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Last GPS Fix Duration"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            this.btnApplyGPS.Location = new System.Drawing.Point(289, 488);
            this.btnApplyGPS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApplyGPS.Name = "btnApplyGPS";
            this.btnApplyGPS.Size = new System.Drawing.Size(100, 25);
            this.btnApplyGPS.TabIndex = 9;
            this.btnApplyGPS.Text = "Apply";
            this.btnApplyGPS.UseVisualStyleBackColor = false;
            this.btnApplyGPS.Click += new System.EventHandler(this.btnApplyGPS_Click);
            // 
            // cbGPSAutomaticUpdateInterval
            // 
            this.cbGPSAutomaticUpdateInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbGPSAutomaticUpdateInterval.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbGPSAutomaticUpdateInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGPSAutomaticUpdateInterval.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbGPSAutomaticUpdateInterval.ForeColor = System.Drawing.Color.Black;
            this.cbGPSAutomaticUpdateInterval.Items.AddRange(new object[] {
            "Disabled (default)",
            "1 hour",
            "3 hours",
            "6 hours",
            "12 hours"});
            this.cbGPSAutomaticUpdateInterval.Location = new System.Drawing.Point(156, 258);
            this.cbGPSAutomaticUpdateInterval.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbGPSAutomaticUpdateInterval.MaxDropDownItems = 64;
            this.cbGPSAutomaticUpdateInterval.Name = "cbGPSAutomaticUpdateInterval";
            this.cbGPSAutomaticUpdateInterval.Size = new System.Drawing.Size(233, 24);
            this.cbGPSAutomaticUpdateInterval.TabIndex = 8;
            this.cbGPSAutomaticUpdateInterval.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbGPSAutomaticUpdateInterval.SelectedIndexChanged += new System.EventHandler(this.cbGPSAutomaticUpdateInterval_Changed);
            // 
            // lblGPSAutomaticUpdateInterval
            // 
            this.lblGPSAutomaticUpdateInterval.AutoSize = true;
            this.lblGPSAutomaticUpdateInterval.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGPSAutomaticUpdateInterval.ForeColor = System.Drawing.Color.Black;
            this.lblGPSAutomaticUpdateInterval.Location = new System.Drawing.Point(6, 261);
            this.lblGPSAutomaticUpdateInterval.Name = "lblGPSAutomaticUpdateInterval";
            this.lblGPSAutomaticUpdateInterval.Size = new System.Drawing.Size(146, 15);
            this.lblGPSAutomaticUpdateInterval.TabIndex = 17;
            this.lblGPSAutomaticUpdateInterval.Text = "Automatic Update Interval";
            this.lblGPSAutomaticUpdateInterval.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblGPSAutomaticUpdateInterval.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblGPSSettings
            // 
            this.lblGPSSettings.AutoSize = true;
            this.lblGPSSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGPSSettings.Location = new System.Drawing.Point(3, 239);
            this.lblGPSSettings.Name = "lblGPSSettings";
            this.lblGPSSettings.Size = new System.Drawing.Size(57, 17);
            this.lblGPSSettings.TabIndex = 16;
            this.lblGPSSettings.Text = "Settings";
            // 
            // showOnMap
            // 
            this.showOnMap.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.showOnMap.AutoSize = true;
            this.showOnMap.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showOnMap.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.showOnMap.Location = new System.Drawing.Point(156, 106);
            this.showOnMap.Name = "showOnMap";
            this.showOnMap.Size = new System.Drawing.Size(127, 15);
            this.showOnMap.TabIndex = 2;
            this.showOnMap.TabStop = true;
            this.showOnMap.Text = "Show on Google Maps";
            this.showOnMap.Visible = false;
            this.showOnMap.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.showOnMap.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.showOnMap_LinkClicked);
            // 
            // gpsInfo
            // 
            this.gpsInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpsInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gpsInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.gpsDescription,
            this.gpsValue});
            this.gpsInfo.FullRowSelect = true;
            this.gpsInfo.GridLines = true;
            this.gpsInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.gpsInfo.HideSelection = false;
            listViewItem1.UseItemStyleForSubItems = false;
            listViewItem2.UseItemStyleForSubItems = false;
            listViewItem3.UseItemStyleForSubItems = false;
            listViewItem4.UseItemStyleForSubItems = false;
            listViewItem5.UseItemStyleForSubItems = false;
            this.gpsInfo.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5});
            this.gpsInfo.Location = new System.Drawing.Point(3, 3);
            this.gpsInfo.MultiSelect = false;
            this.gpsInfo.Name = "gpsInfo";
            this.gpsInfo.Scrollable = false;
            this.gpsInfo.ShowItemToolTips = true;
            this.gpsInfo.Size = new System.Drawing.Size(386, 97);
            this.gpsInfo.TabIndex = 0;
            this.gpsInfo.UseCompatibleStateImageBehavior = false;
            this.gpsInfo.View = System.Windows.Forms.View.Details;
            this.gpsInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseClick);
            this.gpsInfo.Resize += new System.EventHandler(this.ListView_Resize);
            // 
            // gpsDescription
            // 
            this.gpsDescription.Text = "";
            this.gpsDescription.Width = 162;
            // 
            // gpsValue
            // 
            this.gpsValue.Text = "";
            this.gpsValue.Width = 223;
            // 
            // IOPage
            // 
            this.IOPage.BackColor = System.Drawing.Color.White;
            this.IOPage.Controls.Add(this.lblDOUT1Pulse);
            this.IOPage.Controls.Add(this.cbAIN1AnalogMode);
            this.IOPage.Controls.Add(this.cbSensorVoltage);
            this.IOPage.Controls.Add(this.lblDOUT1FailsafeTimer);
            this.IOPage.Controls.Add(this.cbSensorAlwaysOn);
            this.IOPage.Controls.Add(this.lblAnalogSensorVoltage);
            this.IOPage.Controls.Add(this.DIN2Frequency);
            this.IOPage.Controls.Add(this.DIN2Count);
            this.IOPage.Controls.Add(this.lblDIN2Frequency);
            this.IOPage.Controls.Add(this.lblDIN2Count);
            this.IOPage.Controls.Add(this.DIN1Frequency);
            this.IOPage.Controls.Add(this.DIN1Count);
            this.IOPage.Controls.Add(this.lblDIN1Frequency);
            this.IOPage.Controls.Add(this.lblDIN1Count);
            this.IOPage.Controls.Add(this.lblAIN1HighAlarmUnits);
            this.IOPage.Controls.Add(this.lblAIN1LowAlarmUnits);
            this.IOPage.Controls.Add(this.lblAIN1ScaleHighUnits);
            this.IOPage.Controls.Add(this.lblAIN1ScaleLowUnits);
            this.IOPage.Controls.Add(this.btnSetSensorToDefaults);
            this.IOPage.Controls.Add(this.lblAIN1AnalogMode);
            this.IOPage.Controls.Add(this.DOUT1State);
            this.IOPage.Controls.Add(this.lblDOUT1State);
            this.IOPage.Controls.Add(this.btnRefreshSensor);
            this.IOPage.Controls.Add(this.tbDIN2DebounceDelay);
            this.IOPage.Controls.Add(this.tbDIN1DebounceDelay);
            this.IOPage.Controls.Add(this.tbAIN1HighAlarmThreshold);
            this.IOPage.Controls.Add(this.tbAIN1LowAlarmThreshold);
            this.IOPage.Controls.Add(this.tbAIN1ScaleHigh);
            this.IOPage.Controls.Add(this.tbAIN1ScaleLow);
            this.IOPage.Controls.Add(this.tbAIN1ScaleUnits);
            this.IOPage.Controls.Add(this.lblDIN2DebounceDelay);
            this.IOPage.Controls.Add(this.cbDIN2ReportOnChange);
            this.IOPage.Controls.Add(this.lblDIN2ReportOnChange);
            this.IOPage.Controls.Add(this.lblDIN1DebounceDelay);
            this.IOPage.Controls.Add(this.btnApplySensor);
            this.IOPage.Controls.Add(this.cbDIN1ReportOnChange);
            this.IOPage.Controls.Add(this.lblDIN1ReportOnChange);
            this.IOPage.Controls.Add(this.lblAIN1HighAlarmThreshold);
            this.IOPage.Controls.Add(this.lblAIN1LowAlarmThreshold);
            this.IOPage.Controls.Add(this.lblAIN1ScaleHigh);
            this.IOPage.Controls.Add(this.lblAIN1ScaleLow);
            this.IOPage.Controls.Add(this.lblAIN1ScaleUnits);
            this.IOPage.Controls.Add(this.lblSensorSettings);
            this.IOPage.Controls.Add(this.lblAIN1ScaleLowRawUnits);
            this.IOPage.Controls.Add(this.lblAIN1ScaleHighRawUnits);
            this.IOPage.Controls.Add(this.lblAnalogSensorOnTime);
            this.IOPage.Controls.Add(this.cbDOUT1FailsafeTimer);
            this.IOPage.Controls.Add(this.tbSensorOnTime);
            this.IOPage.Controls.Add(this.btnDOUT1);
            this.IOPage.Controls.Add(this.btnZeroAIN1);
            this.IOPage.Controls.Add(this.btnResetDIN1Count);
            this.IOPage.Controls.Add(this.btnSetDIN1Count);
            this.IOPage.Controls.Add(this.btnSetDIN2Count);
            this.IOPage.Controls.Add(this.btnResetDIN2Count);
            this.IOPage.Controls.Add(this.btnCalibrateAIN1);
            this.IOPage.Controls.Add(this.btnDOUT1Pulse);
            this.IOPage.Controls.Add(this.tbDOUT1Pulse);
            this.IOPage.Location = new System.Drawing.Point(4, 24);
            this.IOPage.Name = "IOPage";
            this.IOPage.Size = new System.Drawing.Size(392, 517);
            this.IOPage.TabIndex = 0;
            this.IOPage.Text = "I/O";
            // 
            // lblDOUT1Pulse
            // 
            this.lblDOUT1Pulse.AutoSize = true;
            this.lblDOUT1Pulse.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDOUT1Pulse.ForeColor = System.Drawing.Color.Black;
            this.lblDOUT1Pulse.Location = new System.Drawing.Point(6, 438);
            this.lblDOUT1Pulse.Name = "lblDOUT1Pulse";
            this.lblDOUT1Pulse.Size = new System.Drawing.Size(102, 15);
            this.lblDOUT1Pulse.TabIndex = 80;
            this.lblDOUT1Pulse.Text = "DOUT1 Pulse (ms)";
            this.lblDOUT1Pulse.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDOUT1Pulse.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // cbAIN1AnalogMode
            // 
            this.cbAIN1AnalogMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN1AnalogMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN1AnalogMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN1AnalogMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN1AnalogMode.Items.AddRange(new object[] {
            "1-5 Volts",
            "0-15 Volts"});
            this.cbAIN1AnalogMode.Location = new System.Drawing.Point(167, 67);
            this.cbAIN1AnalogMode.Name = "cbAIN1AnalogMode";
            this.cbAIN1AnalogMode.Size = new System.Drawing.Size(222, 24);
            this.cbAIN1AnalogMode.TabIndex = 3;
            this.cbAIN1AnalogMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN1AnalogMode.SelectedIndexChanged += new System.EventHandler(this.cbAIN1AnalogMode_Changed);
            // 
            // cbSensorVoltage
            // 
            this.cbSensorVoltage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSensorVoltage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSensorVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSensorVoltage.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSensorVoltage.Items.AddRange(new object[] {
            "13 VDC (default)",
            "18 VDC"});
            this.cbSensorVoltage.Location = new System.Drawing.Point(167, 22);
            this.cbSensorVoltage.Name = "cbSensorVoltage";
            this.cbSensorVoltage.Size = new System.Drawing.Size(222, 24);
            this.cbSensorVoltage.TabIndex = 0;
            this.cbSensorVoltage.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbSensorVoltage.SelectedIndexChanged += new System.EventHandler(this.cbSensorVoltage_Changed);
            // 
            // lblDOUT1FailsafeTimer
            // 
            this.lblDOUT1FailsafeTimer.AutoSize = true;
            this.lblDOUT1FailsafeTimer.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDOUT1FailsafeTimer.ForeColor = System.Drawing.Color.Black;
            this.lblDOUT1FailsafeTimer.Location = new System.Drawing.Point(6, 460);
            this.lblDOUT1FailsafeTimer.Name = "lblDOUT1FailsafeTimer";
            this.lblDOUT1FailsafeTimer.Size = new System.Drawing.Size(119, 15);
            this.lblDOUT1FailsafeTimer.TabIndex = 79;
            this.lblDOUT1FailsafeTimer.Text = "DOUT1 Failsafe Timer";
            this.lblDOUT1FailsafeTimer.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDOUT1FailsafeTimer.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // cbSensorAlwaysOn
            // 
            this.cbSensorAlwaysOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSensorAlwaysOn.AutoSize = true;
            this.cbSensorAlwaysOn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSensorAlwaysOn.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbSensorAlwaysOn.Location = new System.Drawing.Point(269, 47);
            this.cbSensorAlwaysOn.Name = "cbSensorAlwaysOn";
            this.cbSensorAlwaysOn.Size = new System.Drawing.Size(120, 19);
            this.cbSensorAlwaysOn.TabIndex = 2;
            this.cbSensorAlwaysOn.Text = "Sensor Always On";
            this.cbSensorAlwaysOn.UseVisualStyleBackColor = true;
            this.cbSensorAlwaysOn.CheckedChanged += new System.EventHandler(this.cbSensorAlwaysOn_CheckedChanged);
            // 
            // lblAnalogSensorVoltage
            // 
            this.lblAnalogSensorVoltage.AutoSize = true;
            this.lblAnalogSensorVoltage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnalogSensorVoltage.ForeColor = System.Drawing.Color.Black;
            this.lblAnalogSensorVoltage.Location = new System.Drawing.Point(6, 25);
            this.lblAnalogSensorVoltage.Name = "lblAnalogSensorVoltage";
            this.lblAnalogSensorVoltage.Size = new System.Drawing.Size(125, 15);
            this.lblAnalogSensorVoltage.TabIndex = 77;
            this.lblAnalogSensorVoltage.Text = "Analog Sensor Voltage";
            this.lblAnalogSensorVoltage.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAnalogSensorVoltage.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // DIN2Frequency
            // 
            this.DIN2Frequency.AutoSize = true;
            this.DIN2Frequency.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DIN2Frequency.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN2Frequency.Location = new System.Drawing.Point(167, 387);
            this.DIN2Frequency.Name = "DIN2Frequency";
            this.DIN2Frequency.Size = new System.Drawing.Size(58, 15);
            this.DIN2Frequency.TabIndex = 73;
            this.DIN2Frequency.Text = "Unknown";
            // 
            // DIN2Count
            // 
            this.DIN2Count.AutoSize = true;
            this.DIN2Count.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DIN2Count.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN2Count.Location = new System.Drawing.Point(167, 365);
            this.DIN2Count.Name = "DIN2Count";
            this.DIN2Count.Size = new System.Drawing.Size(58, 15);
            this.DIN2Count.TabIndex = 72;
            this.DIN2Count.Text = "Unknown";
            // 
            // lblDIN2Frequency
            // 
            this.lblDIN2Frequency.AutoSize = true;
            this.lblDIN2Frequency.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDIN2Frequency.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2Frequency.Location = new System.Drawing.Point(6, 387);
            this.lblDIN2Frequency.Name = "lblDIN2Frequency";
            this.lblDIN2Frequency.Size = new System.Drawing.Size(91, 15);
            this.lblDIN2Frequency.TabIndex = 71;
            this.lblDIN2Frequency.Text = "DIN2 Frequency";
            // 
            // lblDIN2Count
            // 
            this.lblDIN2Count.AutoSize = true;
            this.lblDIN2Count.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDIN2Count.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2Count.Location = new System.Drawing.Point(6, 365);
            this.lblDIN2Count.Name = "lblDIN2Count";
            this.lblDIN2Count.Size = new System.Drawing.Size(69, 15);
            this.lblDIN2Count.TabIndex = 70;
            this.lblDIN2Count.Text = "DIN2 Count";
            // 
            // DIN1Frequency
            // 
            this.DIN1Frequency.AutoSize = true;
            this.DIN1Frequency.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DIN1Frequency.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN1Frequency.Location = new System.Drawing.Point(167, 295);
            this.DIN1Frequency.Name = "DIN1Frequency";
            this.DIN1Frequency.Size = new System.Drawing.Size(58, 15);
            this.DIN1Frequency.TabIndex = 68;
            this.DIN1Frequency.Text = "Unknown";
            // 
            // DIN1Count
            // 
            this.DIN1Count.AutoSize = true;
            this.DIN1Count.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DIN1Count.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN1Count.Location = new System.Drawing.Point(167, 273);
            this.DIN1Count.Name = "DIN1Count";
            this.DIN1Count.Size = new System.Drawing.Size(58, 15);
            this.DIN1Count.TabIndex = 67;
            this.DIN1Count.Text = "Unknown";
            // 
            // lblDIN1Frequency
            // 
            this.lblDIN1Frequency.AutoSize = true;
            this.lblDIN1Frequency.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDIN1Frequency.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1Frequency.Location = new System.Drawing.Point(6, 295);
            this.lblDIN1Frequency.Name = "lblDIN1Frequency";
            this.lblDIN1Frequency.Size = new System.Drawing.Size(91, 15);
            this.lblDIN1Frequency.TabIndex = 66;
            this.lblDIN1Frequency.Text = "DIN1 Frequency";
            // 
            // lblDIN1Count
            // 
            this.lblDIN1Count.AutoSize = true;
            this.lblDIN1Count.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDIN1Count.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1Count.Location = new System.Drawing.Point(6, 273);
            this.lblDIN1Count.Name = "lblDIN1Count";
            this.lblDIN1Count.Size = new System.Drawing.Size(69, 15);
            this.lblDIN1Count.TabIndex = 65;
            this.lblDIN1Count.Text = "DIN1 Count";
            // 
            // lblAIN1HighAlarmUnits
            // 
            this.lblAIN1HighAlarmUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAIN1HighAlarmUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1HighAlarmUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1HighAlarmUnits.Location = new System.Drawing.Point(308, 204);
            this.lblAIN1HighAlarmUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblAIN1HighAlarmUnits.Name = "lblAIN1HighAlarmUnits";
            this.lblAIN1HighAlarmUnits.Size = new System.Drawing.Size(80, 15);
            this.lblAIN1HighAlarmUnits.TabIndex = 53;
            this.lblAIN1HighAlarmUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAIN1HighAlarmUnits.Visible = false;
            // 
            // lblAIN1LowAlarmUnits
            // 
            this.lblAIN1LowAlarmUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAIN1LowAlarmUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1LowAlarmUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1LowAlarmUnits.Location = new System.Drawing.Point(308, 182);
            this.lblAIN1LowAlarmUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblAIN1LowAlarmUnits.Name = "lblAIN1LowAlarmUnits";
            this.lblAIN1LowAlarmUnits.Size = new System.Drawing.Size(80, 15);
            this.lblAIN1LowAlarmUnits.TabIndex = 52;
            this.lblAIN1LowAlarmUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAIN1LowAlarmUnits.Visible = false;
            // 
            // lblAIN1ScaleHighUnits
            // 
            this.lblAIN1ScaleHighUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAIN1ScaleHighUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1ScaleHighUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1ScaleHighUnits.Location = new System.Drawing.Point(308, 138);
            this.lblAIN1ScaleHighUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblAIN1ScaleHighUnits.Name = "lblAIN1ScaleHighUnits";
            this.lblAIN1ScaleHighUnits.Size = new System.Drawing.Size(80, 15);
            this.lblAIN1ScaleHighUnits.TabIndex = 50;
            this.lblAIN1ScaleHighUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAIN1ScaleHighUnits.Visible = false;
            // 
            // lblAIN1ScaleLowUnits
            // 
            this.lblAIN1ScaleLowUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAIN1ScaleLowUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1ScaleLowUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1ScaleLowUnits.Location = new System.Drawing.Point(308, 116);
            this.lblAIN1ScaleLowUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblAIN1ScaleLowUnits.Name = "lblAIN1ScaleLowUnits";
            this.lblAIN1ScaleLowUnits.Size = new System.Drawing.Size(80, 15);
            this.lblAIN1ScaleLowUnits.TabIndex = 49;
            this.lblAIN1ScaleLowUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblAIN1ScaleLowUnits.Visible = false;
            // 
            // btnSetSensorToDefaults
            // 
            this.btnSetSensorToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetSensorToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetSensorToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetSensorToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetSensorToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetSensorToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetSensorToDefaults.Location = new System.Drawing.Point(3, 488);
            this.btnSetSensorToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetSensorToDefaults.Name = "btnSetSensorToDefaults";
            this.btnSetSensorToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetSensorToDefaults.TabIndex = 25;
            this.btnSetSensorToDefaults.Text = "Set to Defaults";
            this.btnSetSensorToDefaults.UseVisualStyleBackColor = false;
            this.btnSetSensorToDefaults.Click += new System.EventHandler(this.btnSetSensorToDefaults_Click);
            // 
            // lblAIN1AnalogMode
            // 
            this.lblAIN1AnalogMode.AutoSize = true;
            this.lblAIN1AnalogMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1AnalogMode.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1AnalogMode.Location = new System.Drawing.Point(6, 70);
            this.lblAIN1AnalogMode.Name = "lblAIN1AnalogMode";
            this.lblAIN1AnalogMode.Size = new System.Drawing.Size(108, 15);
            this.lblAIN1AnalogMode.TabIndex = 45;
            this.lblAIN1AnalogMode.Text = "AIN1 Analog Mode";
            this.lblAIN1AnalogMode.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN1AnalogMode.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // DOUT1State
            // 
            this.DOUT1State.AutoSize = true;
            this.DOUT1State.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DOUT1State.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DOUT1State.Location = new System.Drawing.Point(167, 415);
            this.DOUT1State.Name = "DOUT1State";
            this.DOUT1State.Size = new System.Drawing.Size(58, 15);
            this.DOUT1State.TabIndex = 44;
            this.DOUT1State.Text = "Unknown";
            // 
            // lblDOUT1State
            // 
            this.lblDOUT1State.AutoSize = true;
            this.lblDOUT1State.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDOUT1State.ForeColor = System.Drawing.Color.Black;
            this.lblDOUT1State.Location = new System.Drawing.Point(6, 415);
            this.lblDOUT1State.Name = "lblDOUT1State";
            this.lblDOUT1State.Size = new System.Drawing.Size(73, 15);
            this.lblDOUT1State.TabIndex = 40;
            this.lblDOUT1State.Text = "DOUT1 State";
            // 
            // btnRefreshSensor
            // 
            this.btnRefreshSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshSensor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnRefreshSensor.FlatAppearance.BorderSize = 0;
            this.btnRefreshSensor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshSensor.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnRefreshSensor.ForeColor = System.Drawing.Color.White;
            this.btnRefreshSensor.Location = new System.Drawing.Point(186, 488);
            this.btnRefreshSensor.Name = "btnRefreshSensor";
            this.btnRefreshSensor.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshSensor.TabIndex = 24;
            this.btnRefreshSensor.Text = "Refresh";
            this.btnRefreshSensor.UseVisualStyleBackColor = false;
            this.btnRefreshSensor.Click += new System.EventHandler(this.btnRefreshSensor_Click);
            // 
            // tbDIN2DebounceDelay
            // 
            this.tbDIN2DebounceDelay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDIN2DebounceDelay.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDIN2DebounceDelay.Location = new System.Drawing.Point(167, 340);
            this.tbDIN2DebounceDelay.MaxLength = 4;
            this.tbDIN2DebounceDelay.Name = "tbDIN2DebounceDelay";
            this.tbDIN2DebounceDelay.Size = new System.Drawing.Size(222, 23);
            this.tbDIN2DebounceDelay.TabIndex = 16;
            this.tbDIN2DebounceDelay.TextChanged += new System.EventHandler(this.tbDIN2DebounceDelay_TextChanged);
            // 
            // tbDIN1DebounceDelay
            // 
            this.tbDIN1DebounceDelay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDIN1DebounceDelay.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDIN1DebounceDelay.Location = new System.Drawing.Point(167, 248);
            this.tbDIN1DebounceDelay.MaxLength = 4;
            this.tbDIN1DebounceDelay.Name = "tbDIN1DebounceDelay";
            this.tbDIN1DebounceDelay.Size = new System.Drawing.Size(222, 23);
            this.tbDIN1DebounceDelay.TabIndex = 12;
            this.tbDIN1DebounceDelay.TextChanged += new System.EventHandler(this.tbDIN1DebounceDelay_TextChanged);
            // 
            // tbAIN1HighAlarmThreshold
            // 
            this.tbAIN1HighAlarmThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN1HighAlarmThreshold.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN1HighAlarmThreshold.Location = new System.Drawing.Point(167, 200);
            this.tbAIN1HighAlarmThreshold.Name = "tbAIN1HighAlarmThreshold";
            this.tbAIN1HighAlarmThreshold.Size = new System.Drawing.Size(222, 23);
            this.tbAIN1HighAlarmThreshold.TabIndex = 10;
            this.tbAIN1HighAlarmThreshold.TextChanged += new System.EventHandler(this.tbAIN1HighAlarmThreshold_TextChanged);
            // 
            // tbAIN1LowAlarmThreshold
            // 
            this.tbAIN1LowAlarmThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN1LowAlarmThreshold.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN1LowAlarmThreshold.Location = new System.Drawing.Point(167, 178);
            this.tbAIN1LowAlarmThreshold.Name = "tbAIN1LowAlarmThreshold";
            this.tbAIN1LowAlarmThreshold.Size = new System.Drawing.Size(222, 23);
            this.tbAIN1LowAlarmThreshold.TabIndex = 9;
            this.tbAIN1LowAlarmThreshold.TextChanged += new System.EventHandler(this.tbAIN1LowAlarmThreshold_TextChanged);
            // 
            // tbAIN1ScaleHigh
            // 
            this.tbAIN1ScaleHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN1ScaleHigh.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN1ScaleHigh.Location = new System.Drawing.Point(167, 134);
            this.tbAIN1ScaleHigh.Name = "tbAIN1ScaleHigh";
            this.tbAIN1ScaleHigh.Size = new System.Drawing.Size(222, 23);
            this.tbAIN1ScaleHigh.TabIndex = 6;
            this.tbAIN1ScaleHigh.TextChanged += new System.EventHandler(this.tbAIN1ScaleHigh_TextChanged);
            // 
            // tbAIN1ScaleLow
            // 
            this.tbAIN1ScaleLow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN1ScaleLow.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN1ScaleLow.Location = new System.Drawing.Point(167, 112);
            this.tbAIN1ScaleLow.Name = "tbAIN1ScaleLow";
            this.tbAIN1ScaleLow.Size = new System.Drawing.Size(222, 23);
            this.tbAIN1ScaleLow.TabIndex = 5;
            this.tbAIN1ScaleLow.TextChanged += new System.EventHandler(this.tbAIN1ScaleLow_TextChanged);
            // 
            // tbAIN1ScaleUnits
            // 
            this.tbAIN1ScaleUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAIN1ScaleUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAIN1ScaleUnits.Location = new System.Drawing.Point(167, 90);
            this.tbAIN1ScaleUnits.MaxLength = 16;
            this.tbAIN1ScaleUnits.Name = "tbAIN1ScaleUnits";
            this.tbAIN1ScaleUnits.Size = new System.Drawing.Size(222, 23);
            this.tbAIN1ScaleUnits.TabIndex = 4;
            this.tbAIN1ScaleUnits.TextChanged += new System.EventHandler(this.tbAIN1ScaleUnits_TextChanged);
            // 
            // lblDIN2DebounceDelay
            // 
            this.lblDIN2DebounceDelay.AutoSize = true;
            this.lblDIN2DebounceDelay.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDIN2DebounceDelay.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2DebounceDelay.Location = new System.Drawing.Point(6, 343);
            this.lblDIN2DebounceDelay.Name = "lblDIN2DebounceDelay";
            this.lblDIN2DebounceDelay.Size = new System.Drawing.Size(149, 15);
            this.lblDIN2DebounceDelay.TabIndex = 37;
            this.lblDIN2DebounceDelay.Text = "DIN2 Debounce Delay (ms)";
            this.lblDIN2DebounceDelay.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN2DebounceDelay.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // cbDIN2ReportOnChange
            // 
            this.cbDIN2ReportOnChange.AutoSize = true;
            this.cbDIN2ReportOnChange.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbDIN2ReportOnChange.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDIN2ReportOnChange.ForeColor = System.Drawing.Color.Black;
            this.cbDIN2ReportOnChange.Location = new System.Drawing.Point(166, 322);
            this.cbDIN2ReportOnChange.Name = "cbDIN2ReportOnChange";
            this.cbDIN2ReportOnChange.Padding = new System.Windows.Forms.Padding(1);
            this.cbDIN2ReportOnChange.Size = new System.Drawing.Size(17, 16);
            this.cbDIN2ReportOnChange.TabIndex = 15;
            this.cbDIN2ReportOnChange.UseVisualStyleBackColor = true;
            this.cbDIN2ReportOnChange.CheckedChanged += new System.EventHandler(this.cbDIN2ReportOnChange_CheckedChanged);
            // 
            // lblDIN2ReportOnChange
            // 
            this.lblDIN2ReportOnChange.AutoSize = true;
            this.lblDIN2ReportOnChange.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDIN2ReportOnChange.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2ReportOnChange.Location = new System.Drawing.Point(6, 321);
            this.lblDIN2ReportOnChange.Name = "lblDIN2ReportOnChange";
            this.lblDIN2ReportOnChange.Size = new System.Drawing.Size(134, 15);
            this.lblDIN2ReportOnChange.TabIndex = 35;
            this.lblDIN2ReportOnChange.Text = "DIN2 Report On Change";
            this.lblDIN2ReportOnChange.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN2ReportOnChange.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblDIN1DebounceDelay
            // 
            this.lblDIN1DebounceDelay.AutoSize = true;
            this.lblDIN1DebounceDelay.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDIN1DebounceDelay.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1DebounceDelay.Location = new System.Drawing.Point(6, 251);
            this.lblDIN1DebounceDelay.Name = "lblDIN1DebounceDelay";
            this.lblDIN1DebounceDelay.Size = new System.Drawing.Size(149, 15);
            this.lblDIN1DebounceDelay.TabIndex = 33;
            this.lblDIN1DebounceDelay.Text = "DIN1 Debounce Delay (ms)";
            this.lblDIN1DebounceDelay.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN1DebounceDelay.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // btnApplySensor
            // 
            this.btnApplySensor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplySensor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnApplySensor.Enabled = false;
            this.btnApplySensor.FlatAppearance.BorderSize = 0;
            this.btnApplySensor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplySensor.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnApplySensor.ForeColor = System.Drawing.Color.White;
            this.btnApplySensor.Location = new System.Drawing.Point(289, 488);
            this.btnApplySensor.Name = "btnApplySensor";
            this.btnApplySensor.Size = new System.Drawing.Size(100, 25);
            this.btnApplySensor.TabIndex = 23;
            this.btnApplySensor.Text = "Apply";
            this.btnApplySensor.UseVisualStyleBackColor = false;
            this.btnApplySensor.Click += new System.EventHandler(this.btnApplySensor_Click);
            // 
            // cbDIN1ReportOnChange
            // 
            this.cbDIN1ReportOnChange.AutoSize = true;
            this.cbDIN1ReportOnChange.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbDIN1ReportOnChange.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDIN1ReportOnChange.ForeColor = System.Drawing.Color.Black;
            this.cbDIN1ReportOnChange.Location = new System.Drawing.Point(166, 230);
            this.cbDIN1ReportOnChange.Name = "cbDIN1ReportOnChange";
            this.cbDIN1ReportOnChange.Padding = new System.Windows.Forms.Padding(1);
            this.cbDIN1ReportOnChange.Size = new System.Drawing.Size(17, 16);
            this.cbDIN1ReportOnChange.TabIndex = 11;
            this.cbDIN1ReportOnChange.UseVisualStyleBackColor = false;
            this.cbDIN1ReportOnChange.CheckedChanged += new System.EventHandler(this.cbDIN1ReportOnChange_CheckedChanged);
            // 
            // lblDIN1ReportOnChange
            // 
            this.lblDIN1ReportOnChange.AutoSize = true;
            this.lblDIN1ReportOnChange.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDIN1ReportOnChange.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1ReportOnChange.Location = new System.Drawing.Point(6, 229);
            this.lblDIN1ReportOnChange.Name = "lblDIN1ReportOnChange";
            this.lblDIN1ReportOnChange.Size = new System.Drawing.Size(134, 15);
            this.lblDIN1ReportOnChange.TabIndex = 30;
            this.lblDIN1ReportOnChange.Text = "DIN1 Report On Change";
            this.lblDIN1ReportOnChange.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN1ReportOnChange.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN1HighAlarmThreshold
            // 
            this.lblAIN1HighAlarmThreshold.AutoSize = true;
            this.lblAIN1HighAlarmThreshold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1HighAlarmThreshold.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1HighAlarmThreshold.Location = new System.Drawing.Point(6, 203);
            this.lblAIN1HighAlarmThreshold.Name = "lblAIN1HighAlarmThreshold";
            this.lblAIN1HighAlarmThreshold.Size = new System.Drawing.Size(152, 15);
            this.lblAIN1HighAlarmThreshold.TabIndex = 28;
            this.lblAIN1HighAlarmThreshold.Text = "AIN1 High Alarm Threshold";
            this.lblAIN1HighAlarmThreshold.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN1HighAlarmThreshold.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN1LowAlarmThreshold
            // 
            this.lblAIN1LowAlarmThreshold.AutoSize = true;
            this.lblAIN1LowAlarmThreshold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1LowAlarmThreshold.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1LowAlarmThreshold.Location = new System.Drawing.Point(6, 181);
            this.lblAIN1LowAlarmThreshold.Name = "lblAIN1LowAlarmThreshold";
            this.lblAIN1LowAlarmThreshold.Size = new System.Drawing.Size(148, 15);
            this.lblAIN1LowAlarmThreshold.TabIndex = 26;
            this.lblAIN1LowAlarmThreshold.Text = "AIN1 Low Alarm Threshold";
            this.lblAIN1LowAlarmThreshold.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN1LowAlarmThreshold.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN1ScaleHigh
            // 
            this.lblAIN1ScaleHigh.AutoSize = true;
            this.lblAIN1ScaleHigh.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1ScaleHigh.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1ScaleHigh.Location = new System.Drawing.Point(6, 137);
            this.lblAIN1ScaleHigh.Name = "lblAIN1ScaleHigh";
            this.lblAIN1ScaleHigh.Size = new System.Drawing.Size(92, 15);
            this.lblAIN1ScaleHigh.TabIndex = 20;
            this.lblAIN1ScaleHigh.Text = "AIN1 Scale High";
            this.lblAIN1ScaleHigh.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN1ScaleHigh.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN1ScaleLow
            // 
            this.lblAIN1ScaleLow.AutoSize = true;
            this.lblAIN1ScaleLow.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1ScaleLow.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1ScaleLow.Location = new System.Drawing.Point(6, 115);
            this.lblAIN1ScaleLow.Name = "lblAIN1ScaleLow";
            this.lblAIN1ScaleLow.Size = new System.Drawing.Size(88, 15);
            this.lblAIN1ScaleLow.TabIndex = 18;
            this.lblAIN1ScaleLow.Text = "AIN1 Scale Low";
            this.lblAIN1ScaleLow.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN1ScaleLow.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblAIN1ScaleUnits
            // 
            this.lblAIN1ScaleUnits.AutoSize = true;
            this.lblAIN1ScaleUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1ScaleUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1ScaleUnits.Location = new System.Drawing.Point(6, 93);
            this.lblAIN1ScaleUnits.Name = "lblAIN1ScaleUnits";
            this.lblAIN1ScaleUnits.Size = new System.Drawing.Size(93, 15);
            this.lblAIN1ScaleUnits.TabIndex = 15;
            this.lblAIN1ScaleUnits.Text = "AIN1 Scale Units";
            this.lblAIN1ScaleUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN1ScaleUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblSensorSettings
            // 
            this.lblSensorSettings.AutoSize = true;
            this.lblSensorSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorSettings.Location = new System.Drawing.Point(3, 3);
            this.lblSensorSettings.Name = "lblSensorSettings";
            this.lblSensorSettings.Size = new System.Drawing.Size(57, 17);
            this.lblSensorSettings.TabIndex = 14;
            this.lblSensorSettings.Text = "Settings";
            // 
            // lblAIN1ScaleLowRawUnits
            // 
            this.lblAIN1ScaleLowRawUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1ScaleLowRawUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1ScaleLowRawUnits.Location = new System.Drawing.Point(107, 115);
            this.lblAIN1ScaleLowRawUnits.Name = "lblAIN1ScaleLowRawUnits";
            this.lblAIN1ScaleLowRawUnits.Size = new System.Drawing.Size(62, 15);
            this.lblAIN1ScaleLowRawUnits.TabIndex = 47;
            this.lblAIN1ScaleLowRawUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAIN1ScaleHighRawUnits
            // 
            this.lblAIN1ScaleHighRawUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1ScaleHighRawUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1ScaleHighRawUnits.Location = new System.Drawing.Point(107, 137);
            this.lblAIN1ScaleHighRawUnits.Name = "lblAIN1ScaleHighRawUnits";
            this.lblAIN1ScaleHighRawUnits.Size = new System.Drawing.Size(62, 15);
            this.lblAIN1ScaleHighRawUnits.TabIndex = 48;
            this.lblAIN1ScaleHighRawUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAnalogSensorOnTime
            // 
            this.lblAnalogSensorOnTime.AutoSize = true;
            this.lblAnalogSensorOnTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnalogSensorOnTime.ForeColor = System.Drawing.Color.Black;
            this.lblAnalogSensorOnTime.Location = new System.Drawing.Point(6, 48);
            this.lblAnalogSensorOnTime.Name = "lblAnalogSensorOnTime";
            this.lblAnalogSensorOnTime.Size = new System.Drawing.Size(159, 15);
            this.lblAnalogSensorOnTime.TabIndex = 78;
            this.lblAnalogSensorOnTime.Text = "Analog Sensor On Time (sec)";
            this.lblAnalogSensorOnTime.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAnalogSensorOnTime.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // cbDOUT1FailsafeTimer
            // 
            this.cbDOUT1FailsafeTimer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDOUT1FailsafeTimer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDOUT1FailsafeTimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDOUT1FailsafeTimer.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDOUT1FailsafeTimer.Items.AddRange(new object[] {
            "Disabled",
            "1 Minute",
            "2 Minutes",
            "5 Minutes",
            "15 Minutes",
            "30 Minutes",
            "1 Hour"});
            this.cbDOUT1FailsafeTimer.Location = new System.Drawing.Point(167, 457);
            this.cbDOUT1FailsafeTimer.Name = "cbDOUT1FailsafeTimer";
            this.cbDOUT1FailsafeTimer.Size = new System.Drawing.Size(222, 24);
            this.cbDOUT1FailsafeTimer.TabIndex = 22;
            this.cbDOUT1FailsafeTimer.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbDOUT1FailsafeTimer.SelectedIndexChanged += new System.EventHandler(this.cbDOUT1FailsafeTimer_Changed);
            // 
            // tbSensorOnTime
            // 
            this.tbSensorOnTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSensorOnTime.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSensorOnTime.Location = new System.Drawing.Point(167, 45);
            this.tbSensorOnTime.Name = "tbSensorOnTime";
            this.tbSensorOnTime.Size = new System.Drawing.Size(96, 23);
            this.tbSensorOnTime.TabIndex = 1;
            this.tbSensorOnTime.TextChanged += new System.EventHandler(this.tbSensorOnTime_TextChanged);
            // 
            // btnDOUT1
            // 
            this.btnDOUT1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDOUT1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnDOUT1.FlatAppearance.BorderSize = 0;
            this.btnDOUT1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDOUT1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnDOUT1.ForeColor = System.Drawing.Color.White;
            this.btnDOUT1.Location = new System.Drawing.Point(262, 411);
            this.btnDOUT1.Name = "btnDOUT1";
            this.btnDOUT1.Size = new System.Drawing.Size(127, 23);
            this.btnDOUT1.TabIndex = 19;
            this.btnDOUT1.Text = "Unknown";
            this.btnDOUT1.UseVisualStyleBackColor = false;
            this.btnDOUT1.Visible = false;
            this.btnDOUT1.Click += new System.EventHandler(this.btnDOUT1_Click);
            // 
            // btnZeroAIN1
            // 
            this.btnZeroAIN1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZeroAIN1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnZeroAIN1.FlatAppearance.BorderSize = 0;
            this.btnZeroAIN1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZeroAIN1.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZeroAIN1.ForeColor = System.Drawing.Color.White;
            this.btnZeroAIN1.Location = new System.Drawing.Point(310, 156);
            this.btnZeroAIN1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZeroAIN1.Name = "btnZeroAIN1";
            this.btnZeroAIN1.Size = new System.Drawing.Size(79, 23);
            this.btnZeroAIN1.TabIndex = 8;
            this.btnZeroAIN1.Text = "Zero AIN1";
            this.btnZeroAIN1.UseVisualStyleBackColor = false;
            this.btnZeroAIN1.Click += new System.EventHandler(this.btnZeroAIN1_Click);
            // 
            // btnResetDIN1Count
            // 
            this.btnResetDIN1Count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN1Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN1Count.FlatAppearance.BorderSize = 0;
            this.btnResetDIN1Count.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN1Count.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetDIN1Count.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN1Count.Location = new System.Drawing.Point(344, 270);
            this.btnResetDIN1Count.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN1Count.Name = "btnResetDIN1Count";
            this.btnResetDIN1Count.Size = new System.Drawing.Size(45, 23);
            this.btnResetDIN1Count.TabIndex = 14;
            this.btnResetDIN1Count.Text = "Reset";
            this.btnResetDIN1Count.UseVisualStyleBackColor = false;
            this.btnResetDIN1Count.Visible = false;
            this.btnResetDIN1Count.Click += new System.EventHandler(this.btnResetDIN1Count_Click);
            // 
            // btnSetDIN1Count
            // 
            this.btnSetDIN1Count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetDIN1Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetDIN1Count.FlatAppearance.BorderSize = 0;
            this.btnSetDIN1Count.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetDIN1Count.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetDIN1Count.ForeColor = System.Drawing.Color.White;
            this.btnSetDIN1Count.Location = new System.Drawing.Point(308, 270);
            this.btnSetDIN1Count.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetDIN1Count.Name = "btnSetDIN1Count";
            this.btnSetDIN1Count.Size = new System.Drawing.Size(35, 23);
            this.btnSetDIN1Count.TabIndex = 13;
            this.btnSetDIN1Count.Text = "Set";
            this.btnSetDIN1Count.UseVisualStyleBackColor = false;
            this.btnSetDIN1Count.Visible = false;
            this.btnSetDIN1Count.Click += new System.EventHandler(this.btnSetDIN1Count_Click);
            // 
            // btnSetDIN2Count
            // 
            this.btnSetDIN2Count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetDIN2Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetDIN2Count.FlatAppearance.BorderSize = 0;
            this.btnSetDIN2Count.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetDIN2Count.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetDIN2Count.ForeColor = System.Drawing.Color.White;
            this.btnSetDIN2Count.Location = new System.Drawing.Point(308, 362);
            this.btnSetDIN2Count.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetDIN2Count.Name = "btnSetDIN2Count";
            this.btnSetDIN2Count.Size = new System.Drawing.Size(35, 23);
            this.btnSetDIN2Count.TabIndex = 17;
            this.btnSetDIN2Count.Text = "Set";
            this.btnSetDIN2Count.UseVisualStyleBackColor = false;
            this.btnSetDIN2Count.Visible = false;
            this.btnSetDIN2Count.Click += new System.EventHandler(this.btnSetDIN2Count_Click);
            // 
            // btnResetDIN2Count
            // 
            this.btnResetDIN2Count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN2Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN2Count.FlatAppearance.BorderSize = 0;
            this.btnResetDIN2Count.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN2Count.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetDIN2Count.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN2Count.Location = new System.Drawing.Point(344, 362);
            this.btnResetDIN2Count.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN2Count.Name = "btnResetDIN2Count";
            this.btnResetDIN2Count.Size = new System.Drawing.Size(45, 23);
            this.btnResetDIN2Count.TabIndex = 18;
            this.btnResetDIN2Count.Text = "Reset";
            this.btnResetDIN2Count.UseVisualStyleBackColor = false;
            this.btnResetDIN2Count.Visible = false;
            this.btnResetDIN2Count.Click += new System.EventHandler(this.btnResetDIN2Count_Click);
            // 
            // btnCalibrateAIN1
            // 
            this.btnCalibrateAIN1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalibrateAIN1.AutoSize = true;
            this.btnCalibrateAIN1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnCalibrateAIN1.FlatAppearance.BorderSize = 0;
            this.btnCalibrateAIN1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalibrateAIN1.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrateAIN1.ForeColor = System.Drawing.Color.White;
            this.btnCalibrateAIN1.Location = new System.Drawing.Point(221, 156);
            this.btnCalibrateAIN1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCalibrateAIN1.Name = "btnCalibrateAIN1";
            this.btnCalibrateAIN1.Size = new System.Drawing.Size(88, 23);
            this.btnCalibrateAIN1.TabIndex = 7;
            this.btnCalibrateAIN1.Text = "Calibrate AIN1";
            this.btnCalibrateAIN1.UseVisualStyleBackColor = false;
            this.btnCalibrateAIN1.Click += new System.EventHandler(this.btnCalibrateAIN1_Click);
            // 
            // btnDOUT1Pulse
            // 
            this.btnDOUT1Pulse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDOUT1Pulse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnDOUT1Pulse.FlatAppearance.BorderSize = 0;
            this.btnDOUT1Pulse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDOUT1Pulse.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
        }

        #endregion
    }
}
