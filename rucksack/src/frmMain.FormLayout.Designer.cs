using System;
using System.Drawing;
using System.IO.Compression;
using System.IO.Ports;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;

namespace rucksack
{
  public partial class frmMain : Form
  {
    #region Initialize Component

    /// <summary>
    /// Sets up RTD, logo and power controls, then resumes layout for every container.
    /// </summary>
    private void InitializeComponentPart11()
    {
      ListViewItem RTDRow0 = new ListViewItem(new[] { new ListViewItem.ListViewSubItem(null, "RTD Interface Daughtercard"), new ListViewItem.ListViewSubItem(null, "Unknown", SystemColors.WindowText, SystemColors.Window, new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0)) }, -1);
      ListViewItem RTDRow1 = new ListViewItem(new[] { new ListViewItem.ListViewSubItem(null, "RTD Type"), new ListViewItem.ListViewSubItem(null, "Unknown", SystemColors.WindowText, SystemColors.Window, new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0)) }, -1);
      ListViewItem RTDRow2 = new ListViewItem(new[] { new ListViewItem.ListViewSubItem(null, "RTD Mode"), new ListViewItem.ListViewSubItem(null, "Unknown", SystemColors.WindowText, SystemColors.Window, new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0)) }, -1);
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
      // 
      // RTDZeroOffset_degC
      // 
      this.RTDZeroOffset_degC.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.RTDZeroOffset_degC.ForeColor = SystemColors.WindowText;
      this.RTDZeroOffset_degC.Location = new Point(167, 90);
      this.RTDZeroOffset_degC.Name = "RTDZeroOffset_degC";
      this.RTDZeroOffset_degC.Size = new Size(58, 15);
      this.RTDZeroOffset_degC.TabIndex = 133;
      this.RTDZeroOffset_degC.Text = "Unknown";
      // 
      // lblRTDZeroOffset_degC
      // 
      this.lblRTDZeroOffset_degC.AutoSize = true;
      this.lblRTDZeroOffset_degC.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.lblRTDZeroOffset_degC.ForeColor = Color.Black;
      this.lblRTDZeroOffset_degC.Location = new Point(6, 90);
      this.lblRTDZeroOffset_degC.Name = "lblRTDZeroOffset_degC";
      this.lblRTDZeroOffset_degC.Size = new Size(113, 15);
      this.lblRTDZeroOffset_degC.TabIndex = 132;
      this.lblRTDZeroOffset_degC.Text = "RTD Zero Offset (°C)";
      // 
      // btnSetRTDToDefaults
      // 
      this.btnSetRTDToDefaults.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.btnSetRTDToDefaults.BackColor = Color.FromArgb(217, 119, 0);
      this.btnSetRTDToDefaults.FlatAppearance.BorderSize = 0;
      this.btnSetRTDToDefaults.FlatStyle = FlatStyle.Flat;
      this.btnSetRTDToDefaults.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.btnSetRTDToDefaults.ForeColor = Color.White;
      this.btnSetRTDToDefaults.Location = new Point(3, 488);
      this.btnSetRTDToDefaults.Margin = new Padding(3, 4, 3, 4);
      this.btnSetRTDToDefaults.Name = "btnSetRTDToDefaults";
      this.btnSetRTDToDefaults.Size = new Size(100, 25);
      this.btnSetRTDToDefaults.TabIndex = 6;
      this.btnSetRTDToDefaults.Text = "Set to Defaults";
      this.btnSetRTDToDefaults.UseVisualStyleBackColor = false;
      this.btnSetRTDToDefaults.Click += new EventHandler(this.btnSetRTDToDefaults_Click);
      // 
      // btnRefreshRTD
      // 
      this.btnRefreshRTD.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnRefreshRTD.BackColor = Color.FromArgb(217, 119, 0);
      this.btnRefreshRTD.FlatAppearance.BorderSize = 0;
      this.btnRefreshRTD.FlatStyle = FlatStyle.Flat;
      this.btnRefreshRTD.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold);
      this.btnRefreshRTD.ForeColor = Color.White;
      this.btnRefreshRTD.Location = new Point(186, 488);
      this.btnRefreshRTD.Name = "btnRefreshRTD";
      this.btnRefreshRTD.Size = new Size(100, 25);
      this.btnRefreshRTD.TabIndex = 5;
      this.btnRefreshRTD.Text = "Refresh";
      this.btnRefreshRTD.UseVisualStyleBackColor = false;
      this.btnRefreshRTD.Click += new EventHandler(this.btnRefreshRTD_Click);
      // 
      // btnApplyRTD
      // 
      this.btnApplyRTD.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnApplyRTD.BackColor = Color.FromArgb(217, 119, 0);
      this.btnApplyRTD.Enabled = false;
      this.btnApplyRTD.FlatAppearance.BorderSize = 0;
      this.btnApplyRTD.FlatStyle = FlatStyle.Flat;
      this.btnApplyRTD.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold);
      this.btnApplyRTD.ForeColor = Color.White;
      this.btnApplyRTD.Location = new Point(289, 488);
      this.btnApplyRTD.Name = "btnApplyRTD";
      this.btnApplyRTD.Size = new Size(100, 25);
      this.btnApplyRTD.TabIndex = 4;
      this.btnApplyRTD.Text = "Apply";
      this.btnApplyRTD.UseVisualStyleBackColor = false;
      this.btnApplyRTD.Click += new EventHandler(this.btnApplyRTD_Click);
      // 
      // RTDTemperature_degF
      // 
      this.RTDTemperature_degF.AutoSize = true;
      this.RTDTemperature_degF.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.RTDTemperature_degF.ForeColor = SystemColors.WindowText;
      this.RTDTemperature_degF.Location = new Point(167, 194);
      this.RTDTemperature_degF.Name = "RTDTemperature_degF";
      this.RTDTemperature_degF.Size = new Size(58, 15);
      this.RTDTemperature_degF.TabIndex = 128;
      this.RTDTemperature_degF.Text = "Unknown";
      // 
      // lblRTDTemperature_degF
      // 
      this.lblRTDTemperature_degF.AutoSize = true;
      this.lblRTDTemperature_degF.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.lblRTDTemperature_degF.ForeColor = Color.Black;
      this.lblRTDTemperature_degF.Location = new Point(12, 194);
      this.lblRTDTemperature_degF.Name = "lblRTDTemperature_degF";
      this.lblRTDTemperature_degF.Size = new Size(95, 15);
      this.lblRTDTemperature_degF.TabIndex = 127;
      this.lblRTDTemperature_degF.Text = "Temperature (°F)";
      // 
      // RTDProbeFault
      // 
      this.RTDProbeFault.AutoSize = true;
      this.RTDProbeFault.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.RTDProbeFault.ForeColor = SystemColors.WindowText;
      this.RTDProbeFault.Location = new Point(167, 216);
      this.RTDProbeFault.Name = "RTDProbeFault";
      this.RTDProbeFault.Size = new Size(58, 15);
      this.RTDProbeFault.TabIndex = 124;
      this.RTDProbeFault.Text = "Unknown";
      // 
      // lblRTDProbeFault
      // 
      this.lblRTDProbeFault.AutoSize = true;
      this.lblRTDProbeFault.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.lblRTDProbeFault.ForeColor = Color.Black;
      this.lblRTDProbeFault.Location = new Point(12, 216);
      this.lblRTDProbeFault.Name = "lblRTDProbeFault";
      this.lblRTDProbeFault.Size = new Size(67, 15);
      this.lblRTDProbeFault.TabIndex = 123;
      this.lblRTDProbeFault.Text = "Probe Fault";
      // 
      // btnReadRTD
      // 
      this.btnReadRTD.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btnReadRTD.BackColor = Color.FromArgb(217, 119, 0);
      this.btnReadRTD.FlatAppearance.BorderSize = 0;
      this.btnReadRTD.FlatStyle = FlatStyle.Flat;
      this.btnReadRTD.Font = new Font("Segoe UI Semibold", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.btnReadRTD.ForeColor = Color.White;
      this.btnReadRTD.Location = new Point(254, 146);
      this.btnReadRTD.Margin = new Padding(3, 4, 3, 4);
      this.btnReadRTD.Name = "btnReadRTD";
      this.btnReadRTD.Size = new Size(135, 23);
      this.btnReadRTD.TabIndex = 3;
      this.btnReadRTD.Text = "Read RTD Sensor";
      this.btnReadRTD.UseVisualStyleBackColor = false;
      this.btnReadRTD.Click += new EventHandler(this.btnReadRTD_Click);
      // 
      // RTDTemperature_degC
      // 
      this.RTDTemperature_degC.AutoSize = true;
      this.RTDTemperature_degC.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.RTDTemperature_degC.ForeColor = SystemColors.WindowText;
      this.RTDTemperature_degC.Location = new Point(167, 172);
      this.RTDTemperature_degC.Name = "RTDTemperature_degC";
      this.RTDTemperature_degC.Size = new Size(58, 15);
      this.RTDTemperature_degC.TabIndex = 122;
      this.RTDTemperature_degC.Text = "Unknown";
      // 
      // lblRTDTemperature_degC
      // 
      this.lblRTDTemperature_degC.AutoSize = true;
      this.lblRTDTemperature_degC.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.lblRTDTemperature_degC.ForeColor = Color.Black;
      this.lblRTDTemperature_degC.Location = new Point(12, 172);
      this.lblRTDTemperature_degC.Name = "lblRTDTemperature_degC";
      this.lblRTDTemperature_degC.Size = new Size(97, 15);
      this.lblRTDTemperature_degC.TabIndex = 121;
      this.lblRTDTemperature_degC.Text = "Temperature (°C)";
      // 
      // lblRTDSensorReadings
      // 
      this.lblRTDSensorReadings.AutoSize = true;
      this.lblRTDSensorReadings.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblRTDSensorReadings.ForeColor = Color.Black;
      this.lblRTDSensorReadings.Location = new Point(6, 150);
      this.lblRTDSensorReadings.Name = "lblRTDSensorReadings";
      this.lblRTDSensorReadings.Size = new Size(120, 15);
      this.lblRTDSensorReadings.TabIndex = 120;
      this.lblRTDSensorReadings.Text = "RTD Sensor Readings";
      // 
      // btnZeroRTD_degC
      // 
      this.btnZeroRTD_degC.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btnZeroRTD_degC.BackColor = Color.FromArgb(217, 119, 0);
      this.btnZeroRTD_degC.FlatAppearance.BorderSize = 0;
      this.btnZeroRTD_degC.FlatStyle = FlatStyle.Flat;
      this.btnZeroRTD_degC.Font = new Font("Segoe UI Semibold", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.btnZeroRTD_degC.ForeColor = Color.White;
      this.btnZeroRTD_degC.Location = new Point(254, 84);
      this.btnZeroRTD_degC.Margin = new Padding(3, 4, 3, 4);
      this.btnZeroRTD_degC.Name = "btnZeroRTD_degC";
      this.btnZeroRTD_degC.Size = new Size(135, 23);
      this.btnZeroRTD_degC.TabIndex = 1;
      this.btnZeroRTD_degC.Text = "Zero RTD Sensor in °C";
      this.btnZeroRTD_degC.UseVisualStyleBackColor = false;
      this.btnZeroRTD_degC.Click += new EventHandler(this.btnZeroRTD_degC_Click);
      // 
      // RTDInfo
      // 
      this.RTDInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.RTDInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.RTDInfo.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
      this.RTDInfo.FullRowSelect = true;
      this.RTDInfo.GridLines = true;
      this.RTDInfo.HeaderStyle = ColumnHeaderStyle.None;
      this.RTDInfo.HideSelection = false;
      RTDRow0.UseItemStyleForSubItems = false;
      RTDRow1.UseItemStyleForSubItems = false;
      RTDRow2.UseItemStyleForSubItems = false;
      this.RTDInfo.Items.AddRange(new ListViewItem[] { RTDRow0, RTDRow1, RTDRow2 });
      this.RTDInfo.Location = new Point(3, 3);
      this.RTDInfo.MultiSelect = false;
      this.RTDInfo.Name = "RTDInfo";
      this.RTDInfo.Scrollable = false;
      this.RTDInfo.ShowItemToolTips = true;
      this.RTDInfo.Size = new Size(386, 59);
      this.RTDInfo.TabIndex = 0;
      this.RTDInfo.UseCompatibleStateImageBehavior = false;
      this.RTDInfo.View = View.Details;
      this.RTDInfo.KeyDown += new KeyEventHandler(this.infoListView_KeyDown);
      this.RTDInfo.MouseClick += new MouseEventHandler(this.ListView_MouseClick);
      this.RTDInfo.Resize += new EventHandler(this.ListView_Resize);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "";
      this.columnHeader1.Width = 162;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "";
      this.columnHeader2.Width = 223;
      // 
      // rangerLogo
      // 
      this.rangerLogo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.rangerLogo.Cursor = Cursors.Hand;
      this.rangerLogo.Image = rucksack.Properties.Resources.Ranger;
      this.rangerLogo.Location = new Point(722, 31);
      this.rangerLogo.Name = "rangerLogo";
      this.rangerLogo.Size = new Size(312, 127);
      this.rangerLogo.SizeMode = PictureBoxSizeMode.StretchImage;
      this.rangerLogo.TabIndex = 16;
      this.rangerLogo.TabStop = false;
      this.rangerLogo.Click += new EventHandler(this.fenleTecCloudMenuItem_Click);
      // 
      // toolkitUpdateAvailable
      // 
      this.toolkitUpdateAvailable.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.toolkitUpdateAvailable.BackColor = Color.FromArgb(71, 169, 230);
      this.toolkitUpdateAvailable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.toolkitUpdateAvailable.Cursor = Cursors.Hand;
      this.toolkitUpdateAvailable.Font = new Font("Segoe UI Semibold", 11.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0);
      this.toolkitUpdateAvailable.ForeColor = Color.White;
      this.toolkitUpdateAvailable.Location = new Point(864, 0);
      this.toolkitUpdateAvailable.Name = "toolkitUpdateAvailable";
      this.toolkitUpdateAvailable.Size = new Size(198, 25);
      this.toolkitUpdateAvailable.TabIndex = 6;
      this.toolkitUpdateAvailable.Text = "Toolkit Update Available";
      this.toolkitUpdateAvailable.TextAlign = ContentAlignment.MiddleCenter;
      this.toolkitUpdateAvailable.Visible = false;
      this.toolkitUpdateAvailable.VisibleChanged += new EventHandler(this.UpdateAvailable_VisibleChanged);
      this.toolkitUpdateAvailable.Click += new EventHandler(this.toolkitUpdateAvailable_Click);
      // 
      // fenletecLogo
      // 
      this.fenletecLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.fenletecLogo.Cursor = Cursors.Hand;
      this.fenletecLogo.Image = rucksack.Properties.Resources.FenleTec;
      this.fenletecLogo.Location = new Point(703, 553);
      this.fenletecLogo.Name = "fenletecLogo";
      this.fenletecLogo.Size = new Size(347, 54);
      this.fenletecLogo.SizeMode = PictureBoxSizeMode.Zoom;
      this.fenletecLogo.TabIndex = 18;
      this.fenletecLogo.TabStop = false;
      this.fenletecLogo.Click += new EventHandler(this.fenleTecWebsiteToolStripMenuItem_Click);
      // 
      // copyMenuStrip
      // 
      this.copyMenuStrip.BackColor = Color.White;
      this.copyMenuStrip.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.copyMenuStrip.Items.AddRange(new ToolStripItem[] { this.copyToolStripMenuItem });
      this.copyMenuStrip.Name = "contextMenuStrip1";
      this.copyMenuStrip.ShowImageMargin = false;
      this.copyMenuStrip.Size = new Size(117, 26);
      // 
      // copyToolStripMenuItem
      // 
      this.copyToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.copyToolStripMenuItem.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.copyToolStripMenuItem.ForeColor = Color.Black;
      this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
      this.copyToolStripMenuItem.ShortcutKeys = Keys.C | Keys.Control;
      this.copyToolStripMenuItem.Size = new Size(116, 22);
      this.copyToolStripMenuItem.Text = "Copy";
      this.copyToolStripMenuItem.Click += new EventHandler(this.copyToolStripMenuItem_Click);
      // 
      // firmwareUpdateAvailable
      // 
      this.firmwareUpdateAvailable.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.firmwareUpdateAvailable.BackColor = Color.FromArgb(71, 169, 230);
      this.firmwareUpdateAvailable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.firmwareUpdateAvailable.Cursor = Cursors.Hand;
      this.firmwareUpdateAvailable.Font = new Font("Segoe UI Semibold", 11.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0);
      this.firmwareUpdateAvailable.ForeColor = Color.White;
      this.firmwareUpdateAvailable.Location = new Point(666, 0);
      this.firmwareUpdateAvailable.Name = "firmwareUpdateAvailable";
      this.firmwareUpdateAvailable.Size = new Size(198, 25);
      this.firmwareUpdateAvailable.TabIndex = 5;
      this.firmwareUpdateAvailable.Text = "Firmware Update Available";
      this.firmwareUpdateAvailable.TextAlign = ContentAlignment.MiddleCenter;
      this.firmwareUpdateAvailable.Visible = false;
      this.firmwareUpdateAvailable.VisibleChanged += new EventHandler(this.UpdateAvailable_VisibleChanged);
      this.firmwareUpdateAvailable.Click += new EventHandler(this.firmwareUpdateAvailable_Click);
      // 
      // frmMainToolTip
      // 
      this.frmMainToolTip.AutoPopDelay = 10000;
      this.frmMainToolTip.InitialDelay = 500;
      this.frmMainToolTip.ReshowDelay = 100;
      // 
      // powerConsumptionBox
      // 
      this.powerConsumptionBox.Controls.Add(this.lblAverageSensorCurrentUnits);
      this.powerConsumptionBox.Controls.Add(this.lblPowerWarning);
      this.powerConsumptionBox.Controls.Add(this.tbAverageSensorCurrent);
      this.powerConsumptionBox.Controls.Add(this.lblPowerAverageAINSensorCurrent);
      this.powerConsumptionBox.Controls.Add(this.lblPowerConsumptionValue2);
      this.powerConsumptionBox.Controls.Add(this.lblPowerConsumptionValue1);
      this.powerConsumptionBox.Controls.Add(this.lblPowerConsumptionDesc2);
      this.powerConsumptionBox.Controls.Add(this.lblPowerConsumptionDesc1);
      this.powerConsumptionBox.Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.powerConsumptionBox.ForeColor = Color.FromArgb(217, 119, 0);
      this.powerConsumptionBox.Location = new Point(12, 427);
      this.powerConsumptionBox.Name = "powerConsumptionBox";
      this.powerConsumptionBox.Size = new Size(267, 132);
      this.powerConsumptionBox.TabIndex = 1;
      this.powerConsumptionBox.TabStop = false;
      this.powerConsumptionBox.Text = "Power Consumption";
      // 
      // lblAverageSensorCurrentUnits
      // 
      this.lblAverageSensorCurrentUnits.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.lblAverageSensorCurrentUnits.AutoSize = true;
      this.lblAverageSensorCurrentUnits.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblAverageSensorCurrentUnits.ForeColor = Color.Black;
      this.lblAverageSensorCurrentUnits.Location = new Point(231, 21);
      this.lblAverageSensorCurrentUnits.Margin = new Padding(3);
      this.lblAverageSensorCurrentUnits.Name = "lblAverageSensorCurrentUnits";
      this.lblAverageSensorCurrentUnits.Size = new Size(26, 15);
      this.lblAverageSensorCurrentUnits.TabIndex = 50;
      this.lblAverageSensorCurrentUnits.Text = "mA";
      this.lblAverageSensorCurrentUnits.TextAlign = ContentAlignment.TopRight;
      // 
      // lblPowerWarning
      // 
      this.lblPowerWarning.Font = new Font("Segoe UI Semibold", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPowerWarning.ForeColor = Color.Red;
      this.lblPowerWarning.Location = new Point(5, 76);
      this.lblPowerWarning.Name = "lblPowerWarning";
      this.lblPowerWarning.Size = new Size(257, 50);
      this.lblPowerWarning.TabIndex = 8;
      this.lblPowerWarning.Text = "*LTE-M power-saving features are not available on this network, resulting in higher current consumption and reduced battery life.";
      this.lblPowerWarning.TextAlign = ContentAlignment.MiddleCenter;
      this.lblPowerWarning.Visible = false;
      // 
      // tbAverageSensorCurrent
      // 
      this.tbAverageSensorCurrent.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.tbAverageSensorCurrent.Location = new Point(205, 17);
      this.tbAverageSensorCurrent.MaxLength = 4;
      this.tbAverageSensorCurrent.Name = "tbAverageSensorCurrent";
      this.tbAverageSensorCurrent.Size = new Size(56, 23);
      this.tbAverageSensorCurrent.TabIndex = 0;
      this.tbAverageSensorCurrent.Text = "4";
      this.tbAverageSensorCurrent.TextChanged += new EventHandler(this.tbAverageSensorCurrent_TextChanged);
      this.tbAverageSensorCurrent.Leave += new EventHandler(this.tbAverageSensorCurrent_Leave);
      // 
      // lblPowerAverageAINSensorCurrent
      // 
      this.lblPowerAverageAINSensorCurrent.AutoSize = true;
      this.lblPowerAverageAINSensorCurrent.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.lblPowerAverageAINSensorCurrent.ForeColor = Color.Black;
      this.lblPowerAverageAINSensorCurrent.Location = new Point(6, 22);
      this.lblPowerAverageAINSensorCurrent.Name = "lblPowerAverageAINSensorCurrent";
      this.lblPowerAverageAINSensorCurrent.Size = new Size(134, 15);
      this.lblPowerAverageAINSensorCurrent.TabIndex = 6;
      this.lblPowerAverageAINSensorCurrent.Text = "Average Sensor Current:";
      // 
      // lblPowerConsumptionValue2
      // 
      this.lblPowerConsumptionValue2.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPowerConsumptionValue2.ForeColor = Color.Black;
      this.lblPowerConsumptionValue2.Location = new Point(166, 58);
      this.lblPowerConsumptionValue2.Name = "lblPowerConsumptionValue2";
      this.lblPowerConsumptionValue2.Size = new Size(96, 15);
      this.lblPowerConsumptionValue2.TabIndex = 5;
      this.lblPowerConsumptionValue2.Text = "Unknown";
      this.lblPowerConsumptionValue2.TextAlign = ContentAlignment.TopRight;
      // 
      // lblPowerConsumptionValue1
      // 
      this.lblPowerConsumptionValue1.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblPowerConsumptionValue1.ForeColor = Color.Black;
      this.lblPowerConsumptionValue1.Location = new Point(156, 40);
      this.lblPowerConsumptionValue1.Name = "lblPowerConsumptionValue1";
      this.lblPowerConsumptionValue1.Size = new Size(106, 15);
      this.lblPowerConsumptionValue1.TabIndex = 4;
      this.lblPowerConsumptionValue1.Text = "Unknown";
      this.lblPowerConsumptionValue1.TextAlign = ContentAlignment.TopRight;
      // 
      // lblPowerConsumptionDesc2
      // 
      this.lblPowerConsumptionDesc2.AutoSize = true;
      this.lblPowerConsumptionDesc2.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.lblPowerConsumptionDesc2.ForeColor = Color.Black;
      this.lblPowerConsumptionDesc2.Location = new Point(6, 58);
      this.lblPowerConsumptionDesc2.Name = "lblPowerConsumptionDesc2";
      this.lblPowerConsumptionDesc2.Size = new Size(154, 15);
      this.lblPowerConsumptionDesc2.TabIndex = 3;
      this.lblPowerConsumptionDesc2.Text = "Average Current @ 3.3 VDC:";
      // 
      // lblPowerConsumptionDesc1
      // 
      this.lblPowerConsumptionDesc1.AutoSize = true;
      this.lblPowerConsumptionDesc1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.lblPowerConsumptionDesc1.ForeColor = Color.Black;
      this.lblPowerConsumptionDesc1.Location = new Point(6, 40);
      this.lblPowerConsumptionDesc1.Name = "lblPowerConsumptionDesc1";
      this.lblPowerConsumptionDesc1.Size = new Size(144, 15);
      this.lblPowerConsumptionDesc1.TabIndex = 2;
      this.lblPowerConsumptionDesc1.Text = "New Battery Life Estimate:";
      // 
      // SensorPowerLED
      // 
      this.SensorPowerLED.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.SensorPowerLED.BackColor = SystemColors.Control;
      this.SensorPowerLED.ForeColor = Color.White;
      this.SensorPowerLED.Location = new Point(800, 164);
      this.SensorPowerLED.Name = "SensorPowerLED";
      this.SensorPowerLED.Size = new Size(12, 12);
      this.SensorPowerLED.TabIndex = 59;
      // 
      // lblSensorPower
      // 
      this.lblSensorPower.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.lblSensorPower.AutoSize = true;
      this.lblSensorPower.Font = new Font("Segoe UI Semibold", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblSensorPower.ForeColor = Color.FromArgb(217, 119, 0);
      this.lblSensorPower.Location = new Point(709, 160);
      this.lblSensorPower.Name = "lblSensorPower";
      this.lblSensorPower.Size = new Size(91, 17);
      this.lblSensorPower.TabIndex = 60;
      this.lblSensorPower.Text = "Sensor Power";
      // 
      // SensorPower
      // 
      this.SensorPower.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.SensorPower.AutoSize = true;
      this.SensorPower.Font = new Font("Segoe UI Semibold", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.SensorPower.ForeColor = Color.Black;
      this.SensorPower.Location = new Point(814, 162);
      this.SensorPower.Name = "SensorPower";
      this.SensorPower.Size = new Size(0, 15);
      this.SensorPower.TabIndex = 61;
      // 
      // modemUpdateAvailable
      // 
      this.modemUpdateAvailable.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.modemUpdateAvailable.BackColor = Color.FromArgb(71, 169, 230);
      this.modemUpdateAvailable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.modemUpdateAvailable.Cursor = Cursors.Hand;
      this.modemUpdateAvailable.Font = new Font("Segoe UI Semibold", 11.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0);
      this.modemUpdateAvailable.ForeColor = Color.White;
      this.modemUpdateAvailable.Location = new Point(468, 0);
      this.modemUpdateAvailable.Name = "modemUpdateAvailable";
      this.modemUpdateAvailable.Size = new Size(198, 25);
      this.modemUpdateAvailable.TabIndex = 62;
      this.modemUpdateAvailable.Text = "Modem Update Available";
      this.modemUpdateAvailable.TextAlign = ContentAlignment.MiddleCenter;
      this.modemUpdateAvailable.Visible = false;
      this.modemUpdateAvailable.VisibleChanged += new EventHandler(this.UpdateAvailable_VisibleChanged);
      this.modemUpdateAvailable.Click += new EventHandler(this.modemUpdateAvailable_Click);
      // 
      // honeywellLogo
      // 
      this.honeywellLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.honeywellLogo.Cursor = Cursors.Default;
      this.honeywellLogo.Image = rucksack.Properties.Resources.Honeywell_Logo_RGB_Blk;
      this.honeywellLogo.Location = new Point(703, 553);
      this.honeywellLogo.Name = "honeywellLogo";
      this.honeywellLogo.Size = new Size(347, 54);
      this.honeywellLogo.SizeMode = PictureBoxSizeMode.Zoom;
      this.honeywellLogo.TabIndex = 63;
      this.honeywellLogo.TabStop = false;
      this.honeywellLogo.Visible = false;
      // 
      // ERX150Logo
      // 
      this.ERX150Logo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.ERX150Logo.Cursor = Cursors.Default;
      this.ERX150Logo.Image = rucksack.Properties.Resources.ERX150;
      this.ERX150Logo.Location = new Point(804, 31);
      this.ERX150Logo.Name = "ERX150Logo";
      this.ERX150Logo.Size = new Size(147, 127);
      this.ERX150Logo.SizeMode = PictureBoxSizeMode.Zoom;
      this.ERX150Logo.TabIndex = 64;
      this.ERX150Logo.TabStop = false;
      this.ERX150Logo.Visible = false;
      // 
      // frmMain
      // 
      this.AutoScaleDimensions = new SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = Color.White;
      this.ClientSize = new Size(1062, 619);
      this.Controls.Add(this.modemUpdateAvailable);
      this.Controls.Add(this.firmwareUpdateAvailable);
      this.Controls.Add(this.toolkitUpdateAvailable);
      this.Controls.Add(this.fenletecLogo);
      this.Controls.Add(this.rangerLogo);
      this.Controls.Add(this.SensorPowerLED);
      this.Controls.Add(this.powerConsumptionBox);
      this.Controls.Add(this.configurationBox);
      this.Controls.Add(this.MQTTBox);
      this.Controls.Add(this.reportedMetricsBox);
      this.Controls.Add(this.modemBox);
      this.Controls.Add(this.btnRefreshStatus);
      this.Controls.Add(this.systemStatusBox);
      this.Controls.Add(this.usbConnectionBox);
      this.Controls.Add(this.lblSensorPower);
      this.Controls.Add(this.SensorPower);
      this.Controls.Add(this.ERX150Logo);
      this.Controls.Add(this.honeywellLogo);
      this.Controls.Add(this.menuStrip);
      this.DoubleBuffered = true;
      this.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.ForeColor = SystemColors.WindowText;
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStrip;
      this.Margin = new Padding(3, 4, 3, 4);
      this.Name = "frmMain";
      this.Text = "FenleTec Ranger Toolkit";
      this.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
      this.Shown += new EventHandler(this.frmMain_Shown);
      this.usbConnectionBox.ResumeLayout(false);
      this.usbConnectionBox.PerformLayout();
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.systemStatusBox.ResumeLayout(false);
      this.systemStatusBox.PerformLayout();
      this.modemBox.ResumeLayout(false);
      this.modemBox.PerformLayout();
      this.reportedMetricsBox.ResumeLayout(false);
      this.MQTTBox.ResumeLayout(false);
      this.MQTTBox.PerformLayout();
      this.configurationBox.ResumeLayout(false);
      this.configurationTabControl.ResumeLayout(false);
      this.rangerPage.ResumeLayout(false);
      this.rangerPage.PerformLayout();
      this.modemPage.ResumeLayout(false);
      this.modemPage.PerformLayout();
      this.MQTTPage.ResumeLayout(false);
      this.MQTTPage.PerformLayout();
      this.sparkplugPage.ResumeLayout(false);
      this.sparkplugPage.PerformLayout();
      this.sparkplugTableLayoutPanel.ResumeLayout(false);
      this.sparkplugTableLayoutPanel.PerformLayout();
      this.metricWriteProtectionPanel.ResumeLayout(false);
      this.metricWriteProtectionPanel.PerformLayout();
      this.GPSPage.ResumeLayout(false);
      this.GPSPage.PerformLayout();
      this.IOPage.ResumeLayout(false);
      this.IOPage.PerformLayout();
      this.HARTPage.ResumeLayout(false);
      this.HARTPage.PerformLayout();
      this.A2Page.ResumeLayout(false);
      this.A2Page.PerformLayout();
      this.ModbusPage.ResumeLayout(false);
      this.ModbusPage.PerformLayout();
      this.flowPage.ResumeLayout(false);
      this.flowPage.PerformLayout();
      this.FlowPanel.ResumeLayout(false);
      this.FlowPanel.PerformLayout();
      this.FlowTableLayoutPanel.ResumeLayout(false);
      this.ContractPeriodPanel.ResumeLayout(false);
      this.ContractPeriodPanel.PerformLayout();
      this.gbContractMode.ResumeLayout(false);
      this.gbContractMode.PerformLayout();
      this.AIN3FlowPanel.ResumeLayout(false);
      this.AIN3FlowPanel.PerformLayout();
      this.AIN2FlowPanel.ResumeLayout(false);
      this.AIN2FlowPanel.PerformLayout();
      this.AIN1FlowPanel.ResumeLayout(false);
      this.AIN1FlowPanel.PerformLayout();
      this.DIN1FlowPanel.ResumeLayout(false);
      this.DIN1FlowPanel.PerformLayout();
      this.DIN3FlowPanel.ResumeLayout(false);
      this.DIN3FlowPanel.PerformLayout();
      this.DIN2FlowPanel.ResumeLayout(false);
      this.DIN2FlowPanel.PerformLayout();
      this.PressurePage.ResumeLayout(false);
      this.PressurePage.PerformLayout();
      this.SDI12Page.ResumeLayout(false);
      this.SDI12Page.PerformLayout();
      this.RTDPage.ResumeLayout(false);
      this.RTDPage.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rangerLogo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fenletecLogo)).EndInit();
      this.copyMenuStrip.ResumeLayout(false);
      this.powerConsumptionBox.ResumeLayout(false);
      this.powerConsumptionBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.honeywellLogo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ERX150Logo)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }

}
