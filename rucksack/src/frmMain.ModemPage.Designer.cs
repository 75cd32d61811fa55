using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace rucksack
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Value cells start as "Unknown"; UseItemStyleForSubItems = false keeps their bold font.
        /// </summary>
        void InitializeComponentPart3()
        {
            // System.Windows.Forms.ListView
            System.Windows.Forms.ListViewItem item_2 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Hardware Revision"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_2.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_3 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Hardware Configuration"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_3.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_4 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Firmware Revision"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_4.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_5 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Node Name"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_5.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_6 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Report Interval (hh:mm:ss)"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_6.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_7 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "SF Cloud Subscription"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_7.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_8 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Fast Reporting"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_8.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_9 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Relay Control"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_9.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_10 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Electronics Temperature"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_10.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_11 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Battery Voltage"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_11.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_12 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "System Uptime"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_12.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_13 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "System UTC Time"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_13.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_14 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "System UTC Offset"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_14.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_15 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] { new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "System Local Time"), new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)))) }, -1);
            item_15.UseItemStyleForSubItems = false;
            this.rangerInfo.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            item_2,
            item_3,
            item_4,
            item_5,
            item_6,
            item_7,
            item_8,
            item_9,
            item_10,
            item_11,
            item_12,
            item_13,
            item_14,
            item_15});
            this.rangerInfo.Location = new System.Drawing.Point(3, 3);
            this.rangerInfo.MultiSelect = false;
            this.rangerInfo.Name = "rangerInfo";
            this.rangerInfo.Scrollable = false;
            this.rangerInfo.ShowItemToolTips = true;
            this.rangerInfo.Size = new System.Drawing.Size(386, 271);
            this.rangerInfo.TabIndex = 0;
            this.rangerInfo.UseCompatibleStateImageBehavior = false;
            this.rangerInfo.View = System.Windows.Forms.View.Details;
            this.rangerInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.infoListView_KeyDown);
            this.rangerInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseClick);
            this.rangerInfo.Resize += new System.EventHandler(this.ListView_Resize);
            // rangerDescription
            this.rangerDescription.Text = "";
            this.rangerDescription.Width = 162;
            // rangerValue
            this.rangerValue.Text = "";
            this.rangerValue.Width = 223;
            // btnTestNTPServer
            this.btnTestNTPServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTestNTPServer.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (119)))), ((int) (((byte) (0)))));
            this.btnTestNTPServer.FlatAppearance.BorderSize = 0;
            this.btnTestNTPServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestNTPServer.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnTestNTPServer.ForeColor = System.Drawing.Color.White;
            this.btnTestNTPServer.Location = new System.Drawing.Point(331, 389);
            this.btnTestNTPServer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTestNTPServer.Name = "btnTestNTPServer";
            this.btnTestNTPServer.Size = new System.Drawing.Size(58, 23);
            this.btnTestNTPServer.TabIndex = 5;
            this.btnTestNTPServer.Text = "Test";
            this.btnTestNTPServer.UseVisualStyleBackColor = false;
            this.btnTestNTPServer.Click += new System.EventHandler(this.btnTestNTPServer_Click);
            // cbSampleInterval
            this.cbSampleInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSampleInterval.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSampleInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleInterval.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.cbSampleInterval.Items.AddRange(new object[] {
            "Report Interval",
            "1 second",
            "5 seconds",
            "10 seconds",
            "15 seconds",
            "30 seconds",
            "60 seconds"});
            this.cbSampleInterval.Location = new System.Drawing.Point(155, 342);
            this.cbSampleInterval.Name = "cbSampleInterval";
            this.cbSampleInterval.Size = new System.Drawing.Size(234, 24);
            this.cbSampleInterval.TabIndex = 3;
            this.cbSampleInterval.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbSampleInterval.SelectedIndexChanged += new System.EventHandler(this.cbSampleInterval_Changed);
            // lblSensorSampleInterval
            this.lblSensorSampleInterval.AutoSize = true;
            this.lblSensorSampleInterval.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblSensorSampleInterval.ForeColor = System.Drawing.Color.Black;
            this.lblSensorSampleInterval.Location = new System.Drawing.Point(6, 346);
            this.lblSensorSampleInterval.Name = "lblSensorSampleInterval";
            this.lblSensorSampleInterval.Size = new System.Drawing.Size(126, 15);
            this.lblSensorSampleInterval.TabIndex = 24;
            this.lblSensorSampleInterval.Text = "Sensor Sample Interval";
            this.lblSensorSampleInterval.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblSensorSampleInterval.MouseHover += new System.EventHandler(this.onMouseHover);
            // modemPage
            this.modemPage.BackColor = System.Drawing.Color.White;
            this.modemPage.Controls.Add(this.lblFallbackDNS);
            this.modemPage.Controls.Add(this.cbModemPowerSavingMode);
            this.modemPage.Controls.Add(this.lblModemPowerSavingMode);
            this.modemPage.Controls.Add(this.cbModemRadioMode);
            this.modemPage.Controls.Add(this.lblModemRadioMode);
            this.modemPage.Controls.Add(this.tbModemAPN);
            this.modemPage.Controls.Add(this.lblModemAPN);
            this.modemPage.Controls.Add(this.lblModemSettings);
            this.modemPage.Controls.Add(this.btnModemGoOnline);
            this.modemPage.Controls.Add(this.btnSetModemToDefaults);
            this.modemPage.Controls.Add(this.btnRefreshModem);
            this.modemPage.Controls.Add(this.btnApplyModem);
            this.modemPage.Controls.Add(this.modemInfo);
            this.modemPage.Controls.Add(this.tbFallbackDNS);
            this.modemPage.Location = new System.Drawing.Point(4, 24);
            this.modemPage.Name = "modemPage";
            this.modemPage.Size = new System.Drawing.Size(392, 517);
            this.modemPage.TabIndex = 3;
            this.modemPage.Text = "Modem";
            // lblFallbackDNS
            this.lblFallbackDNS.AutoSize = true;
            this.lblFallbackDNS.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblFallbackDNS.ForeColor = System.Drawing.Color.Black;
            this.lblFallbackDNS.Location = new System.Drawing.Point(4, 446);
            this.lblFallbackDNS.Name = "lblFallbackDNS";
            this.lblFallbackDNS.Size = new System.Drawing.Size(111, 15);
            this.lblFallbackDNS.TabIndex = 22;
            this.lblFallbackDNS.Text = "Fallback DNS Server";
            this.lblFallbackDNS.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblFallbackDNS.MouseHover += new System.EventHandler(this.onMouseHover);
            // System.Windows.Forms.ComboBox
            this.cbModemPowerSavingMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbModemPowerSavingMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbModemPowerSavingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModemPowerSavingMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.cbModemPowerSavingMode.Items.AddRange(new object[] {
            "Low Power (default)",
            "Low Latency"});
            this.cbModemPowerSavingMode.Location = new System.Drawing.Point(153, 420);
            this.cbModemPowerSavingMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbModemPowerSavingMode.MaxDropDownItems = 64;
            this.cbModemPowerSavingMode.Name = "cbModemPowerSavingMode";
            this.cbModemPowerSavingMode.Size = new System.Drawing.Size(234, 24);
            this.cbModemPowerSavingMode.TabIndex = 4;
            this.cbModemPowerSavingMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbModemPowerSavingMode.SelectedIndexChanged += new System.EventHandler(this.cbModemPowerSavingMode_Changed);
            // lblModemPowerSavingMode
            this.lblModemPowerSavingMode.AutoSize = true;
            this.lblModemPowerSavingMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblModemPowerSavingMode.ForeColor = System.Drawing.Color.Black;
            this.lblModemPowerSavingMode.Location = new System.Drawing.Point(4, 423);
            this.lblModemPowerSavingMode.Name = "lblModemPowerSavingMode";
            this.lblModemPowerSavingMode.Size = new System.Drawing.Size(116, 15);
            this.lblModemPowerSavingMode.TabIndex = 19;
            this.lblModemPowerSavingMode.Text = "LTE-M/NB-IoT Mode";
            this.lblModemPowerSavingMode.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModemPowerSavingMode.MouseHover += new System.EventHandler(this.onMouseHover);
            // System.Windows.Forms.ComboBox
            this.cbModemRadioMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbModemRadioMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbModemRadioMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModemRadioMode.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.cbModemRadioMode.Items.AddRange(new object[] {
            "LTE-M Only (default)",
            "NB-IoT Only",
            "Dual Mode"});
            this.cbModemRadioMode.Location = new System.Drawing.Point(153, 397);
            this.cbModemRadioMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbModemRadioMode.MaxDropDownItems = 64;
            this.cbModemRadioMode.Name = "cbModemRadioMode";
            this.cbModemRadioMode.Size = new System.Drawing.Size(234, 24);
            this.cbModemRadioMode.TabIndex = 3;
            this.cbModemRadioMode.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbModemRadioMode.SelectedIndexChanged += new System.EventHandler(this.cbModemRadioMode_Changed);
            // lblModemRadioMode
            this.lblModemRadioMode.AutoSize = true;
            this.lblModemRadioMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblModemRadioMode.ForeColor = System.Drawing.Color.Black;
            this.lblModemRadioMode.Location = new System.Drawing.Point(4, 400);
            this.lblModemRadioMode.Name = "lblModemRadioMode";
            this.lblModemRadioMode.Size = new System.Drawing.Size(114, 15);
            this.lblModemRadioMode.TabIndex = 18;
            this.lblModemRadioMode.Text = "Cellular Radio Mode";
            this.lblModemRadioMode.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModemRadioMode.MouseHover += new System.EventHandler(this.onMouseHover);
            // System.Windows.Forms.TextBox
            this.tbModemAPN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbModemAPN.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbModemAPN.Location = new System.Drawing.Point(153, 375);
            this.tbModemAPN.MaxLength = 63;
            this.tbModemAPN.Name = "tbModemAPN";
            this.tbModemAPN.Size = new System.Drawing.Size(234, 23);
            this.tbModemAPN.TabIndex = 2;
            this.tbModemAPN.TextChanged += new System.EventHandler(this.tbModemAPN_TextChanged);
            // lblModemAPN
            this.lblModemAPN.AutoSize = true;
            this.lblModemAPN.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblModemAPN.ForeColor = System.Drawing.Color.Black;
            this.lblModemAPN.Location = new System.Drawing.Point(4, 378);
            this.lblModemAPN.Name = "lblModemAPN";
            this.lblModemAPN.Size = new System.Drawing.Size(144, 15);
            this.lblModemAPN.TabIndex = 17;
            this.lblModemAPN.Text = "Access Point Name (APN)";
            this.lblModemAPN.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblModemAPN.MouseHover += new System.EventHandler(this.onMouseHover);
            // lblModemSettings
            this.lblModemSettings.AutoSize = true;
            this.lblModemSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblModemSettings.Location = new System.Drawing.Point(3, 356);
            this.lblModemSettings.Name = "lblModemSettings";
            this.lblModemSettings.Size = new System.Drawing.Size(57, 17);
            this.lblModemSettings.TabIndex = 15;
            this.lblModemSettings.Text = "Settings";
            // btnModemGoOnline
            this.btnModemGoOnline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModemGoOnline.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (119)))), ((int) (((byte) (0)))));
            this.btnModemGoOnline.FlatAppearance.BorderSize = 0;
            this.btnModemGoOnline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModemGoOnline.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnModemGoOnline.ForeColor = System.Drawing.Color.White;
            this.btnModemGoOnline.Location = new System.Drawing.Point(319, 116);
            this.btnModemGoOnline.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnModemGoOnline.Name = "btnModemGoOnline";
            this.btnModemGoOnline.Size = new System.Drawing.Size(70, 20);
            this.btnModemGoOnline.TabIndex = 1;
            this.btnModemGoOnline.Text = "Go Online";
            this.btnModemGoOnline.UseVisualStyleBackColor = false;
            this.btnModemGoOnline.Visible = false;
            this.btnModemGoOnline.Click += new System.EventHandler(this.btnModemGoOnline_Click);
            // btnSetModemToDefaults
            this.btnSetModemToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetModemToDefaults.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (119)))), ((int) (((byte) (0)))));
            this.btnSetModemToDefaults.Enabled = false;
            this.btnSetModemToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetModemToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetModemToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnSetModemToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetModemToDefaults.Location = new System.Drawing.Point(3, 488);
            this.btnSetModemToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetModemToDefaults.Name = "btnSetModemToDefaults";
            this.btnSetModemToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetModemToDefaults.TabIndex = 8;
            this.btnSetModemToDefaults.Text = "Set to Defaults";
            this.btnSetModemToDefaults.UseVisualStyleBackColor = false;
            this.btnSetModemToDefaults.Click += new System.EventHandler(this.btnSetModemToDefaults_Click);
            // btnRefreshModem
            this.btnRefreshModem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshModem.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (119)))), ((int) (((byte) (0)))));
            this.btnRefreshModem.FlatAppearance.BorderSize = 0;
            this.btnRefreshModem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshModem.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnRefreshModem.ForeColor = System.Drawing.Color.White;
            this.btnRefreshModem.Location = new System.Drawing.Point(186, 488);
            this.btnRefreshModem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshModem.Name = "btnRefreshModem";
            this.btnRefreshModem.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshModem.TabIndex = 7;
            this.btnRefreshModem.Text = "Refresh";
            this.btnRefreshModem.UseVisualStyleBackColor = false;
            this.btnRefreshModem.Click += new System.EventHandler(this.btnRefreshModem_Click);
            // btnApplyModem
            this.btnApplyModem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyModem.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (119)))), ((int) (((byte) (0)))));
            this.btnApplyModem.Enabled = false;
            this.btnApplyModem.FlatAppearance.BorderSize = 0;
            this.btnApplyModem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyModem.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnApplyModem.ForeColor = System.Drawing.Color.White;
            this.btnApplyModem.Location = new System.Drawing.Point(289, 488);
            this.btnApplyModem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApplyModem.Name = "btnApplyModem";
            this.btnApplyModem.Size = new System.Drawing.Size(100, 25);
            this.btnApplyModem.TabIndex = 6;
            this.btnApplyModem.Text = "Apply";
            this.btnApplyModem.UseVisualStyleBackColor = false;
            this.btnApplyModem.Click += new System.EventHandler(this.btnApplyModem_Click);
            // System.Windows.Forms.ListView
            this.modemInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.modemInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.modemInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.modemDescription,
            this.modemValue});
            this.modemInfo.FullRowSelect = true;
            this.modemInfo.GridLines = true;
            this.modemInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.modemInfo.HideSelection = false;
            System.Windows.Forms.ListViewItem item_16 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Firmware Version"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_16.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_17 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "IMEI"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_17.ToolTipText = "International Mobile Equipment Identity";
            item_17.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_18 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "IMSI"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_18.ToolTipText = "International Mobile Subscriber Identity";
            item_18.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_19 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "SIM ICCID"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_19.ToolTipText = "Integrated Circuit Card Identifier";
            item_19.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_20 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "SIM Operator ID"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_20.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_21 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Operator Selection"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_21.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_22 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Modem State"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_22.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_23 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Registration"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_23.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_24 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Network Operator"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_24.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_25 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Tracking Area Code (TAC)"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_25.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_26 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Cell Identifier (CI)"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_26.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_27 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Access Point Name (APN)"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_27.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_28 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Radio Access Technology"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_28.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_29 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Signal Strength (RSRP)"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_29.ToolTipText = "Reference Signal Receive Power. Typical range is -80dBm to -140dBm.";
            item_29.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_30 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Signal Quality (RSRQ):"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_30.ToolTipText = "Reference Signal Received Quality. Typical range is -10dB to -20dB.";
            item_30.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_31 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "LTE-M Frequency Band"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_31.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_32 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "LTE-M eDRX Cycle"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_32.ToolTipText = "Extended Discontinuous Reception (eDRX) Cycle Duration";
            item_32.UseItemStyleForSubItems = false;
            System.Windows.Forms.ListViewItem item_33 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "LTE-M eDRX PTW"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0))))}, -1);
            item_33.ToolTipText = "Extended Discontinuous Reception (eDRX) Paging Time Window (PTW)";
            item_33.UseItemStyleForSubItems = false;
            this.modemInfo.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            item_16,
            item_17,
            item_18,
            item_19,
            item_20,
            item_21,
            item_22,
            item_23,
            item_24,
            item_25,
            item_26,
            item_27,
            item_28,
            item_29,
            item_30,
            item_31,
            item_32,
            item_33});
            this.modemInfo.Location = new System.Drawing.Point(3, 3);
            this.modemInfo.MultiSelect = false;
            this.modemInfo.Name = "modemInfo";
            this.modemInfo.Scrollable = false;
            this.modemInfo.ShowItemToolTips = true;
            this.modemInfo.Size = new System.Drawing.Size(386, 348);
            this.modemInfo.TabIndex = 0;
            this.modemInfo.UseCompatibleStateImageBehavior = false;
            this.modemInfo.View = System.Windows.Forms.View.Details;
            this.modemInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.infoListView_KeyDown);
            this.modemInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseClick);
            this.modemInfo.Resize += new System.EventHandler(this.ListView_Resize);
            // modemDescription
            this.modemDescription.Text = "";
            this.modemDescription.Width = 162;
            // modemValue
            this.modemValue.Text = "";
            this.modemValue.Width = 223;
            // System.Windows.Forms.TextBox
            this.tbFallbackDNS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFallbackDNS.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbFallbackDNS.Location = new System.Drawing.Point(153, 443);
            this.tbFallbackDNS.MaxLength = 63;
            this.tbFallbackDNS.Name = "tbFallbackDNS";
            this.tbFallbackDNS.Size = new System.Drawing.Size(234, 23);
            this.tbFallbackDNS.TabIndex = 5;
            this.tbFallbackDNS.TextChanged += new System.EventHandler(this.tbFallbackDNS_TextChanged);
            // MQTTPage
            this.MQTTPage.BackColor = System.Drawing.Color.White;
            this.MQTTPage.Controls.Add(this.tbBrokerPort3);
            this.MQTTPage.Controls.Add(this.tbBrokerHostname3);
            this.MQTTPage.Controls.Add(this.lblHostname3Colon);
            this.MQTTPage.Controls.Add(this.tbBrokerPort2);
            this.MQTTPage.Controls.Add(this.tbBrokerHostname2);
            this.MQTTPage.Controls.Add(this.lblHostname2Colon);
            this.MQTTPage.Controls.Add(this.lblTLSSettings);
            this.MQTTPage.Controls.Add(this.btnReconnectMQTT);
            this.MQTTPage.Controls.Add(this.rbCustomCloud);
            this.MQTTPage.Controls.Add(this.rbFenleTecCloud);
            this.MQTTPage.Controls.Add(this.lblCloudService);
            this.MQTTPage.Controls.Add(this.btnManageTLSCertificates);
            this.MQTTPage.Controls.Add(this.btnSetMQTTToDefaults);
            this.MQTTPage.Controls.Add(this.btnRefreshMQTT);
            this.MQTTPage.Controls.Add(this.btnApplyMQTT);
            this.MQTTPage.Controls.Add(this.tbKeepalive);
            this.MQTTPage.Controls.Add(this.tbClientID);
            this.MQTTPage.Controls.Add(this.tbUsername);
            this.MQTTPage.Controls.Add(this.tbBrokerPort1);
            this.MQTTPage.Controls.Add(this.tbBrokerHostname1);
            this.MQTTPage.Controls.Add(this.lblKeepaliveSetting);
            this.MQTTPage.Controls.Add(this.cbTLSCertificate);
            this.MQTTPage.Controls.Add(this.lblTLSCertificate);
            this.MQTTPage.Controls.Add(this.cbTLSLevel);
            this.MQTTPage.Controls.Add(this.lblTLSLevel);
            this.MQTTPage.Controls.Add(this.lblClientID);
            this.MQTTPage.Controls.Add(this.lblPassword);
            this.MQTTPage.Controls.Add(this.lblUsername);
            this.MQTTPage.Controls.Add(this.lblBrokerHostname2);
            this.MQTTPage.Controls.Add(this.lblBrokerHostname1);
            this.MQTTPage.Controls.Add(this.lblMQTTSettings);
            this.MQTTPage.Controls.Add(this.mqttInfo);
            this.MQTTPage.Controls.Add(this.showPassword);
            this.MQTTPage.Controls.Add(this.tbPassword);
            this.MQTTPage.Controls.Add(this.lblHostname1Colon);
            this.MQTTPage.Controls.Add(this.lblBrokerHostname3);
            this.MQTTPage.Location = new System.Drawing.Point(4, 24);
            this.MQTTPage.Name = "MQTTPage";
            this.MQTTPage.Size = new System.Drawing.Size(392, 517);
            this.MQTTPage.TabIndex = 1;
            this.MQTTPage.Text = "MQTT";
            // System.Windows.Forms.TextBox
            this.tbBrokerPort3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBrokerPort3.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbBrokerPort3.Location = new System.Drawing.Point(331, 230);
            this.tbBrokerPort3.MaxLength = 5;
            this.tbBrokerPort3.Name = "tbBrokerPort3";
            this.tbBrokerPort3.Size = new System.Drawing.Size(58, 23);
            this.tbBrokerPort3.TabIndex = 9;
            this.tbBrokerPort3.TextChanged += new System.EventHandler(this.tbBrokerPort3_TextChanged);
            // System.Windows.Forms.TextBox
            this.tbBrokerHostname3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBrokerHostname3.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbBrokerHostname3.Location = new System.Drawing.Point(114, 230);
            this.tbBrokerHostname3.MaxLength = 64;
            this.tbBrokerHostname3.Name = "tbBrokerHostname3";
            this.tbBrokerHostname3.Size = new System.Drawing.Size(210, 23);
            this.tbBrokerHostname3.TabIndex = 8;
            this.tbBrokerHostname3.TextChanged += new System.EventHandler(this.tbBrokerHostname3_TextChanged);
            // lblHostname3Colon
            this.lblHostname3Colon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHostname3Colon.AutoSize = true;
            this.lblHostname3Colon.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblHostname3Colon.ForeColor = System.Drawing.Color.Black;
            this.lblHostname3Colon.Location = new System.Drawing.Point(323, 233);
            this.lblHostname3Colon.Name = "lblHostname3Colon";
            this.lblHostname3Colon.Size = new System.Drawing.Size(10, 15);
            this.lblHostname3Colon.TabIndex = 43;
            this.lblHostname3Colon.Text = ":";
            // System.Windows.Forms.TextBox
            this.tbBrokerPort2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBrokerPort2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbBrokerPort2.Location = new System.Drawing.Point(331, 208);
            this.tbBrokerPort2.MaxLength = 5;
            this.tbBrokerPort2.Name = "tbBrokerPort2";
            this.tbBrokerPort2.Size = new System.Drawing.Size(58, 23);
            this.tbBrokerPort2.TabIndex = 7;
            this.tbBrokerPort2.TextChanged += new System.EventHandler(this.tbBrokerPort2_TextChanged);
            // System.Windows.Forms.TextBox
            this.tbBrokerHostname2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBrokerHostname2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbBrokerHostname2.Location = new System.Drawing.Point(114, 208);
            this.tbBrokerHostname2.MaxLength = 64;
            this.tbBrokerHostname2.Name = "tbBrokerHostname2";
            this.tbBrokerHostname2.Size = new System.Drawing.Size(210, 23);
            this.tbBrokerHostname2.TabIndex = 6;
            this.tbBrokerHostname2.TextChanged += new System.EventHandler(this.tbBrokerHostname2_TextChanged);
            // lblHostname2Colon
            this.lblHostname2Colon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHostname2Colon.AutoSize = true;
            this.lblHostname2Colon.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblHostname2Colon.ForeColor = System.Drawing.Color.Black;
            this.lblHostname2Colon.Location = new System.Drawing.Point(323, 211);
            this.lblHostname2Colon.Name = "lblHostname2Colon";
            this.lblHostname2Colon.Size = new System.Drawing.Size(10, 15);
            this.lblHostname2Colon.TabIndex = 40;
            this.lblHostname2Colon.Text = ":";
            // lblTLSSettings
            this.lblTLSSettings.AutoSize = true;
            this.lblTLSSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblTLSSettings.Location = new System.Drawing.Point(3, 345);
            this.lblTLSSettings.Name = "lblTLSSettings";
            this.lblTLSSettings.Size = new System.Drawing.Size(81, 17);
            this.lblTLSSettings.TabIndex = 36;
            this.lblTLSSettings.Text = "TLS Settings";
            // btnReconnectMQTT
            this.btnReconnectMQTT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReconnectMQTT.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (119)))), ((int) (((byte) (0)))));
            this.btnReconnectMQTT.FlatAppearance.BorderSize = 0;
            this.btnReconnectMQTT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReconnectMQTT.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnReconnectMQTT.ForeColor = System.Drawing.Color.White;
            this.btnReconnectMQTT.Location = new System.Drawing.Point(319, 1);
            this.btnReconnectMQTT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnReconnectMQTT.Name = "btnReconnectMQTT";
            this.btnReconnectMQTT.Size = new System.Drawing.Size(70, 20);
            this.btnReconnectMQTT.TabIndex = 1;
            this.btnReconnectMQTT.Text = "Connect";
            this.btnReconnectMQTT.UseVisualStyleBackColor = false;
            this.btnReconnectMQTT.Visible = false;
            this.btnReconnectMQTT.Click += new System.EventHandler(this.btnReconnectMQTT_Click);
            // rbCustomCloud
            this.rbCustomCloud.AutoSize = true;
            this.rbCustomCloud.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.rbCustomCloud.ForeColor = System.Drawing.Color.Black;
            this.rbCustomCloud.Location = new System.Drawing.Point(225, 165);
            this.rbCustomCloud.Name = "rbCustomCloud";
            this.rbCustomCloud.Size = new System.Drawing.Size(66, 19);
            this.rbCustomCloud.TabIndex = 3;
            this.rbCustomCloud.Text = "Custom";
            this.rbCustomCloud.UseVisualStyleBackColor = true;
            this.rbCustomCloud.CheckedChanged += new System.EventHandler(this.rbCloud_CheckedChanged);
            // rbFenleTecCloud
            this.rbFenleTecCloud.AutoSize = true;
            this.rbFenleTecCloud.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.rbFenleTecCloud.ForeColor = System.Drawing.Color.Black;
            this.rbFenleTecCloud.Location = new System.Drawing.Point(114, 165);
            this.rbFenleTecCloud.Name = "rbFenleTecCloud";
            this.rbFenleTecCloud.Size = new System.Drawing.Size(111, 19);
            this.rbFenleTecCloud.TabIndex = 2;
            this.rbFenleTecCloud.Text = "FenleTec Cloud";
            this.rbFenleTecCloud.UseVisualStyleBackColor = true;
            this.rbFenleTecCloud.CheckedChanged += new System.EventHandler(this.rbCloud_CheckedChanged);
            // lblCloudService
            this.lblCloudService.AutoSize = true;
            this.lblCloudService.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblCloudService.ForeColor = System.Drawing.Color.Black;
            this.lblCloudService.Location = new System.Drawing.Point(6, 167);
            this.lblCloudService.Name = "lblCloudService";
            this.lblCloudService.Size = new System.Drawing.Size(79, 15);
            this.lblCloudService.TabIndex = 34;
            this.lblCloudService.Text = "Cloud Service";
            this.lblCloudService.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblCloudService.MouseHover += new System.EventHandler(this.onMouseHover);
            // btnManageTLSCertificates
            this.btnManageTLSCertificates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManageTLSCertificates.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (119)))), ((int) (((byte) (0)))));
            this.btnManageTLSCertificates.FlatAppearance.BorderSize = 0;
            this.btnManageTLSCertificates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnManageTLSCertificates.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnManageTLSCertificates.ForeColor = System.Drawing.Color.White;
            this.btnManageTLSCertificates.Location = new System.Drawing.Point(114, 413);
            this.btnManageTLSCertificates.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnManageTLSCertificates.Name = "btnManageTLSCertificates";
            this.btnManageTLSCertificates.Size = new System.Drawing.Size(275, 23);
            this.btnManageTLSCertificates.TabIndex = 16;
            this.btnManageTLSCertificates.Text = "Manage TLS Certificates";
            this.btnManageTLSCertificates.UseVisualStyleBackColor = false;
            this.btnManageTLSCertificates.Click += new System.EventHandler(this.btnManageTLSCertificates_Click);
            // btnSetMQTTToDefaults
            this.btnSetMQTTToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetMQTTToDefaults.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (119)))), ((int) (((byte) (0)))));
            this.btnSetMQTTToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetMQTTToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetMQTTToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnSetMQTTToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetMQTTToDefaults.Location = new System.Drawing.Point(3, 488);
            this.btnSetMQTTToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetMQTTToDefaults.Name = "btnSetMQTTToDefaults";
            this.btnSetMQTTToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetMQTTToDefaults.TabIndex = 19;
            this.btnSetMQTTToDefaults.Text = "Set to Defaults";
            this.btnSetMQTTToDefaults.UseVisualStyleBackColor = false;
            this.btnSetMQTTToDefaults.Click += new System.EventHandler(this.btnSetMQTTToDefaults_Click);
            // btnRefreshMQTT
            this.btnRefreshMQTT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshMQTT.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (119)))), ((int) (((byte) (0)))));
            this.btnRefreshMQTT.FlatAppearance.BorderSize = 0;
            this.btnRefreshMQTT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshMQTT.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnRefreshMQTT.ForeColor = System.Drawing.Color.White;
            this.btnRefreshMQTT.Location = new System.Drawing.Point(186, 488);
            this.btnRefreshMQTT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshMQTT.Name = "btnRefreshMQTT";
            this.btnRefreshMQTT.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshMQTT.TabIndex = 18;
            this.btnRefreshMQTT.Text = "Refresh";
            this.btnRefreshMQTT.UseVisualStyleBackColor = false;
            this.btnRefreshMQTT.Click += new System.EventHandler(this.btnRefreshMQTT_Click);
            // btnApplyMQTT
            this.btnApplyMQTT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyMQTT.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (217)))), ((int) (((byte) (119)))), ((int) (((byte) (0)))));
            this.btnApplyMQTT.Enabled = false;
            this.btnApplyMQTT.FlatAppearance.BorderSize = 0;
            this.btnApplyMQTT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyMQTT.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnApplyMQTT.ForeColor = System.Drawing.Color.White;
            this.btnApplyMQTT.Location = new System.Drawing.Point(289, 488);
            this.btnApplyMQTT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApplyMQTT.Name = "btnApplyMQTT";
            this.btnApplyMQTT.Size = new System.Drawing.Size(100, 25);
            this.btnApplyMQTT.TabIndex = 17;
            this.btnApplyMQTT.Text = "Apply";
            this.btnApplyMQTT.UseVisualStyleBackColor = false;
            this.btnApplyMQTT.Click += new System.EventHandler(this.btnApplyMQTT_Click);
            // System.Windows.Forms.TextBox
            this.tbKeepalive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbKeepalive.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbKeepalive.Location = new System.Drawing.Point(114, 318);
            this.tbKeepalive.MaxLength = 5;
            this.tbKeepalive.Name = "tbKeepalive";
            this.tbKeepalive.Size = new System.Drawing.Size(275, 23);
            this.tbKeepalive.TabIndex = 13;
            this.tbKeepalive.TextChanged += new System.EventHandler(this.tbKeepalive_TextChanged);
            // System.Windows.Forms.TextBox
            this.tbClientID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbClientID.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbClientID.Location = new System.Drawing.Point(114, 296);
            this.tbClientID.MaxLength = 64;
            this.tbClientID.Name = "tbClientID";
            this.tbClientID.Size = new System.Drawing.Size(275, 23);
            this.tbClientID.TabIndex = 12;
            this.tbClientID.TextChanged += new System.EventHandler(this.tbClientID_TextChanged);
            // System.Windows.Forms.TextBox
            this.tbUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUsername.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbUsername.Location = new System.Drawing.Point(114, 252);
            this.tbUsername.MaxLength = 32;
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(275, 23);
            this.tbUsername.TabIndex = 10;
            this.tbUsername.TextChanged += new System.EventHandler(this.tbUsername_TextChanged);
            // System.Windows.Forms.TextBox
            this.tbBrokerPort1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBrokerPort1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbBrokerPort1.Location = new System.Drawing.Point(331, 186);
            this.tbBrokerPort1.MaxLength = 5;
            this.tbBrokerPort1.Name = "tbBrokerPort1";
            this.tbBrokerPort1.Size = new System.Drawing.Size(58, 23);
            this.tbBrokerPort1.TabIndex = 5;
            this.tbBrokerPort1.TextChanged += new System.EventHandler(this.tbBrokerPort1_TextChanged);
            // System.Windows.Forms.TextBox
            this.tbBrokerHostname1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBrokerHostname1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tbBrokerHostname1.Location = new System.Drawing.Point(114, 186);
        }
    }
}
