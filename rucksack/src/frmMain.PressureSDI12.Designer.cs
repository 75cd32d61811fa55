using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Management;
using System.Security.Cryptography;
using System.Diagnostics.Eventing.Reader;


namespace rucksack
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lays out the Pressure, SDI-12 and RTD pages; Pressure and SDI-12 Apply buttons start
        /// disabled.
        /// </summary>
        private void InitializeComponentPart10()
        {
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem((System.Windows.Forms.ListViewItem.ListViewSubItem[])(new System.Windows.Forms.ListViewItem.ListViewSubItem[]
            {
                new System.Windows.Forms.ListViewItem.ListViewSubItem((System.Windows.Forms.ListViewItem) null, "Passing / Total Reads"),
                new System.Windows.Forms.ListViewItem.ListViewSubItem((System.Windows.Forms.ListViewItem) null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window,
                    new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))
            }), -1);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem((System.Windows.Forms.ListViewItem.ListViewSubItem[])(new System.Windows.Forms.ListViewItem.ListViewSubItem[]
            {
                new System.Windows.Forms.ListViewItem.ListViewSubItem((System.Windows.Forms.ListViewItem) null, "Polled Devices"),
                new System.Windows.Forms.ListViewItem.ListViewSubItem((System.Windows.Forms.ListViewItem) null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window,
                    new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))
            }), -1);

            btnRefreshFlow.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            btnRefreshFlow.ForeColor = System.Drawing.Color.White;
            btnRefreshFlow.Location = new System.Drawing.Point(186, 488);
            btnRefreshFlow.Name = "btnRefreshFlow";
            btnRefreshFlow.Size = new System.Drawing.Size(100, 25);
            btnRefreshFlow.TabIndex = 2;
            btnRefreshFlow.Text = "Refresh";
            btnRefreshFlow.UseVisualStyleBackColor = false;
            btnRefreshFlow.Click += new System.EventHandler(this.btnRefreshFlow_Click);

            btnApplyFlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnApplyFlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            btnApplyFlow.Enabled = false;
            btnApplyFlow.FlatAppearance.BorderSize = 0;
            btnApplyFlow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnApplyFlow.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            btnApplyFlow.ForeColor = System.Drawing.Color.White;
            btnApplyFlow.Location = new System.Drawing.Point(289, 488);
            btnApplyFlow.Name = "btnApplyFlow";
            btnApplyFlow.Size = new System.Drawing.Size(100, 25);
            btnApplyFlow.TabIndex = 1;
            btnApplyFlow.Text = "Apply";
            btnApplyFlow.UseVisualStyleBackColor = false;
            btnApplyFlow.Click += new System.EventHandler(this.btnApplyFlow_Click);
            // 
            // PressurePage
            // 
            this.PressurePage.BackColor = System.Drawing.Color.White;
            this.PressurePage.Controls.Add(this.lblHighAlarmEnabled);
            this.PressurePage.Controls.Add(this.cbPressureHighAlarmEnabled);
            this.PressurePage.Controls.Add(this.lblLowAlarmEnabled);
            this.PressurePage.Controls.Add(this.cbPressureLowAlarmEnabled);
            this.PressurePage.Controls.Add(this.btnSamplePressure);
            this.PressurePage.Controls.Add(this.LastSample);
            this.PressurePage.Controls.Add(this.lblLastSample);
            this.PressurePage.Controls.Add(this.SampleAverage);
            this.PressurePage.Controls.Add(this.lblSampleAverage);
            this.PressurePage.Controls.Add(this.MaximumSample);
            this.PressurePage.Controls.Add(this.lblMaximumSample);
            this.PressurePage.Controls.Add(this.MinimumSample);
            this.PressurePage.Controls.Add(this.lblMinimumSample);
            this.PressurePage.Controls.Add(this.lblPressureSamples);
            this.PressurePage.Controls.Add(this.lblScaleAdjustmentUnits);
            this.PressurePage.Controls.Add(this.cbPressureSampleInterval);
            this.PressurePage.Controls.Add(this.lblPressureSampleInterval);
            this.PressurePage.Controls.Add(this.lblHighAlarmThresholdUnits);
            this.PressurePage.Controls.Add(this.lblLowAlarmThresholdUnits);
            this.PressurePage.Controls.Add(this.tbPressureHighAlarmThreshold);
            this.PressurePage.Controls.Add(this.tbPressureLowAlarmThreshold);
            this.PressurePage.Controls.Add(this.lblHighAlarmThreshold);
            this.PressurePage.Controls.Add(this.lblLowAlarmThreshold);
            this.PressurePage.Controls.Add(this.btnSetPressureToDefaults);
            this.PressurePage.Controls.Add(this.btnRefreshPressure);
            this.PressurePage.Controls.Add(this.btnApplyPressure);
            this.PressurePage.Controls.Add(this.tbPressureSpecificGravity);
            this.PressurePage.Controls.Add(this.lblSpecificGravity);
            this.PressurePage.Controls.Add(this.tbPressureScaleAdjustment);
            this.PressurePage.Controls.Add(this.lblScaleAdjustment);
            this.PressurePage.Controls.Add(this.cbPressureUnits);
            this.PressurePage.Controls.Add(this.tbPressureScaleUnits);
            this.PressurePage.Controls.Add(this.tbPressureScaleHigh);
            this.PressurePage.Controls.Add(this.tbPressureScaleLow);
            this.PressurePage.Controls.Add(this.lblScaleUnits);
            this.PressurePage.Controls.Add(this.lblScaleHighValue);
            this.PressurePage.Controls.Add(this.lblScaleLowValue);
            this.PressurePage.Controls.Add(this.PressureSpanPSI);
            this.PressurePage.Controls.Add(this.lblPressureSensorSpan);
            this.PressurePage.Controls.Add(this.lblPressureScaleUnits);
            this.PressurePage.Controls.Add(this.lblPressureSettings);
            this.PressurePage.Controls.Add(this.btnZeroPressureSensor);
            this.PressurePage.Controls.Add(this.btnCalibrateSensor);
            this.PressurePage.Location = new System.Drawing.Point(4, 24);
            this.PressurePage.Name = "PressurePage";
            this.PressurePage.Padding = new System.Windows.Forms.Padding(3);
            this.PressurePage.Size = new System.Drawing.Size(392, 517);
            this.PressurePage.TabIndex = 10;
            this.PressurePage.Text = "Pressure";
            // 
            // lblHighAlarmEnabled
            // 
            this.lblHighAlarmEnabled.AutoSize = true;
            this.lblHighAlarmEnabled.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHighAlarmEnabled.ForeColor = System.Drawing.Color.Black;
            this.lblHighAlarmEnabled.Location = new System.Drawing.Point(6, 275);
            this.lblHighAlarmEnabled.Name = "lblHighAlarmEnabled";
            this.lblHighAlarmEnabled.Size = new System.Drawing.Size(113, 15);
            this.lblHighAlarmEnabled.TabIndex = 122;
            this.lblHighAlarmEnabled.Text = "High Alarm Enabled";
            // 
            // cbPressureHighAlarmEnabled
            // 
            this.cbPressureHighAlarmEnabled.AutoSize = true;
            this.cbPressureHighAlarmEnabled.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPressureHighAlarmEnabled.ForeColor = System.Drawing.Color.Black;
            this.cbPressureHighAlarmEnabled.Location = new System.Drawing.Point(167, 275);
            this.cbPressureHighAlarmEnabled.Name = "cbPressureHighAlarmEnabled";
            this.cbPressureHighAlarmEnabled.Size = new System.Drawing.Size(15, 14);
            this.cbPressureHighAlarmEnabled.TabIndex = 10;
            this.cbPressureHighAlarmEnabled.UseVisualStyleBackColor = false;
            this.cbPressureHighAlarmEnabled.CheckedChanged += new System.EventHandler(this.cbPressureHighAlarmEnabled_CheckedChanged);
            // 
            // lblLowAlarmEnabled
            // 
            this.lblLowAlarmEnabled.AutoSize = true;
            this.lblLowAlarmEnabled.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLowAlarmEnabled.ForeColor = System.Drawing.Color.Black;
            this.lblLowAlarmEnabled.Location = new System.Drawing.Point(6, 228);
            this.lblLowAlarmEnabled.Name = "lblLowAlarmEnabled";
            this.lblLowAlarmEnabled.Size = new System.Drawing.Size(109, 15);
            this.lblLowAlarmEnabled.TabIndex = 120;
            this.lblLowAlarmEnabled.Text = "Low Alarm Enabled";
            // 
            // cbPressureLowAlarmEnabled
            // 
            this.cbPressureLowAlarmEnabled.AutoSize = true;
            this.cbPressureLowAlarmEnabled.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPressureLowAlarmEnabled.ForeColor = System.Drawing.Color.Black;
            this.cbPressureLowAlarmEnabled.Location = new System.Drawing.Point(167, 228);
            this.cbPressureLowAlarmEnabled.Name = "cbPressureLowAlarmEnabled";
            this.cbPressureLowAlarmEnabled.Size = new System.Drawing.Size(15, 14);
            this.cbPressureLowAlarmEnabled.TabIndex = 8;
            this.cbPressureLowAlarmEnabled.UseVisualStyleBackColor = false;
            this.cbPressureLowAlarmEnabled.CheckedChanged += new System.EventHandler(this.cbPressureLowAlarmEnabled_CheckedChanged);
            // 
            // btnSamplePressure
            // 
            this.btnSamplePressure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSamplePressure.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnSamplePressure.FlatAppearance.BorderSize = 0;
            this.btnSamplePressure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSamplePressure.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSamplePressure.ForeColor = System.Drawing.Color.White;
            this.btnSamplePressure.Location = new System.Drawing.Point(227, 323);
            this.btnSamplePressure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSamplePressure.Name = "btnSamplePressure";
            this.btnSamplePressure.Size = new System.Drawing.Size(162, 23);
            this.btnSamplePressure.TabIndex = 12;
            this.btnSamplePressure.Text = "Sample Pressure Sensor";
            this.btnSamplePressure.UseVisualStyleBackColor = false;
            this.btnSamplePressure.Click += new System.EventHandler(this.btnSamplePressure_Click);
            // 
            // LastSample
            // 
            this.LastSample.AutoSize = true;
            this.LastSample.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LastSample.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LastSample.Location = new System.Drawing.Point(167, 349);
            this.LastSample.Name = "LastSample";
            this.LastSample.Size = new System.Drawing.Size(58, 15);
            this.LastSample.TabIndex = 118;
            this.LastSample.Text = "Unknown";
            // 
            // lblLastSample
            // 
            this.lblLastSample.AutoSize = true;
            this.lblLastSample.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastSample.ForeColor = System.Drawing.Color.Black;
            this.lblLastSample.Location = new System.Drawing.Point(12, 349);
            this.lblLastSample.Name = "lblLastSample";
            this.lblLastSample.Size = new System.Drawing.Size(70, 15);
            this.lblLastSample.TabIndex = 117;
            this.lblLastSample.Text = "Last Sample";
            // 
            // SampleAverage
            // 
            this.SampleAverage.AutoSize = true;
            this.SampleAverage.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SampleAverage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.SampleAverage.Location = new System.Drawing.Point(167, 415);
            this.SampleAverage.Name = "SampleAverage";
            this.SampleAverage.Size = new System.Drawing.Size(58, 15);
            this.SampleAverage.TabIndex = 116;
            this.SampleAverage.Text = "Unknown";
            // 
            // lblSampleAverage
            // 
            this.lblSampleAverage.AutoSize = true;
            this.lblSampleAverage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSampleAverage.ForeColor = System.Drawing.Color.Black;
            this.lblSampleAverage.Location = new System.Drawing.Point(12, 415);
            this.lblSampleAverage.Name = "lblSampleAverage";
            this.lblSampleAverage.Size = new System.Drawing.Size(92, 15);
            this.lblSampleAverage.TabIndex = 115;
            this.lblSampleAverage.Text = "Sample Average";
            // 
            // MaximumSample
            // 
            this.MaximumSample.AutoSize = true;
            this.MaximumSample.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSample.ForeColor = System.Drawing.SystemColors.WindowText;
            this.MaximumSample.Location = new System.Drawing.Point(167, 393);
            this.MaximumSample.Name = "MaximumSample";
            this.MaximumSample.Size = new System.Drawing.Size(58, 15);
            this.MaximumSample.TabIndex = 114;
            this.MaximumSample.Text = "Unknown";
            // 
            // lblMaximumSample
            // 
            this.lblMaximumSample.AutoSize = true;
            this.lblMaximumSample.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaximumSample.ForeColor = System.Drawing.Color.Black;
            this.lblMaximumSample.Location = new System.Drawing.Point(12, 393);
            this.lblMaximumSample.Name = "lblMaximumSample";
            this.lblMaximumSample.Size = new System.Drawing.Size(104, 15);
            this.lblMaximumSample.TabIndex = 113;
            this.lblMaximumSample.Text = "Maximum Sample";
            // 
            // MinimumSample
            // 
            this.MinimumSample.AutoSize = true;
            this.MinimumSample.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSample.ForeColor = System.Drawing.SystemColors.WindowText;
            this.MinimumSample.Location = new System.Drawing.Point(167, 371);
            this.MinimumSample.Name = "MinimumSample";
            this.MinimumSample.Size = new System.Drawing.Size(58, 15);
            this.MinimumSample.TabIndex = 112;
            this.MinimumSample.Text = "Unknown";
            // 
            // lblMinimumSample
            // 
            this.lblMinimumSample.AutoSize = true;
            this.lblMinimumSample.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinimumSample.ForeColor = System.Drawing.Color.Black;
            this.lblMinimumSample.Location = new System.Drawing.Point(12, 371);
            this.lblMinimumSample.Name = "lblMinimumSample";
            this.lblMinimumSample.Size = new System.Drawing.Size(102, 15);
            this.lblMinimumSample.TabIndex = 111;
            this.lblMinimumSample.Text = "Minimum Sample";
            // 
            // lblPressureSamples
            // 
            this.lblPressureSamples.AutoSize = true;
            this.lblPressureSamples.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPressureSamples.ForeColor = System.Drawing.Color.Black;
            this.lblPressureSamples.Location = new System.Drawing.Point(6, 327);
            this.lblPressureSamples.Name = "lblPressureSamples";
            this.lblPressureSamples.Size = new System.Drawing.Size(202, 15);
            this.lblPressureSamples.TabIndex = 109;
            this.lblPressureSamples.Text = "Pressure Samples this Report Interval";
            // 
            // lblScaleAdjustmentUnits
            // 
            this.lblScaleAdjustmentUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScaleAdjustmentUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaleAdjustmentUnits.ForeColor = System.Drawing.Color.Black;
            this.lblScaleAdjustmentUnits.Location = new System.Drawing.Point(308, 137);
            this.lblScaleAdjustmentUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblScaleAdjustmentUnits.Name = "lblScaleAdjustmentUnits";
            this.lblScaleAdjustmentUnits.Size = new System.Drawing.Size(80, 15);
            this.lblScaleAdjustmentUnits.TabIndex = 105;
            this.lblScaleAdjustmentUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblScaleAdjustmentUnits.Visible = false;
            // 
            // cbPressureSampleInterval
            // 
            this.cbPressureSampleInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPressureSampleInterval.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbPressureSampleInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPressureSampleInterval.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPressureSampleInterval.Items.AddRange(new object[] {
            "Report Interval",
            "5 seconds",
            "10 seconds",
            "15 seconds",
            "30 seconds",
            "60 seconds"});
            this.cbPressureSampleInterval.Location = new System.Drawing.Point(167, 199);
            this.cbPressureSampleInterval.Name = "cbPressureSampleInterval";
            this.cbPressureSampleInterval.Size = new System.Drawing.Size(222, 24);
            this.cbPressureSampleInterval.TabIndex = 7;
            this.cbPressureSampleInterval.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbPressureSampleInterval.SelectedIndexChanged += new System.EventHandler(this.cbPressureSampleInterval_SelectedIndexChanged);
            // 
            // lblPressureSampleInterval
            // 
            this.lblPressureSampleInterval.AutoSize = true;
            this.lblPressureSampleInterval.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPressureSampleInterval.ForeColor = System.Drawing.Color.Black;
            this.lblPressureSampleInterval.Location = new System.Drawing.Point(6, 202);
            this.lblPressureSampleInterval.Name = "lblPressureSampleInterval";
            this.lblPressureSampleInterval.Size = new System.Drawing.Size(135, 15);
            this.lblPressureSampleInterval.TabIndex = 103;
            this.lblPressureSampleInterval.Text = "Pressure Sample Interval";
            this.lblPressureSampleInterval.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblPressureSampleInterval.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblHighAlarmThresholdUnits
            // 
            this.lblHighAlarmThresholdUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHighAlarmThresholdUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHighAlarmThresholdUnits.ForeColor = System.Drawing.Color.Black;
            this.lblHighAlarmThresholdUnits.Location = new System.Drawing.Point(308, 298);
            this.lblHighAlarmThresholdUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblHighAlarmThresholdUnits.Name = "lblHighAlarmThresholdUnits";
            this.lblHighAlarmThresholdUnits.Size = new System.Drawing.Size(80, 15);
            this.lblHighAlarmThresholdUnits.TabIndex = 102;
            this.lblHighAlarmThresholdUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblHighAlarmThresholdUnits.Visible = false;
            // 
            // lblLowAlarmThresholdUnits
            // 
            this.lblLowAlarmThresholdUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLowAlarmThresholdUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLowAlarmThresholdUnits.ForeColor = System.Drawing.Color.Black;
            this.lblLowAlarmThresholdUnits.Location = new System.Drawing.Point(308, 251);
            this.lblLowAlarmThresholdUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblLowAlarmThresholdUnits.Name = "lblLowAlarmThresholdUnits";
            this.lblLowAlarmThresholdUnits.Size = new System.Drawing.Size(80, 15);
            this.lblLowAlarmThresholdUnits.TabIndex = 101;
            this.lblLowAlarmThresholdUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblLowAlarmThresholdUnits.Visible = false;
            // 
            // tbPressureHighAlarmThreshold
            // 
            this.tbPressureHighAlarmThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPressureHighAlarmThreshold.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPressureHighAlarmThreshold.Location = new System.Drawing.Point(167, 294);
            this.tbPressureHighAlarmThreshold.Name = "tbPressureHighAlarmThreshold";
            this.tbPressureHighAlarmThreshold.Size = new System.Drawing.Size(222, 23);
            this.tbPressureHighAlarmThreshold.TabIndex = 11;
            this.tbPressureHighAlarmThreshold.TextChanged += new System.EventHandler(this.tbPressureHighAlarmThreshold_TextChanged);
            // 
            // tbPressureLowAlarmThreshold
            // 
            this.tbPressureLowAlarmThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPressureLowAlarmThreshold.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPressureLowAlarmThreshold.Location = new System.Drawing.Point(167, 247);
            this.tbPressureLowAlarmThreshold.Name = "tbPressureLowAlarmThreshold";
            this.tbPressureLowAlarmThreshold.Size = new System.Drawing.Size(222, 23);
            this.tbPressureLowAlarmThreshold.TabIndex = 9;
            this.tbPressureLowAlarmThreshold.TextChanged += new System.EventHandler(this.tbPressureLowAlarmThreshold_TextChanged);
            // 
            // lblHighAlarmThreshold
            // 
            this.lblHighAlarmThreshold.AutoSize = true;
            this.lblHighAlarmThreshold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHighAlarmThreshold.ForeColor = System.Drawing.Color.Black;
            this.lblHighAlarmThreshold.Location = new System.Drawing.Point(6, 297);
            this.lblHighAlarmThreshold.Name = "lblHighAlarmThreshold";
            this.lblHighAlarmThreshold.Size = new System.Drawing.Size(123, 15);
            this.lblHighAlarmThreshold.TabIndex = 100;
            this.lblHighAlarmThreshold.Text = "High Alarm Threshold";
            this.lblHighAlarmThreshold.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblHighAlarmThreshold.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblLowAlarmThreshold
            // 
            this.lblLowAlarmThreshold.AutoSize = true;
            this.lblLowAlarmThreshold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLowAlarmThreshold.ForeColor = System.Drawing.Color.Black;
            this.lblLowAlarmThreshold.Location = new System.Drawing.Point(6, 250);
            this.lblLowAlarmThreshold.Name = "lblLowAlarmThreshold";
            this.lblLowAlarmThreshold.Size = new System.Drawing.Size(119, 15);
            this.lblLowAlarmThreshold.TabIndex = 99;
            this.lblLowAlarmThreshold.Text = "Low Alarm Threshold";
            this.lblLowAlarmThreshold.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblLowAlarmThreshold.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // btnSetPressureToDefaults
            // 
            this.btnSetPressureToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetPressureToDefaults.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnSetPressureToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetPressureToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetPressureToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetPressureToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetPressureToDefaults.Location = new System.Drawing.Point(3, 488);
            this.btnSetPressureToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetPressureToDefaults.Name = "btnSetPressureToDefaults";
            this.btnSetPressureToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetPressureToDefaults.TabIndex = 15;
            this.btnSetPressureToDefaults.Text = "Set to Defaults";
            this.btnSetPressureToDefaults.UseVisualStyleBackColor = false;
            this.btnSetPressureToDefaults.Click += new System.EventHandler(this.btnSetPressureToDefaults_Click);
            // 
            // btnRefreshPressure
            // 
            this.btnRefreshPressure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshPressure.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnRefreshPressure.FlatAppearance.BorderSize = 0;
            this.btnRefreshPressure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshPressure.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnRefreshPressure.ForeColor = System.Drawing.Color.White;
            this.btnRefreshPressure.Location = new System.Drawing.Point(186, 488);
            this.btnRefreshPressure.Name = "btnRefreshPressure";
            this.btnRefreshPressure.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshPressure.TabIndex = 14;
            this.btnRefreshPressure.Text = "Refresh";
            this.btnRefreshPressure.UseVisualStyleBackColor = false;
            this.btnRefreshPressure.Click += new System.EventHandler(this.btnRefreshPressure_Click);
            // 
            // btnApplyPressure
            // 
            this.btnApplyPressure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyPressure.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnApplyPressure.Enabled = false;
            this.btnApplyPressure.FlatAppearance.BorderSize = 0;
            this.btnApplyPressure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyPressure.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnApplyPressure.ForeColor = System.Drawing.Color.White;
            this.btnApplyPressure.Location = new System.Drawing.Point(289, 488);
            this.btnApplyPressure.Name = "btnApplyPressure";
            this.btnApplyPressure.Size = new System.Drawing.Size(100, 25);
            this.btnApplyPressure.TabIndex = 13;
            this.btnApplyPressure.Text = "Apply";
            this.btnApplyPressure.UseVisualStyleBackColor = false;
            this.btnApplyPressure.Click += new System.EventHandler(this.btnApplyPressure_Click);
            // 
            // tbPressureSpecificGravity
            // 
            this.tbPressureSpecificGravity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPressureSpecificGravity.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPressureSpecificGravity.Location = new System.Drawing.Point(167, 155);
            this.tbPressureSpecificGravity.Name = "tbPressureSpecificGravity";
            this.tbPressureSpecificGravity.Size = new System.Drawing.Size(222, 23);
            this.tbPressureSpecificGravity.TabIndex = 5;
            this.tbPressureSpecificGravity.TextChanged += new System.EventHandler(this.tbPressureSpecificGravity_TextChanged);
            // 
            // lblSpecificGravity
            // 
            this.lblSpecificGravity.AutoSize = true;
            this.lblSpecificGravity.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpecificGravity.ForeColor = System.Drawing.Color.Black;
            this.lblSpecificGravity.Location = new System.Drawing.Point(6, 158);
            this.lblSpecificGravity.Name = "lblSpecificGravity";
            this.lblSpecificGravity.Size = new System.Drawing.Size(137, 15);
            this.lblSpecificGravity.TabIndex = 93;
            this.lblSpecificGravity.Text = "Specific Gravity (Liquids)";
            this.lblSpecificGravity.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblSpecificGravity.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // tbPressureScaleAdjustment
            // 
            this.tbPressureScaleAdjustment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPressureScaleAdjustment.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPressureScaleAdjustment.Location = new System.Drawing.Point(167, 133);
            this.tbPressureScaleAdjustment.Name = "tbPressureScaleAdjustment";
            this.tbPressureScaleAdjustment.Size = new System.Drawing.Size(222, 23);
            this.tbPressureScaleAdjustment.TabIndex = 4;
            this.tbPressureScaleAdjustment.TextChanged += new System.EventHandler(this.tbPressureScaleAdjustment_TextChanged);
            // 
            // lblScaleAdjustment
            // 
            this.lblScaleAdjustment.AutoSize = true;
            this.lblScaleAdjustment.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaleAdjustment.ForeColor = System.Drawing.Color.Black;
            this.lblScaleAdjustment.Location = new System.Drawing.Point(6, 136);
            this.lblScaleAdjustment.Name = "lblScaleAdjustment";
            this.lblScaleAdjustment.Size = new System.Drawing.Size(120, 15);
            this.lblScaleAdjustment.TabIndex = 91;
            this.lblScaleAdjustment.Text = "Scale Adjustment +/-";
            this.lblScaleAdjustment.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblScaleAdjustment.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // cbPressureUnits
            // 
            this.cbPressureUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPressureUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbPressureUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPressureUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPressureUnits.Items.AddRange(new object[] {
            "psi",
            "bar",
            "kPa",
            "inH₂O",
            "ftH₂O",
            "oz/in²",
            "Custom"});
            this.cbPressureUnits.Location = new System.Drawing.Point(167, 44);
            this.cbPressureUnits.Name = "cbPressureUnits";
            this.cbPressureUnits.Size = new System.Drawing.Size(222, 24);
            this.cbPressureUnits.TabIndex = 0;
            this.cbPressureUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbPressureUnits.SelectedIndexChanged += new System.EventHandler(this.cbPressureUnits_SelectedIndexChanged);
            // 
            // tbPressureScaleUnits
            // 
            this.tbPressureScaleUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPressureScaleUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPressureScaleUnits.Location = new System.Drawing.Point(167, 111);
            this.tbPressureScaleUnits.MaxLength = 16;
            this.tbPressureScaleUnits.Name = "tbPressureScaleUnits";
            this.tbPressureScaleUnits.Size = new System.Drawing.Size(222, 23);
            this.tbPressureScaleUnits.TabIndex = 3;
            this.tbPressureScaleUnits.TextChanged += new System.EventHandler(this.tbPressureScaleUnits_TextChanged);
            // 
            // tbPressureScaleHigh
            // 
            this.tbPressureScaleHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPressureScaleHigh.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPressureScaleHigh.Location = new System.Drawing.Point(167, 89);
            this.tbPressureScaleHigh.Name = "tbPressureScaleHigh";
            this.tbPressureScaleHigh.Size = new System.Drawing.Size(222, 23);
            this.tbPressureScaleHigh.TabIndex = 2;
            this.tbPressureScaleHigh.TextChanged += new System.EventHandler(this.tbPressureScaleHigh_TextChanged);
            // 
            // tbPressureScaleLow
            // 
            this.tbPressureScaleLow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPressureScaleLow.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPressureScaleLow.Location = new System.Drawing.Point(167, 67);
            this.tbPressureScaleLow.MaxLength = 16;
            this.tbPressureScaleLow.Name = "tbPressureScaleLow";
            this.tbPressureScaleLow.Size = new System.Drawing.Size(222, 23);
            this.tbPressureScaleLow.TabIndex = 1;
            this.tbPressureScaleLow.TextChanged += new System.EventHandler(this.tbPressureScaleLow_TextChanged);
            // 
            // lblScaleUnits
            // 
            this.lblScaleUnits.AutoSize = true;
            this.lblScaleUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaleUnits.ForeColor = System.Drawing.Color.Black;
            this.lblScaleUnits.Location = new System.Drawing.Point(6, 114);
            this.lblScaleUnits.Name = "lblScaleUnits";
            this.lblScaleUnits.Size = new System.Drawing.Size(64, 15);
            this.lblScaleUnits.TabIndex = 89;
            this.lblScaleUnits.Text = "Scale Units";
            this.lblScaleUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblScaleUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblScaleHighValue
            // 
            this.lblScaleHighValue.AutoSize = true;
            this.lblScaleHighValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaleHighValue.ForeColor = System.Drawing.Color.Black;
            this.lblScaleHighValue.Location = new System.Drawing.Point(6, 92);
            this.lblScaleHighValue.Name = "lblScaleHighValue";
            this.lblScaleHighValue.Size = new System.Drawing.Size(94, 15);
            this.lblScaleHighValue.TabIndex = 88;
            this.lblScaleHighValue.Text = "Scale High Value";
            this.lblScaleHighValue.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblScaleHighValue.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblScaleLowValue
            // 
            this.lblScaleLowValue.AutoSize = true;
            this.lblScaleLowValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaleLowValue.ForeColor = System.Drawing.Color.Black;
            this.lblScaleLowValue.Location = new System.Drawing.Point(6, 70);
            this.lblScaleLowValue.Name = "lblScaleLowValue";
            this.lblScaleLowValue.Size = new System.Drawing.Size(90, 15);
            this.lblScaleLowValue.TabIndex = 87;
            this.lblScaleLowValue.Text = "Scale Low Value";
            this.lblScaleLowValue.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblScaleLowValue.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // PressureSpanPSI
            // 
            this.PressureSpanPSI.AutoSize = true;
            this.PressureSpanPSI.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PressureSpanPSI.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PressureSpanPSI.Location = new System.Drawing.Point(167, 26);
            this.PressureSpanPSI.Name = "PressureSpanPSI";
            this.PressureSpanPSI.Size = new System.Drawing.Size(58, 15);
            this.PressureSpanPSI.TabIndex = 82;
            this.PressureSpanPSI.Text = "Unknown";
            // 
            // lblPressureSensorSpan
            // 
            this.lblPressureSensorSpan.AutoSize = true;
            this.lblPressureSensorSpan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPressureSensorSpan.ForeColor = System.Drawing.Color.Black;
            this.lblPressureSensorSpan.Location = new System.Drawing.Point(6, 25);
            this.lblPressureSensorSpan.Name = "lblPressureSensorSpan";
            this.lblPressureSensorSpan.Size = new System.Drawing.Size(144, 15);
            this.lblPressureSensorSpan.TabIndex = 79;
            this.lblPressureSensorSpan.Text = "Pressure Sensor Span (psi)";
            // 
            // lblPressureScaleUnits
            // 
            this.lblPressureScaleUnits.AutoSize = true;
            this.lblPressureScaleUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPressureScaleUnits.ForeColor = System.Drawing.Color.Black;
            this.lblPressureScaleUnits.Location = new System.Drawing.Point(6, 47);
            this.lblPressureScaleUnits.Name = "lblPressureScaleUnits";
            this.lblPressureScaleUnits.Size = new System.Drawing.Size(111, 15);
            this.lblPressureScaleUnits.TabIndex = 80;
            this.lblPressureScaleUnits.Text = "Pressure Scale Units";
            this.lblPressureScaleUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblPressureScaleUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblPressureSettings
            // 
            this.lblPressureSettings.AutoSize = true;
            this.lblPressureSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPressureSettings.Location = new System.Drawing.Point(3, 3);
            this.lblPressureSettings.Name = "lblPressureSettings";
            this.lblPressureSettings.Size = new System.Drawing.Size(57, 17);
            this.lblPressureSettings.TabIndex = 15;
            this.lblPressureSettings.Text = "Settings";
            // 
            // btnZeroPressureSensor
            // 
            this.btnZeroPressureSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZeroPressureSensor.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnZeroPressureSensor.FlatAppearance.BorderSize = 0;
            this.btnZeroPressureSensor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZeroPressureSensor.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZeroPressureSensor.ForeColor = System.Drawing.Color.White;
            this.btnZeroPressureSensor.Location = new System.Drawing.Point(310, 177);
            this.btnZeroPressureSensor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZeroPressureSensor.Name = "btnZeroPressureSensor";
            this.btnZeroPressureSensor.Size = new System.Drawing.Size(79, 23);
            this.btnZeroPressureSensor.TabIndex = 6;
            this.btnZeroPressureSensor.Text = "Zero Sensor";
            this.btnZeroPressureSensor.UseVisualStyleBackColor = false;
            this.btnZeroPressureSensor.Click += new System.EventHandler(this.btnZeroPressureSensor_Click);
            // 
            // btnCalibrateSensor
            // 
            this.btnCalibrateSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalibrateSensor.AutoSize = true;
            this.btnCalibrateSensor.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnCalibrateSensor.FlatAppearance.BorderSize = 0;
            this.btnCalibrateSensor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalibrateSensor.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrateSensor.ForeColor = System.Drawing.Color.White;
            this.btnCalibrateSensor.Location = new System.Drawing.Point(209, 177);
            this.btnCalibrateSensor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCalibrateSensor.Name = "btnCalibrateSensor";
            this.btnCalibrateSensor.Size = new System.Drawing.Size(100, 23);
            this.btnCalibrateSensor.TabIndex = 123;
            this.btnCalibrateSensor.Text = "Calibrate Sensor";
            this.btnCalibrateSensor.UseVisualStyleBackColor = false;
            this.btnCalibrateSensor.Click += new System.EventHandler(this.btnCalibrateSensor_Click);
            // 
            // SDI12Page
            // 
            this.SDI12Page.BackColor = System.Drawing.Color.White;
            this.SDI12Page.Controls.Add(this.lblSDI12MeasurementMap);
            this.SDI12Page.Controls.Add(this.btnSDI12Configure);
            this.SDI12Page.Controls.Add(this.lblSDI12Tools);
            this.SDI12Page.Controls.Add(this.lblSDI12Settings);
            this.SDI12Page.Controls.Add(this.cbSDI12SensorAlwaysOn);
            this.SDI12Page.Controls.Add(this.lblSDI12SensorOnTime);
            this.SDI12Page.Controls.Add(this.tbSDI12SensorOnTime);
            this.SDI12Page.Controls.Add(this.btnSetSDI12ToDefaults);
            this.SDI12Page.Controls.Add(this.btnRefreshSDI12);
            this.SDI12Page.Controls.Add(this.btnApplySDI12);
            this.SDI12Page.Controls.Add(this.btnSDI12Map);
            this.SDI12Page.Controls.Add(this.sdi12Info);
            this.SDI12Page.Location = new System.Drawing.Point(4, 24);
            this.SDI12Page.Name = "SDI12Page";
            this.SDI12Page.Padding = new System.Windows.Forms.Padding(3);
            this.SDI12Page.Size = new System.Drawing.Size(392, 517);
            this.SDI12Page.TabIndex = 11;
            this.SDI12Page.Text = "SDI-12";
            // 
            // lblSDI12MeasurementMap
            // 
            this.lblSDI12MeasurementMap.AutoSize = true;
            this.lblSDI12MeasurementMap.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSDI12MeasurementMap.ForeColor = System.Drawing.Color.Black;
            this.lblSDI12MeasurementMap.Location = new System.Drawing.Point(6, 98);
            this.lblSDI12MeasurementMap.Name = "lblSDI12MeasurementMap";
            this.lblSDI12MeasurementMap.Size = new System.Drawing.Size(144, 15);
            this.lblSDI12MeasurementMap.TabIndex = 127;
            this.lblSDI12MeasurementMap.Text = "SDI-12 Measurement Map";
            this.lblSDI12MeasurementMap.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblSDI12MeasurementMap.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // btnSDI12Configure
            // 
            this.btnSDI12Configure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSDI12Configure.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnSDI12Configure.FlatAppearance.BorderSize = 0;
            this.btnSDI12Configure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSDI12Configure.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSDI12Configure.ForeColor = System.Drawing.Color.White;
            this.btnSDI12Configure.Location = new System.Drawing.Point(6, 147);
            this.btnSDI12Configure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSDI12Configure.Name = "btnSDI12Configure";
            this.btnSDI12Configure.Size = new System.Drawing.Size(383, 25);
            this.btnSDI12Configure.TabIndex = 4;
            this.btnSDI12Configure.Text = "SDI-12 Configure: Detect/Read/Change Address/Transparent Mode";
            this.btnSDI12Configure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSDI12Configure.UseVisualStyleBackColor = false;
            this.btnSDI12Configure.Click += new System.EventHandler(this.btnSDI12Configure_Click);
            // 
            // lblSDI12Tools
            // 
            this.lblSDI12Tools.AutoSize = true;
            this.lblSDI12Tools.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSDI12Tools.Location = new System.Drawing.Point(3, 125);
            this.lblSDI12Tools.Name = "lblSDI12Tools";
            this.lblSDI12Tools.Size = new System.Drawing.Size(39, 17);
            this.lblSDI12Tools.TabIndex = 125;
            this.lblSDI12Tools.Text = "Tools";
            // 
            // lblSDI12Settings
            // 
            this.lblSDI12Settings.AutoSize = true;
            this.lblSDI12Settings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSDI12Settings.Location = new System.Drawing.Point(3, 48);
            this.lblSDI12Settings.Name = "lblSDI12Settings";
            this.lblSDI12Settings.Size = new System.Drawing.Size(57, 17);
            this.lblSDI12Settings.TabIndex = 116;
            this.lblSDI12Settings.Text = "Settings";
            // 
            // cbSDI12SensorAlwaysOn
            // 
            this.cbSDI12SensorAlwaysOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSDI12SensorAlwaysOn.AutoSize = true;
            this.cbSDI12SensorAlwaysOn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSDI12SensorAlwaysOn.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbSDI12SensorAlwaysOn.Location = new System.Drawing.Point(269, 71);
            this.cbSDI12SensorAlwaysOn.Name = "cbSDI12SensorAlwaysOn";
            this.cbSDI12SensorAlwaysOn.Size = new System.Drawing.Size(120, 19);
            this.cbSDI12SensorAlwaysOn.TabIndex = 2;
            this.cbSDI12SensorAlwaysOn.Text = "Sensor Always On";
            this.cbSDI12SensorAlwaysOn.UseVisualStyleBackColor = true;
            this.cbSDI12SensorAlwaysOn.CheckedChanged += new System.EventHandler(this.cbSDI12SensorAlwaysOn_CheckedChanged);
            // 
            // lblSDI12SensorOnTime
            // 
            this.lblSDI12SensorOnTime.AutoSize = true;
            this.lblSDI12SensorOnTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSDI12SensorOnTime.ForeColor = System.Drawing.Color.Black;
            this.lblSDI12SensorOnTime.Location = new System.Drawing.Point(6, 71);
            this.lblSDI12SensorOnTime.Name = "lblSDI12SensorOnTime";
            this.lblSDI12SensorOnTime.Size = new System.Drawing.Size(155, 15);
            this.lblSDI12SensorOnTime.TabIndex = 115;
            this.lblSDI12SensorOnTime.Text = "SDI-12 Sensor On Time (sec)";
            this.lblSDI12SensorOnTime.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblSDI12SensorOnTime.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // tbSDI12SensorOnTime
            // 
            this.tbSDI12SensorOnTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSDI12SensorOnTime.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSDI12SensorOnTime.Location = new System.Drawing.Point(167, 68);
            this.tbSDI12SensorOnTime.Name = "tbSDI12SensorOnTime";
            this.tbSDI12SensorOnTime.Size = new System.Drawing.Size(96, 23);
            this.tbSDI12SensorOnTime.TabIndex = 1;
            this.tbSDI12SensorOnTime.TextChanged += new System.EventHandler(this.tbSDI12SensorOnTime_TextChanged);
            // 
            // btnSetSDI12ToDefaults
            // 
            this.btnSetSDI12ToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetSDI12ToDefaults.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnSetSDI12ToDefaults.Enabled = false;
            this.btnSetSDI12ToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetSDI12ToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetSDI12ToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetSDI12ToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetSDI12ToDefaults.Location = new System.Drawing.Point(3, 488);
            this.btnSetSDI12ToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetSDI12ToDefaults.Name = "btnSetSDI12ToDefaults";
            this.btnSetSDI12ToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetSDI12ToDefaults.TabIndex = 7;
            this.btnSetSDI12ToDefaults.Text = "Set to Defaults";
            this.btnSetSDI12ToDefaults.UseVisualStyleBackColor = false;
            this.btnSetSDI12ToDefaults.Click += new System.EventHandler(this.btnSetSDI12ToDefaults_Click);
            // 
            // btnRefreshSDI12
            // 
            this.btnRefreshSDI12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshSDI12.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnRefreshSDI12.Enabled = false;
            this.btnRefreshSDI12.FlatAppearance.BorderSize = 0;
            this.btnRefreshSDI12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshSDI12.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnRefreshSDI12.ForeColor = System.Drawing.Color.White;
            this.btnRefreshSDI12.Location = new System.Drawing.Point(186, 488);
            this.btnRefreshSDI12.Name = "btnRefreshSDI12";
            this.btnRefreshSDI12.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshSDI12.TabIndex = 6;
            this.btnRefreshSDI12.Text = "Refresh";
            this.btnRefreshSDI12.UseVisualStyleBackColor = false;
            this.btnRefreshSDI12.Click += new System.EventHandler(this.btnRefreshSDI12_Click);
            // 
            // btnApplySDI12
            // 
            this.btnApplySDI12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplySDI12.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnApplySDI12.Enabled = false;
            this.btnApplySDI12.FlatAppearance.BorderSize = 0;
            this.btnApplySDI12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplySDI12.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold);
            this.btnApplySDI12.ForeColor = System.Drawing.Color.White;
            this.btnApplySDI12.Location = new System.Drawing.Point(289, 488);
            this.btnApplySDI12.Name = "btnApplySDI12";
            this.btnApplySDI12.Size = new System.Drawing.Size(100, 25);
            this.btnApplySDI12.TabIndex = 5;
            this.btnApplySDI12.Text = "Apply";
            this.btnApplySDI12.UseVisualStyleBackColor = false;
            this.btnApplySDI12.Click += new System.EventHandler(this.btnApplySDI12_Click);
            // 
            // btnSDI12Map
            // 
            this.btnSDI12Map.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSDI12Map.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnSDI12Map.FlatAppearance.BorderSize = 0;
            this.btnSDI12Map.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSDI12Map.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSDI12Map.ForeColor = System.Drawing.Color.White;
            this.btnSDI12Map.Location = new System.Drawing.Point(167, 94);
            this.btnSDI12Map.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSDI12Map.Name = "btnSDI12Map";
            this.btnSDI12Map.Size = new System.Drawing.Size(222, 25);
            this.btnSDI12Map.TabIndex = 3;
            this.btnSDI12Map.Text = "View/Edit SDI-12 Map";
            this.btnSDI12Map.UseVisualStyleBackColor = false;
            this.btnSDI12Map.Click += new System.EventHandler(this.btnSDI12Map_Click);
            // 
            // sdi12Info
            // 
            this.sdi12Info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sdi12Info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sdi12Info.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sdi12Description,
            this.sdi12Value});
            this.sdi12Info.FullRowSelect = true;
            this.sdi12Info.GridLines = true;
            this.sdi12Info.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.sdi12Info.HideSelection = false;
            listViewItem12.UseItemStyleForSubItems = false;
            listViewItem13.UseItemStyleForSubItems = false;
            this.sdi12Info.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem12,
            listViewItem13});
            this.sdi12Info.Location = new System.Drawing.Point(3, 3);
            this.sdi12Info.MultiSelect = false;
            this.sdi12Info.Name = "sdi12Info";
            this.sdi12Info.Scrollable = false;
            this.sdi12Info.ShowItemToolTips = true;
            this.sdi12Info.Size = new System.Drawing.Size(386, 40);
            this.sdi12Info.TabIndex = 0;
            this.sdi12Info.UseCompatibleStateImageBehavior = false;
            this.sdi12Info.View = System.Windows.Forms.View.Details;
            this.sdi12Info.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseClick);
            this.sdi12Info.Resize += new System.EventHandler(this.ListView_Resize);
            // 
            // sdi12Description
            // 
            this.sdi12Description.Text = "";
            this.sdi12Description.Width = 162;
            // 
            // sdi12Value
            // 
            this.sdi12Value.Text = "";
            this.sdi12Value.Width = 223;
            // 
            // RTDPage
            // 
            this.RTDPage.BackColor = System.Drawing.Color.White;
            this.RTDPage.Controls.Add(this.btnZeroRTD_degF);
            this.RTDPage.Controls.Add(this.RTDZeroOffset_degF);
            this.RTDPage.Controls.Add(this.lblRTDZeroOffset_degF);
            this.RTDPage.Controls.Add(this.lblRTDSettings);
            this.RTDPage.Controls.Add(this.RTDZeroOffset_degC);
            this.RTDPage.Controls.Add(this.lblRTDZeroOffset_degC);
            this.RTDPage.Controls.Add(this.btnSetRTDToDefaults);
            this.RTDPage.Controls.Add(this.btnRefreshRTD);
            this.RTDPage.Controls.Add(this.btnApplyRTD);
            this.RTDPage.Controls.Add(this.RTDTemperature_degF);
            this.RTDPage.Controls.Add(this.lblRTDTemperature_degF);
            this.RTDPage.Controls.Add(this.RTDProbeFault);
            this.RTDPage.Controls.Add(this.lblRTDProbeFault);
            this.RTDPage.Controls.Add(this.btnReadRTD);
            this.RTDPage.Controls.Add(this.RTDTemperature_degC);
            this.RTDPage.Controls.Add(this.lblRTDTemperature_degC);
            this.RTDPage.Controls.Add(this.lblRTDSensorReadings);
            this.RTDPage.Controls.Add(this.btnZeroRTD_degC);
            this.RTDPage.Controls.Add(this.RTDInfo);
            this.RTDPage.Location = new System.Drawing.Point(4, 24);
            this.RTDPage.Name = "RTDPage";
            this.RTDPage.Padding = new System.Windows.Forms.Padding(3);
            this.RTDPage.Size = new System.Drawing.Size(392, 517);
            this.RTDPage.TabIndex = 12;
            this.RTDPage.Text = "RTD";
            // 
            // btnZeroRTD_degF
            // 
            this.btnZeroRTD_degF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZeroRTD_degF.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnZeroRTD_degF.FlatAppearance.BorderSize = 0;
            this.btnZeroRTD_degF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZeroRTD_degF.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZeroRTD_degF.ForeColor = System.Drawing.Color.White;
            this.btnZeroRTD_degF.Location = new System.Drawing.Point(254, 108);
            this.btnZeroRTD_degF.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnZeroRTD_degF.Name = "btnZeroRTD_degF";
            this.btnZeroRTD_degF.Size = new System.Drawing.Size(135, 23);
            this.btnZeroRTD_degF.TabIndex = 2;
            this.btnZeroRTD_degF.Text = "Zero RTD Sensor in °F";
            this.btnZeroRTD_degF.UseVisualStyleBackColor = false;
            this.btnZeroRTD_degF.Click += new System.EventHandler(this.btnZeroRTD_degF_Click);
            // 
            // RTDZeroOffset_degF
            // 
            this.RTDZeroOffset_degF.AutoSize = true;
            this.RTDZeroOffset_degF.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTDZeroOffset_degF.ForeColor = System.Drawing.SystemColors.WindowText;
            this.RTDZeroOffset_degF.Location = new System.Drawing.Point(167, 112);
            this.RTDZeroOffset_degF.Name = "RTDZeroOffset_degF";
            this.RTDZeroOffset_degF.Size = new System.Drawing.Size(58, 15);
            this.RTDZeroOffset_degF.TabIndex = 136;
            this.RTDZeroOffset_degF.Text = "Unknown";
            // 
            // lblRTDZeroOffset_degF
            // 
            this.lblRTDZeroOffset_degF.AutoSize = true;
            this.lblRTDZeroOffset_degF.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTDZeroOffset_degF.ForeColor = System.Drawing.Color.Black;
            this.lblRTDZeroOffset_degF.Location = new System.Drawing.Point(6, 112);
            this.lblRTDZeroOffset_degF.Name = "lblRTDZeroOffset_degF";
            this.lblRTDZeroOffset_degF.Size = new System.Drawing.Size(111, 15);
            this.lblRTDZeroOffset_degF.TabIndex = 135;
            this.lblRTDZeroOffset_degF.Text = "RTD Zero Offset (°F)";
            // 
            // lblRTDSettings
            // 
            this.lblRTDSettings.AutoSize = true;
            this.lblRTDSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRTDSettings.Location = new System.Drawing.Point(3, 67);
            this.lblRTDSettings.Name = "lblRTDSettings";
            this.lblRTDSettings.Size = new System.Drawing.Size(57, 17);
            this.lblRTDSettings.TabIndex = 134;
            this.lblRTDSettings.Text = "Settings";
            // 
            // RTDZeroOffset_degC
            // 
            this.RTDZeroOffset_degC.AutoSize = true;
        }
    }
}
