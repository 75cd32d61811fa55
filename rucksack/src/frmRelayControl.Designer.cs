namespace rucksack
{
	partial class frmRelayControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRelayControl));
			this.btnSetToDefaults = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.rbRelayControlEnable = new System.Windows.Forms.RadioButton();
			this.rbRelayControlDisable = new System.Windows.Forms.RadioButton();
			this.lblRelayControlConditionPt1 = new System.Windows.Forms.Label();
			this.triggersList = new System.Windows.Forms.DataGridView();
			this.Source = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ComparatorEnergize = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ThresholdEnergize = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ComparatorDeenergize = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ThresholdDeenergize = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cbTriggerCondition = new System.Windows.Forms.ComboBox();
			this.lblRelayControlTriggers = new System.Windows.Forms.Label();
			this.lblRelayControlConditionPt2 = new System.Windows.Forms.Label();
			this.lblRelayControl = new System.Windows.Forms.Label();
			this.lblRelayControlState = new System.Windows.Forms.Label();
			this.lblRelayControlSettings = new System.Windows.Forms.Label();
			this.lblMinEnergizeSeconds = new System.Windows.Forms.Label();
			this.tbMinEnergizeSeconds = new System.Windows.Forms.TextBox();
			this.btnUpdateValues = new System.Windows.Forms.Button();
			this.btnClearTable = new System.Windows.Forms.Button();
			this.openRelayControlsFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveRelayControlsFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.cbRelayControlLatch = new System.Windows.Forms.CheckBox();
			this.cbRelayControlFailsafe = new System.Windows.Forms.CheckBox();
			this.btnUnlatchRelay = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.triggersList)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSetToDefaults
			// 
			this.btnSetToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSetToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnSetToDefaults.FlatAppearance.BorderSize = 0;
			this.btnSetToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSetToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetToDefaults.ForeColor = System.Drawing.Color.White;
			this.btnSetToDefaults.Location = new System.Drawing.Point(12, 381);
			this.btnSetToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnSetToDefaults.Name = "btnSetToDefaults";
			this.btnSetToDefaults.Size = new System.Drawing.Size(100, 25);
			this.btnSetToDefaults.TabIndex = 12;
			this.btnSetToDefaults.Text = "Set to Defaults";
			this.btnSetToDefaults.UseVisualStyleBackColor = false;
			this.btnSetToDefaults.Click += new System.EventHandler(this.btnSetToDefaults_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnRefresh.FlatAppearance.BorderSize = 0;
			this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRefresh.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRefresh.ForeColor = System.Drawing.Color.White;
			this.btnRefresh.Location = new System.Drawing.Point(449, 381);
			this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(100, 25);
			this.btnRefresh.TabIndex = 9;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.UseVisualStyleBackColor = false;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnApply.Enabled = false;
			this.btnApply.FlatAppearance.BorderSize = 0;
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnApply.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnApply.ForeColor = System.Drawing.Color.White;
			this.btnApply.Location = new System.Drawing.Point(553, 381);
			this.btnApply.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(100, 25);
			this.btnApply.TabIndex = 8;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = false;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// rbRelayControlEnable
			// 
			this.rbRelayControlEnable.AutoSize = true;
			this.rbRelayControlEnable.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbRelayControlEnable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.rbRelayControlEnable.Location = new System.Drawing.Point(101, 3);
			this.rbRelayControlEnable.Name = "rbRelayControlEnable";
			this.rbRelayControlEnable.Size = new System.Drawing.Size(74, 21);
			this.rbRelayControlEnable.TabIndex = 0;
			this.rbRelayControlEnable.Text = "Enabled";
			this.rbRelayControlEnable.UseVisualStyleBackColor = true;
			this.rbRelayControlEnable.CheckedChanged += new System.EventHandler(this.rbEnableDisable_CheckedChanged);
			// 
			// rbRelayControlDisable
			// 
			this.rbRelayControlDisable.AutoSize = true;
			this.rbRelayControlDisable.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbRelayControlDisable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.rbRelayControlDisable.Location = new System.Drawing.Point(174, 3);
			this.rbRelayControlDisable.Name = "rbRelayControlDisable";
			this.rbRelayControlDisable.Size = new System.Drawing.Size(77, 21);
			this.rbRelayControlDisable.TabIndex = 1;
			this.rbRelayControlDisable.Text = "Disabled";
			this.rbRelayControlDisable.UseVisualStyleBackColor = true;
			this.rbRelayControlDisable.CheckedChanged += new System.EventHandler(this.rbEnableDisable_CheckedChanged);
			// 
			// lblRelayControlConditionPt1
			// 
			this.lblRelayControlConditionPt1.AutoSize = true;
			this.lblRelayControlConditionPt1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRelayControlConditionPt1.ForeColor = System.Drawing.Color.Black;
			this.lblRelayControlConditionPt1.Location = new System.Drawing.Point(6, 284);
			this.lblRelayControlConditionPt1.Name = "lblRelayControlConditionPt1";
			this.lblRelayControlConditionPt1.Size = new System.Drawing.Size(114, 15);
			this.lblRelayControlConditionPt1.TabIndex = 83;
			this.lblRelayControlConditionPt1.Text = "Energize Relay when";
			this.lblRelayControlConditionPt1.MouseLeave += new System.EventHandler(this.onMouseLeave);
			this.lblRelayControlConditionPt1.MouseHover += new System.EventHandler(this.onMouseHover);
			// 
			// triggersList
			// 
			this.triggersList.AllowUserToAddRows = false;
			this.triggersList.AllowUserToDeleteRows = false;
			this.triggersList.AllowUserToResizeRows = false;
			this.triggersList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.triggersList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.triggersList.BackgroundColor = System.Drawing.Color.White;
			this.triggersList.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.triggersList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.triggersList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.triggersList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Source,
            this.Value,
            this.ComparatorEnergize,
            this.ThresholdEnergize,
            this.ComparatorDeenergize,
            this.ThresholdDeenergize});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.triggersList.DefaultCellStyle = dataGridViewCellStyle2;
			this.triggersList.Location = new System.Drawing.Point(5, 53);
			this.triggersList.Name = "triggersList";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.triggersList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.triggersList.RowHeadersVisible = false;
			this.triggersList.RowHeadersWidth = 50;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(169)))), ((int)(((byte)(230)))));
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			this.triggersList.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this.triggersList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.triggersList.Size = new System.Drawing.Size(655, 201);
			this.triggersList.TabIndex = 2;
			this.triggersList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.triggerList_CellValueChanged);
			this.triggersList.CurrentCellDirtyStateChanged += new System.EventHandler(this.triggerList_CurrentCellDirtyStateChanged);
			this.triggersList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.triggersList_KeyDown);
			this.triggersList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.triggerList_MouseDoubleClick);
			// 
			// Source
			// 
			this.Source.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.Source.FillWeight = 50F;
			this.Source.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Source.HeaderText = "Source";
			this.Source.MaxDropDownItems = 60;
			this.Source.Name = "Source";
			// 
			// Value
			// 
			this.Value.FillWeight = 20F;
			this.Value.HeaderText = "Value";
			this.Value.Name = "Value";
			this.Value.ReadOnly = true;
			this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ComparatorEnergize
			// 
			this.ComparatorEnergize.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.ComparatorEnergize.FillWeight = 30F;
			this.ComparatorEnergize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ComparatorEnergize.HeaderText = "Energize when...";
			this.ComparatorEnergize.Items.AddRange(new object[] {
            ">",
            "<",
            "="});
			this.ComparatorEnergize.MaxDropDownItems = 3;
			this.ComparatorEnergize.Name = "ComparatorEnergize";
			// 
			// ThresholdEnergize
			// 
			this.ThresholdEnergize.FillWeight = 20F;
			this.ThresholdEnergize.HeaderText = "Threshold";
			this.ThresholdEnergize.Name = "ThresholdEnergize";
			this.ThresholdEnergize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ComparatorDeenergize
			// 
			this.ComparatorDeenergize.FillWeight = 35F;
			this.ComparatorDeenergize.HeaderText = "De-energize when...";
			this.ComparatorDeenergize.Name = "ComparatorDeenergize";
			this.ComparatorDeenergize.ReadOnly = true;
			this.ComparatorDeenergize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ThresholdDeenergize
			// 
			this.ThresholdDeenergize.FillWeight = 20F;
			this.ThresholdDeenergize.HeaderText = "Threshold";
			this.ThresholdDeenergize.Name = "ThresholdDeenergize";
			this.ThresholdDeenergize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// cbTriggerCondition
			// 
			this.cbTriggerCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbTriggerCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTriggerCondition.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbTriggerCondition.ForeColor = System.Drawing.Color.Black;
			this.cbTriggerCondition.Items.AddRange(new object[] {
            "ANY",
            "ALL"});
			this.cbTriggerCondition.Location = new System.Drawing.Point(121, 280);
			this.cbTriggerCondition.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cbTriggerCondition.MaxDropDownItems = 64;
			this.cbTriggerCondition.Name = "cbTriggerCondition";
			this.cbTriggerCondition.Size = new System.Drawing.Size(56, 24);
			this.cbTriggerCondition.TabIndex = 3;
			this.cbTriggerCondition.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
			this.cbTriggerCondition.SelectedIndexChanged += new System.EventHandler(this.cbTriggerCondition_SelectedIndexChanged);
			// 
			// lblRelayControlTriggers
			// 
			this.lblRelayControlTriggers.AutoSize = true;
			this.lblRelayControlTriggers.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRelayControlTriggers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.lblRelayControlTriggers.Location = new System.Drawing.Point(3, 33);
			this.lblRelayControlTriggers.Name = "lblRelayControlTriggers";
			this.lblRelayControlTriggers.Size = new System.Drawing.Size(141, 17);
			this.lblRelayControlTriggers.TabIndex = 93;
			this.lblRelayControlTriggers.Text = "Relay Control Triggers";
			this.lblRelayControlTriggers.MouseLeave += new System.EventHandler(this.onMouseLeave);
			this.lblRelayControlTriggers.MouseHover += new System.EventHandler(this.onMouseHover);
			// 
			// lblRelayControlConditionPt2
			// 
			this.lblRelayControlConditionPt2.AutoSize = true;
			this.lblRelayControlConditionPt2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRelayControlConditionPt2.ForeColor = System.Drawing.Color.Black;
			this.lblRelayControlConditionPt2.Location = new System.Drawing.Point(179, 284);
			this.lblRelayControlConditionPt2.Name = "lblRelayControlConditionPt2";
			this.lblRelayControlConditionPt2.Size = new System.Drawing.Size(99, 15);
			this.lblRelayControlConditionPt2.TabIndex = 94;
			this.lblRelayControlConditionPt2.Text = "triggers are TRUE.";
			// 
			// lblRelayControl
			// 
			this.lblRelayControl.AutoSize = true;
			this.lblRelayControl.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRelayControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.lblRelayControl.Location = new System.Drawing.Point(3, 5);
			this.lblRelayControl.Margin = new System.Windows.Forms.Padding(3);
			this.lblRelayControl.Name = "lblRelayControl";
			this.lblRelayControl.Size = new System.Drawing.Size(89, 17);
			this.lblRelayControl.TabIndex = 0;
			this.lblRelayControl.Text = "Relay Control";
			this.lblRelayControl.MouseLeave += new System.EventHandler(this.onMouseLeave);
			this.lblRelayControl.MouseHover += new System.EventHandler(this.onMouseHover);
			// 
			// lblRelayControlState
			// 
			this.lblRelayControlState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRelayControlState.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRelayControlState.ForeColor = System.Drawing.Color.Black;
			this.lblRelayControlState.Location = new System.Drawing.Point(449, 5);
			this.lblRelayControlState.Margin = new System.Windows.Forms.Padding(3);
			this.lblRelayControlState.Name = "lblRelayControlState";
			this.lblRelayControlState.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblRelayControlState.Size = new System.Drawing.Size(214, 17);
			this.lblRelayControlState.TabIndex = 97;
			this.lblRelayControlState.Text = "Unknown";
			this.lblRelayControlState.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblRelayControlSettings
			// 
			this.lblRelayControlSettings.AutoSize = true;
			this.lblRelayControlSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRelayControlSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.lblRelayControlSettings.Location = new System.Drawing.Point(3, 261);
			this.lblRelayControlSettings.Name = "lblRelayControlSettings";
			this.lblRelayControlSettings.Size = new System.Drawing.Size(142, 17);
			this.lblRelayControlSettings.TabIndex = 98;
			this.lblRelayControlSettings.Text = "Relay Control Settings";
			// 
			// lblMinEnergizeSeconds
			// 
			this.lblMinEnergizeSeconds.AutoSize = true;
			this.lblMinEnergizeSeconds.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMinEnergizeSeconds.ForeColor = System.Drawing.Color.Black;
			this.lblMinEnergizeSeconds.Location = new System.Drawing.Point(6, 307);
			this.lblMinEnergizeSeconds.Name = "lblMinEnergizeSeconds";
			this.lblMinEnergizeSeconds.Size = new System.Drawing.Size(164, 15);
			this.lblMinEnergizeSeconds.TabIndex = 99;
			this.lblMinEnergizeSeconds.Text = "Minimum Energize Time (sec)";
			this.lblMinEnergizeSeconds.MouseLeave += new System.EventHandler(this.onMouseLeave);
			this.lblMinEnergizeSeconds.MouseHover += new System.EventHandler(this.onMouseHover);
			// 
			// tbMinEnergizeSeconds
			// 
			this.tbMinEnergizeSeconds.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbMinEnergizeSeconds.Location = new System.Drawing.Point(176, 303);
			this.tbMinEnergizeSeconds.Name = "tbMinEnergizeSeconds";
			this.tbMinEnergizeSeconds.Size = new System.Drawing.Size(108, 23);
			this.tbMinEnergizeSeconds.TabIndex = 4;
			this.tbMinEnergizeSeconds.TextChanged += new System.EventHandler(this.tbMinEnergizeSeconds_TextChanged);
			// 
			// btnUpdateValues
			// 
			this.btnUpdateValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdateValues.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnUpdateValues.FlatAppearance.BorderSize = 0;
			this.btnUpdateValues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUpdateValues.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUpdateValues.ForeColor = System.Drawing.Color.White;
			this.btnUpdateValues.Location = new System.Drawing.Point(449, 353);
			this.btnUpdateValues.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnUpdateValues.Name = "btnUpdateValues";
			this.btnUpdateValues.Size = new System.Drawing.Size(204, 25);
			this.btnUpdateValues.TabIndex = 7;
			this.btnUpdateValues.Text = "Update Current Values";
			this.btnUpdateValues.UseVisualStyleBackColor = false;
			this.btnUpdateValues.Click += new System.EventHandler(this.btnUpdateValues_Click);
			// 
			// btnClearTable
			// 
			this.btnClearTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnClearTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnClearTable.FlatAppearance.BorderSize = 0;
			this.btnClearTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClearTable.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClearTable.ForeColor = System.Drawing.Color.White;
			this.btnClearTable.Location = new System.Drawing.Point(116, 381);
			this.btnClearTable.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnClearTable.Name = "btnClearTable";
			this.btnClearTable.Size = new System.Drawing.Size(100, 25);
			this.btnClearTable.TabIndex = 11;
			this.btnClearTable.Text = "Clear Table";
			this.btnClearTable.UseVisualStyleBackColor = false;
			this.btnClearTable.Click += new System.EventHandler(this.btnClearTable_Click);
			// 
			// cbRelayControlLatch
			// 
			this.cbRelayControlLatch.AutoSize = true;
			this.cbRelayControlLatch.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbRelayControlLatch.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cbRelayControlLatch.Location = new System.Drawing.Point(9, 351);
			this.cbRelayControlLatch.Name = "cbRelayControlLatch";
			this.cbRelayControlLatch.Size = new System.Drawing.Size(350, 19);
			this.cbRelayControlLatch.TabIndex = 6;
			this.cbRelayControlLatch.Text = "Latch De-energized - Relay will latch in the de-energized state";
			this.cbRelayControlLatch.UseVisualStyleBackColor = true;
			this.cbRelayControlLatch.CheckedChanged += new System.EventHandler(this.cbRelayControlLatch_CheckedChanged);
			// 
			// cbRelayControlFailsafe
			// 
			this.cbRelayControlFailsafe.AutoSize = true;
			this.cbRelayControlFailsafe.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbRelayControlFailsafe.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cbRelayControlFailsafe.Location = new System.Drawing.Point(9, 329);
			this.cbRelayControlFailsafe.Name = "cbRelayControlFailsafe";
			this.cbRelayControlFailsafe.Size = new System.Drawing.Size(366, 19);
			this.cbRelayControlFailsafe.TabIndex = 5;
			this.cbRelayControlFailsafe.Text = "Failsafe Enabled - Missing source data sets trigger to de-energize";
			this.cbRelayControlFailsafe.UseVisualStyleBackColor = true;
			this.cbRelayControlFailsafe.CheckedChanged += new System.EventHandler(this.cbRelayControlFailsafe_CheckedChanged);
			// 
			// btnUnlatchRelay
			// 
			this.btnUnlatchRelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnUnlatchRelay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
			this.btnUnlatchRelay.FlatAppearance.BorderSize = 0;
			this.btnUnlatchRelay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUnlatchRelay.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUnlatchRelay.ForeColor = System.Drawing.Color.White;
			this.btnUnlatchRelay.Location = new System.Drawing.Point(220, 381);
			this.btnUnlatchRelay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnUnlatchRelay.Name = "btnUnlatchRelay";
			this.btnUnlatchRelay.Size = new System.Drawing.Size(100, 25);
			this.btnUnlatchRelay.TabIndex = 10;
			this.btnUnlatchRelay.Text = "Unlatch Relay";
			this.btnUnlatchRelay.UseVisualStyleBackColor = false;
			this.btnUnlatchRelay.Visible = false;
			this.btnUnlatchRelay.Click += new System.EventHandler(this.btnUnlatchRelay_Click);
			// 
			// frmRelayControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(665, 419);
			this.Controls.Add(this.btnUnlatchRelay);
			this.Controls.Add(this.cbRelayControlLatch);
			this.Controls.Add(this.cbRelayControlFailsafe);
			this.Controls.Add(this.btnClearTable);
			this.Controls.Add(this.btnUpdateValues);
			this.Controls.Add(this.tbMinEnergizeSeconds);
			this.Controls.Add(this.lblMinEnergizeSeconds);
			this.Controls.Add(this.lblRelayControlSettings);
			this.Controls.Add(this.lblRelayControlTriggers);
			this.Controls.Add(this.cbTriggerCondition);
			this.Controls.Add(this.triggersList);
			this.Controls.Add(this.lblRelayControlConditionPt1);
			this.Controls.Add(this.rbRelayControlDisable);
			this.Controls.Add(this.rbRelayControlEnable);
			this.Controls.Add(this.btnSetToDefaults);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.lblRelayControlConditionPt2);
			this.Controls.Add(this.lblRelayControl);
			this.Controls.Add(this.lblRelayControlState);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRelayControl";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Relay Control";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRelayControl_FormClosing);
			this.Load += new System.EventHandler(this.frmRelayControl_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRelayControl_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.triggersList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.Label lblRelayControlConditionPt1;
		protected internal System.Windows.Forms.RadioButton rbRelayControlEnable;
		protected internal System.Windows.Forms.RadioButton rbRelayControlDisable;
		protected internal System.Windows.Forms.DataGridView triggersList;
		protected internal System.Windows.Forms.ComboBox cbTriggerCondition;
		private System.Windows.Forms.Label lblRelayControlTriggers;
		private System.Windows.Forms.Label lblRelayControlConditionPt2;
		protected internal System.Windows.Forms.Label lblRelayControl;
		protected internal System.Windows.Forms.Label lblRelayControlState;
		private System.Windows.Forms.Label lblRelayControlSettings;
		private System.Windows.Forms.Label lblMinEnergizeSeconds;
		protected internal System.Windows.Forms.TextBox tbMinEnergizeSeconds;
		private System.Windows.Forms.Button btnClearTable;
		private System.Windows.Forms.OpenFileDialog openRelayControlsFileDialog;
		private System.Windows.Forms.SaveFileDialog saveRelayControlsFileDialog;
		private System.Windows.Forms.DataGridViewComboBoxColumn Source;
		private System.Windows.Forms.DataGridViewTextBoxColumn Value;
		private System.Windows.Forms.DataGridViewComboBoxColumn ComparatorEnergize;
		private System.Windows.Forms.DataGridViewTextBoxColumn ThresholdEnergize;
		private System.Windows.Forms.DataGridViewTextBoxColumn ComparatorDeenergize;
		private System.Windows.Forms.DataGridViewTextBoxColumn ThresholdDeenergize;
		public System.Windows.Forms.Button btnSetToDefaults;
		public System.Windows.Forms.Button btnRefresh;
		public System.Windows.Forms.Button btnApply;
		public System.Windows.Forms.Button btnUpdateValues;
		protected internal System.Windows.Forms.CheckBox cbRelayControlLatch;
		protected internal System.Windows.Forms.CheckBox cbRelayControlFailsafe;
		private System.Windows.Forms.Button btnUnlatchRelay;
	}
}
