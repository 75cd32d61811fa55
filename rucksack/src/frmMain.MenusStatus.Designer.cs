namespace rucksack
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmMain : System.Windows.Forms.Form
    {
        private void InitializeComponentPart2()
        {
            this.toolsMenu.ForeColor = System.Drawing.Color.White;
            this.toolsMenu.Name = "toolsMenu";
            this.toolsMenu.Size = new System.Drawing.Size(51, 21);
            this.toolsMenu.Text = "Tools";
            //
            // updateFirmwareMenuItem
            //
            this.updateFirmwareMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.updateFirmwareMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.updateFirmwareMenuItem.ForeColor = System.Drawing.Color.White;
            this.updateFirmwareMenuItem.Name = "updateFirmwareMenuItem";
            this.updateFirmwareMenuItem.Size = new System.Drawing.Size(209, 22);
            this.updateFirmwareMenuItem.Text = "Update Firmware";
            this.updateFirmwareMenuItem.Click += new System.EventHandler(this.updateFirmwareMenuItem_Click);
            //
            // batteryLifeCalculatorToolStripMenuItem
            //

            this.batteryLifeCalculatorToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.batteryLifeCalculatorToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.batteryLifeCalculatorToolStripMenuItem.Name = "batteryLifeCalculatorToolStripMenuItem";
            this.batteryLifeCalculatorToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.batteryLifeCalculatorToolStripMenuItem.Text = "Battery Life Calculator";
            this.batteryLifeCalculatorToolStripMenuItem.Click += new System.EventHandler(this.batteryLifeCalculatorToolStripMenuItem_Click);
            //
            // rebootRangerMenuItem
            //
            this.rebootRangerMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.rebootRangerMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.rebootRangerMenuItem.ForeColor = System.Drawing.Color.White;
            this.rebootRangerMenuItem.Name = "rebootRangerMenuItem";
            this.rebootRangerMenuItem.Size = new System.Drawing.Size(209, 22);
            this.rebootRangerMenuItem.Text = "Reboot";
            this.rebootRangerMenuItem.Visible = false;
            this.rebootRangerMenuItem.Click += new System.EventHandler(this.rebootRangerMenuItem_Click);
            //
            // factoryResetRangerMenuItem
            //
            this.factoryResetRangerMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.factoryResetRangerMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.factoryResetRangerMenuItem.ForeColor = System.Drawing.Color.White;
            this.factoryResetRangerMenuItem.Name = "factoryResetRangerMenuItem";
            this.factoryResetRangerMenuItem.Size = new System.Drawing.Size(209, 22);
            this.factoryResetRangerMenuItem.Text = "Factory Reset";
            this.factoryResetRangerMenuItem.Visible = false;
            this.factoryResetRangerMenuItem.Click += new System.EventHandler(this.factoryResetRangerMenuItem_Click);
            //
            // terminalMenuItem
            //
            this.terminalMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.terminalMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.terminalMenuItem.ForeColor = System.Drawing.Color.White;
            this.terminalMenuItem.Name = "terminalMenuItem";
            this.terminalMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.terminalMenuItem.Size = new System.Drawing.Size(209, 22);
            this.terminalMenuItem.Text = "Terminal";
            this.terminalMenuItem.Click += new System.EventHandler(this.terminalMenuItem_Click);
            //
            // optionsMenuItem
            //
            this.optionsMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.optionsMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.optionsMenuItem.ForeColor = System.Drawing.Color.White;
            this.optionsMenuItem.Name = "optionsMenuItem";
            this.optionsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.optionsMenuItem.Size = new System.Drawing.Size(209, 22);
            this.optionsMenuItem.Text = "Options";
            this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);
            //
            // logToolStripMenuItem
            //
            this.logToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.logToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.logToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openLogsDirectoryMenuItem,
            this.viewLogFileMenuItem,
            this.emailLogFileToSupportMenuItem});
            this.logToolStripMenuItem.Font = new Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.logToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(42, 21);
            this.logToolStripMenuItem.Text = "Log";
            //
            // openLogsDirectoryMenuItem
            //
            this.openLogsDirectoryMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.openLogsDirectoryMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openLogsDirectoryMenuItem.ForeColor = System.Drawing.Color.White;
            this.openLogsDirectoryMenuItem.Name = "openLogsDirectoryMenuItem";
            this.openLogsDirectoryMenuItem.Size = new System.Drawing.Size(243, 22);
            this.openLogsDirectoryMenuItem.Text = "Open Log Directory";
            this.openLogsDirectoryMenuItem.Click += new System.EventHandler(this.openLogsDirectoryMenuItem_Click);
            //
            // viewLogFileMenuItem
            //
            this.viewLogFileMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.viewLogFileMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.viewLogFileMenuItem.ForeColor = System.Drawing.Color.White;
            this.viewLogFileMenuItem.Name = "viewLogFileMenuItem";
            this.viewLogFileMenuItem.Size = new System.Drawing.Size(243, 22);
            this.viewLogFileMenuItem.Text = "Open Log File in Text Editor";
            this.viewLogFileMenuItem.Click += new System.EventHandler(this.viewLogFileMenuItem_Click);
            //
            // emailLogFileToSupportMenuItem
            //
            this.emailLogFileToSupportMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.emailLogFileToSupportMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.emailLogFileToSupportMenuItem.ForeColor = System.Drawing.Color.White;
            this.emailLogFileToSupportMenuItem.Name = "emailLogFileToSupportMenuItem";
            this.emailLogFileToSupportMenuItem.Size = new System.Drawing.Size(243, 22);
            this.emailLogFileToSupportMenuItem.Text = "Email Log File to Support";
            this.emailLogFileToSupportMenuItem.Click += new System.EventHandler(this.emailLogFileToSupportMenuItem_Click);
            //
            // helpMenu
            //
            this.helpMenu.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.helpMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fenleTecCloudMenuItem,
            this.fenleTecWebsiteToolStripMenuItem,
            this.rangerProductPageToolStripMenuItem,
            this.sparkPlugSpecificationToolStripMenuItem,
            this.installDriversToolStripMenuItem,
            this.openDeviceManagerMenuItem,
            this.displayTipsToolStripMenuItem,
            this.aboutMenuItem});
            this.helpMenu.Font = new Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.helpMenu.ForeColor = System.Drawing.Color.White;
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Size = new System.Drawing.Size(48, 21);
            this.helpMenu.Text = "Help";
            //
            // fenleTecCloudMenuItem
            //
            this.fenleTecCloudMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.fenleTecCloudMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fenleTecCloudMenuItem.ForeColor = System.Drawing.Color.White;
            this.fenleTecCloudMenuItem.Name = "fenleTecCloudMenuItem";
            this.fenleTecCloudMenuItem.Size = new System.Drawing.Size(244, 22);
            this.fenleTecCloudMenuItem.Text = "FenleTec Cloud Login";
            this.fenleTecCloudMenuItem.Click += new System.EventHandler(this.fenleTecCloudMenuItem_Click);
            //
            // fenleTecWebsiteToolStripMenuItem
            //
            this.fenleTecWebsiteToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.fenleTecWebsiteToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fenleTecWebsiteToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.fenleTecWebsiteToolStripMenuItem.Name = "fenleTecWebsiteToolStripMenuItem";
            this.fenleTecWebsiteToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.fenleTecWebsiteToolStripMenuItem.Text = "FenleTec Website";
            this.fenleTecWebsiteToolStripMenuItem.Click += new System.EventHandler(this.fenleTecWebsiteToolStripMenuItem_Click);
            //
            // rangerProductPageToolStripMenuItem
            //
            this.rangerProductPageToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.rangerProductPageToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.rangerProductPageToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.rangerProductPageToolStripMenuItem.Name = "rangerProductPageToolStripMenuItem";
            this.rangerProductPageToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.rangerProductPageToolStripMenuItem.Text = "Ranger Product Webpage";
            this.rangerProductPageToolStripMenuItem.Click += new System.EventHandler(this.rangerProductPageToolStripMenuItem_Click);
            //
            // sparkPlugSpecificationToolStripMenuItem
            //
            this.sparkPlugSpecificationToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.sparkPlugSpecificationToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sparkPlugSpecificationToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.sparkPlugSpecificationToolStripMenuItem.Name = "sparkPlugSpecificationToolStripMenuItem";
            this.sparkPlugSpecificationToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.sparkPlugSpecificationToolStripMenuItem.Text = "Sparkplug Specification PDF";
            this.sparkPlugSpecificationToolStripMenuItem.Click += new System.EventHandler(this.sparkPlugSpecificationToolStripMenuItem_Click);
            //
            // installDriversToolStripMenuItem
            //
            this.installDriversToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.installDriversToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.installDriversToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.installFTDIUSBtoSerialDriverToolStripMenuItem});
            this.installDriversToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.installDriversToolStripMenuItem.Name = "installDriversToolStripMenuItem";
            this.installDriversToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.installDriversToolStripMenuItem.Text = "Install Drivers";
            //
            // installFTDIUSBtoSerialDriverToolStripMenuItem
            //
            this.installFTDIUSBtoSerialDriverToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.installFTDIUSBtoSerialDriverToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.installFTDIUSBtoSerialDriverToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.installFTDIUSBtoSerialDriverToolStripMenuItem.Name = "installFTDIUSBtoSerialDriverToolStripMenuItem";
            this.installFTDIUSBtoSerialDriverToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.installFTDIUSBtoSerialDriverToolStripMenuItem.Text = "Install FTDI USB-to-Serial Driver";
            this.installFTDIUSBtoSerialDriverToolStripMenuItem.Click += new System.EventHandler(this.installFTDIUSBtoSerialDriverToolStripMenuItem_Click);
            //
            // openDeviceManagerMenuItem
            //
            this.openDeviceManagerMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.openDeviceManagerMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openDeviceManagerMenuItem.ForeColor = System.Drawing.Color.White;
            this.openDeviceManagerMenuItem.Name = "openDeviceManagerMenuItem";
            this.openDeviceManagerMenuItem.Size = new System.Drawing.Size(244, 22);
            this.openDeviceManagerMenuItem.Text = "Windows Device Manager";
            this.openDeviceManagerMenuItem.Click += new System.EventHandler(this.openDeviceManagerMenuItem_Click);
            //
            // displayTipsToolStripMenuItem
            //
            this.displayTipsToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.displayTipsToolStripMenuItem.Checked = true;
            this.displayTipsToolStripMenuItem.CheckOnClick = true;
            this.displayTipsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayTipsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.displayTipsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.includeTagPropertiesToolStripMenuItem});
            this.displayTipsToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.displayTipsToolStripMenuItem.Name = "displayTipsToolStripMenuItem";
            this.displayTipsToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.displayTipsToolStripMenuItem.Text = "Display ToolTips";
            this.displayTipsToolStripMenuItem.CheckedChanged += new System.EventHandler(this.displayTipsToolStripMenuItem_CheckedChanged);
            //
            // includeTagPropertiesToolStripMenuItem
            //
            this.includeTagPropertiesToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.includeTagPropertiesToolStripMenuItem.Checked = true;
            this.includeTagPropertiesToolStripMenuItem.CheckOnClick = true;
            this.includeTagPropertiesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.includeTagPropertiesToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.includeTagPropertiesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.includeTagPropertiesToolStripMenuItem.Name = "includeTagPropertiesToolStripMenuItem";
            this.includeTagPropertiesToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.includeTagPropertiesToolStripMenuItem.Text = "Include Tag Properties";
            this.includeTagPropertiesToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.includeTagPropertiesToolStripMenuItem_CheckedChanged);
            //
            // aboutMenuItem
            //
            this.aboutMenuItem.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.aboutMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.aboutMenuItem.ForeColor = System.Drawing.Color.White;
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(244, 22);
            this.aboutMenuItem.Text = "About";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            //
            // systemStatusBox
            //
            this.systemStatusBox.Controls.Add(this.lblSystemStsFWRev);
            this.systemStatusBox.Controls.Add(this.lblSystemStsUptime);
            this.systemStatusBox.Controls.Add(this.lblFWVersion);
            this.systemStatusBox.Controls.Add(this.lblSystemUptime);
            this.systemStatusBox.Font = new Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.systemStatusBox.ForeColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.systemStatusBox.Location = new System.Drawing.Point(12, 152);
            this.systemStatusBox.Name = "systemStatusBox";
            this.systemStatusBox.Size = new System.Drawing.Size(267, 62);
            this.systemStatusBox.TabIndex = 3;
            this.systemStatusBox.TabStop = false;
            this.systemStatusBox.Text = "System Status";
            //
            // lblSystemStsFWRev
            //
            this.lblSystemStsFWRev.AutoSize = true;
            this.lblSystemStsFWRev.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemStsFWRev.ForeColor = System.Drawing.Color.Black;
            this.lblSystemStsFWRev.Location = new System.Drawing.Point(6, 22);
            this.lblSystemStsFWRev.Name = "lblSystemStsFWRev";
            this.lblSystemStsFWRev.Size = new System.Drawing.Size(59, 15);
            this.lblSystemStsFWRev.TabIndex = 2;
            this.lblSystemStsFWRev.Text = "Firmware:";
            //
            // lblSystemStsUptime
            //
            this.lblSystemStsUptime.AutoSize = true;
            this.lblSystemStsUptime.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemStsUptime.ForeColor = System.Drawing.Color.Black;
            this.lblSystemStsUptime.Location = new System.Drawing.Point(6, 40);
            this.lblSystemStsUptime.Name = "lblSystemStsUptime";
            this.lblSystemStsUptime.Size = new System.Drawing.Size(90, 15);
            this.lblSystemStsUptime.TabIndex = 0;
            this.lblSystemStsUptime.Text = "System Uptime:";
            //
            // lblFWVersion
            //
            this.lblFWVersion.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFWVersion.ForeColor = System.Drawing.Color.Black;
            this.lblFWVersion.Location = new System.Drawing.Point(63, 22);
            this.lblFWVersion.Name = "lblFWVersion";
            this.lblFWVersion.Size = new System.Drawing.Size(199, 15);
            this.lblFWVersion.TabIndex = 4;
            this.lblFWVersion.Text = "Unknown";
            this.lblFWVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblSystemUptime
            //
            this.lblSystemUptime.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemUptime.ForeColor = System.Drawing.Color.Black;
            this.lblSystemUptime.Location = new System.Drawing.Point(102, 40);
            this.lblSystemUptime.Name = "lblSystemUptime";
            this.lblSystemUptime.Size = new System.Drawing.Size(160, 15);
            this.lblSystemUptime.TabIndex = 6;
            this.lblSystemUptime.Text = "Unknown";
            this.lblSystemUptime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // statusStripLabel
            //
            this.statusStripLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusStripLabel.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStripLabel.ForeColor = System.Drawing.Color.White;
            this.statusStripLabel.Name = "statusStripLabel";
            this.statusStripLabel.Size = new System.Drawing.Size(0, 17);
            //
            // btnRefreshStatus
            //
            this.btnRefreshStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefreshStatus.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnRefreshStatus.Enabled = false;
            this.btnRefreshStatus.FlatAppearance.BorderSize = 0;
            this.btnRefreshStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshStatus.Font = new Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshStatus.ForeColor = System.Drawing.Color.White;
            this.btnRefreshStatus.Location = new System.Drawing.Point(12, 566);
            this.btnRefreshStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshStatus.Name = "btnRefreshStatus";
            this.btnRefreshStatus.Size = new System.Drawing.Size(267, 41);
            this.btnRefreshStatus.TabIndex = 2;
            this.btnRefreshStatus.Text = "Refresh Status";
            this.btnRefreshStatus.UseVisualStyleBackColor = false;
            this.btnRefreshStatus.Click += new System.EventHandler(this.btnRefreshStatus_Click);
            //
            // modemBox
            //
            this.modemBox.Controls.Add(this.lblModemStsRSRQ);
            this.modemBox.Controls.Add(this.lblRSRQ);
            this.modemBox.Controls.Add(this.lblRSRP);
            this.modemBox.Controls.Add(this.lblModemStsRSRP);
            this.modemBox.Controls.Add(this.lblNetworkOperator);
            this.modemBox.Controls.Add(this.lblRegistration);
            this.modemBox.Controls.Add(this.lblModemState);
            this.modemBox.Controls.Add(this.lblModemStsRegistration);
            this.modemBox.Controls.Add(this.lblModemStsState);
            this.modemBox.Controls.Add(this.lblModemStsNwkOper);
            this.modemBox.Font = new Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modemBox.ForeColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.modemBox.Location = new System.Drawing.Point(12, 220);
            this.modemBox.Name = "modemBox";
            this.modemBox.Size = new System.Drawing.Size(267, 115);
            this.modemBox.TabIndex = 10;
            this.modemBox.TabStop = false;
            this.modemBox.Text = "Modem Status";
            //
            // lblModemStsRSRQ
            //
            this.lblModemStsRSRQ.AutoSize = true;
            this.lblModemStsRSRQ.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModemStsRSRQ.ForeColor = System.Drawing.Color.Black;
            this.lblModemStsRSRQ.Location = new System.Drawing.Point(6, 94);
            this.lblModemStsRSRQ.Name = "lblModemStsRSRQ";
            this.lblModemStsRSRQ.Size = new System.Drawing.Size(123, 15);
            this.lblModemStsRSRQ.TabIndex = 15;
            this.lblModemStsRSRQ.Text = "Signal Quality (RSRQ):";
            this.lblModemStsRSRQ.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModemStsRSRQ.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // lblRSRQ
            //
            this.lblRSRQ.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRSRQ.ForeColor = System.Drawing.Color.Black;
            this.lblRSRQ.Location = new System.Drawing.Point(140, 94);
            this.lblRSRQ.Name = "lblRSRQ";
            this.lblRSRQ.Size = new System.Drawing.Size(122, 15);
            this.lblRSRQ.TabIndex = 14;
            this.lblRSRQ.Text = "Unknown";
            this.lblRSRQ.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblRSRP
            //
            this.lblRSRP.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRSRP.ForeColor = System.Drawing.Color.Black;
            this.lblRSRP.Location = new System.Drawing.Point(140, 76);
            this.lblRSRP.Name = "lblRSRP";
            this.lblRSRP.Size = new System.Drawing.Size(122, 15);
            this.lblRSRP.TabIndex = 13;
            this.lblRSRP.Text = "Unknown";
            this.lblRSRP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblModemStsRSRP
            //
            this.lblModemStsRSRP.AutoSize = true;
            this.lblModemStsRSRP.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModemStsRSRP.ForeColor = System.Drawing.Color.Black;
            this.lblModemStsRSRP.Location = new System.Drawing.Point(6, 76);
            this.lblModemStsRSRP.Name = "lblModemStsRSRP";
            this.lblModemStsRSRP.Size = new System.Drawing.Size(128, 15);
            this.lblModemStsRSRP.TabIndex = 12;
            this.lblModemStsRSRP.Text = "Signal Strength (RSRP):";
            this.lblModemStsRSRP.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModemStsRSRP.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // lblNetworkOperator
            //
            this.lblNetworkOperator.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetworkOperator.ForeColor = System.Drawing.Color.Black;
            this.lblNetworkOperator.Location = new System.Drawing.Point(117, 58);
            this.lblNetworkOperator.Name = "lblNetworkOperator";
            this.lblNetworkOperator.Size = new System.Drawing.Size(145, 15);
            this.lblNetworkOperator.TabIndex = 6;
            this.lblNetworkOperator.Text = "Unknown";
            this.lblNetworkOperator.UseMnemonic = false;
            this.lblNetworkOperator.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblRegistration
            //
            this.lblRegistration.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRegistration.ForeColor = System.Drawing.Color.Black;
            this.lblRegistration.Location = new System.Drawing.Point(85, 40);
            this.lblRegistration.Name = "lblRegistration";
            this.lblRegistration.Size = new System.Drawing.Size(177, 15);
            this.lblRegistration.TabIndex = 5;
            this.lblRegistration.Text = "Unknown";
            this.lblRegistration.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblModemState
            //
            this.lblModemState.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModemState.ForeColor = System.Drawing.Color.Black;
            this.lblModemState.Location = new System.Drawing.Point(48, 22);
            this.lblModemState.Name = "lblModemState";
            this.lblModemState.Size = new System.Drawing.Size(214, 15);
            this.lblModemState.TabIndex = 4;
            this.lblModemState.Text = "Unknown";
            this.lblModemState.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblModemStsRegistration
            //
            this.lblModemStsRegistration.AutoSize = true;
            this.lblModemStsRegistration.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModemStsRegistration.ForeColor = System.Drawing.Color.Black;
            this.lblModemStsRegistration.Location = new System.Drawing.Point(6, 40);
            this.lblModemStsRegistration.Name = "lblModemStsRegistration";
            this.lblModemStsRegistration.Size = new System.Drawing.Size(73, 15);
            this.lblModemStsRegistration.TabIndex = 3;
            this.lblModemStsRegistration.Text = "Registration:";
            //
            // lblModemStsState
            //
            this.lblModemStsState.AutoSize = true;
            this.lblModemStsState.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModemStsState.ForeColor = System.Drawing.Color.Black;
            this.lblModemStsState.Location = new System.Drawing.Point(6, 22);
            this.lblModemStsState.Name = "lblModemStsState";
            this.lblModemStsState.Size = new System.Drawing.Size(36, 15);
            this.lblModemStsState.TabIndex = 2;
            this.lblModemStsState.Text = "State:";
            //
            // lblModemStsNwkOper
            //
            this.lblModemStsNwkOper.AutoSize = true;
            this.lblModemStsNwkOper.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModemStsNwkOper.ForeColor = System.Drawing.Color.Black;
            this.lblModemStsNwkOper.Location = new System.Drawing.Point(6, 58);
            this.lblModemStsNwkOper.Name = "lblModemStsNwkOper";
            this.lblModemStsNwkOper.Size = new System.Drawing.Size(105, 15);
            this.lblModemStsNwkOper.TabIndex = 0;
            this.lblModemStsNwkOper.Text = "Network Operator:";
            //
            // reportedMetricsBox
            //
            this.reportedMetricsBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reportedMetricsBox.Controls.Add(this.btnUpdateReportedMetrics);
            this.reportedMetricsBox.Controls.Add(this.reportedMetrics);
            this.reportedMetricsBox.Font = new Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportedMetricsBox.ForeColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.reportedMetricsBox.Location = new System.Drawing.Point(703, 178);
            this.reportedMetricsBox.Name = "reportedMetricsBox";
            this.reportedMetricsBox.Size = new System.Drawing.Size(347, 374);
            this.reportedMetricsBox.TabIndex = 4;
            this.reportedMetricsBox.TabStop = false;
            this.reportedMetricsBox.Text = "Reported Metrics";
            //
            // btnUpdateReportedMetrics
            //
            this.btnUpdateReportedMetrics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdateReportedMetrics.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnUpdateReportedMetrics.Enabled = false;
            this.btnUpdateReportedMetrics.FlatAppearance.BorderSize = 0;
            this.btnUpdateReportedMetrics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateReportedMetrics.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateReportedMetrics.ForeColor = System.Drawing.Color.White;
            this.btnUpdateReportedMetrics.Location = new System.Drawing.Point(6, 343);
            this.btnUpdateReportedMetrics.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUpdateReportedMetrics.Name = "btnUpdateReportedMetrics";
            this.btnUpdateReportedMetrics.Size = new System.Drawing.Size(335, 25);
            this.btnUpdateReportedMetrics.TabIndex = 1;
            this.btnUpdateReportedMetrics.Text = "Update Reported Metrics";
            this.btnUpdateReportedMetrics.UseVisualStyleBackColor = false;
            this.btnUpdateReportedMetrics.Click += new System.EventHandler(this.btnUpdateReportedMetrics_Click);
            this.btnUpdateReportedMetrics.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.btnUpdateReportedMetrics.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // reportedMetrics
            //
            this.reportedMetrics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.reportedMetrics.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.reportedMetrics.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.metric,
            this.metricValue});
            this.reportedMetrics.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportedMetrics.ForeColor = System.Drawing.SystemColors.WindowText;
            this.reportedMetrics.FullRowSelect = true;
            this.reportedMetrics.GridLines = true;
            this.reportedMetrics.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.reportedMetrics.HideSelection = false;
            this.reportedMetrics.Location = new System.Drawing.Point(2, 25);
            this.reportedMetrics.Name = "reportedMetrics";
            this.reportedMetrics.ShowItemToolTips = true;
            this.reportedMetrics.Size = new System.Drawing.Size(343, 316);
            this.reportedMetrics.TabIndex = 0;
            this.reportedMetrics.TabStop = false;
            this.reportedMetrics.UseCompatibleStateImageBehavior = false;
            this.reportedMetrics.View = System.Windows.Forms.View.Details;
            this.reportedMetrics.VirtualMode = true;
            this.reportedMetrics.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.reportedMetrics_RetrieveVirtualItem);
            this.reportedMetrics.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseClick);
            //
            // metric
            //
            this.metric.Text = "";
            this.metric.Width = 220;
            //
            // metricValue
            //
            this.metricValue.Text = "";
            this.metricValue.Width = 123;
            //
            // MQTTBox
            //
            this.MQTTBox.Controls.Add(this.lblMQTTStsAddress);
            this.MQTTBox.Controls.Add(this.lblMQTTBrokerIPPort);
            this.MQTTBox.Controls.Add(this.lblMQTTBroker);
            this.MQTTBox.Controls.Add(this.lblMQTTState);
            this.MQTTBox.Controls.Add(this.lblMQTTStsBroker);
            this.MQTTBox.Controls.Add(this.lblMQTTStsState);
            this.MQTTBox.Font = new Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MQTTBox.ForeColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.MQTTBox.Location = new System.Drawing.Point(12, 341);
            this.MQTTBox.Name = "MQTTBox";
            this.MQTTBox.Size = new System.Drawing.Size(267, 80);
            this.MQTTBox.TabIndex = 12;
            this.MQTTBox.TabStop = false;
            this.MQTTBox.Text = "MQTT Status";
            //
            // lblMQTTStsAddress
            //
            this.lblMQTTStsAddress.AutoSize = true;
            this.lblMQTTStsAddress.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMQTTStsAddress.ForeColor = System.Drawing.Color.Black;
            this.lblMQTTStsAddress.Location = new System.Drawing.Point(6, 58);
            this.lblMQTTStsAddress.Name = "lblMQTTStsAddress";
            this.lblMQTTStsAddress.Size = new System.Drawing.Size(52, 15);
            this.lblMQTTStsAddress.TabIndex = 16;
            this.lblMQTTStsAddress.Text = "Address:";
            //
            // lblMQTTBrokerIPPort
            //
            this.lblMQTTBrokerIPPort.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMQTTBrokerIPPort.ForeColor = System.Drawing.Color.Black;
            this.lblMQTTBrokerIPPort.Location = new System.Drawing.Point(64, 58);
            this.lblMQTTBrokerIPPort.Name = "lblMQTTBrokerIPPort";
            this.lblMQTTBrokerIPPort.Size = new System.Drawing.Size(198, 15);
            this.lblMQTTBrokerIPPort.TabIndex = 15;
            this.lblMQTTBrokerIPPort.Text = "Unknown";
            this.lblMQTTBrokerIPPort.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblMQTTBroker
            //
            this.lblMQTTBroker.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMQTTBroker.ForeColor = System.Drawing.Color.Black;
            this.lblMQTTBroker.Location = new System.Drawing.Point(56, 40);
            this.lblMQTTBroker.Name = "lblMQTTBroker";
            this.lblMQTTBroker.Size = new System.Drawing.Size(206, 15);
            this.lblMQTTBroker.TabIndex = 5;
            this.lblMQTTBroker.Text = "Unknown";
            this.lblMQTTBroker.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblMQTTState
            //
            this.lblMQTTState.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMQTTState.ForeColor = System.Drawing.Color.Black;
            this.lblMQTTState.Location = new System.Drawing.Point(51, 22);
            this.lblMQTTState.Name = "lblMQTTState";
            this.lblMQTTState.Size = new System.Drawing.Size(211, 15);
            this.lblMQTTState.TabIndex = 4;
            this.lblMQTTState.Text = "Unknown";
            this.lblMQTTState.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblMQTTStsBroker
            //
            this.lblMQTTStsBroker.AutoSize = true;
            this.lblMQTTStsBroker.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMQTTStsBroker.ForeColor = System.Drawing.Color.Black;
            this.lblMQTTStsBroker.Location = new System.Drawing.Point(6, 40);
            this.lblMQTTStsBroker.Name = "lblMQTTStsBroker";
            this.lblMQTTStsBroker.Size = new System.Drawing.Size(44, 15);
            this.lblMQTTStsBroker.TabIndex = 3;
            this.lblMQTTStsBroker.Text = "Broker:";
            //
            // lblMQTTStsState
            //
            this.lblMQTTStsState.AutoSize = true;
            this.lblMQTTStsState.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMQTTStsState.ForeColor = System.Drawing.Color.Black;
            this.lblMQTTStsState.Location = new System.Drawing.Point(6, 22);
            this.lblMQTTStsState.Name = "lblMQTTStsState";
            this.lblMQTTStsState.Size = new System.Drawing.Size(36, 15);
            this.lblMQTTStsState.TabIndex = 2;
            this.lblMQTTStsState.Text = "State:";
            //
            // configurationBox
            //
            this.configurationBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.configurationBox.Controls.Add(this.configurationTabControl);
            this.configurationBox.Font = new Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.configurationBox.ForeColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.configurationBox.Location = new System.Drawing.Point(285, 31);
            this.configurationBox.Name = "configurationBox";
            this.configurationBox.Size = new System.Drawing.Size(412, 576);
            this.configurationBox.TabIndex = 3;
            this.configurationBox.TabStop = false;
            this.configurationBox.Text = "Ranger Configuration";
            //
            // configurationTabControl
            //
            this.configurationTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.configurationTabControl.Controls.Add(this.rangerPage);
            this.configurationTabControl.Controls.Add(this.modemPage);
            this.configurationTabControl.Controls.Add(this.MQTTPage);
            this.configurationTabControl.Controls.Add(this.sparkplugPage);
            this.configurationTabControl.Controls.Add(this.GPSPage);
            this.configurationTabControl.Controls.Add(this.IOPage);
            this.configurationTabControl.Controls.Add(this.HARTPage);
            this.configurationTabControl.Controls.Add(this.A2Page);
            this.configurationTabControl.Controls.Add(this.ModbusPage);
            this.configurationTabControl.Controls.Add(this.flowPage);
            this.configurationTabControl.Controls.Add(this.PressurePage);
            this.configurationTabControl.Controls.Add(this.SDI12Page);
            this.configurationTabControl.Controls.Add(this.RTDPage);
            this.configurationTabControl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.configurationTabControl.Location = new System.Drawing.Point(6, 25);
            this.configurationTabControl.Name = "configurationTabControl";
            this.configurationTabControl.SelectedIndex = 0;
            this.configurationTabControl.Size = new System.Drawing.Size(400, 545);
            this.configurationTabControl.TabIndex = 0;
            this.configurationTabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.infoListView_KeyDown);
            // 
            // rangerPage
            // 
            this.rangerPage.BackColor = System.Drawing.Color.White;
            this.rangerPage.Controls.Add(this.lblSystemTimeSettings);
            this.rangerPage.Controls.Add(this.tbNTPServer);
            this.rangerPage.Controls.Add(this.lblNTPServer);
            this.rangerPage.Controls.Add(this.lblExpiredWarning);
            this.rangerPage.Controls.Add(this.btnSetRangerToDefaults);
            this.rangerPage.Controls.Add(this.btnRefreshRanger);
            this.rangerPage.Controls.Add(this.btnApplyRanger);
            this.rangerPage.Controls.Add(this.tbNodeName);
            this.rangerPage.Controls.Add(this.tbReportInterval);
            this.rangerPage.Controls.Add(this.lblReportInterval);
            this.rangerPage.Controls.Add(this.lblNodeName);
            this.rangerPage.Controls.Add(this.lblRangerSettings);
            this.rangerPage.Controls.Add(this.rangerInfo);
            this.rangerPage.Controls.Add(this.btnTestNTPServer);
            this.rangerPage.Controls.Add(this.cbSampleInterval);
            this.rangerPage.Controls.Add(this.lblSensorSampleInterval);
            this.rangerPage.Location = new System.Drawing.Point(4, 24);
            this.rangerPage.Name = "rangerPage";
            this.rangerPage.Size = new System.Drawing.Size(392, 517);
            this.rangerPage.TabIndex = 4;
            this.rangerPage.Text = "Main";
            //
            // lblSystemTimeSettings
            //
            this.lblSystemTimeSettings.AutoSize = true;
            this.lblSystemTimeSettings.Font = new Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemTimeSettings.Location = new System.Drawing.Point(3, 370);
            this.lblSystemTimeSettings.Name = "lblSystemTimeSettings";
            this.lblSystemTimeSettings.Size = new System.Drawing.Size(138, 17);
            this.lblSystemTimeSettings.TabIndex = 23;
            this.lblSystemTimeSettings.Text = "System Time Settings";
            //
            // tbNTPServer
            //
            this.tbNTPServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNTPServer.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNTPServer.Location = new System.Drawing.Point(155, 389);
            this.tbNTPServer.MaxLength = 64;
            this.tbNTPServer.Name = "tbNTPServer";
            this.tbNTPServer.Size = new System.Drawing.Size(177, 23);
            this.tbNTPServer.TabIndex = 4;
            this.tbNTPServer.TextChanged += new System.EventHandler(this.tbNTPServer_TextChanged);
            //
            // lblNTPServer
            //
            this.lblNTPServer.AutoSize = true;
            this.lblNTPServer.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNTPServer.ForeColor = System.Drawing.Color.Black;
            this.lblNTPServer.Location = new System.Drawing.Point(6, 392);
            this.lblNTPServer.Name = "lblNTPServer";
            this.lblNTPServer.Size = new System.Drawing.Size(149, 15);
            this.lblNTPServer.TabIndex = 20;
            this.lblNTPServer.Text = "Network Time (NTP) Server";
            this.lblNTPServer.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblNTPServer.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // lblExpiredWarning
            //
            this.lblExpiredWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExpiredWarning.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExpiredWarning.ForeColor = System.Drawing.Color.Red;
            this.lblExpiredWarning.Location = new System.Drawing.Point(2, 416);
            this.lblExpiredWarning.Name = "lblExpiredWarning";
            this.lblExpiredWarning.Size = new System.Drawing.Size(388, 63);
            this.lblExpiredWarning.TabIndex = 17;
            this.lblExpiredWarning.Text = "This Ranger does not have an active subscription for FenleTec Cloud. Contact Si" +
    "gnalFire for a subscription or configure a custom broker on the MQTT tab.";
            this.lblExpiredWarning.Visible = false;
            //
            // btnSetRangerToDefaults
            //
            this.btnSetRangerToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetRangerToDefaults.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnSetRangerToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetRangerToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetRangerToDefaults.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetRangerToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetRangerToDefaults.Location = new System.Drawing.Point(3, 488);
            this.btnSetRangerToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetRangerToDefaults.Name = "btnSetRangerToDefaults";
            this.btnSetRangerToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetRangerToDefaults.TabIndex = 8;
            this.btnSetRangerToDefaults.Text = "Set to Defaults";
            this.btnSetRangerToDefaults.UseVisualStyleBackColor = false;
            this.btnSetRangerToDefaults.Click += new System.EventHandler(this.btnSetRangerToDefaults_Click);
            //
            // btnRefreshRanger
            //
            this.btnRefreshRanger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshRanger.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnRefreshRanger.FlatAppearance.BorderSize = 0;
            this.btnRefreshRanger.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshRanger.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshRanger.ForeColor = System.Drawing.Color.White;
            this.btnRefreshRanger.Location = new System.Drawing.Point(186, 488);
            this.btnRefreshRanger.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshRanger.Name = "btnRefreshRanger";
            this.btnRefreshRanger.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshRanger.TabIndex = 7;
            this.btnRefreshRanger.Text = "Refresh";
            this.btnRefreshRanger.UseVisualStyleBackColor = false;
            this.btnRefreshRanger.Click += new System.EventHandler(this.btnRefreshRanger_Click);
            //
            // btnApplyRanger
            //
            this.btnApplyRanger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyRanger.BackColor = System.Drawing.Color.FromArgb(217, 119, 0);
            this.btnApplyRanger.Enabled = false;
            this.btnApplyRanger.FlatAppearance.BorderSize = 0;
            this.btnApplyRanger.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyRanger.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplyRanger.ForeColor = System.Drawing.Color.White;
            this.btnApplyRanger.Location = new System.Drawing.Point(289, 488);
            this.btnApplyRanger.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApplyRanger.Name = "btnApplyRanger";
            this.btnApplyRanger.Size = new System.Drawing.Size(100, 25);
            this.btnApplyRanger.TabIndex = 6;
            this.btnApplyRanger.Text = "Apply";
            this.btnApplyRanger.UseVisualStyleBackColor = false;
            this.btnApplyRanger.Click += new System.EventHandler(this.btnApplyRanger_Click);
            //
            // tbNodeName
            //
            this.tbNodeName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNodeName.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNodeName.Location = new System.Drawing.Point(155, 298);
            this.tbNodeName.MaxLength = 32;
            this.tbNodeName.Name = "tbNodeName";
            this.tbNodeName.Size = new System.Drawing.Size(234, 23);
            this.tbNodeName.TabIndex = 1;
            this.tbNodeName.TextChanged += new System.EventHandler(this.tbNodeName_TextChanged);
            //
            // tbReportInterval
            //
            this.tbReportInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbReportInterval.Font = new Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbReportInterval.Location = new System.Drawing.Point(155, 320);
            this.tbReportInterval.MaxLength = 8;
            this.tbReportInterval.Name = "tbReportInterval";
            this.tbReportInterval.Size = new System.Drawing.Size(234, 23);
            this.tbReportInterval.TabIndex = 2;
            this.tbReportInterval.TextChanged += new System.EventHandler(this.tbReportInterval_TextChanged);
            //
            // lblReportInterval
            //
            this.lblReportInterval.AutoSize = true;
            this.lblReportInterval.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportInterval.ForeColor = System.Drawing.Color.Black;
            this.lblReportInterval.Location = new System.Drawing.Point(6, 323);
            this.lblReportInterval.Name = "lblReportInterval";
            this.lblReportInterval.Size = new System.Drawing.Size(147, 15);
            this.lblReportInterval.TabIndex = 16;
            this.lblReportInterval.Text = "Report Interval (hh:mm:ss)";
            this.lblReportInterval.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblReportInterval.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // lblNodeName
            //
            this.lblNodeName.AutoSize = true;
            this.lblNodeName.Font = new Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNodeName.ForeColor = System.Drawing.Color.Black;
            this.lblNodeName.Location = new System.Drawing.Point(6, 301);
            this.lblNodeName.Name = "lblNodeName";
            this.lblNodeName.Size = new System.Drawing.Size(71, 15);
            this.lblNodeName.TabIndex = 15;
            this.lblNodeName.Text = "Node Name";
            this.lblNodeName.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblNodeName.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // lblRangerSettings
            //
            this.lblRangerSettings.AutoSize = true;
            this.lblRangerSettings.Font = new Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRangerSettings.Location = new System.Drawing.Point(3, 279);
            this.lblRangerSettings.Name = "lblRangerSettings";
            this.lblRangerSettings.Size = new System.Drawing.Size(57, 17);
            this.lblRangerSettings.TabIndex = 14;
            this.lblRangerSettings.Text = "Settings";
            //
            // rangerInfo
            //
            this.rangerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rangerInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rangerInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.rangerDescription,
            this.rangerValue});
            this.rangerInfo.FullRowSelect = true;
            this.rangerInfo.GridLines = true;
            this.rangerInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.rangerInfo.HideSelection = false;
        }
    }
}
