using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;

namespace rucksack
{
    public partial class frmMain : Form
    {
        // ******************************************************************************************************* MQTT SETTINGS *******************************************************************************************************

        private void InitializeComponentPart4()
        {
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "MQTT State"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Broker Hostname"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Broker Address"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "TLS Encryption (v1.2)"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "TLS Certificate"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Quality of Service (QoS)"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Keepalive (mm:ss)"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Server State"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Server Host ID"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Namespace"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Group ID"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Edge Node ID"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Birth/Death Sequence"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Publish Sequence"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            this.tbBrokerHostname1.MaxLength = 64;
            this.tbBrokerHostname1.Name = "tbBrokerHostname1";
            this.tbBrokerHostname1.Size = new System.Drawing.Size(210, 23);
            this.tbBrokerHostname1.TabIndex = 4;
            this.tbBrokerHostname1.TextChanged += new System.EventHandler(this.tbBrokerHostname1_TextChanged);
            // 
            // lblKeepaliveSetting
            // 
            this.lblKeepaliveSetting.AutoSize = true;
            this.lblKeepaliveSetting.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKeepaliveSetting.ForeColor = System.Drawing.Color.Black;
            this.lblKeepaliveSetting.Location = new System.Drawing.Point(6, 321);
            this.lblKeepaliveSetting.Name = "lblKeepaliveSetting";
            this.lblKeepaliveSetting.Size = new System.Drawing.Size(103, 15);
            this.lblKeepaliveSetting.TabIndex = 31;
            this.lblKeepaliveSetting.Text = "Keepalive (mm:ss)";
            this.lblKeepaliveSetting.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblKeepaliveSetting.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // cbTLSCertificate
            // 
            this.cbTLSCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTLSCertificate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTLSCertificate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTLSCertificate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTLSCertificate.Items.AddRange(new object[] {
            "No Certificate",
            "Factory Certificate",
            "User Certificate"});
            this.cbTLSCertificate.Location = new System.Drawing.Point(114, 387);
            this.cbTLSCertificate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbTLSCertificate.MaxDropDownItems = 64;
            this.cbTLSCertificate.Name = "cbTLSCertificate";
            this.cbTLSCertificate.Size = new System.Drawing.Size(275, 24);
            this.cbTLSCertificate.TabIndex = 15;
            this.cbTLSCertificate.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbTLSCertificate.SelectedIndexChanged += new System.EventHandler(this.cbTLSCertificate_Changed);
            // 
            // lblTLSCertificate
            // 
            this.lblTLSCertificate.AutoSize = true;
            this.lblTLSCertificate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTLSCertificate.ForeColor = System.Drawing.Color.Black;
            this.lblTLSCertificate.Location = new System.Drawing.Point(6, 390);
            this.lblTLSCertificate.Name = "lblTLSCertificate";
            this.lblTLSCertificate.Size = new System.Drawing.Size(82, 15);
            this.lblTLSCertificate.TabIndex = 27;
            this.lblTLSCertificate.Text = "TLS Certificate";
            this.lblTLSCertificate.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblTLSCertificate.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // cbTLSLevel
            // 
            this.cbTLSLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTLSLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTLSLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTLSLevel.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTLSLevel.Items.AddRange(new object[] {
            "Disabled",
            "Enabled",
            "Enabled, Verify CA",
            "Enabled, Verify CA and Hostname"});
            this.cbTLSLevel.Location = new System.Drawing.Point(114, 364);
            this.cbTLSLevel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbTLSLevel.MaxDropDownItems = 64;
            this.cbTLSLevel.Name = "cbTLSLevel";
            this.cbTLSLevel.Size = new System.Drawing.Size(275, 24);
            this.cbTLSLevel.TabIndex = 14;
            this.cbTLSLevel.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbTLSLevel.SelectedIndexChanged += new System.EventHandler(this.cbTLSLevel_Changed);
            // 
            // lblTLSLevel
            // 
            this.lblTLSLevel.AutoSize = true;
            this.lblTLSLevel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTLSLevel.ForeColor = System.Drawing.Color.Black;
            this.lblTLSLevel.Location = new System.Drawing.Point(6, 367);
            this.lblTLSLevel.Name = "lblTLSLevel";
            this.lblTLSLevel.Size = new System.Drawing.Size(85, 15);
            this.lblTLSLevel.TabIndex = 25;
            this.lblTLSLevel.Text = "TLS Encryption";
            this.lblTLSLevel.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblTLSLevel.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblClientID
            // 
            this.lblClientID.AutoSize = true;
            this.lblClientID.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientID.ForeColor = System.Drawing.Color.Black;
            this.lblClientID.Location = new System.Drawing.Point(6, 299);
            this.lblClientID.Name = "lblClientID";
            this.lblClientID.Size = new System.Drawing.Size(52, 15);
            this.lblClientID.TabIndex = 23;
            this.lblClientID.Text = "Client ID";
            this.lblClientID.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblClientID.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.ForeColor = System.Drawing.Color.Black;
            this.lblPassword.Location = new System.Drawing.Point(6, 277);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(57, 15);
            this.lblPassword.TabIndex = 21;
            this.lblPassword.Text = "Password";
            this.lblPassword.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblPassword.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsername.ForeColor = System.Drawing.Color.Black;
            this.lblUsername.Location = new System.Drawing.Point(6, 255);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(60, 15);
            this.lblUsername.TabIndex = 19;
            this.lblUsername.Text = "Username";
            this.lblUsername.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblUsername.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblBrokerHostname2
            // 
            this.lblBrokerHostname2.AutoSize = true;
            this.lblBrokerHostname2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBrokerHostname2.ForeColor = System.Drawing.Color.Black;
            this.lblBrokerHostname2.Location = new System.Drawing.Point(6, 211);
            this.lblBrokerHostname2.Name = "lblBrokerHostname2";
            this.lblBrokerHostname2.Size = new System.Drawing.Size(95, 15);
            this.lblBrokerHostname2.TabIndex = 16;
            this.lblBrokerHostname2.Text = "Broker 2 Address";
            this.lblBrokerHostname2.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblBrokerHostname2.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblBrokerHostname1
            // 
            this.lblBrokerHostname1.AutoSize = true;
            this.lblBrokerHostname1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBrokerHostname1.ForeColor = System.Drawing.Color.Black;
            this.lblBrokerHostname1.Location = new System.Drawing.Point(6, 189);
            this.lblBrokerHostname1.Name = "lblBrokerHostname1";
            this.lblBrokerHostname1.Size = new System.Drawing.Size(95, 15);
            this.lblBrokerHostname1.TabIndex = 15;
            this.lblBrokerHostname1.Text = "Broker 1 Address";
            this.lblBrokerHostname1.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblBrokerHostname1.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblMQTTSettings
            // 
            this.lblMQTTSettings.AutoSize = true;
            this.lblMQTTSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMQTTSettings.Location = new System.Drawing.Point(3, 145);
            this.lblMQTTSettings.Name = "lblMQTTSettings";
            this.lblMQTTSettings.Size = new System.Drawing.Size(57, 17);
            this.lblMQTTSettings.TabIndex = 14;
            this.lblMQTTSettings.Text = "Settings";
            // 
            // mqttInfo
            // 
            this.mqttInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mqttInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mqttInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mqttDescription,
            this.mqttValue});
            this.mqttInfo.FullRowSelect = true;
            this.mqttInfo.GridLines = true;
            this.mqttInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mqttInfo.HideSelection = false;
            listViewItem2.UseItemStyleForSubItems = false;
            listViewItem3.UseItemStyleForSubItems = false;
            listViewItem4.UseItemStyleForSubItems = false;
            listViewItem5.UseItemStyleForSubItems = false;
            listViewItem6.UseItemStyleForSubItems = false;
            listViewItem7.UseItemStyleForSubItems = false;
            listViewItem8.UseItemStyleForSubItems = false;
            this.mqttInfo.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8});
            this.mqttInfo.Location = new System.Drawing.Point(3, 3);
            this.mqttInfo.MultiSelect = false;
            this.mqttInfo.Name = "mqttInfo";
            this.mqttInfo.Scrollable = false;
            this.mqttInfo.ShowItemToolTips = true;
            this.mqttInfo.Size = new System.Drawing.Size(386, 136);
            this.mqttInfo.TabIndex = 0;
            this.mqttInfo.UseCompatibleStateImageBehavior = false;
            this.mqttInfo.View = System.Windows.Forms.View.Details;
            this.mqttInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.infoListView_KeyDown);
            this.mqttInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseClick);
            this.mqttInfo.Resize += new System.EventHandler(this.ListView_Resize);
            // 
            // mqttDescription
            // 
            this.mqttDescription.Text = "";
            this.mqttDescription.Width = 162;
            // 
            // mqttValue
            // 
            this.mqttValue.Text = "";
            this.mqttValue.Width = 223;
            // 
            // showPassword
            // 
            this.showPassword.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.showPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.showPassword.BackColor = System.Drawing.Color.Transparent;
            this.showPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.showPassword.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showPassword.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.showPassword.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.showPassword.Location = new System.Drawing.Point(353, 278);
            this.showPassword.Margin = new System.Windows.Forms.Padding(3);
            this.showPassword.Name = "showPassword";
            this.showPassword.Size = new System.Drawing.Size(35, 15);
            this.showPassword.TabIndex = 35;
            this.showPassword.TabStop = true;
            this.showPassword.Text = "show";
            this.showPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.showPassword.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.showPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.showPassword_LinkClicked);
            this.showPassword.VisibleChanged += new System.EventHandler(this.showPassword_VisibleChanged);
            // 
            // tbPassword
            // 
            this.tbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPassword.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPassword.Location = new System.Drawing.Point(114, 274);
            this.tbPassword.MaxLength = 32;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(275, 23);
            this.tbPassword.TabIndex = 11;
            this.tbPassword.UseSystemPasswordChar = true;
            this.tbPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            this.tbPassword.Enter += new System.EventHandler(this.tbPassword_Enter);
            // 
            // lblHostname1Colon
            // 
            this.lblHostname1Colon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHostname1Colon.AutoSize = true;
            this.lblHostname1Colon.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHostname1Colon.ForeColor = System.Drawing.Color.Black;
            this.lblHostname1Colon.Location = new System.Drawing.Point(323, 189);
            this.lblHostname1Colon.Name = "lblHostname1Colon";
            this.lblHostname1Colon.Size = new System.Drawing.Size(10, 15);
            this.lblHostname1Colon.TabIndex = 37;
            this.lblHostname1Colon.Text = ":";
            // 
            // lblBrokerHostname3
            // 
            this.lblBrokerHostname3.AutoSize = true;
            this.lblBrokerHostname3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBrokerHostname3.ForeColor = System.Drawing.Color.Black;
            this.lblBrokerHostname3.Location = new System.Drawing.Point(6, 233);
            this.lblBrokerHostname3.Name = "lblBrokerHostname3";
            this.lblBrokerHostname3.Size = new System.Drawing.Size(95, 15);
            this.lblBrokerHostname3.TabIndex = 44;
            this.lblBrokerHostname3.Text = "Broker 3 Address";
            this.lblBrokerHostname3.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblBrokerHostname3.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // sparkplugPage
            // 
            this.sparkplugPage.BackColor = System.Drawing.Color.White;
            this.sparkplugPage.Controls.Add(this.sparkplugTableLayoutPanel);
            this.sparkplugPage.Controls.Add(this.tbPrimaryHostIDList);
            this.sparkplugPage.Controls.Add(this.lblPrimaryHostIDList);
            this.sparkplugPage.Controls.Add(this.groupIDHelpLink);
            this.sparkplugPage.Controls.Add(this.tbGroupID);
            this.sparkplugPage.Controls.Add(this.lblGroupID);
            this.sparkplugPage.Controls.Add(this.requireServerStateHelpLink);
            this.sparkplugPage.Controls.Add(this.edgeNodeIDHelpLink);
            this.sparkplugPage.Controls.Add(this.RequireServerState);
            this.sparkplugPage.Controls.Add(this.lblRequireServerState);
            this.sparkplugPage.Controls.Add(this.btnSetSparkPlugToDefaults);
            this.sparkplugPage.Controls.Add(this.tbEdgeNodeID);
            this.sparkplugPage.Controls.Add(this.lblEdgeNodeID);
            this.sparkplugPage.Controls.Add(this.btnRefreshSparkPlug);
            this.sparkplugPage.Controls.Add(this.btnApplySparkPlug);
            this.sparkplugPage.Controls.Add(this.lblSparkPlugSettings);
            this.sparkplugPage.Controls.Add(this.sparkplugInfo);
            this.sparkplugPage.Location = new System.Drawing.Point(4, 24);
            this.sparkplugPage.Name = "sparkplugPage";
            this.sparkplugPage.Size = new System.Drawing.Size(392, 517);
            this.sparkplugPage.TabIndex = 5;
            this.sparkplugPage.Text = "Sparkplug";
            // 
            // sparkplugTableLayoutPanel
            // 
            this.sparkplugTableLayoutPanel.ColumnCount = 1;
            this.sparkplugTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sparkplugTableLayoutPanel.Controls.Add(this.sparkplugSpecificationLink, 0, 1);
            this.sparkplugTableLayoutPanel.Controls.Add(this.metricWriteProtectionPanel, 0, 0);
            this.sparkplugTableLayoutPanel.Location = new System.Drawing.Point(3, 258);
            this.sparkplugTableLayoutPanel.Name = "sparkplugTableLayoutPanel";
            this.sparkplugTableLayoutPanel.RowCount = 2;
            this.sparkplugTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.sparkplugTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.sparkplugTableLayoutPanel.Size = new System.Drawing.Size(386, 46);
            this.sparkplugTableLayoutPanel.TabIndex = 35;
            // 
            // sparkplugSpecificationLink
            // 
            this.sparkplugSpecificationLink.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.sparkplugSpecificationLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sparkplugSpecificationLink.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sparkplugSpecificationLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.sparkplugSpecificationLink.Location = new System.Drawing.Point(3, 24);
            this.sparkplugSpecificationLink.Name = "sparkplugSpecificationLink";
            this.sparkplugSpecificationLink.Size = new System.Drawing.Size(380, 18);
            this.sparkplugSpecificationLink.TabIndex = 8;
            this.sparkplugSpecificationLink.TabStop = true;
            this.sparkplugSpecificationLink.Text = "Sparkplug MQTT Topic && Payload Specification Rev 2.2.pdf";
            this.sparkplugSpecificationLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.sparkplugSpecificationLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.sparkplugSpecificationLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.sparkplugSpecificationLink_LinkClicked);
            // 
            // metricWriteProtectionPanel
            // 
            this.metricWriteProtectionPanel.AutoSize = true;
            this.metricWriteProtectionPanel.Controls.Add(this.lblMetricWriteProtection);
            this.metricWriteProtectionPanel.Controls.Add(this.cbMetricWriteProtection);
            this.metricWriteProtectionPanel.Location = new System.Drawing.Point(3, 3);
            this.metricWriteProtectionPanel.Name = "metricWriteProtectionPanel";
            this.metricWriteProtectionPanel.Size = new System.Drawing.Size(156, 18);
            this.metricWriteProtectionPanel.TabIndex = 0;
            // 
            // lblMetricWriteProtection
            // 
            this.lblMetricWriteProtection.AutoSize = true;
            this.lblMetricWriteProtection.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMetricWriteProtection.ForeColor = System.Drawing.Color.Black;
            this.lblMetricWriteProtection.Location = new System.Drawing.Point(0, 0);
            this.lblMetricWriteProtection.Name = "lblMetricWriteProtection";
            this.lblMetricWriteProtection.Size = new System.Drawing.Size(132, 15);
            this.lblMetricWriteProtection.TabIndex = 34;
            this.lblMetricWriteProtection.Text = "Metric Write-Protection";
            // 
            // cbMetricWriteProtection
            // 
            this.cbMetricWriteProtection.AutoSize = true;
            this.cbMetricWriteProtection.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMetricWriteProtection.ForeColor = System.Drawing.Color.Black;
            this.cbMetricWriteProtection.Location = new System.Drawing.Point(138, 1);
            this.cbMetricWriteProtection.Name = "cbMetricWriteProtection";
            this.cbMetricWriteProtection.Size = new System.Drawing.Size(15, 14);
            this.cbMetricWriteProtection.TabIndex = 33;
            this.cbMetricWriteProtection.UseVisualStyleBackColor = false;
            this.cbMetricWriteProtection.CheckedChanged += new System.EventHandler(this.cbMetricWriteProtection_CheckedChanged);
            // 
            // tbPrimaryHostIDList
            // 
            this.tbPrimaryHostIDList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPrimaryHostIDList.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPrimaryHostIDList.Location = new System.Drawing.Point(123, 234);
            this.tbPrimaryHostIDList.MaxLength = 132;
            this.tbPrimaryHostIDList.Name = "tbPrimaryHostIDList";
            this.tbPrimaryHostIDList.Size = new System.Drawing.Size(266, 23);
            this.tbPrimaryHostIDList.TabIndex = 7;
            this.tbPrimaryHostIDList.TextChanged += new System.EventHandler(this.tbPrimaryHostIDList_TextChanged);
            // 
            // lblPrimaryHostIDList
            // 
            this.lblPrimaryHostIDList.AutoSize = true;
            this.lblPrimaryHostIDList.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrimaryHostIDList.ForeColor = System.Drawing.Color.Black;
            this.lblPrimaryHostIDList.Location = new System.Drawing.Point(6, 237);
            this.lblPrimaryHostIDList.Name = "lblPrimaryHostIDList";
            this.lblPrimaryHostIDList.Size = new System.Drawing.Size(111, 15);
            this.lblPrimaryHostIDList.TabIndex = 32;
            this.lblPrimaryHostIDList.Text = "Primary Host ID List";
            this.lblPrimaryHostIDList.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblPrimaryHostIDList.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // groupIDHelpLink
            // 
            this.groupIDHelpLink.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.groupIDHelpLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupIDHelpLink.AutoSize = true;
            this.groupIDHelpLink.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupIDHelpLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.groupIDHelpLink.Location = new System.Drawing.Point(356, 168);
            this.groupIDHelpLink.Name = "groupIDHelpLink";
            this.groupIDHelpLink.Size = new System.Drawing.Size(32, 15);
            this.groupIDHelpLink.TabIndex = 2;
            this.groupIDHelpLink.TabStop = true;
            this.groupIDHelpLink.Text = "Help";
            this.groupIDHelpLink.Visible = false;
            this.groupIDHelpLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.groupIDHelpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.groupIDHelpLink_LinkClicked);
            // 
            // tbGroupID
            // 
            this.tbGroupID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbGroupID.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGroupID.Location = new System.Drawing.Point(91, 164);
            this.tbGroupID.MaxLength = 64;
            this.tbGroupID.Name = "tbGroupID";
            this.tbGroupID.Size = new System.Drawing.Size(298, 23);
            this.tbGroupID.TabIndex = 1;
            this.tbGroupID.TextChanged += new System.EventHandler(this.tbGroupID_TextChanged);
            // 
            // lblGroupID
            // 
            this.lblGroupID.AutoSize = true;
            this.lblGroupID.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupID.ForeColor = System.Drawing.Color.Black;
            this.lblGroupID.Location = new System.Drawing.Point(6, 167);
            this.lblGroupID.Name = "lblGroupID";
            this.lblGroupID.Size = new System.Drawing.Size(54, 15);
            this.lblGroupID.TabIndex = 31;
            this.lblGroupID.Text = "Group ID";
            this.lblGroupID.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblGroupID.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // requireServerStateHelpLink
            // 
            this.requireServerStateHelpLink.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.requireServerStateHelpLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.requireServerStateHelpLink.AutoSize = true;
            this.requireServerStateHelpLink.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.requireServerStateHelpLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.requireServerStateHelpLink.Location = new System.Drawing.Point(356, 213);
            this.requireServerStateHelpLink.Name = "requireServerStateHelpLink";
            this.requireServerStateHelpLink.Size = new System.Drawing.Size(32, 15);
            this.requireServerStateHelpLink.TabIndex = 6;
            this.requireServerStateHelpLink.TabStop = true;
            this.requireServerStateHelpLink.Text = "Help";
            this.requireServerStateHelpLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.requireServerStateHelpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.requireServerStateHelpLink_LinkClicked);
            // 
            // edgeNodeIDHelpLink
            // 
            this.edgeNodeIDHelpLink.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.edgeNodeIDHelpLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edgeNodeIDHelpLink.AutoSize = true;
            this.edgeNodeIDHelpLink.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edgeNodeIDHelpLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.edgeNodeIDHelpLink.Location = new System.Drawing.Point(356, 190);
            this.edgeNodeIDHelpLink.Name = "edgeNodeIDHelpLink";
            this.edgeNodeIDHelpLink.Size = new System.Drawing.Size(32, 15);
            this.edgeNodeIDHelpLink.TabIndex = 4;
            this.edgeNodeIDHelpLink.TabStop = true;
            this.edgeNodeIDHelpLink.Text = "Help";
            this.edgeNodeIDHelpLink.Visible = false;
            this.edgeNodeIDHelpLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.edgeNodeIDHelpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.edgeNodeIDHelpLink_LinkClicked);
            // 
            // RequireServerState
            // 
            this.RequireServerState.AutoSize = true;
            this.RequireServerState.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RequireServerState.ForeColor = System.Drawing.Color.Black;
            this.RequireServerState.Location = new System.Drawing.Point(232, 214);
            this.RequireServerState.Name = "RequireServerState";
            this.RequireServerState.Size = new System.Drawing.Size(15, 14);
            this.RequireServerState.TabIndex = 5;
            this.RequireServerState.UseVisualStyleBackColor = false;
            this.RequireServerState.CheckedChanged += new System.EventHandler(this.RequireServerState_CheckedChanged);
            // 
            // lblRequireServerState
            // 
            this.lblRequireServerState.AutoSize = true;
            this.lblRequireServerState.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequireServerState.ForeColor = System.Drawing.Color.Black;
            this.lblRequireServerState.Location = new System.Drawing.Point(6, 213);
            this.lblRequireServerState.Name = "lblRequireServerState";
            this.lblRequireServerState.Size = new System.Drawing.Size(220, 15);
            this.lblRequireServerState.TabIndex = 25;
            this.lblRequireServerState.Text = "Require Primary Host ONLINE to Publish";
            this.lblRequireServerState.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblRequireServerState.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // btnSetSparkPlugToDefaults
            // 
            this.btnSetSparkPlugToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetSparkPlugToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetSparkPlugToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetSparkPlugToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetSparkPlugToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetSparkPlugToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetSparkPlugToDefaults.Location = new System.Drawing.Point(3, 488);
            this.btnSetSparkPlugToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetSparkPlugToDefaults.Name = "btnSetSparkPlugToDefaults";
            this.btnSetSparkPlugToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetSparkPlugToDefaults.TabIndex = 11;
            this.btnSetSparkPlugToDefaults.Text = "Set to Defaults";
            this.btnSetSparkPlugToDefaults.UseVisualStyleBackColor = false;
            this.btnSetSparkPlugToDefaults.Click += new System.EventHandler(this.btnSetSparkPlugToDefaults_Click);
            // 
            // tbEdgeNodeID
            // 
            this.tbEdgeNodeID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEdgeNodeID.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEdgeNodeID.Location = new System.Drawing.Point(91, 186);
            this.tbEdgeNodeID.MaxLength = 64;
            this.tbEdgeNodeID.Name = "tbEdgeNodeID";
            this.tbEdgeNodeID.Size = new System.Drawing.Size(298, 23);
            this.tbEdgeNodeID.TabIndex = 3;
            this.tbEdgeNodeID.TextChanged += new System.EventHandler(this.tbEdgeNodeID_TextChanged);
            // 
            // lblEdgeNodeID
            // 
            this.lblEdgeNodeID.AutoSize = true;
            this.lblEdgeNodeID.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEdgeNodeID.ForeColor = System.Drawing.Color.Black;
            this.lblEdgeNodeID.Location = new System.Drawing.Point(6, 189);
            this.lblEdgeNodeID.Name = "lblEdgeNodeID";
            this.lblEdgeNodeID.Size = new System.Drawing.Size(79, 15);
            this.lblEdgeNodeID.TabIndex = 24;
            this.lblEdgeNodeID.Text = "Edge Node ID";
            this.lblEdgeNodeID.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblEdgeNodeID.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // btnRefreshSparkPlug
            // 
            this.btnRefreshSparkPlug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshSparkPlug.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnRefreshSparkPlug.FlatAppearance.BorderSize = 0;
            this.btnRefreshSparkPlug.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshSparkPlug.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshSparkPlug.ForeColor = System.Drawing.Color.White;
            this.btnRefreshSparkPlug.Location = new System.Drawing.Point(186, 488);
            this.btnRefreshSparkPlug.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshSparkPlug.Name = "btnRefreshSparkPlug";
            this.btnRefreshSparkPlug.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshSparkPlug.TabIndex = 10;
            this.btnRefreshSparkPlug.Text = "Refresh";
            this.btnRefreshSparkPlug.UseVisualStyleBackColor = false;
            this.btnRefreshSparkPlug.Click += new System.EventHandler(this.btnRefreshSparkPlug_Click);
            // 
            // btnApplySparkPlug
            // 
            this.btnApplySparkPlug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplySparkPlug.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnApplySparkPlug.Enabled = false;
            this.btnApplySparkPlug.FlatAppearance.BorderSize = 0;
            this.btnApplySparkPlug.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplySparkPlug.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplySparkPlug.ForeColor = System.Drawing.Color.White;
            this.btnApplySparkPlug.Location = new System.Drawing.Point(289, 488);
            this.btnApplySparkPlug.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnApplySparkPlug.Name = "btnApplySparkPlug";
            this.btnApplySparkPlug.Size = new System.Drawing.Size(100, 25);
            this.btnApplySparkPlug.TabIndex = 9;
            this.btnApplySparkPlug.Text = "Apply";
            this.btnApplySparkPlug.UseVisualStyleBackColor = false;
            this.btnApplySparkPlug.Click += new System.EventHandler(this.btnApplySparkPlug_Click);
            // 
            // lblSparkPlugSettings
            // 
            this.lblSparkPlugSettings.AutoSize = true;
            this.lblSparkPlugSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSparkPlugSettings.Location = new System.Drawing.Point(3, 145);
            this.lblSparkPlugSettings.Name = "lblSparkPlugSettings";
            this.lblSparkPlugSettings.Size = new System.Drawing.Size(57, 17);
            this.lblSparkPlugSettings.TabIndex = 15;
            this.lblSparkPlugSettings.Text = "Settings";
            // 
            // sparkplugInfo
            // 
            this.sparkplugInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sparkplugInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sparkplugInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sparkplugDescription,
            this.sparkplugValue});
            this.sparkplugInfo.FullRowSelect = true;
            this.sparkplugInfo.GridLines = true;
            this.sparkplugInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.sparkplugInfo.HideSelection = false;
            listViewItem9.UseItemStyleForSubItems = false;
            listViewItem10.UseItemStyleForSubItems = false;
            listViewItem11.UseItemStyleForSubItems = false;
            listViewItem12.UseItemStyleForSubItems = false;
            listViewItem13.UseItemStyleForSubItems = false;
            listViewItem14.UseItemStyleForSubItems = false;
            listViewItem15.UseItemStyleForSubItems = false;
            this.sparkplugInfo.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13,
            listViewItem14,
            listViewItem15});
            this.sparkplugInfo.Location = new System.Drawing.Point(3, 3);
            this.sparkplugInfo.MultiSelect = false;
            this.sparkplugInfo.Name = "sparkplugInfo";
            this.sparkplugInfo.Scrollable = false;
            this.sparkplugInfo.ShowItemToolTips = true;
            this.sparkplugInfo.Size = new System.Drawing.Size(386, 136);
            this.sparkplugInfo.TabIndex = 0;
            this.sparkplugInfo.UseCompatibleStateImageBehavior = false;
            this.sparkplugInfo.View = System.Windows.Forms.View.Details;
            this.sparkplugInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.infoListView_KeyDown);
            this.sparkplugInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListView_MouseClick);
            this.sparkplugInfo.Resize += new System.EventHandler(this.ListView_Resize);
            // 
            // sparkplugDescription
            // 
            this.sparkplugDescription.Text = "";
            this.sparkplugDescription.Width = 162;
            // 
            // sparkplugValue
            // 
            this.sparkplugValue.Text = "";
            this.sparkplugValue.Width = 223;
            // 
            // GPSPage
            // 
            this.GPSPage.BackColor = System.Drawing.Color.White;
            this.GPSPage.Controls.Add(this.btnForceGPSFix);
            this.GPSPage.Controls.Add(this.lblGPSAltitude);
            this.GPSPage.Controls.Add(this.tbGPSAltitude);
            this.GPSPage.Controls.Add(this.tbGPSUTCTime);
            this.GPSPage.Controls.Add(this.lblGPSUTCTime);
            this.GPSPage.Controls.Add(this.lblGPSNumberofSatellites);
            this.GPSPage.Controls.Add(this.tbGPSNumberofSatellites);
            this.GPSPage.Controls.Add(this.tbGPSLongitude);
            this.GPSPage.Controls.Add(this.lblGPSLongitude);
            this.GPSPage.Controls.Add(this.tbGPSLatitude);
            this.GPSPage.Controls.Add(this.lblGPSLatitude);
            this.GPSPage.Controls.Add(this.lblLastGPSFixNMEAData);
            this.GPSPage.Controls.Add(this.btnSetGPSToDefaults);
            this.GPSPage.Controls.Add(this.btnRefreshGPS);
            this.GPSPage.Controls.Add(this.btnApplyGPS);
            this.GPSPage.Controls.Add(this.cbGPSAutomaticUpdateInterval);
            this.GPSPage.Controls.Add(this.lblGPSAutomaticUpdateInterval);
            this.GPSPage.Controls.Add(this.lblGPSSettings);
            this.GPSPage.Controls.Add(this.showOnMap);
            this.GPSPage.Controls.Add(this.gpsInfo);
            this.GPSPage.Location = new System.Drawing.Point(4, 24);
            this.GPSPage.Name = "GPSPage";
            this.GPSPage.Size = new System.Drawing.Size(392, 517);
            this.GPSPage.TabIndex = 6;
            this.GPSPage.Text = "GPS";
            // 
            // btnForceGPSFix
            // 
            this.btnForceGPSFix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnForceGPSFix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnForceGPSFix.FlatAppearance.BorderSize = 0;
            this.btnForceGPSFix.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnForceGPSFix.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnForceGPSFix.ForeColor = System.Drawing.Color.White;
            this.btnForceGPSFix.Location = new System.Drawing.Point(302, 1);
            this.btnForceGPSFix.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnForceGPSFix.Name = "btnForceGPSFix";
            this.btnForceGPSFix.Size = new System.Drawing.Size(87, 20);
            this.btnForceGPSFix.TabIndex = 1;
            this.btnForceGPSFix.Text = "Force GPS Fix";
            this.btnForceGPSFix.UseVisualStyleBackColor = false;
            this.btnForceGPSFix.Visible = false;
            this.btnForceGPSFix.Click += new System.EventHandler(this.btnForceGPSFix_Click);
            this.btnForceGPSFix.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.btnForceGPSFix.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblGPSAltitude
            // 
            this.lblGPSAltitude.AutoSize = true;
            this.lblGPSAltitude.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGPSAltitude.ForeColor = System.Drawing.Color.Black;
            this.lblGPSAltitude.Location = new System.Drawing.Point(104, 215);
            this.lblGPSAltitude.Name = "lblGPSAltitude";
            this.lblGPSAltitude.Size = new System.Drawing.Size(49, 15);
            this.lblGPSAltitude.TabIndex = 31;
            this.lblGPSAltitude.Text = "Altitude";
            // 
            // tbGPSAltitude
            // 
            this.tbGPSAltitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbGPSAltitude.BackColor = System.Drawing.Color.White;
            this.tbGPSAltitude.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGPSAltitude.Location = new System.Drawing.Point(156, 212);
            this.tbGPSAltitude.Name = "tbGPSAltitude";
            this.tbGPSAltitude.ReadOnly = true;
            this.tbGPSAltitude.Size = new System.Drawing.Size(233, 23);
            this.tbGPSAltitude.TabIndex = 7;
            this.tbGPSAltitude.Text = "Unknown";
            this.tbGPSAltitude.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLastGPSFixNMEAData_KeyDown);
            // 
            // tbGPSUTCTime
            // 
            this.tbGPSUTCTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbGPSUTCTime.BackColor = System.Drawing.Color.White;
            this.tbGPSUTCTime.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGPSUTCTime.Location = new System.Drawing.Point(156, 124);
            this.tbGPSUTCTime.Name = "tbGPSUTCTime";
            this.tbGPSUTCTime.ReadOnly = true;
            this.tbGPSUTCTime.Size = new System.Drawing.Size(233, 23);
            this.tbGPSUTCTime.TabIndex = 3;
            this.tbGPSUTCTime.Text = "Unknown";
            this.tbGPSUTCTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLastGPSFixNMEAData_KeyDown);
            // 
            // lblGPSUTCTime
            // 
            this.lblGPSUTCTime.AutoSize = true;
            this.lblGPSUTCTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGPSUTCTime.ForeColor = System.Drawing.Color.Black;
            this.lblGPSUTCTime.Location = new System.Drawing.Point(96, 127);
            this.lblGPSUTCTime.Name = "lblGPSUTCTime";
            this.lblGPSUTCTime.Size = new System.Drawing.Size(57, 15);
            this.lblGPSUTCTime.TabIndex = 28;
            this.lblGPSUTCTime.Text = "UTC Time";
            // 
            // lblGPSNumberofSatellites
            // 
            this.lblGPSNumberofSatellites.AutoSize = true;
            this.lblGPSNumberofSatellites.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGPSNumberofSatellites.ForeColor = System.Drawing.Color.Black;
            this.lblGPSNumberofSatellites.Location = new System.Drawing.Point(39, 193);
            this.lblGPSNumberofSatellites.Name = "lblGPSNumberofSatellites";
            this.lblGPSNumberofSatellites.Size = new System.Drawing.Size(114, 15);
            this.lblGPSNumberofSatellites.TabIndex = 27;
            this.lblGPSNumberofSatellites.Text = "Number of Satellites";
            this.lblGPSNumberofSatellites.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblGPSNumberofSatellites.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // tbGPSNumberofSatellites
            // 
            this.tbGPSNumberofSatellites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbGPSNumberofSatellites.BackColor = System.Drawing.Color.White;
            this.tbGPSNumberofSatellites.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGPSNumberofSatellites.Location = new System.Drawing.Point(156, 190);
            this.tbGPSNumberofSatellites.Name = "tbGPSNumberofSatellites";
            this.tbGPSNumberofSatellites.ReadOnly = true;
            this.tbGPSNumberofSatellites.Size = new System.Drawing.Size(233, 23);
            this.tbGPSNumberofSatellites.TabIndex = 6;
            this.tbGPSNumberofSatellites.Text = "Unknown";
            this.tbGPSNumberofSatellites.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLastGPSFixNMEAData_KeyDown);
            // 
            // tbGPSLongitude
            // 
            this.tbGPSLongitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbGPSLongitude.BackColor = System.Drawing.Color.White;
            this.tbGPSLongitude.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGPSLongitude.Location = new System.Drawing.Point(156, 168);
            this.tbGPSLongitude.Name = "tbGPSLongitude";
            this.tbGPSLongitude.ReadOnly = true;
            this.tbGPSLongitude.Size = new System.Drawing.Size(233, 23);
            this.tbGPSLongitude.TabIndex = 5;
            this.tbGPSLongitude.Text = "Unknown";
            this.tbGPSLongitude.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLastGPSFixNMEAData_KeyDown);
            // 
            // lblGPSLongitude
            // 
            this.lblGPSLongitude.AutoSize = true;
            this.lblGPSLongitude.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGPSLongitude.ForeColor = System.Drawing.Color.Black;
            this.lblGPSLongitude.Location = new System.Drawing.Point(92, 171);
            this.lblGPSLongitude.Name = "lblGPSLongitude";
            this.lblGPSLongitude.Size = new System.Drawing.Size(61, 15);
            this.lblGPSLongitude.TabIndex = 24;
            this.lblGPSLongitude.Text = "Longitude";
            this.lblGPSLongitude.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblGPSLongitude.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // tbGPSLatitude
            // 
            this.tbGPSLatitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbGPSLatitude.BackColor = System.Drawing.Color.White;
            this.tbGPSLatitude.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGPSLatitude.Location = new System.Drawing.Point(156, 146);
            this.tbGPSLatitude.Name = "tbGPSLatitude";
            this.tbGPSLatitude.ReadOnly = true;
            this.tbGPSLatitude.Size = new System.Drawing.Size(233, 23);
            this.tbGPSLatitude.TabIndex = 4;
            this.tbGPSLatitude.Text = "Unknown";
            this.tbGPSLatitude.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLastGPSFixNMEAData_KeyDown);
            // 
            // lblGPSLatitude
            // 
            this.lblGPSLatitude.AutoSize = true;
            this.lblGPSLatitude.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGPSLatitude.ForeColor = System.Drawing.Color.Black;
            this.lblGPSLatitude.Location = new System.Drawing.Point(103, 149);
            this.lblGPSLatitude.Name = "lblGPSLatitude";
            this.lblGPSLatitude.Size = new System.Drawing.Size(50, 15);
            this.lblGPSLatitude.TabIndex = 22;
            this.lblGPSLatitude.Text = "Latitude";
            this.lblGPSLatitude.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblGPSLatitude.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblLastGPSFixNMEAData
            // 
            this.lblLastGPSFixNMEAData.AutoSize = true;
            this.lblLastGPSFixNMEAData.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastGPSFixNMEAData.ForeColor = System.Drawing.Color.Black;
            this.lblLastGPSFixNMEAData.Location = new System.Drawing.Point(6, 105);
            this.lblLastGPSFixNMEAData.Name = "lblLastGPSFixNMEAData";
            this.lblLastGPSFixNMEAData.Size = new System.Drawing.Size(136, 15);
            this.lblLastGPSFixNMEAData.TabIndex = 21;
            this.lblLastGPSFixNMEAData.Text = "Last GPS Fix NMEA Data";
            // 
            // btnSetGPSToDefaults
            // 
            this.btnSetGPSToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetGPSToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetGPSToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetGPSToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetGPSToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetGPSToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetGPSToDefaults.Location = new System.Drawing.Point(3, 488);
            this.btnSetGPSToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetGPSToDefaults.Name = "btnSetGPSToDefaults";
            this.btnSetGPSToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetGPSToDefaults.TabIndex = 11;
            this.btnSetGPSToDefaults.Text = "Set to Defaults";
            this.btnSetGPSToDefaults.UseVisualStyleBackColor = false;
            this.btnSetGPSToDefaults.Click += new System.EventHandler(this.btnSetGPSToDefaults_Click);
            // 
            // btnRefreshGPS
            // 
            this.btnRefreshGPS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshGPS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnRefreshGPS.FlatAppearance.BorderSize = 0;
            this.btnRefreshGPS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshGPS.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshGPS.ForeColor = System.Drawing.Color.White;
            this.btnRefreshGPS.Location = new System.Drawing.Point(186, 488);
            this.btnRefreshGPS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefreshGPS.Name = "btnRefreshGPS";
            this.btnRefreshGPS.Size = new System.Drawing.Size(100, 25);
            this.btnRefreshGPS.TabIndex = 10;
            this.btnRefreshGPS.Text = "Refresh";
            this.btnRefreshGPS.UseVisualStyleBackColor = false;
            this.btnRefreshGPS.Click += new System.EventHandler(this.btnRefreshGPS_Click);
            // 
            // btnApplyGPS
            // 
            this.btnApplyGPS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyGPS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnApplyGPS.Enabled = false;
            this.btnApplyGPS.FlatAppearance.BorderSize = 0;
            this.btnApplyGPS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyGPS.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApplyGPS.ForeColor = System.Drawing.Color.White;
        }
    }
}
