using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Resources;
using System.Windows.Forms;

namespace rucksack
{
    public class frmAbout : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox fenletecLogo;
        private Label lblToolkitVersion;
        private Label lblCopyright;
        private Label lblWindowsVersion;
        private Label lblDotNetFramework;
        private LinkLabel websiteLink;
        private TextBox tbReleaseNotes;
        private Label lblReleaseNotes;
        private Label lblTechnicalSupport;
        private Label supportPhoneNumber;
        private LinkLabel supportEmailLink;
        private Label lblEmail;
        private Label lblPhone;
        private Label lblFTDIDriverVersion;

        public frmAbout()
        {
            // This must run first, because the lines below write to labels that it creates and
            // they would be null before it.
            InitializeComponent();
            Skin.ApplySkin(this);
            Text = "About " + Skin.app_name;

            // For example, ProductName "FenleTec X" with ProductVersion "1.0.23" gives "X
            // v1.0.23".
            lblToolkitVersion.Text = ProductName.Replace("FenleTec ", "") + " v" + ProductVersion;
            // The upper year comes from the system clock each time the form opens and replaces the
            // fixed text set in the designer code.
            lblCopyright.Text = "© 2020-" + DateTime.Now.Year.ToString() + " FenleTec Telemetry Inc.";
            lblWindowsVersion.Text = Environment.OSVersion.ToString();
            // Only Major and Minor are shown, so a runtime version of 4.0.30319 appears as "4.0".
            lblDotNetFramework.Text = "Microsoft .NET Framework " + Environment.Version.Major.ToString() + "." + Environment.Version.Minor.ToString();
            string version;
            // The version string is used only when detection succeeds.
            if (DetectFTDIDriver(out version))
            {
                lblFTDIDriverVersion.Text = "FTDI Virtual COM Port Driver " + version;
            }
            else
            {
                lblFTDIDriverVersion.Text = "FTDI Virtual COM Port Driver Not Installed";
            }
        }

        private void frmAbout_Shown(object sender, EventArgs e)
        {
            this.MinimumSize = this.Size; // Now the actual form is initialized, mimimum size will have been reset
        }
       
        private void formatHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The website link and the logo click both open this same address.
            System.Diagnostics.Process.Start("https://www.vendor.example/");
        }

        private void fenletecLogo_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/");
        }

        private void supportEmailLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:support@vendor.example");
        }
        
        /// <summary>
        /// Reports the driver as present only if WMI lists both FTDIBUS and FTSER2K and the files
        /// at both reported PathName values exist. The reported version is the product version of
        /// the FTSER2K file.
        /// </summary>
        public bool DetectFTDIDriver(out string version)
        {
            bool ft_bus_found = false;
            string ft_bus_path = "";
            bool ft_ser_found = false;
            string ft_ser_path = "";
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_SystemDriver");
                foreach (ManagementObject system_driver in searcher.Get())
                {
                    if (!(string.IsNullOrEmpty(system_driver.GetPropertyValue("Name").ToString())))
                    {
                        if (system_driver.GetPropertyValue("Name").ToString() == "FTDIBUS")
                        {
                            ft_bus_found = true;
                            ft_bus_path = system_driver.GetPropertyValue("PathName").ToString();
                        }
                        else if (system_driver.GetPropertyValue("Name").ToString() == "FTSER2K")
                        {
                            ft_ser_found = true;
                            ft_ser_path = system_driver.GetPropertyValue("PathName").ToString();
                        }
                        // Stops the scan as soon as both drivers have been seen, so later entries
                        // are not read.
                        if (ft_bus_found & ft_ser_found) { break; }
                    }
                }
                // If a driver is listed but its file is gone, the result is false. For example,
                // FTDIBUS can be found while its PathName does not exist.
                if (ft_bus_found && File.Exists(ft_bus_path) && ft_ser_found && File.Exists(ft_ser_path))
                {
                    // The version comes from the serial driver file only. The bus driver file is
                    // checked only for existence.
                    FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(ft_ser_path);
                    version = fileInfo.ProductVersion;
                    return true;
                }
            }
            catch
            {
            }
            // Reached when a driver or file is missing, or when any exception is swallowed above.
            // In every such case the caller gets an empty version.
            version = "";
            return false;
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose. The base class
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            fenletecLogo = new PictureBox();
            lblToolkitVersion = new Label();
            lblCopyright = new Label();
            lblWindowsVersion = new Label();
            lblDotNetFramework = new Label();
            websiteLink = new LinkLabel();
            tbReleaseNotes = new TextBox();
            lblReleaseNotes = new Label();
            lblTechnicalSupport = new Label();
            supportPhoneNumber = new Label();
            supportEmailLink = new LinkLabel();
            lblEmail = new Label();
            lblPhone = new Label();
            lblFTDIDriverVersion = new Label();
            ((System.ComponentModel.ISupportInitialize)fenletecLogo).BeginInit();
            SuspendLayout();
            // 
            // fenletecLogo
            // 
            fenletecLogo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            fenletecLogo.Cursor = Cursors.Hand;
            fenletecLogo.Image = Properties.Resources.FenleTec;
            fenletecLogo.Location = new System.Drawing.Point(272, 1);
            fenletecLogo.Name = "fenletecLogo";
            fenletecLogo.Size = new System.Drawing.Size(200, 72);
            fenletecLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            fenletecLogo.TabIndex = 19;
            fenletecLogo.TabStop = false;
            fenletecLogo.Click += new EventHandler(fenletecLogo_Click);
            // 
            // lblToolkitVersion
            // 
            lblToolkitVersion.AutoSize = true;
            lblToolkitVersion.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            lblToolkitVersion.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            lblToolkitVersion.Location = new System.Drawing.Point(12, 12);
            lblToolkitVersion.Name = "lblToolkitVersion";
            lblToolkitVersion.Size = new System.Drawing.Size(125, 15);
            lblToolkitVersion.TabIndex = 20;
            lblToolkitVersion.Text = "Ranger Toolkit Version";
            // 
            // lblCopyright
            // 
            lblCopyright.AutoSize = true;
            lblCopyright.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            lblCopyright.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            lblCopyright.Location = new System.Drawing.Point(12, 34);
            lblCopyright.Name = "lblCopyright";
            lblCopyright.Size = new System.Drawing.Size(215, 15);
            lblCopyright.TabIndex = 21;
            lblCopyright.Text = "© 2020-2022 FenleTec Telemetry Inc.";
            // 
            // lblWindowsVersion
            // 
            lblWindowsVersion.AutoSize = true;
            lblWindowsVersion.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            lblWindowsVersion.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            lblWindowsVersion.Location = new System.Drawing.Point(12, 56);
            lblWindowsVersion.Name = "lblWindowsVersion";
            lblWindowsVersion.Size = new System.Drawing.Size(111, 15);
            lblWindowsVersion.TabIndex = 22;
            lblWindowsVersion.Text = "Microsoft Windows";
            // 
            // lblDotNetFramework
            // 
            lblDotNetFramework.AutoSize = true;
            lblDotNetFramework.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            lblDotNetFramework.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            lblDotNetFramework.Location = new System.Drawing.Point(12, 78);
            lblDotNetFramework.Name = "lblDotNetFramework";
            lblDotNetFramework.Size = new System.Drawing.Size(148, 15);
            lblDotNetFramework.TabIndex = 23;
            lblDotNetFramework.Text = "Microsoft .NET Framework";
            // 
            // websiteLink
            // 
            websiteLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            websiteLink.AutoSize = true;
            websiteLink.Cursor = Cursors.Hand;
            websiteLink.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));            
            websiteLink.LinkColor = System.Drawing.Color.FromArgb(28, 53, 94);
            websiteLink.Location = new System.Drawing.Point(314, 71);
            websiteLink.Name = "websiteLink";
            websiteLink.Size = new System.Drawing.Size(116, 15);
            websiteLink.TabIndex = 24;
            websiteLink.TabStop = true;
            websiteLink.Text = "www.vendor.example";
            websiteLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            websiteLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.formatHelp_LinkClicked);
            // 
            // tbReleaseNotes
            // 
            tbReleaseNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbReleaseNotes.BackColor = System.Drawing.Color.White;
            tbReleaseNotes.Font = new System.Drawing.Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
            tbReleaseNotes.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            tbReleaseNotes.Location = new System.Drawing.Point(12, 148);
            tbReleaseNotes.Multiline = true;
            tbReleaseNotes.Name = "tbReleaseNotes";
            tbReleaseNotes.ReadOnly = true;
            tbReleaseNotes.ScrollBars = ScrollBars.Vertical;
            tbReleaseNotes.Size = new System.Drawing.Size(460, 401);
            tbReleaseNotes.TabIndex = 25;
            tbReleaseNotes.Text = resources.GetString("tbReleaseNotes.Text");
            // 
            // lblReleaseNotes
            // 
            lblReleaseNotes.AutoSize = true;
            lblReleaseNotes.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            lblReleaseNotes.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            lblReleaseNotes.Location = new System.Drawing.Point(12, 130);
            lblReleaseNotes.Name = "lblReleaseNotes";
            lblReleaseNotes.Size = new System.Drawing.Size(80, 15);
            lblReleaseNotes.TabIndex = 26;
            lblReleaseNotes.Text = "Release Notes";
            // 
            // lblTechnicalSupport
			// 
            lblTechnicalSupport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblTechnicalSupport.AutoSize = true;
            lblTechnicalSupport.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            lblTechnicalSupport.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            lblTechnicalSupport.Location = new System.Drawing.Point(283, 94);
            lblTechnicalSupport.Name = "lblTechnicalSupport";
            lblTechnicalSupport.Size = new System.Drawing.Size(177, 17);
            lblTechnicalSupport.TabIndex = 28;
            lblTechnicalSupport.Text = "FenleTec Technical Support";
            lblTechnicalSupport.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // supportPhoneNumber
            // 
            supportPhoneNumber.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            supportPhoneNumber.AutoSize = true;
            supportPhoneNumber.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            supportPhoneNumber.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            supportPhoneNumber.Location = new System.Drawing.Point(331, 130);
            supportPhoneNumber.Name = "supportPhoneNumber";
            supportPhoneNumber.Size = new System.Drawing.Size(141, 15);
            supportPhoneNumber.TabIndex = 29;
            supportPhoneNumber.Text = "+1 (555) 010-0142  ext. 2";
            // 
            // supportEmailLink
            // 
            supportEmailLink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            supportEmailLink.AutoSize = true;
            supportEmailLink.Cursor = Cursors.Hand;
            supportEmailLink.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            supportEmailLink.LinkColor = System.Drawing.Color.FromArgb(28, 53, 94);
            supportEmailLink.Location = new System.Drawing.Point(333, 115);
            supportEmailLink.Name = "supportEmailLink";
            supportEmailLink.Size = new System.Drawing.Size(139, 15);
            supportEmailLink.TabIndex = 30;
            supportEmailLink.TabStop = true;
            supportEmailLink.Text = "support@vendor.example";
            supportEmailLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.supportEmailLink_LinkClicked);
            // 
            // lblEmail
            // 
            lblEmail.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblEmail.AutoSize = true;
            lblEmail.Font = new System.Drawing.Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
            lblEmail.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            lblEmail.Location = new System.Drawing.Point(269, 115);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(39, 15);
            lblEmail.TabIndex = 32;
            lblEmail.Text = "Email:";
            // 
            // lblPhone
            // 
            lblPhone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblPhone.AutoSize = true;
            lblPhone.Font = new System.Drawing.Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
            lblPhone.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            lblPhone.Location = new System.Drawing.Point(269, 130);
            lblPhone.Name = "lblPhone";
            lblPhone.Size = new System.Drawing.Size(44, 15);
            lblPhone.TabIndex = 33;
            lblPhone.Text = "Phone:";
            // 
            // lblFTDIDriverVersion
            // 
            lblFTDIDriverVersion.AutoSize = true;
            lblFTDIDriverVersion.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            lblFTDIDriverVersion.ForeColor = System.Drawing.Color.FromArgb(28, 53, 94);
            lblFTDIDriverVersion.Location = new System.Drawing.Point(12, 100);
            lblFTDIDriverVersion.Name = "lblFTDIDriverVersion";
            lblFTDIDriverVersion.Size = new System.Drawing.Size(161, 15);
            lblFTDIDriverVersion.TabIndex = 34;
            lblFTDIDriverVersion.Text = "FTDI Virtual COM Port Driver";
            // 
            // frmAbout
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(484, 561);
            Controls.Add(lblFTDIDriverVersion);
            Controls.Add(lblPhone);
            Controls.Add(lblEmail);
            Controls.Add(supportEmailLink);
            Controls.Add(supportPhoneNumber);
            Controls.Add(lblTechnicalSupport);
            Controls.Add(lblReleaseNotes);
            Controls.Add(tbReleaseNotes);
            Controls.Add(lblDotNetFramework);
            Controls.Add(lblWindowsVersion);
            Controls.Add(lblCopyright);
            Controls.Add(lblToolkitVersion);
            Controls.Add(fenletecLogo);
            Controls.Add(websiteLink);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)(0));
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            StartPosition = FormStartPosition.CenterParent;
            Text = "frmAbout";
            Shown += new EventHandler(this.frmAbout_Shown);            ((System.ComponentModel.ISupportInitialize)fenletecLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

    }
}
