using System;
using System.Drawing;
using System.Windows.Forms;

namespace BralaDor
{
    /// <summary>
    /// The program's version and the virtual serial port driver diagnostics that
    /// frmMain_Shown gathers (installation folder, DLL version, ActiveX registration and the
    /// registry keys read). frmMain creates it before those are gathered, so they are read
    /// each time the form is shown.
    /// </summary>
    public class frmAbout : Form
    {
        private frmMain main;
        private Label lblVersion;
        private Label lblInstallInfo;
        private Label lblDLLVersion;
        private Label lblActiveX;
        private TextBox tbRegistryKeys;
        private Button btnOK;

        public frmAbout(frmMain main)
        {
            this.main = main;
            InitializeComponent();
        }

        private void frmAbout_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            Text = "About " + main.ProductName;
            lblVersion.Text = main.ProductName + " v" + main.ProductVersion + "  (" + Environment.OSVersion.ToString() + ")";
            lblInstallInfo.Text = main.VSPortDLLInstallInfo;
            if (main.VSPortDLLFileExists && main.VSPortDLLFileVersionInfo != null)
                lblDLLVersion.Text = "VSPort.dll version " + main.VSPortDLLFileVersionInfo.FileVersion;
            else
                lblDLLVersion.Text = "VSPort.dll not found";
            if (main.VSPortAxFound)
                lblActiveX.Text = "Virtual Serial Port ActiveX v" + main.VSPortAx_Version.ToString() + " (" + main.VSPortAx_CLSID_InprocServer32 + ")";
            else
                lblActiveX.Text = "Virtual Serial Port ActiveX not registered";
            tbRegistryKeys.Text = main.VSPortRegistryKeys.Replace("\n", Environment.NewLine);
            ActiveControl = btnOK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lblVersion = new Label();
            lblInstallInfo = new Label();
            lblDLLVersion = new Label();
            lblActiveX = new Label();
            tbRegistryKeys = new TextBox();
            btnOK = new Button();
            SuspendLayout();

            Label[] labels = new Label[] { lblVersion, lblInstallInfo, lblDLLVersion, lblActiveX };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new Point(12, 12 + i * 22);
            }
            lblVersion.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            tbRegistryKeys.Location = new Point(12, 104);
            tbRegistryKeys.Size = new Size(560, 200);
            tbRegistryKeys.Multiline = true;
            tbRegistryKeys.ReadOnly = true;
            tbRegistryKeys.WordWrap = false;
            tbRegistryKeys.ScrollBars = ScrollBars.Both;
            tbRegistryKeys.BackColor = Color.White;

            btnOK.Location = new Point(497, 314);
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);

            AcceptButton = btnOK;
            CancelButton = btnOK;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            ClientSize = new Size(584, 351);
            Controls.AddRange(new Control[] { lblVersion, lblInstallInfo, lblDLLVersion, lblActiveX, tbRegistryKeys, btnOK });
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ForeColor = Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(53)))), ((int)(((byte)(94)))));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = main.Icon;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            VisibleChanged += new EventHandler(frmAbout_VisibleChanged);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
