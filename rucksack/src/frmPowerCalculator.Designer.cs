using System;
namespace rucksack {
    partial class frmPowerCalculator : System.Windows.Forms.Form {
        private int StandardRangerIndex = 0;
        private int ModbusRangerIndex = 1;
        private int HARTRangerIndex = 2;
        private int SDI12RangerIndex = 3;
        private int PressureRangerIndex = 4;
        private int DINMountIndex = 5;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPowerCalculator));
            this.tbReportInterval = new System.Windows.Forms.TextBox();
            this.lblReportInterval = new System.Windows.Forms.Label();
            this.cbSensorVoltage = new System.Windows.Forms.ComboBox();
            this.cbSensorAlwaysOn = new System.Windows.Forms.CheckBox();
            this.lblAnalogSensorVoltage = new System.Windows.Forms.Label();
            this.tbSensorOnTime = new System.Windows.Forms.TextBox();
            this.lblAnalogSensorOnTime = new System.Windows.Forms.Label();
            this.cbGPSAutomaticUpdateInterval = new System.Windows.Forms.ComboBox();
            this.lblGPSAutomaticUpdateInterval = new System.Windows.Forms.Label();
            this.PowerBox = new System.Windows.Forms.GroupBox();
            this.lblPowerConsumptionValue2 = new System.Windows.Forms.Label();
            this.lblPowerConsumptionValue1 = new System.Windows.Forms.Label();
            this.lblPowerConsumptionDesc2 = new System.Windows.Forms.Label();
            this.lblPowerConsumptionDesc1 = new System.Windows.Forms.Label();
            this.lblAverageSensorCurrentUnits = new System.Windows.Forms.Label();
            this.tbAverageSensorCurrent = new System.Windows.Forms.TextBox();
            this.lblPowerAverageAINSensorCurrent = new System.Windows.Forms.Label();
            this.lblRangerType = new System.Windows.Forms.Label();
            this.cbRangerType = new System.Windows.Forms.ComboBox();
            this.cbSampleInterval = new System.Windows.Forms.ComboBox();
            this.lblSensorSampleInterval = new System.Windows.Forms.Label();
            this.cbCellularRadioMode = new System.Windows.Forms.ComboBox();
            this.lblCellularRadioMode = new System.Windows.Forms.Label();
            this.lblSensorPollingTime = new System.Windows.Forms.Label();
            this.tbSensorPollingTime = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PowerBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbReportInterval
            // 
            this.tbReportInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbReportInterval.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbReportInterval.Location = new System.Drawing.Point(161, 66);
            this.tbReportInterval.MaxLength = 8;
            this.tbReportInterval.Name = "tbReportInterval";
            this.tbReportInterval.Size = new System.Drawing.Size(209, 23);
            this.tbReportInterval.TabIndex = 2;
            this.tbReportInterval.TextChanged += new System.EventHandler(this.tbReportInterval_TextChanged);
            // 
            // lblReportInterval
            // 
            this.lblReportInterval.AutoSize = true;
            this.lblReportInterval.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportInterval.ForeColor = System.Drawing.Color.Black;
            this.lblReportInterval.Location = new System.Drawing.Point(1, 69);
            this.lblReportInterval.Name = "lblReportInterval";
            this.lblReportInterval.Size = new System.Drawing.Size(140, 15);
            this.lblReportInterval.TabIndex = 18;
            this.lblReportInterval.Text = "Report Interval (h:mm:ss)";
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
            this.cbSensorVoltage.Location = new System.Drawing.Point(161, 111);
            this.cbSensorVoltage.Name = "cbSensorVoltage";
            this.cbSensorVoltage.Size = new System.Drawing.Size(209, 24);
            this.cbSensorVoltage.TabIndex = 4;
            this.cbSensorVoltage.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbSensorVoltage.SelectedIndexChanged += new System.EventHandler(this.cbSensorVoltage_Changed);
            // 
            // cbSensorAlwaysOn
            // 
            this.cbSensorAlwaysOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSensorAlwaysOn.AutoSize = true;
            this.cbSensorAlwaysOn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSensorAlwaysOn.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbSensorAlwaysOn.Location = new System.Drawing.Point(250, 137);
            this.cbSensorAlwaysOn.Name = "cbSensorAlwaysOn";
            this.cbSensorAlwaysOn.Size = new System.Drawing.Size(120, 19);
            this.cbSensorAlwaysOn.TabIndex = 6;
            this.cbSensorAlwaysOn.Text = "Sensor Always On";
            this.cbSensorAlwaysOn.UseVisualStyleBackColor = true;
            this.cbSensorAlwaysOn.CheckedChanged += new System.EventHandler(this.cbSensorAlwaysOn_CheckedChanged);
            // 
            // lblAnalogSensorVoltage
            // 
            this.lblAnalogSensorVoltage.AutoSize = true;
            this.lblAnalogSensorVoltage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnalogSensorVoltage.ForeColor = System.Drawing.Color.Black;
            this.lblAnalogSensorVoltage.Location = new System.Drawing.Point(1, 114);
            this.lblAnalogSensorVoltage.Name = "lblAnalogSensorVoltage";
            this.lblAnalogSensorVoltage.Size = new System.Drawing.Size(125, 15);
            this.lblAnalogSensorVoltage.TabIndex = 82;
            this.lblAnalogSensorVoltage.Text = "Analog Sensor Voltage";
            // 
            // tbSensorOnTime
            // 
            this.tbSensorOnTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSensorOnTime.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSensorOnTime.Location = new System.Drawing.Point(161, 134);
            this.tbSensorOnTime.Name = "tbSensorOnTime";
            this.tbSensorOnTime.Size = new System.Drawing.Size(83, 23);
            this.tbSensorOnTime.TabIndex = 5;
            this.tbSensorOnTime.TextChanged += new System.EventHandler(this.tbSensorOnTime_TextChanged);
            // 
            // lblAnalogSensorOnTime
            // 
            this.lblAnalogSensorOnTime.AutoSize = true;
            this.lblAnalogSensorOnTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnalogSensorOnTime.ForeColor = System.Drawing.Color.Black;
            this.lblAnalogSensorOnTime.Location = new System.Drawing.Point(1, 137);
            this.lblAnalogSensorOnTime.Name = "lblAnalogSensorOnTime";
            this.lblAnalogSensorOnTime.Size = new System.Drawing.Size(159, 15);
            this.lblAnalogSensorOnTime.TabIndex = 83;
            this.lblAnalogSensorOnTime.Text = "Analog Sensor On Time (sec)";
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
            this.cbGPSAutomaticUpdateInterval.Location = new System.Drawing.Point(161, 178);
            this.cbGPSAutomaticUpdateInterval.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbGPSAutomaticUpdateInterval.MaxDropDownItems = 64;
            this.cbGPSAutomaticUpdateInterval.Name = "cbGPSAutomaticUpdateInterval";
            this.cbGPSAutomaticUpdateInterval.Size = new System.Drawing.Size(209, 24);
            this.cbGPSAutomaticUpdateInterval.TabIndex = 7;
            this.cbGPSAutomaticUpdateInterval.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbGPSAutomaticUpdateInterval.SelectedIndexChanged += new System.EventHandler(this.cbGPSAutomaticUpdateInterval_Changed);
            // 
            // lblGPSAutomaticUpdateInterval
            // 
            this.lblGPSAutomaticUpdateInterval.AutoSize = true;
            this.lblGPSAutomaticUpdateInterval.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGPSAutomaticUpdateInterval.ForeColor = System.Drawing.Color.Black;
            this.lblGPSAutomaticUpdateInterval.Location = new System.Drawing.Point(1, 181);
            this.lblGPSAutomaticUpdateInterval.Name = "lblGPSAutomaticUpdateInterval";
            this.lblGPSAutomaticUpdateInterval.Size = new System.Drawing.Size(111, 15);
            this.lblGPSAutomaticUpdateInterval.TabIndex = 85;
            this.lblGPSAutomaticUpdateInterval.Text = "GPS Update Interval";
            // 
            // PowerBox
            // 
            this.PowerBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PowerBox.Controls.Add(this.lblPowerConsumptionValue2);
            this.PowerBox.Controls.Add(this.lblPowerConsumptionValue1);
            this.PowerBox.Controls.Add(this.lblPowerConsumptionDesc2);
            this.PowerBox.Controls.Add(this.lblPowerConsumptionDesc1);
            this.PowerBox.Controls.Add(this.lblAverageSensorCurrentUnits);
            this.PowerBox.Controls.Add(this.tbAverageSensorCurrent);
            this.PowerBox.Controls.Add(this.lblPowerAverageAINSensorCurrent);
            this.PowerBox.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PowerBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.PowerBox.Location = new System.Drawing.Point(12, 217);
            this.PowerBox.Name = "PowerBox";
            this.PowerBox.Size = new System.Drawing.Size(374, 88);
            this.PowerBox.TabIndex = 86;
            this.PowerBox.TabStop = false;
            this.PowerBox.Text = "Power Consumption";
            // 
            // lblPowerConsumptionValue2
            // 
            this.lblPowerConsumptionValue2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPowerConsumptionValue2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPowerConsumptionValue2.ForeColor = System.Drawing.Color.Black;
            this.lblPowerConsumptionValue2.Location = new System.Drawing.Point(161, 66);
            this.lblPowerConsumptionValue2.Name = "lblPowerConsumptionValue2";
            this.lblPowerConsumptionValue2.Size = new System.Drawing.Size(209, 15);
            this.lblPowerConsumptionValue2.TabIndex = 57;
            this.lblPowerConsumptionValue2.Text = "Unknown";
            // 
            // lblPowerConsumptionValue1
            // 
            this.lblPowerConsumptionValue1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPowerConsumptionValue1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPowerConsumptionValue1.ForeColor = System.Drawing.Color.Black;
            this.lblPowerConsumptionValue1.Location = new System.Drawing.Point(161, 44);
            this.lblPowerConsumptionValue1.Name = "lblPowerConsumptionValue1";
            this.lblPowerConsumptionValue1.Size = new System.Drawing.Size(209, 15);
            this.lblPowerConsumptionValue1.TabIndex = 56;
            this.lblPowerConsumptionValue1.Text = "Unknown";
            // 
            // lblPowerConsumptionDesc2
            // 
            this.lblPowerConsumptionDesc2.AutoSize = true;
            this.lblPowerConsumptionDesc2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPowerConsumptionDesc2.ForeColor = System.Drawing.Color.Black;
            this.lblPowerConsumptionDesc2.Location = new System.Drawing.Point(6, 66);
            this.lblPowerConsumptionDesc2.Name = "lblPowerConsumptionDesc2";
            this.lblPowerConsumptionDesc2.Size = new System.Drawing.Size(154, 15);
            this.lblPowerConsumptionDesc2.TabIndex = 55;
            this.lblPowerConsumptionDesc2.Text = "Average Current @ 3.3 VDC:";
            // 
            // lblPowerConsumptionDesc1
            // 
            this.lblPowerConsumptionDesc1.AutoSize = true;
            this.lblPowerConsumptionDesc1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPowerConsumptionDesc1.ForeColor = System.Drawing.Color.Black;
            this.lblPowerConsumptionDesc1.Location = new System.Drawing.Point(6, 44);
            this.lblPowerConsumptionDesc1.Name = "lblPowerConsumptionDesc1";
            this.lblPowerConsumptionDesc1.Size = new System.Drawing.Size(144, 15);
            this.lblPowerConsumptionDesc1.TabIndex = 54;
            this.lblPowerConsumptionDesc1.Text = "New Battery Life Estimate:";
            // 
            // lblAverageSensorCurrentUnits
            // 
            this.lblAverageSensorCurrentUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAverageSensorCurrentUnits.AutoSize = true;
            this.lblAverageSensorCurrentUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAverageSensorCurrentUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAverageSensorCurrentUnits.Location = new System.Drawing.Point(340, 23);
            this.lblAverageSensorCurrentUnits.Margin = new System.Windows.Forms.Padding(3);
            this.lblAverageSensorCurrentUnits.Name = "lblAverageSensorCurrentUnits";
            this.lblAverageSensorCurrentUnits.Size = new System.Drawing.Size(26, 15);
            this.lblAverageSensorCurrentUnits.TabIndex = 53;
            this.lblAverageSensorCurrentUnits.Text = "mA";
            this.lblAverageSensorCurrentUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbAverageSensorCurrent
            // 
            this.tbAverageSensorCurrent.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAverageSensorCurrent.Location = new System.Drawing.Point(161, 19);
            this.tbAverageSensorCurrent.MaxLength = 4;
            this.tbAverageSensorCurrent.Name = "tbAverageSensorCurrent";
            this.tbAverageSensorCurrent.Size = new System.Drawing.Size(209, 23);
            this.tbAverageSensorCurrent.TabIndex = 0;
            this.tbAverageSensorCurrent.Text = "0";
            this.tbAverageSensorCurrent.TextChanged += new System.EventHandler(this.tbAverageSensorCurrent_TextChanged);
            this.tbAverageSensorCurrent.Leave += new System.EventHandler(this.tbAverageSensorCurrent_Leave);
            // 
            // lblPowerAverageAINSensorCurrent
            // 
            this.lblPowerAverageAINSensorCurrent.AutoSize = true;
            this.lblPowerAverageAINSensorCurrent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPowerAverageAINSensorCurrent.ForeColor = System.Drawing.Color.Black;
            this.lblPowerAverageAINSensorCurrent.Location = new System.Drawing.Point(6, 22);
            this.lblPowerAverageAINSensorCurrent.Name = "lblPowerAverageAINSensorCurrent";
            this.lblPowerAverageAINSensorCurrent.Size = new System.Drawing.Size(134, 15);
            this.lblPowerAverageAINSensorCurrent.TabIndex = 51;
            this.lblPowerAverageAINSensorCurrent.Text = "Average Sensor Current:";
            // 
            // lblRangerType
            // 
            this.lblRangerType.AutoSize = true;
            this.lblRangerType.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRangerType.ForeColor = System.Drawing.Color.Black;
            this.lblRangerType.Location = new System.Drawing.Point(1, 23);
            this.lblRangerType.Name = "lblRangerType";
            this.lblRangerType.Size = new System.Drawing.Size(71, 15);
            this.lblRangerType.TabIndex = 88;
            this.lblRangerType.Text = "Ranger Type";
            // 
            // cbRangerType
            // 
            this.cbRangerType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbRangerType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbRangerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRangerType.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbRangerType.Items.AddRange(new object[] {
            "Standard (with optional A2D1 Sensor Daughtercard)",
            "Modbus (with RS485 Interface Daughtercard)",
            "HART (with HART Interface Daughtercard)",
            "SDI-12 (with SDI-12 Interface Daughtercard)",
            "Pressure Ranger (with Built-in 3.3V Pressure Sensor)",
            "DIN Mount (with DIN Mount Enclosure and Bracket)"});
            this.cbRangerType.Location = new System.Drawing.Point(77, 20);
            this.cbRangerType.Name = "cbRangerType";
            this.cbRangerType.Size = new System.Drawing.Size(293, 24);
            this.cbRangerType.TabIndex = 0;
            this.cbRangerType.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbRangerType.SelectedIndexChanged += new System.EventHandler(this.cbHardwareConfig_Changed);
            // 
            // cbSampleInterval
            // 
            this.cbSampleInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSampleInterval.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSampleInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleInterval.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSampleInterval.Items.AddRange(new object[] {
            "Report Interval",
            "5 seconds",
            "10 seconds",
            "15 seconds",
            "30 seconds",
            "60 seconds"});
            this.cbSampleInterval.Location = new System.Drawing.Point(161, 88);
            this.cbSampleInterval.Name = "cbSampleInterval";
            this.cbSampleInterval.Size = new System.Drawing.Size(209, 24);
            this.cbSampleInterval.TabIndex = 3;
            this.cbSampleInterval.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbSampleInterval.SelectedIndexChanged += new System.EventHandler(this.cbSampleInterval_SelectedIndexChanged);
            // 
            // lblSensorSampleInterval
            // 
            this.lblSensorSampleInterval.AutoSize = true;
            this.lblSensorSampleInterval.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorSampleInterval.ForeColor = System.Drawing.Color.Black;
            this.lblSensorSampleInterval.Location = new System.Drawing.Point(1, 91);
            this.lblSensorSampleInterval.Name = "lblSensorSampleInterval";
            this.lblSensorSampleInterval.Size = new System.Drawing.Size(126, 15);
            this.lblSensorSampleInterval.TabIndex = 105;
            this.lblSensorSampleInterval.Text = "Sensor Sample Interval";
            // 
            // cbCellularRadioMode
            // 
            this.cbCellularRadioMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCellularRadioMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCellularRadioMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCellularRadioMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCellularRadioMode.Items.AddRange(new object[] {
            "LTE-M",
            "NB-IoT"});
            this.cbCellularRadioMode.Location = new System.Drawing.Point(161, 43);
            this.cbCellularRadioMode.Name = "cbCellularRadioMode";
            this.cbCellularRadioMode.Size = new System.Drawing.Size(209, 24);
            this.cbCellularRadioMode.TabIndex = 1;
            this.cbCellularRadioMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbCellularRadioMode.SelectedIndexChanged += new System.EventHandler(this.cbCellularRadioMode_Changed);
            // 
            // lblCellularRadioMode
            // 
            this.lblCellularRadioMode.AutoSize = true;
            this.lblCellularRadioMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCellularRadioMode.ForeColor = System.Drawing.Color.Black;
            this.lblCellularRadioMode.Location = new System.Drawing.Point(1, 46);
            this.lblCellularRadioMode.Name = "lblCellularRadioMode";
            this.lblCellularRadioMode.Size = new System.Drawing.Size(114, 15);
            this.lblCellularRadioMode.TabIndex = 107;
            this.lblCellularRadioMode.Text = "Cellular Radio Mode";
            // 
            // lblSensorPollingTime
            // 
            this.lblSensorPollingTime.AutoSize = true;
            this.lblSensorPollingTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorPollingTime.ForeColor = System.Drawing.Color.Black;
            this.lblSensorPollingTime.Location = new System.Drawing.Point(1, 159);
            this.lblSensorPollingTime.Name = "lblSensorPollingTime";
            this.lblSensorPollingTime.Size = new System.Drawing.Size(139, 15);
            this.lblSensorPollingTime.TabIndex = 108;
            this.lblSensorPollingTime.Text = "Device Polling Time (sec)";
            // 
            // tbSensorPollingTime
            // 
            this.tbSensorPollingTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSensorPollingTime.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSensorPollingTime.Location = new System.Drawing.Point(161, 156);
            this.tbSensorPollingTime.Name = "tbSensorPollingTime";
            this.tbSensorPollingTime.Size = new System.Drawing.Size(209, 23);
            this.tbSensorPollingTime.TabIndex = 109;
            this.tbSensorPollingTime.TextChanged += new System.EventHandler(this.tbSensorPollingTime_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbSensorPollingTime);
            this.groupBox1.Controls.Add(this.lblSensorPollingTime);
            this.groupBox1.Controls.Add(this.cbCellularRadioMode);
            this.groupBox1.Controls.Add(this.lblCellularRadioMode);
            this.groupBox1.Controls.Add(this.cbSensorVoltage);
            this.groupBox1.Controls.Add(this.cbSampleInterval);
            this.groupBox1.Controls.Add(this.lblSensorSampleInterval);
            this.groupBox1.Controls.Add(this.cbRangerType);
            this.groupBox1.Controls.Add(this.lblRangerType);
            this.groupBox1.Controls.Add(this.cbGPSAutomaticUpdateInterval);
            this.groupBox1.Controls.Add(this.lblGPSAutomaticUpdateInterval);
            this.groupBox1.Controls.Add(this.cbSensorAlwaysOn);
            this.groupBox1.Controls.Add(this.lblAnalogSensorVoltage);
            this.groupBox1.Controls.Add(this.lblAnalogSensorOnTime);
            this.groupBox1.Controls.Add(this.lblReportInterval);
            this.groupBox1.Controls.Add(this.tbSensorOnTime);
            this.groupBox1.Controls.Add(this.tbReportInterval);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.groupBox1.Location = new System.Drawing.Point(12, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(374, 209);
            this.groupBox1.TabIndex = 110;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // frmPowerCalculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(398, 318);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.PowerBox);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmPowerCalculator";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Battery Life Calculator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPowerCalculator_FormClosing);
            this.PowerBox.ResumeLayout(false);
            this.PowerBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TextBox tbReportInterval;
        private System.Windows.Forms.Label lblReportInterval;
        private System.Windows.Forms.ComboBox cbSensorVoltage;
        private System.Windows.Forms.CheckBox cbSensorAlwaysOn;
        private System.Windows.Forms.Label lblAnalogSensorVoltage;
        private System.Windows.Forms.TextBox tbSensorOnTime;
        private System.Windows.Forms.Label lblAnalogSensorOnTime;
        private System.Windows.Forms.ComboBox cbGPSAutomaticUpdateInterval;
        private System.Windows.Forms.Label lblGPSAutomaticUpdateInterval;
        private System.Windows.Forms.GroupBox PowerBox;
        private System.Windows.Forms.Label lblAverageSensorCurrentUnits;
        private System.Windows.Forms.TextBox tbAverageSensorCurrent;
        private System.Windows.Forms.Label lblPowerAverageAINSensorCurrent;
        private System.Windows.Forms.Label lblPowerConsumptionValue2;
        private System.Windows.Forms.Label lblPowerConsumptionValue1;
        private System.Windows.Forms.Label lblPowerConsumptionDesc2;
        private System.Windows.Forms.Label lblPowerConsumptionDesc1;
        private System.Windows.Forms.Label lblRangerType;
        private System.Windows.Forms.ComboBox cbRangerType;
        private System.Windows.Forms.ComboBox cbSampleInterval;
        private System.Windows.Forms.Label lblSensorSampleInterval;
        private System.Windows.Forms.ComboBox cbCellularRadioMode;
        private System.Windows.Forms.Label lblCellularRadioMode;
        private System.Windows.Forms.Label lblSensorPollingTime;
        private System.Windows.Forms.TextBox tbSensorPollingTime;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
