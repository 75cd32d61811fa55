namespace rucksack
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private void InitializeComponentPart6()
        {
            btnDOUT1Pulse.ForeColor = System.Drawing.Color.White;
            btnDOUT1Pulse.Location = new System.Drawing.Point(262, 435);
            btnDOUT1Pulse.Name = "btnDOUT1Pulse";
            btnDOUT1Pulse.Size = new System.Drawing.Size(127, 23);
            btnDOUT1Pulse.TabIndex = 21;
            btnDOUT1Pulse.Text = "Unknown";
            btnDOUT1Pulse.UseVisualStyleBackColor = false;
            btnDOUT1Pulse.Visible = false;
            btnDOUT1Pulse.Click += new System.EventHandler(btnDOUT1Pulse_Click);
            // 
            // tbDOUT1Pulse
            // 
            tbDOUT1Pulse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            tbDOUT1Pulse.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbDOUT1Pulse.Location = new System.Drawing.Point(167, 435);
            tbDOUT1Pulse.MaxLength = 5;
            tbDOUT1Pulse.Name = "tbDOUT1Pulse";
            tbDOUT1Pulse.Size = new System.Drawing.Size(96, 23);
            tbDOUT1Pulse.TabIndex = 20;
            tbDOUT1Pulse.EnabledChanged += new System.EventHandler(tbDOUT1Pulse_Changed);
            tbDOUT1Pulse.TextChanged += new System.EventHandler(tbDOUT1Pulse_Changed);
            // 
            // HARTPage
            // 
            HARTPage.Controls.Add(cbHARTMultimasterSupport);
            HARTPage.Controls.Add(lblHARTMultimasterSupport);
            HARTPage.Controls.Add(btnHARTModem);
            HARTPage.Controls.Add(lblHARTTools);
            HARTPage.Controls.Add(cbHARTSensorVoltage);
            HARTPage.Controls.Add(cbHARTSensorAlwaysOn);
            HARTPage.Controls.Add(lblHARTSensorVoltage);
            HARTPage.Controls.Add(lblHARTSensorOnTime);
            HARTPage.Controls.Add(tbHARTSensorOnTime);
            HARTPage.Controls.Add(btnHARTConfigure);
            HARTPage.Controls.Add(DIN3HARTFrequency);
            HARTPage.Controls.Add(DIN3HARTCount);
            HARTPage.Controls.Add(lblDIN3HARTFrequency);
            HARTPage.Controls.Add(lblDIN3HARTCount);
            HARTPage.Controls.Add(tbDIN3HARTDebounceDelay);
            HARTPage.Controls.Add(lblDIN3HARTDebounceDelay);
            HARTPage.Controls.Add(cbDIN3HARTReportOnChange);
            HARTPage.Controls.Add(lblDIN3HARTReportOnChange);
            HARTPage.Controls.Add(cbHART15);
            HARTPage.Controls.Add(cbHART14);
            HARTPage.Controls.Add(cbHART13);
            HARTPage.Controls.Add(cbHART12);
            HARTPage.Controls.Add(cbHART11);
            HARTPage.Controls.Add(cbHART10);
            HARTPage.Controls.Add(cbHART9);
            HARTPage.Controls.Add(cbHART8);
            HARTPage.Controls.Add(cbHART7);
            HARTPage.Controls.Add(cbHART6);
            HARTPage.Controls.Add(cbHART5);
            HARTPage.Controls.Add(cbHART4);
            HARTPage.Controls.Add(cbHART3);
            HARTPage.Controls.Add(cbHART2);
            HARTPage.Controls.Add(cbHART1);
            HARTPage.Controls.Add(cbHART0);
            HARTPage.Controls.Add(lblHARTDevicePollingAddresses);
            HARTPage.Controls.Add(lblHARTSettings);
            HARTPage.Controls.Add(btnSetHARTToDefaults);
            HARTPage.Controls.Add(btnRefreshHART);
            HARTPage.Controls.Add(btnApplyHART);
            HARTPage.Controls.Add(btnResetDIN3HARTCount);
            HARTPage.Controls.Add(btnSetDIN3HARTCount);
            HARTPage.Location = new System.Drawing.Point(4, 24);
            HARTPage.Name = "HARTPage";
            HARTPage.Padding = new System.Windows.Forms.Padding(3);
            HARTPage.Size = new System.Drawing.Size(392, 517);
            HARTPage.TabIndex = 11;
            HARTPage.Text = "HART";
            HARTPage.UseVisualStyleBackColor = true;
            // 
            // cbHARTMultimasterSupport
            // 
            cbHARTMultimasterSupport.AutoSize = true;
            cbHARTMultimasterSupport.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            cbHARTMultimasterSupport.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHARTMultimasterSupport.ForeColor = System.Drawing.Color.Black;
            cbHARTMultimasterSupport.Location = new System.Drawing.Point(166, 238);
            cbHARTMultimasterSupport.Name = "cbHARTMultimasterSupport";
            cbHARTMultimasterSupport.Padding = new System.Windows.Forms.Padding(1);
            cbHARTMultimasterSupport.Size = new System.Drawing.Size(17, 16);
            cbHARTMultimasterSupport.TabIndex = 23;
            cbHARTMultimasterSupport.UseVisualStyleBackColor = false;
            cbHARTMultimasterSupport.CheckedChanged += new System.EventHandler(cbHARTMultimasterSupport_CheckedChanged);
            // 
            // lblHARTMultimasterSupport
            // 
            lblHARTMultimasterSupport.AutoSize = true;
            lblHARTMultimasterSupport.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHARTMultimasterSupport.ForeColor = System.Drawing.Color.Black;
            lblHARTMultimasterSupport.Location = new System.Drawing.Point(6, 237);
            lblHARTMultimasterSupport.Name = "lblHARTMultimasterSupport";
            lblHARTMultimasterSupport.Size = new System.Drawing.Size(148, 15);
            lblHARTMultimasterSupport.TabIndex = 114;
            lblHARTMultimasterSupport.Text = "HART Multimaster Support";
            lblHARTMultimasterSupport.MouseLeave += new System.EventHandler(onMouseLeave);
            lblHARTMultimasterSupport.MouseHover += new System.EventHandler(onMouseHover);
            // 
            // btnHARTModem
            // 
            btnHARTModem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            btnHARTModem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnHARTModem.FlatAppearance.BorderSize = 0;
            btnHARTModem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnHARTModem.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnHARTModem.ForeColor = System.Drawing.Color.White;
            btnHARTModem.Location = new System.Drawing.Point(6, 309);
            btnHARTModem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnHARTModem.Name = "btnHARTModem";
            btnHARTModem.Size = new System.Drawing.Size(380, 25);
            btnHARTModem.TabIndex = 25;
            btnHARTModem.Text = "HART Modem - Create COM Port to Connect Frame Application";
            btnHARTModem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnHARTModem.UseVisualStyleBackColor = false;
            btnHARTModem.Visible = false;
            // 
            // lblHARTTools
            // 
            lblHARTTools.AutoSize = true;
            lblHARTTools.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHARTTools.Location = new System.Drawing.Point(3, 259);
            lblHARTTools.Name = "lblHARTTools";
            lblHARTTools.Size = new System.Drawing.Size(39, 17);
            lblHARTTools.TabIndex = 113;
            lblHARTTools.Text = "Tools";
            // 
            // cbHARTSensorVoltage
            // 
            cbHARTSensorVoltage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            cbHARTSensorVoltage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbHARTSensorVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbHARTSensorVoltage.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHARTSensorVoltage.Items.AddRange(new object[] { "13 VDC (default)", "18 VDC" });
            cbHARTSensorVoltage.Location = new System.Drawing.Point(167, 22);
            cbHARTSensorVoltage.Name = "cbHARTSensorVoltage";
            cbHARTSensorVoltage.Size = new System.Drawing.Size(222, 24);
            cbHARTSensorVoltage.TabIndex = 0;
            cbHARTSensorVoltage.DrawItem += new System.Windows.Forms.DrawItemEventHandler(combobox_DrawItem);
            cbHARTSensorVoltage.SelectedIndexChanged += new System.EventHandler(cbHARTSensorVoltage_Changed);
            // 
            // cbHARTSensorAlwaysOn
            // 
            cbHARTSensorAlwaysOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cbHARTSensorAlwaysOn.AutoSize = true;
            cbHARTSensorAlwaysOn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHARTSensorAlwaysOn.ForeColor = System.Drawing.SystemColors.WindowText;
            cbHARTSensorAlwaysOn.Location = new System.Drawing.Point(269, 47);
            cbHARTSensorAlwaysOn.Name = "cbHARTSensorAlwaysOn";
            cbHARTSensorAlwaysOn.Size = new System.Drawing.Size(120, 19);
            cbHARTSensorAlwaysOn.TabIndex = 2;
            cbHARTSensorAlwaysOn.Text = "Sensor Always On";
            cbHARTSensorAlwaysOn.UseVisualStyleBackColor = true;
            cbHARTSensorAlwaysOn.CheckedChanged += new System.EventHandler(cbHARTSensorAlwaysOn_CheckedChanged);
            // 
            // lblHARTSensorVoltage
            // 
            lblHARTSensorVoltage.AutoSize = true;
            lblHARTSensorVoltage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHARTSensorVoltage.ForeColor = System.Drawing.Color.Black;
            lblHARTSensorVoltage.Location = new System.Drawing.Point(6, 25);
            lblHARTSensorVoltage.Name = "lblHARTSensorVoltage";
            lblHARTSensorVoltage.Size = new System.Drawing.Size(116, 15);
            lblHARTSensorVoltage.TabIndex = 111;
            lblHARTSensorVoltage.Text = "HART Sensor Voltage";
            lblHARTSensorVoltage.MouseLeave += new System.EventHandler(onMouseLeave);
            lblHARTSensorVoltage.MouseHover += new System.EventHandler(onMouseHover);
            // 
            // lblHARTSensorOnTime
            // 
            lblHARTSensorOnTime.AutoSize = true;
            lblHARTSensorOnTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHARTSensorOnTime.ForeColor = System.Drawing.Color.Black;
            lblHARTSensorOnTime.Location = new System.Drawing.Point(6, 48);
            lblHARTSensorOnTime.Name = "lblHARTSensorOnTime";
            lblHARTSensorOnTime.Size = new System.Drawing.Size(150, 15);
            lblHARTSensorOnTime.TabIndex = 112;
            lblHARTSensorOnTime.Text = "HART Sensor On Time (sec)";
            lblHARTSensorOnTime.MouseLeave += new System.EventHandler(onMouseLeave);
            lblHARTSensorOnTime.MouseHover += new System.EventHandler(onMouseHover);
            // 
            // tbHARTSensorOnTime
            // 
            tbHARTSensorOnTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            tbHARTSensorOnTime.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbHARTSensorOnTime.Location = new System.Drawing.Point(167, 45);
            tbHARTSensorOnTime.Name = "tbHARTSensorOnTime";
            tbHARTSensorOnTime.Size = new System.Drawing.Size(96, 23);
            tbHARTSensorOnTime.TabIndex = 1;
            tbHARTSensorOnTime.TextChanged += new System.EventHandler(tbHARTSensorOnTime_TextChanged);
            // 
            // btnHARTConfigure
            // 
            btnHARTConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            btnHARTConfigure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnHARTConfigure.FlatAppearance.BorderSize = 0;
            btnHARTConfigure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnHARTConfigure.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnHARTConfigure.ForeColor = System.Drawing.Color.White;
            btnHARTConfigure.Location = new System.Drawing.Point(6, 281);
            btnHARTConfigure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnHARTConfigure.Name = "btnHARTConfigure";
            btnHARTConfigure.Size = new System.Drawing.Size(380, 25);
            btnHARTConfigure.TabIndex = 24;
            btnHARTConfigure.Text = "HART Configurator - Scan for Devices, Change Polling Addresses";
            btnHARTConfigure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnHARTConfigure.UseVisualStyleBackColor = false;
            btnHARTConfigure.Click += new System.EventHandler(btnHARTConfigure_Click);
            // 
            // DIN3HARTFrequency
            // 
            DIN3HARTFrequency.AutoSize = true;
            DIN3HARTFrequency.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DIN3HARTFrequency.ForeColor = System.Drawing.SystemColors.WindowText;
            DIN3HARTFrequency.Location = new System.Drawing.Point(167, 140);
            DIN3HARTFrequency.Name = "DIN3HARTFrequency";
            DIN3HARTFrequency.Size = new System.Drawing.Size(58, 15);
            DIN3HARTFrequency.TabIndex = 106;
            DIN3HARTFrequency.Text = "Unknown";
            // 
            // DIN3HARTCount
            // 
            DIN3HARTCount.AutoSize = true;
            DIN3HARTCount.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DIN3HARTCount.ForeColor = System.Drawing.SystemColors.WindowText;
            DIN3HARTCount.Location = new System.Drawing.Point(167, 118);
            DIN3HARTCount.Name = "DIN3HARTCount";
            DIN3HARTCount.Size = new System.Drawing.Size(58, 15);
            DIN3HARTCount.TabIndex = 105;
            DIN3HARTCount.Text = "Unknown";
            // 
            // lblDIN3HARTFrequency
            // 
            lblDIN3HARTFrequency.AutoSize = true;
            lblDIN3HARTFrequency.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDIN3HARTFrequency.ForeColor = System.Drawing.Color.Black;
            lblDIN3HARTFrequency.Location = new System.Drawing.Point(6, 140);
            lblDIN3HARTFrequency.Name = "lblDIN3HARTFrequency";
            lblDIN3HARTFrequency.Size = new System.Drawing.Size(91, 15);
            lblDIN3HARTFrequency.TabIndex = 104;
            lblDIN3HARTFrequency.Text = "DIN3 Frequency";
            // 
            // lblDIN3HARTCount
            // 
            lblDIN3HARTCount.AutoSize = true;
            lblDIN3HARTCount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDIN3HARTCount.ForeColor = System.Drawing.Color.Black;
            lblDIN3HARTCount.Location = new System.Drawing.Point(6, 118);
            lblDIN3HARTCount.Name = "lblDIN3HARTCount";
            lblDIN3HARTCount.Size = new System.Drawing.Size(69, 15);
            lblDIN3HARTCount.TabIndex = 103;
            lblDIN3HARTCount.Text = "DIN3 Count";
            // 
            // tbDIN3HARTDebounceDelay
            // 
            tbDIN3HARTDebounceDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            tbDIN3HARTDebounceDelay.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbDIN3HARTDebounceDelay.Location = new System.Drawing.Point(167, 93);
            tbDIN3HARTDebounceDelay.MaxLength = 4;
            tbDIN3HARTDebounceDelay.Name = "tbDIN3HARTDebounceDelay";
            tbDIN3HARTDebounceDelay.Size = new System.Drawing.Size(222, 23);
            tbDIN3HARTDebounceDelay.TabIndex = 4;
            tbDIN3HARTDebounceDelay.TextChanged += new System.EventHandler(tbDIN3HARTDebounceDelay_TextChanged);
            // 
            // lblDIN3HARTDebounceDelay
            // 
            lblDIN3HARTDebounceDelay.AutoSize = true;
            lblDIN3HARTDebounceDelay.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDIN3HARTDebounceDelay.ForeColor = System.Drawing.Color.Black;
            lblDIN3HARTDebounceDelay.Location = new System.Drawing.Point(6, 96);
            lblDIN3HARTDebounceDelay.Name = "lblDIN3HARTDebounceDelay";
            lblDIN3HARTDebounceDelay.Size = new System.Drawing.Size(149, 15);
            lblDIN3HARTDebounceDelay.TabIndex = 102;
            lblDIN3HARTDebounceDelay.Text = "DIN3 Debounce Delay (ms)";
            lblDIN3HARTDebounceDelay.MouseLeave += new System.EventHandler(onMouseLeave);
            lblDIN3HARTDebounceDelay.MouseHover += new System.EventHandler(onMouseHover);
            // 
            // cbDIN3HARTReportOnChange
            // 
            cbDIN3HARTReportOnChange.AutoSize = true;
            cbDIN3HARTReportOnChange.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            cbDIN3HARTReportOnChange.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbDIN3HARTReportOnChange.ForeColor = System.Drawing.Color.Black;
            cbDIN3HARTReportOnChange.Location = new System.Drawing.Point(166, 75);
            cbDIN3HARTReportOnChange.Name = "cbDIN3HARTReportOnChange";
            cbDIN3HARTReportOnChange.Padding = new System.Windows.Forms.Padding(1);
            cbDIN3HARTReportOnChange.Size = new System.Drawing.Size(17, 16);
            cbDIN3HARTReportOnChange.TabIndex = 3;
            cbDIN3HARTReportOnChange.UseVisualStyleBackColor = false;
            cbDIN3HARTReportOnChange.CheckedChanged += new System.EventHandler(cbDIN3HARTReportOnChange_CheckedChanged);
            // 
            // lblDIN3HARTReportOnChange
            // 
            lblDIN3HARTReportOnChange.AutoSize = true;
            lblDIN3HARTReportOnChange.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDIN3HARTReportOnChange.ForeColor = System.Drawing.Color.Black;
            lblDIN3HARTReportOnChange.Location = new System.Drawing.Point(6, 74);
            lblDIN3HARTReportOnChange.Name = "lblDIN3HARTReportOnChange";
            lblDIN3HARTReportOnChange.Size = new System.Drawing.Size(134, 15);
            lblDIN3HARTReportOnChange.TabIndex = 101;
            lblDIN3HARTReportOnChange.Text = "DIN3 Report On Change";
            lblDIN3HARTReportOnChange.MouseLeave += new System.EventHandler(onMouseLeave);
            lblDIN3HARTReportOnChange.MouseHover += new System.EventHandler(onMouseHover);
            // 
            // cbHART15
            // 
            cbHART15.AutoSize = true;
            cbHART15.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART15.ForeColor = System.Drawing.Color.Black;
            cbHART15.Location = new System.Drawing.Point(306, 209);
            cbHART15.Name = "cbHART15";
            cbHART15.Padding = new System.Windows.Forms.Padding(1);
            cbHART15.Size = new System.Drawing.Size(40, 21);
            cbHART15.TabIndex = 22;
            cbHART15.Text = "15";
            cbHART15.UseVisualStyleBackColor = false;
            cbHART15.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART14
            // 
            cbHART14.AutoSize = true;
            cbHART14.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART14.ForeColor = System.Drawing.Color.Black;
            cbHART14.Location = new System.Drawing.Point(267, 209);
            cbHART14.Name = "cbHART14";
            cbHART14.Padding = new System.Windows.Forms.Padding(1);
            cbHART14.Size = new System.Drawing.Size(40, 21);
            cbHART14.TabIndex = 21;
            cbHART14.Text = "14";
            cbHART14.UseVisualStyleBackColor = false;
            cbHART14.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART13
            // 
            cbHART13.AutoSize = true;
            cbHART13.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART13.ForeColor = System.Drawing.Color.Black;
            cbHART13.Location = new System.Drawing.Point(228, 209);
            cbHART13.Name = "cbHART13";
            cbHART13.Padding = new System.Windows.Forms.Padding(1);
            cbHART13.Size = new System.Drawing.Size(40, 21);
            cbHART13.TabIndex = 20;
            cbHART13.Text = "13";
            cbHART13.UseVisualStyleBackColor = false;
            cbHART13.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART12
            // 
            cbHART12.AutoSize = true;
            cbHART12.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART12.ForeColor = System.Drawing.Color.Black;
            cbHART12.Location = new System.Drawing.Point(189, 209);
            cbHART12.Name = "cbHART12";
            cbHART12.Padding = new System.Windows.Forms.Padding(1);
            cbHART12.Size = new System.Drawing.Size(40, 21);
            cbHART12.TabIndex = 19;
            cbHART12.Text = "12";
            cbHART12.UseVisualStyleBackColor = false;
            cbHART12.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART11
            // 
            cbHART11.AutoSize = true;
            cbHART11.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART11.ForeColor = System.Drawing.Color.Black;
            cbHART11.Location = new System.Drawing.Point(150, 209);
            cbHART11.Name = "cbHART11";
            cbHART11.Padding = new System.Windows.Forms.Padding(1);
            cbHART11.Size = new System.Drawing.Size(43, 21);
            cbHART11.TabIndex = 18;
            cbHART11.Text = "11 ";
            cbHART11.UseVisualStyleBackColor = false;
            cbHART11.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART10
            // 
            cbHART10.AutoSize = true;
            cbHART10.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART10.ForeColor = System.Drawing.Color.Black;
            cbHART10.Location = new System.Drawing.Point(111, 209);
            cbHART10.Name = "cbHART10";
            cbHART10.Padding = new System.Windows.Forms.Padding(1);
            cbHART10.Size = new System.Drawing.Size(40, 21);
            cbHART10.TabIndex = 17;
            cbHART10.Text = "10";
            cbHART10.UseVisualStyleBackColor = false;
            cbHART10.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART9
            // 
            cbHART9.AutoSize = true;
            cbHART9.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART9.ForeColor = System.Drawing.Color.Black;
            cbHART9.Location = new System.Drawing.Point(72, 209);
            cbHART9.Name = "cbHART9";
            cbHART9.Padding = new System.Windows.Forms.Padding(1);
            cbHART9.Size = new System.Drawing.Size(40, 21);
            cbHART9.TabIndex = 16;
            cbHART9.Text = "9  ";
            cbHART9.UseVisualStyleBackColor = false;
            cbHART9.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART8
            // 
            cbHART8.AutoSize = true;
            cbHART8.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART8.ForeColor = System.Drawing.Color.Black;
            cbHART8.Location = new System.Drawing.Point(33, 209);
            cbHART8.Name = "cbHART8";
            cbHART8.Padding = new System.Windows.Forms.Padding(1);
            cbHART8.Size = new System.Drawing.Size(40, 21);
            cbHART8.TabIndex = 15;
            cbHART8.Text = "8  ";
            cbHART8.UseVisualStyleBackColor = false;
            cbHART8.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART7
            // 
            cbHART7.AutoSize = true;
            cbHART7.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART7.ForeColor = System.Drawing.Color.Black;
            cbHART7.Location = new System.Drawing.Point(306, 188);
            cbHART7.Name = "cbHART7";
            cbHART7.Padding = new System.Windows.Forms.Padding(1);
            cbHART7.Size = new System.Drawing.Size(40, 21);
            cbHART7.TabIndex = 14;
            cbHART7.Text = "7  ";
            cbHART7.UseVisualStyleBackColor = false;
            cbHART7.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART6
            // 
            cbHART6.AutoSize = true;
            cbHART6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART6.ForeColor = System.Drawing.Color.Black;
            cbHART6.Location = new System.Drawing.Point(267, 188);
            cbHART6.Name = "cbHART6";
            cbHART6.Padding = new System.Windows.Forms.Padding(1);
            cbHART6.Size = new System.Drawing.Size(40, 21);
            cbHART6.TabIndex = 13;
            cbHART6.Text = "6  ";
            cbHART6.UseVisualStyleBackColor = false;
            cbHART6.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART5
            // 
            cbHART5.AutoSize = true;
            cbHART5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART5.ForeColor = System.Drawing.Color.Black;
            cbHART5.Location = new System.Drawing.Point(228, 188);
            cbHART5.Name = "cbHART5";
            cbHART5.Padding = new System.Windows.Forms.Padding(1);
            cbHART5.Size = new System.Drawing.Size(40, 21);
            cbHART5.TabIndex = 12;
            cbHART5.Text = "5  ";
            cbHART5.UseVisualStyleBackColor = false;
            cbHART5.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART4
            // 
            cbHART4.AutoSize = true;
            cbHART4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART4.ForeColor = System.Drawing.Color.Black;
            cbHART4.Location = new System.Drawing.Point(189, 188);
            cbHART4.Name = "cbHART4";
            cbHART4.Padding = new System.Windows.Forms.Padding(1);
            cbHART4.Size = new System.Drawing.Size(40, 21);
            cbHART4.TabIndex = 11;
            cbHART4.Text = "4  ";
            cbHART4.UseVisualStyleBackColor = false;
            cbHART4.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART3
            // 
            cbHART3.AutoSize = true;
            cbHART3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART3.ForeColor = System.Drawing.Color.Black;
            cbHART3.Location = new System.Drawing.Point(150, 188);
            cbHART3.Name = "cbHART3";
            cbHART3.Padding = new System.Windows.Forms.Padding(1);
            cbHART3.Size = new System.Drawing.Size(40, 21);
            cbHART3.TabIndex = 10;
            cbHART3.Text = "3  ";
            cbHART3.UseVisualStyleBackColor = false;
            cbHART3.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART2
            // 
            cbHART2.AutoSize = true;
            cbHART2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART2.ForeColor = System.Drawing.Color.Black;
            cbHART2.Location = new System.Drawing.Point(111, 188);
            cbHART2.Name = "cbHART2";
            cbHART2.Padding = new System.Windows.Forms.Padding(1);
            cbHART2.Size = new System.Drawing.Size(40, 21);
            cbHART2.TabIndex = 9;
            cbHART2.Text = "2  ";
            cbHART2.UseVisualStyleBackColor = false;
            cbHART2.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART1
            // 
            cbHART1.AutoSize = true;
            cbHART1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART1.ForeColor = System.Drawing.Color.Black;
            cbHART1.Location = new System.Drawing.Point(72, 188);
            cbHART1.Name = "cbHART1";
            cbHART1.Padding = new System.Windows.Forms.Padding(1);
            cbHART1.Size = new System.Drawing.Size(40, 21);
            cbHART1.TabIndex = 8;
            cbHART1.Text = "1  ";
            cbHART1.UseVisualStyleBackColor = false;
            cbHART1.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // cbHART0
            // 
            cbHART0.AutoSize = true;
            cbHART0.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbHART0.ForeColor = System.Drawing.Color.Black;
            cbHART0.Location = new System.Drawing.Point(33, 188);
            cbHART0.Name = "cbHART0";
            cbHART0.Padding = new System.Windows.Forms.Padding(1);
            cbHART0.Size = new System.Drawing.Size(40, 21);
            cbHART0.TabIndex = 7;
            cbHART0.Text = "0  ";
            cbHART0.UseVisualStyleBackColor = false;
            cbHART0.CheckedChanged += new System.EventHandler(cbHART_CheckedChanged);
            // 
            // lblHARTDevicePollingAddresses
            // 
            lblHARTDevicePollingAddresses.AutoSize = true;
            lblHARTDevicePollingAddresses.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHARTDevicePollingAddresses.ForeColor = System.Drawing.Color.Black;
            lblHARTDevicePollingAddresses.Location = new System.Drawing.Point(6, 166);
            lblHARTDevicePollingAddresses.Name = "lblHARTDevicePollingAddresses";
            lblHARTDevicePollingAddresses.Size = new System.Drawing.Size(170, 15);
            lblHARTDevicePollingAddresses.TabIndex = 80;
            lblHARTDevicePollingAddresses.Text = "HART Device Polling Addresses";
            lblHARTDevicePollingAddresses.MouseLeave += new System.EventHandler(onMouseLeave);
            lblHARTDevicePollingAddresses.MouseHover += new System.EventHandler(onMouseHover);
            // 
            // lblHARTSettings
            // 
            lblHARTSettings.AutoSize = true;
            lblHARTSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblHARTSettings.Location = new System.Drawing.Point(3, 3);
            lblHARTSettings.Name = "lblHARTSettings";
            lblHARTSettings.Size = new System.Drawing.Size(57, 17);
            lblHARTSettings.TabIndex = 56;
            lblHARTSettings.Text = "Settings";
            // 
            // btnSetHARTToDefaults
            // 
            btnSetHARTToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            btnSetHARTToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnSetHARTToDefaults.FlatAppearance.BorderSize = 0;
            btnSetHARTToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSetHARTToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnSetHARTToDefaults.ForeColor = System.Drawing.Color.White;
            btnSetHARTToDefaults.Location = new System.Drawing.Point(3, 488);
            btnSetHARTToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnSetHARTToDefaults.Name = "btnSetHARTToDefaults";
            btnSetHARTToDefaults.Size = new System.Drawing.Size(100, 25);
            btnSetHARTToDefaults.TabIndex = 28;
            btnSetHARTToDefaults.Text = "Set to Defaults";
            btnSetHARTToDefaults.UseVisualStyleBackColor = false;
            btnSetHARTToDefaults.Click += new System.EventHandler(btnSetHARTToDefaults_Click);
            // 
            // btnRefreshHART
            // 
            btnRefreshHART.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnRefreshHART.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnRefreshHART.FlatAppearance.BorderSize = 0;
            btnRefreshHART.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRefreshHART.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            btnRefreshHART.ForeColor = System.Drawing.Color.White;
            btnRefreshHART.Location = new System.Drawing.Point(186, 488);
            btnRefreshHART.Name = "btnRefreshHART";
            btnRefreshHART.Size = new System.Drawing.Size(100, 25);
            btnRefreshHART.TabIndex = 27;
            btnRefreshHART.Text = "Refresh";
            btnRefreshHART.UseVisualStyleBackColor = false;
            btnRefreshHART.Click += new System.EventHandler(btnRefreshHART_Click);
            // 
            // btnApplyHART
            // 
            btnApplyHART.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnApplyHART.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnApplyHART.Enabled = false;
            btnApplyHART.FlatAppearance.BorderSize = 0;
            btnApplyHART.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnApplyHART.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            btnApplyHART.ForeColor = System.Drawing.Color.White;
            btnApplyHART.Location = new System.Drawing.Point(289, 488);
            btnApplyHART.Name = "btnApplyHART";
            btnApplyHART.Size = new System.Drawing.Size(100, 25);
            btnApplyHART.TabIndex = 26;
            btnApplyHART.Text = "Apply";
            btnApplyHART.UseVisualStyleBackColor = false;
            btnApplyHART.Click += new System.EventHandler(btnApplyHART_Click);
            // 
            // btnResetDIN3HARTCount
            // 
            btnResetDIN3HARTCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnResetDIN3HARTCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnResetDIN3HARTCount.FlatAppearance.BorderSize = 0;
            btnResetDIN3HARTCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnResetDIN3HARTCount.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnResetDIN3HARTCount.ForeColor = System.Drawing.Color.White;
            btnResetDIN3HARTCount.Location = new System.Drawing.Point(344, 115);
            btnResetDIN3HARTCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnResetDIN3HARTCount.Name = "btnResetDIN3HARTCount";
            btnResetDIN3HARTCount.Size = new System.Drawing.Size(45, 23);
            btnResetDIN3HARTCount.TabIndex = 6;
            btnResetDIN3HARTCount.Text = "Reset";
            btnResetDIN3HARTCount.UseVisualStyleBackColor = false;
            btnResetDIN3HARTCount.Visible = false;
            btnResetDIN3HARTCount.Click += new System.EventHandler(btnResetDIN3HARTCount_Click);
            // 
            // btnSetDIN3HARTCount
            // 
            btnSetDIN3HARTCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnSetDIN3HARTCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnSetDIN3HARTCount.FlatAppearance.BorderSize = 0;
            btnSetDIN3HARTCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSetDIN3HARTCount.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnSetDIN3HARTCount.ForeColor = System.Drawing.Color.White;
            btnSetDIN3HARTCount.Location = new System.Drawing.Point(308, 115);
            btnSetDIN3HARTCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnSetDIN3HARTCount.Name = "btnSetDIN3HARTCount";
            btnSetDIN3HARTCount.Size = new System.Drawing.Size(35, 23);
            btnSetDIN3HARTCount.TabIndex = 5;
            btnSetDIN3HARTCount.Text = "Set";
            btnSetDIN3HARTCount.UseVisualStyleBackColor = false;
            btnSetDIN3HARTCount.Visible = false;
            btnSetDIN3HARTCount.Click += new System.EventHandler(btnSetDIN3HARTCount_Click);
            // 
            // A2Page
            // 
            A2Page.BackColor = System.Drawing.Color.White;
            A2Page.Controls.Add(lblAIN3HighAlarmUnits);
            A2Page.Controls.Add(lblAIN3LowAlarmUnits);
            A2Page.Controls.Add(lblAIN2HighAlarmUnits);
            A2Page.Controls.Add(lblAIN2LowAlarmUnits);
            A2Page.Controls.Add(lblAIN3ScaleHighUnits);
            A2Page.Controls.Add(lblAIN3ScaleLowUnits);
            A2Page.Controls.Add(btnSetA2ToDefaults);
            A2Page.Controls.Add(btnRefreshA2);
            A2Page.Controls.Add(btnApplyA2);
            A2Page.Controls.Add(DIN3Frequency);
            A2Page.Controls.Add(DIN3Count);
            A2Page.Controls.Add(lblDIN3Frequency);
            A2Page.Controls.Add(lblDIN3Count);
            A2Page.Controls.Add(tbDIN3DebounceDelay);
            A2Page.Controls.Add(lblDIN3DebounceDelay);
            A2Page.Controls.Add(cbDIN3ReportOnChange);
            A2Page.Controls.Add(lblDIN3ReportOnChange);
            A2Page.Controls.Add(cbAIN3AnalogMode);
            A2Page.Controls.Add(lblAIN3AnalogMode);
            A2Page.Controls.Add(tbAIN3HighAlarmThreshold);
            A2Page.Controls.Add(tbAIN3LowAlarmThreshold);
            A2Page.Controls.Add(tbAIN3ScaleHigh);
            A2Page.Controls.Add(tbAIN3ScaleLow);
            A2Page.Controls.Add(tbAIN3ScaleUnits);
            A2Page.Controls.Add(lblAIN3HighAlarmThreshold);
            A2Page.Controls.Add(lblAIN3LowAlarmThreshold);
            A2Page.Controls.Add(lblAIN3ScaleHigh);
            A2Page.Controls.Add(lblAIN3ScaleLow);
            A2Page.Controls.Add(lblAIN3ScaleUnits);
            A2Page.Controls.Add(cbAIN2AnalogMode);
            A2Page.Controls.Add(lblAIN2AnalogMode);
            A2Page.Controls.Add(tbAIN2HighAlarmThreshold);
            A2Page.Controls.Add(tbAIN2LowAlarmThreshold);
            A2Page.Controls.Add(tbAIN2ScaleUnits);
            A2Page.Controls.Add(lblAIN2HighAlarmThreshold);
            A2Page.Controls.Add(lblAIN2LowAlarmThreshold);
            A2Page.Controls.Add(lblAIN2ScaleHigh);
            A2Page.Controls.Add(lblAIN2ScaleLow);
            A2Page.Controls.Add(lblAIN2ScaleUnits);
            A2Page.Controls.Add(lblA2Settings);
            A2Page.Controls.Add(lblAIN3ScaleLowRawUnits);
            A2Page.Controls.Add(lblAIN3ScaleHighRawUnits);
            A2Page.Controls.Add(lblAIN2ScaleHighUnits);
            A2Page.Controls.Add(lblAIN2ScaleLowUnits);
            A2Page.Controls.Add(tbAIN2ScaleLow);
            A2Page.Controls.Add(lblAIN2ScaleLowRawUnits);
            A2Page.Controls.Add(tbAIN2ScaleHigh);
            A2Page.Controls.Add(lblAIN2ScaleHighRawUnits);
            A2Page.Controls.Add(btnResetDIN3Count);
            A2Page.Controls.Add(btnSetDIN3Count);
            A2Page.Controls.Add(btnCalibrateAIN2);
            A2Page.Controls.Add(btnZeroAIN2);
            A2Page.Controls.Add(btnCalibrateAIN3);
            A2Page.Controls.Add(btnZeroAIN3);
            A2Page.Location = new System.Drawing.Point(4, 24);
            A2Page.Name = "A2Page";
            A2Page.Padding = new System.Windows.Forms.Padding(3);
            A2Page.Size = new System.Drawing.Size(392, 517);
            A2Page.TabIndex = 8;
            A2Page.Text = "A2";
            // 
            // lblAIN3HighAlarmUnits
            // 
            lblAIN3HighAlarmUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblAIN3HighAlarmUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblAIN3HighAlarmUnits.ForeColor = System.Drawing.Color.Black;
            lblAIN3HighAlarmUnits.Location = new System.Drawing.Point(308, 320);
            lblAIN3HighAlarmUnits.Margin = new System.Windows.Forms.Padding(3);
            lblAIN3HighAlarmUnits.Name = "lblAIN3HighAlarmUnits";
            lblAIN3HighAlarmUnits.Size = new System.Drawing.Size(80, 15);
            lblAIN3HighAlarmUnits.TabIndex = 112;
            lblAIN3HighAlarmUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            lblAIN3HighAlarmUnits.Visible = false;
            // 
            // lblAIN3LowAlarmUnits
            // 
            lblAIN3LowAlarmUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblAIN3LowAlarmUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblAIN3LowAlarmUnits.ForeColor = System.Drawing.Color.Black;
            lblAIN3LowAlarmUnits.Location = new System.Drawing.Point(308, 298);
            lblAIN3LowAlarmUnits.Margin = new System.Windows.Forms.Padding(3);
            lblAIN3LowAlarmUnits.Name = "lblAIN3LowAlarmUnits";
            lblAIN3LowAlarmUnits.Size = new System.Drawing.Size(80, 15);
            lblAIN3LowAlarmUnits.TabIndex = 111;
            lblAIN3LowAlarmUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            lblAIN3LowAlarmUnits.Visible = false;
            // 
            // lblAIN2HighAlarmUnits
            // 
            lblAIN2HighAlarmUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblAIN2HighAlarmUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblAIN2HighAlarmUnits.ForeColor = System.Drawing.Color.Black;
            lblAIN2HighAlarmUnits.Location = new System.Drawing.Point(308, 159);
            lblAIN2HighAlarmUnits.Margin = new System.Windows.Forms.Padding(3);
            lblAIN2HighAlarmUnits.Name = "lblAIN2HighAlarmUnits";
            lblAIN2HighAlarmUnits.Size = new System.Drawing.Size(80, 15);
            lblAIN2HighAlarmUnits.TabIndex = 110;
            lblAIN2HighAlarmUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            lblAIN2HighAlarmUnits.Visible = false;
            // 
            // lblAIN2LowAlarmUnits
            // 
            lblAIN2LowAlarmUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblAIN2LowAlarmUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblAIN2LowAlarmUnits.ForeColor = System.Drawing.Color.Black;
            lblAIN2LowAlarmUnits.Location = new System.Drawing.Point(308, 137);
            lblAIN2LowAlarmUnits.Margin = new System.Windows.Forms.Padding(3);
            lblAIN2LowAlarmUnits.Name = "lblAIN2LowAlarmUnits";
            lblAIN2LowAlarmUnits.Size = new System.Drawing.Size(80, 15);
            lblAIN2LowAlarmUnits.TabIndex = 109;
            lblAIN2LowAlarmUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            lblAIN2LowAlarmUnits.Visible = false;
            // 
            // lblAIN3ScaleHighUnits
            // 
            lblAIN3ScaleHighUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblAIN3ScaleHighUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblAIN3ScaleHighUnits.ForeColor = System.Drawing.Color.Black;
            lblAIN3ScaleHighUnits.Location = new System.Drawing.Point(308, 254);
            lblAIN3ScaleHighUnits.Margin = new System.Windows.Forms.Padding(3);
            lblAIN3ScaleHighUnits.Name = "lblAIN3ScaleHighUnits";
            lblAIN3ScaleHighUnits.Size = new System.Drawing.Size(80, 15);
            lblAIN3ScaleHighUnits.TabIndex = 108;
            lblAIN3ScaleHighUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            lblAIN3ScaleHighUnits.Visible = false;
            // 
            // lblAIN3ScaleLowUnits
            // 
            lblAIN3ScaleLowUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblAIN3ScaleLowUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblAIN3ScaleLowUnits.ForeColor = System.Drawing.Color.Black;
            lblAIN3ScaleLowUnits.Location = new System.Drawing.Point(308, 232);
            lblAIN3ScaleLowUnits.Margin = new System.Windows.Forms.Padding(3);
            lblAIN3ScaleLowUnits.Name = "lblAIN3ScaleLowUnits";
            lblAIN3ScaleLowUnits.Size = new System.Drawing.Size(80, 15);
            lblAIN3ScaleLowUnits.TabIndex = 107;
            lblAIN3ScaleLowUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            lblAIN3ScaleLowUnits.Visible = false;
            // 
            // btnSetA2ToDefaults
            // 
            btnSetA2ToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            btnSetA2ToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnSetA2ToDefaults.FlatAppearance.BorderSize = 0;
            btnSetA2ToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSetA2ToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnSetA2ToDefaults.ForeColor = System.Drawing.Color.White;
            btnSetA2ToDefaults.Location = new System.Drawing.Point(3, 488);
            btnSetA2ToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnSetA2ToDefaults.Name = "btnSetA2ToDefaults";
            btnSetA2ToDefaults.Size = new System.Drawing.Size(100, 25);
            btnSetA2ToDefaults.TabIndex = 22;
            btnSetA2ToDefaults.Text = "Set to Defaults";
            btnSetA2ToDefaults.UseVisualStyleBackColor = false;
            btnSetA2ToDefaults.Click += new System.EventHandler(btnSetA2ToDefaults_Click);
            // 
            // btnRefreshA2
            // 
            btnRefreshA2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnRefreshA2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnRefreshA2.FlatAppearance.BorderSize = 0;
            btnRefreshA2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRefreshA2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            btnRefreshA2.ForeColor = System.Drawing.Color.White;
            btnRefreshA2.Location = new System.Drawing.Point(186, 488);
            btnRefreshA2.Name = "btnRefreshA2";
            btnRefreshA2.Size = new System.Drawing.Size(100, 25);
            btnRefreshA2.TabIndex = 21;
            btnRefreshA2.Text = "Refresh";
            btnRefreshA2.UseVisualStyleBackColor = false;
            btnRefreshA2.Click += new System.EventHandler(btnRefreshA2_Click);
            // 
            // btnApplyA2
            // 
            btnApplyA2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnApplyA2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnApplyA2.Enabled = false;
            btnApplyA2.FlatAppearance.BorderSize = 0;
            btnApplyA2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnApplyA2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            btnApplyA2.ForeColor = System.Drawing.Color.White;
            btnApplyA2.Location = new System.Drawing.Point(289, 488);
            btnApplyA2.Name = "btnApplyA2";
            btnApplyA2.Size = new System.Drawing.Size(100, 25);
            btnApplyA2.TabIndex = 20;
            btnApplyA2.Text = "Apply";
            btnApplyA2.UseVisualStyleBackColor = false;
            btnApplyA2.Click += new System.EventHandler(btnApplyA2_Click);
            // 
            // DIN3Frequency
            // 
            DIN3Frequency.AutoSize = true;
            DIN3Frequency.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DIN3Frequency.ForeColor = System.Drawing.SystemColors.WindowText;
            DIN3Frequency.Location = new System.Drawing.Point(167, 413);
            DIN3Frequency.Name = "DIN3Frequency";
            DIN3Frequency.Size = new System.Drawing.Size(58, 15);
            DIN3Frequency.TabIndex = 96;
            DIN3Frequency.Text = "Unknown";
            // 
            // DIN3Count
            // 
            DIN3Count.AutoSize = true;
            DIN3Count.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DIN3Count.ForeColor = System.Drawing.SystemColors.WindowText;
            DIN3Count.Location = new System.Drawing.Point(167, 391);
            DIN3Count.Name = "DIN3Count";
            DIN3Count.Size = new System.Drawing.Size(58, 15);
            DIN3Count.TabIndex = 95;
            DIN3Count.Text = "Unknown";
            // 
            // lblDIN3Frequency
            // 
            lblDIN3Frequency.AutoSize = true;
            lblDIN3Frequency.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDIN3Frequency.ForeColor = System.Drawing.Color.Black;
            lblDIN3Frequency.Location = new System.Drawing.Point(6, 413);
            lblDIN3Frequency.Name = "lblDIN3Frequency";
            lblDIN3Frequency.Size = new System.Drawing.Size(91, 15);
            lblDIN3Frequency.TabIndex = 94;
            lblDIN3Frequency.Text = "DIN3 Frequency";
            // 
            // lblDIN3Count
            // 
            lblDIN3Count.AutoSize = true;
            lblDIN3Count.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDIN3Count.ForeColor = System.Drawing.Color.Black;
            lblDIN3Count.Location = new System.Drawing.Point(6, 391);
            lblDIN3Count.Name = "lblDIN3Count";
            lblDIN3Count.Size = new System.Drawing.Size(69, 15);
            lblDIN3Count.TabIndex = 93;
            lblDIN3Count.Text = "DIN3 Count";
            // 
            // tbDIN3DebounceDelay
            // 
            tbDIN3DebounceDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            tbDIN3DebounceDelay.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tbDIN3DebounceDelay.Location = new System.Drawing.Point(167, 366);
            tbDIN3DebounceDelay.MaxLength = 4;
            tbDIN3DebounceDelay.Name = "tbDIN3DebounceDelay";
            tbDIN3DebounceDelay.Size = new System.Drawing.Size(222, 23);
            tbDIN3DebounceDelay.TabIndex = 17;
            tbDIN3DebounceDelay.TextChanged += new System.EventHandler(tbDIN3DebounceDelay_TextChanged);
            // 
            // lblDIN3DebounceDelay
            // 
            lblDIN3DebounceDelay.AutoSize = true;
            lblDIN3DebounceDelay.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDIN3DebounceDelay.ForeColor = System.Drawing.Color.Black;
            lblDIN3DebounceDelay.Location = new System.Drawing.Point(6, 369);
            lblDIN3DebounceDelay.Name = "lblDIN3DebounceDelay";
            lblDIN3DebounceDelay.Size = new System.Drawing.Size(149, 15);
            lblDIN3DebounceDelay.TabIndex = 91;
            lblDIN3DebounceDelay.Text = "DIN3 Debounce Delay (ms)";
            lblDIN3DebounceDelay.MouseLeave += new System.EventHandler(onMouseLeave);
            lblDIN3DebounceDelay.MouseHover += new System.EventHandler(onMouseHover);
            // 
            // cbDIN3ReportOnChange
            // 
            cbDIN3ReportOnChange.AutoSize = true;
            cbDIN3ReportOnChange.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            cbDIN3ReportOnChange.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbDIN3ReportOnChange.ForeColor = System.Drawing.Color.Black;
            cbDIN3ReportOnChange.Location = new System.Drawing.Point(166, 348);
            cbDIN3ReportOnChange.Name = "cbDIN3ReportOnChange";
            cbDIN3ReportOnChange.Padding = new System.Windows.Forms.Padding(1);
            cbDIN3ReportOnChange.Size = new System.Drawing.Size(17, 16);
            cbDIN3ReportOnChange.TabIndex = 16;
            cbDIN3ReportOnChange.UseVisualStyleBackColor = false;
            cbDIN3ReportOnChange.CheckedChanged += new System.EventHandler(cbDIN3ReportOnChange_CheckedChanged);
            // 
            // lblDIN3ReportOnChange
            // 
            lblDIN3ReportOnChange.AutoSize = true;
            lblDIN3ReportOnChange.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDIN3ReportOnChange.ForeColor = System.Drawing.Color.Black;
            lblDIN3ReportOnChange.Location = new System.Drawing.Point(6, 347);
            lblDIN3ReportOnChange.Name = "lblDIN3ReportOnChange";
            lblDIN3ReportOnChange.Size = new System.Drawing.Size(134, 15);
            lblDIN3ReportOnChange.TabIndex = 90;
            lblDIN3ReportOnChange.Text = "DIN3 Report On Change";
            lblDIN3ReportOnChange.MouseLeave += new System.EventHandler(onMouseLeave);
            lblDIN3ReportOnChange.MouseHover += new System.EventHandler(onMouseHover);
            // 
            // cbAIN3AnalogMode
            // 
            cbAIN3AnalogMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            cbAIN3AnalogMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbAIN3AnalogMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAIN3AnalogMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cbAIN3AnalogMode.Items.AddRange(new object[] { "1-5 Volts", "0-15 Volts" });
            cbAIN3AnalogMode.Location = new System.Drawing.Point(167, 183);
            cbAIN3AnalogMode.Name = "cbAIN3AnalogMode";
            cbAIN3AnalogMode.Size = new System.Drawing.Size(222, 24);
            cbAIN3AnalogMode.TabIndex = 8;
            cbAIN3AnalogMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(combobox_DrawItem);
            cbAIN3AnalogMode.SelectedIndexChanged += new System.EventHandler(cbAIN3AnalogMode_Changed);
            // 
            // lblAIN3AnalogMode
            // 
            lblAIN3AnalogMode.AutoSize = true;
            lblAIN3AnalogMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblAIN3AnalogMode.ForeColor = System.Drawing.Color.Black;
            lblAIN3AnalogMode.Location = new System.Drawing.Point(6, 186);
            lblAIN3AnalogMode.Name = "lblAIN3AnalogMode";
            lblAIN3AnalogMode.Size = new System.Drawing.Size(108, 15);
            lblAIN3AnalogMode.TabIndex = 83;
            lblAIN3AnalogMode.Text = "AIN3 Analog Mode";
            lblAIN3AnalogMode.MouseLeave += new System.EventHandler(onMouseLeave);
            lblAIN3AnalogMode.MouseHover += new System.EventHandler(onMouseHover);
            // 
            // tbAIN3HighAlarmThreshold
            // 
            tbAIN3HighAlarmThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            tbAIN3HighAlarmThreshold.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
    }
}
