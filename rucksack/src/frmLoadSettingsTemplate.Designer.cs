namespace rucksack
{
    partial class frmLoadSettingsTemplate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoadSettingsTemplate));
            this.lblSelectSettings = new System.Windows.Forms.Label();
            this.btnLoadSettingsTemplateAs = new System.Windows.Forms.Button();
            this.expandAll = new System.Windows.Forms.LinkLabel();
            this.collapseAll = new System.Windows.Forms.LinkLabel();
            this.loadDialog = new System.Windows.Forms.OpenFileDialog();
            this.selectAll = new System.Windows.Forms.LinkLabel();
            this.deselectAll = new System.Windows.Forms.LinkLabel();
            this.settingsTree = new TreeViewEx();
            this.SuspendLayout();
            // 
            // lblSelectSettings
            // 
            this.lblSelectSettings.AutoSize = true;
            this.lblSelectSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.lblSelectSettings.Location = new System.Drawing.Point(6, 6);
            this.lblSelectSettings.Name = "lblSelectSettings";
            this.lblSelectSettings.Size = new System.Drawing.Size(203, 17);
            this.lblSelectSettings.TabIndex = 118;
            this.lblSelectSettings.Text = "Select Settings to Load from File";
            // 
            // btnLoadSettingsTemplateAs
            // 
            this.btnLoadSettingsTemplateAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadSettingsTemplateAs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnLoadSettingsTemplateAs.Enabled = false;
            this.btnLoadSettingsTemplateAs.FlatAppearance.BorderSize = 0;
            this.btnLoadSettingsTemplateAs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoadSettingsTemplateAs.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoadSettingsTemplateAs.ForeColor = System.Drawing.Color.White;
            this.btnLoadSettingsTemplateAs.Location = new System.Drawing.Point(153, 563);
            this.btnLoadSettingsTemplateAs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLoadSettingsTemplateAs.Name = "btnLoadSettingsTemplateAs";
            this.btnLoadSettingsTemplateAs.Size = new System.Drawing.Size(219, 25);
            this.btnLoadSettingsTemplateAs.TabIndex = 3;
            this.btnLoadSettingsTemplateAs.Text = "Apply Selected Settings";
            this.btnLoadSettingsTemplateAs.UseVisualStyleBackColor = false;
            this.btnLoadSettingsTemplateAs.Click += new System.EventHandler(this.btnLoadSettingsTemplateAs_Click);
            // 
            // expandAll
            // 
            this.expandAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.expandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.expandAll.BackColor = System.Drawing.Color.Transparent;
            this.expandAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.expandAll.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.expandAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.expandAll.Location = new System.Drawing.Point(6, 568);
            this.expandAll.Margin = new System.Windows.Forms.Padding(3);
            this.expandAll.Name = "expandAll";
            this.expandAll.Size = new System.Drawing.Size(64, 15);
            this.expandAll.TabIndex = 1;
            this.expandAll.TabStop = true;
            this.expandAll.Text = "Expand All";
            this.expandAll.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.expandAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.expandAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.expandAll_LinkClicked);
            // 
            // collapseAll
            // 
            this.collapseAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.collapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.collapseAll.BackColor = System.Drawing.Color.Transparent;
            this.collapseAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.collapseAll.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.collapseAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.collapseAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.collapseAll.Location = new System.Drawing.Point(76, 568);
            this.collapseAll.Margin = new System.Windows.Forms.Padding(3);
            this.collapseAll.Name = "collapseAll";
            this.collapseAll.Size = new System.Drawing.Size(70, 15);
            this.collapseAll.TabIndex = 2;
            this.collapseAll.TabStop = true;
            this.collapseAll.Text = "Collapse All";
            this.collapseAll.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.collapseAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.collapseAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.collapseAll_LinkClicked);
            // 
            // loadDialog
            // 
            this.loadDialog.DefaultExt = "xml";
            this.loadDialog.Filter = "Extensible Markup Language file (*.xml)|*.xml";
            this.loadDialog.RestoreDirectory = true;
            this.loadDialog.Title = "Open Settings Template File";
            // 
            // selectAll
            // 
            this.selectAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.selectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selectAll.BackColor = System.Drawing.Color.Transparent;
            this.selectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.selectAll.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.selectAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.selectAll.Location = new System.Drawing.Point(232, 9);
            this.selectAll.Margin = new System.Windows.Forms.Padding(3);
            this.selectAll.Name = "selectAll";
            this.selectAll.Size = new System.Drawing.Size(64, 15);
            this.selectAll.TabIndex = 119;
            this.selectAll.TabStop = true;
            this.selectAll.Text = "Select All";
            this.selectAll.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.selectAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.selectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAll_LinkClicked);
            // 
            // deselectAll
            // 
            this.deselectAll.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.deselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deselectAll.BackColor = System.Drawing.Color.Transparent;
            this.deselectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deselectAll.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deselectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.deselectAll.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
            this.deselectAll.Location = new System.Drawing.Point(302, 9);
            this.deselectAll.Margin = new System.Windows.Forms.Padding(3);
            this.deselectAll.Name = "deselectAll";
            this.deselectAll.Size = new System.Drawing.Size(70, 15);
            this.deselectAll.TabIndex = 120;
            this.deselectAll.TabStop = true;
            this.deselectAll.Text = "Deselect All";
            this.deselectAll.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.deselectAll.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.deselectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.deselectAll_LinkClicked);
            // 
            // settingsTree
            // 
            this.settingsTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.settingsTree.CheckBoxes = true;
            this.settingsTree.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingsTree.HideSelection = false;
            this.settingsTree.Location = new System.Drawing.Point(1, 26);
            this.settingsTree.Name = "settingsTree";
            this.settingsTree.Size = new System.Drawing.Size(382, 530);
            this.settingsTree.TabIndex = 0;
            this.settingsTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.settingsTree_BeforeCheck);
            this.settingsTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.settingsTree_AfterCheck);
            // 
            // frmLoadSettingsTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(384, 601);
            this.Controls.Add(this.selectAll);
            this.Controls.Add(this.deselectAll);
            this.Controls.Add(this.lblSelectSettings);
            this.Controls.Add(this.btnLoadSettingsTemplateAs);
            this.Controls.Add(this.settingsTree);
            this.Controls.Add(this.expandAll);
            this.Controls.Add(this.collapseAll);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLoadSettingsTemplate";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load Settings from File";
            this.Shown += new System.EventHandler(this.frmLoadSettingsTemplate_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSelectSettings;
        private System.Windows.Forms.Button btnLoadSettingsTemplateAs;
        private TreeViewEx settingsTree;
        private System.Windows.Forms.LinkLabel expandAll;
        private System.Windows.Forms.LinkLabel collapseAll;
        private System.Windows.Forms.OpenFileDialog loadDialog;
        private System.Windows.Forms.LinkLabel selectAll;
        private System.Windows.Forms.LinkLabel deselectAll;
    }
}
