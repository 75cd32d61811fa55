namespace rucksack
{
    partial class frmMain
    {
        private void InitializeComponentPart8()
        {
            this.lblContractHour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblContractHour.AutoSize = true;
            this.lblContractHour.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContractHour.ForeColor = System.Drawing.Color.Black;
            this.lblContractHour.Location = new System.Drawing.Point(261, 5);
            this.lblContractHour.Name = "lblContractHour";
            this.lblContractHour.Size = new System.Drawing.Size(74, 15);
            this.lblContractHour.TabIndex = 83;
            this.lblContractHour.Text = "Hour (00-23)";
            this.lblContractHour.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblContractHour.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblContractHour.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblContractMode
            // 
            this.lblContractMode.AutoSize = true;
            this.lblContractMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContractMode.ForeColor = System.Drawing.Color.Black;
            this.lblContractMode.Location = new System.Drawing.Point(3, 15);
            this.lblContractMode.Name = "lblContractMode";
            this.lblContractMode.Size = new System.Drawing.Size(87, 15);
            this.lblContractMode.TabIndex = 84;
            this.lblContractMode.Text = "Contract Mode";
            this.lblContractMode.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblContractMode.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // AIN3FlowPanel
            //
            this.AIN3FlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.AIN3FlowPanel.Controls.Add(this.btnResetAIN3FlowLast);
            this.AIN3FlowPanel.Controls.Add(this.btnResetAIN3FlowThis);
            this.AIN3FlowPanel.Controls.Add(this.AIN3FlowLast);
            this.AIN3FlowPanel.Controls.Add(this.lblAIN3FlowLast);
            this.AIN3FlowPanel.Controls.Add(this.AIN3FlowThis);
            this.AIN3FlowPanel.Controls.Add(this.lblAIN3FlowThis);
            this.AIN3FlowPanel.Controls.Add(this.btnSetAIN3Flow);
            this.AIN3FlowPanel.Controls.Add(this.btnResetAIN3Flow);
            this.AIN3FlowPanel.Controls.Add(this.cbAIN3VolumeUnits);
            this.AIN3FlowPanel.Controls.Add(this.cbAIN3FlowMeasurement);
            this.AIN3FlowPanel.Controls.Add(this.AIN3FlowRate);
            this.AIN3FlowPanel.Controls.Add(this.AIN3FlowTotal);
            this.AIN3FlowPanel.Controls.Add(this.lblAIN3FlowRate);
            this.AIN3FlowPanel.Controls.Add(this.lblAIN3FlowTotal);
            this.AIN3FlowPanel.Controls.Add(this.lblAIN3FlowRateUnits);
            this.AIN3FlowPanel.Controls.Add(this.lblAIN3VolumeUnits);
            this.AIN3FlowPanel.Controls.Add(this.cbAIN3FlowRateUnits);
            this.AIN3FlowPanel.Controls.Add(this.cbAIN3TimebaseUnits);
            this.AIN3FlowPanel.Location = new System.Drawing.Point(3, 1047);
            this.AIN3FlowPanel.Name = "AIN3FlowPanel";
            this.AIN3FlowPanel.Size = new System.Drawing.Size(382, 179);
            this.AIN3FlowPanel.TabIndex = 6;
            this.AIN3FlowPanel.Visible = false;
            //
            // btnResetAIN3FlowLast
            //
            this.btnResetAIN3FlowLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAIN3FlowLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetAIN3FlowLast.FlatAppearance.BorderSize = 0;
            this.btnResetAIN3FlowLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetAIN3FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAIN3FlowLast.ForeColor = System.Drawing.Color.White;
            this.btnResetAIN3FlowLast.Location = new System.Drawing.Point(336, 135);
            this.btnResetAIN3FlowLast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetAIN3FlowLast.Name = "btnResetAIN3FlowLast";
            this.btnResetAIN3FlowLast.Size = new System.Drawing.Size(45, 20);
            this.btnResetAIN3FlowLast.TabIndex = 7;
            this.btnResetAIN3FlowLast.Text = "Reset";
            this.btnResetAIN3FlowLast.UseVisualStyleBackColor = false;
            this.btnResetAIN3FlowLast.Visible = false;
            this.btnResetAIN3FlowLast.Click += new System.EventHandler(this.btnResetAIN3FlowLast_Click);
            //
            // btnResetAIN3FlowThis
            //
            this.btnResetAIN3FlowThis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAIN3FlowThis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetAIN3FlowThis.FlatAppearance.BorderSize = 0;
            this.btnResetAIN3FlowThis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetAIN3FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAIN3FlowThis.ForeColor = System.Drawing.Color.White;
            this.btnResetAIN3FlowThis.Location = new System.Drawing.Point(336, 113);
            this.btnResetAIN3FlowThis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetAIN3FlowThis.Name = "btnResetAIN3FlowThis";
            this.btnResetAIN3FlowThis.Size = new System.Drawing.Size(45, 20);
            this.btnResetAIN3FlowThis.TabIndex = 6;
            this.btnResetAIN3FlowThis.Text = "Reset";
            this.btnResetAIN3FlowThis.UseVisualStyleBackColor = false;
            this.btnResetAIN3FlowThis.Visible = false;
            this.btnResetAIN3FlowThis.Click += new System.EventHandler(this.btnResetAIN3FlowThis_Click);
            //
            // AIN3FlowLast
            //
            this.AIN3FlowLast.AutoSize = true;
            this.AIN3FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN3FlowLast.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN3FlowLast.Location = new System.Drawing.Point(131, 135);
            this.AIN3FlowLast.Name = "AIN3FlowLast";
            this.AIN3FlowLast.Size = new System.Drawing.Size(58, 15);
            this.AIN3FlowLast.TabIndex = 68;
            this.AIN3FlowLast.Text = "Unknown";
            //
            // lblAIN3FlowLast
            //
            this.lblAIN3FlowLast.AutoSize = true;
            this.lblAIN3FlowLast.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3FlowLast.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3FlowLast.Location = new System.Drawing.Point(3, 135);
            this.lblAIN3FlowLast.Name = "lblAIN3FlowLast";
            this.lblAIN3FlowLast.Size = new System.Drawing.Size(122, 15);
            this.lblAIN3FlowLast.TabIndex = 67;
            this.lblAIN3FlowLast.Text = "AIN3 Flow Last Period";
            //
            // AIN3FlowThis
            //
            this.AIN3FlowThis.AutoSize = true;
            this.AIN3FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN3FlowThis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN3FlowThis.Location = new System.Drawing.Point(131, 113);
            this.AIN3FlowThis.Name = "AIN3FlowThis";
            this.AIN3FlowThis.Size = new System.Drawing.Size(58, 15);
            this.AIN3FlowThis.TabIndex = 66;
            this.AIN3FlowThis.Text = "Unknown";
            //
            // lblAIN3FlowThis
            //
            this.lblAIN3FlowThis.AutoSize = true;
            this.lblAIN3FlowThis.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3FlowThis.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3FlowThis.Location = new System.Drawing.Point(3, 113);
            this.lblAIN3FlowThis.Name = "lblAIN3FlowThis";
            this.lblAIN3FlowThis.Size = new System.Drawing.Size(122, 15);
            this.lblAIN3FlowThis.TabIndex = 65;
            this.lblAIN3FlowThis.Text = "AIN3 Flow This Period";
            //
            // btnSetAIN3Flow
            //
            this.btnSetAIN3Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetAIN3Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetAIN3Flow.FlatAppearance.BorderSize = 0;
            this.btnSetAIN3Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetAIN3Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetAIN3Flow.ForeColor = System.Drawing.Color.White;
            this.btnSetAIN3Flow.Location = new System.Drawing.Point(300, 91);
            this.btnSetAIN3Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetAIN3Flow.Name = "btnSetAIN3Flow";
            this.btnSetAIN3Flow.Size = new System.Drawing.Size(35, 20);
            this.btnSetAIN3Flow.TabIndex = 4;
            this.btnSetAIN3Flow.Text = "Set";
            this.btnSetAIN3Flow.UseVisualStyleBackColor = false;
            this.btnSetAIN3Flow.Visible = false;
            this.btnSetAIN3Flow.Click += new System.EventHandler(this.btnSetAIN3Flow_Click);
            //
            // btnResetAIN3Flow
            //
            this.btnResetAIN3Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAIN3Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetAIN3Flow.FlatAppearance.BorderSize = 0;
            this.btnResetAIN3Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetAIN3Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAIN3Flow.ForeColor = System.Drawing.Color.White;
            this.btnResetAIN3Flow.Location = new System.Drawing.Point(336, 91);
            this.btnResetAIN3Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetAIN3Flow.Name = "btnResetAIN3Flow";
            this.btnResetAIN3Flow.Size = new System.Drawing.Size(45, 20);
            this.btnResetAIN3Flow.TabIndex = 5;
            this.btnResetAIN3Flow.Text = "Reset";
            this.btnResetAIN3Flow.UseVisualStyleBackColor = false;
            this.btnResetAIN3Flow.Visible = false;
            this.btnResetAIN3Flow.Click += new System.EventHandler(this.btnResetAIN3Flow_Click);
            //
            // cbAIN3VolumeUnits
            //
            this.cbAIN3VolumeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN3VolumeUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN3VolumeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN3VolumeUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN3VolumeUnits.Items.AddRange(new object[] {
            "gallons (gal)",
            "barrels (bbl)",
            "cubic centimeters (cm³)",
            "liters (L)",
            "cubic meters (m³)",
            "cubic feet (ft³)",
            "million gallons (Mgal)",
            "imperial gallons (imp gal)",
            "million imperial gallons (imp Mgal)",
            "megaliters (ML)",
            "acre inches (ac·in)",
            "acre feet (ac·ft)"});
            this.cbAIN3VolumeUnits.Location = new System.Drawing.Point(134, 22);
            this.cbAIN3VolumeUnits.Name = "cbAIN3VolumeUnits";
            this.cbAIN3VolumeUnits.Size = new System.Drawing.Size(247, 24);
            this.cbAIN3VolumeUnits.TabIndex = 1;
            this.cbAIN3VolumeUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN3VolumeUnits.SelectedIndexChanged += new System.EventHandler(this.cbAIN3VolumeUnits_Changed);
            //
            // cbAIN3FlowMeasurement
            //
            this.cbAIN3FlowMeasurement.AutoSize = true;
            this.cbAIN3FlowMeasurement.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN3FlowMeasurement.ForeColor = System.Drawing.Color.Black;
            this.cbAIN3FlowMeasurement.Location = new System.Drawing.Point(3, 3);
            this.cbAIN3FlowMeasurement.Name = "cbAIN3FlowMeasurement";
            this.cbAIN3FlowMeasurement.Size = new System.Drawing.Size(156, 19);
            this.cbAIN3FlowMeasurement.TabIndex = 0;
            this.cbAIN3FlowMeasurement.Text = "AIN3 Flow Measurement";
            this.cbAIN3FlowMeasurement.UseVisualStyleBackColor = true;
            this.cbAIN3FlowMeasurement.CheckedChanged += new System.EventHandler(this.cbAIN3FlowMeasurement_CheckedChanged);
            //
            // AIN3FlowRate
            //
            this.AIN3FlowRate.AutoSize = true;
            this.AIN3FlowRate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN3FlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN3FlowRate.Location = new System.Drawing.Point(131, 157);
            this.AIN3FlowRate.Name = "AIN3FlowRate";
            this.AIN3FlowRate.Size = new System.Drawing.Size(58, 15);
            this.AIN3FlowRate.TabIndex = 88;
            this.AIN3FlowRate.Text = "Unknown";
            //
            // AIN3FlowTotal
            //
            this.AIN3FlowTotal.AutoSize = true;
            this.AIN3FlowTotal.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN3FlowTotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN3FlowTotal.Location = new System.Drawing.Point(131, 91);
            this.AIN3FlowTotal.Name = "AIN3FlowTotal";
            this.AIN3FlowTotal.Size = new System.Drawing.Size(58, 15);
            this.AIN3FlowTotal.TabIndex = 87;
            this.AIN3FlowTotal.Text = "Unknown";
            //
            // lblAIN3FlowRate
            //
            this.lblAIN3FlowRate.AutoSize = true;
            this.lblAIN3FlowRate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3FlowRate.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3FlowRate.Location = new System.Drawing.Point(3, 157);
            this.lblAIN3FlowRate.Name = "lblAIN3FlowRate";
            this.lblAIN3FlowRate.Size = new System.Drawing.Size(87, 15);
            this.lblAIN3FlowRate.TabIndex = 86;
            this.lblAIN3FlowRate.Text = "AIN3 Flow Rate";
            //
            // lblAIN3FlowTotal
            //
            this.lblAIN3FlowTotal.AutoSize = true;
            this.lblAIN3FlowTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3FlowTotal.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3FlowTotal.Location = new System.Drawing.Point(3, 91);
            this.lblAIN3FlowTotal.Name = "lblAIN3FlowTotal";
            this.lblAIN3FlowTotal.Size = new System.Drawing.Size(89, 15);
            this.lblAIN3FlowTotal.TabIndex = 85;
            this.lblAIN3FlowTotal.Text = "AIN3 Flow Total";
            //
            // lblAIN3FlowRateUnits
            //
            this.lblAIN3FlowRateUnits.AutoSize = true;
            this.lblAIN3FlowRateUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3FlowRateUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3FlowRateUnits.Location = new System.Drawing.Point(3, 58);
            this.lblAIN3FlowRateUnits.Name = "lblAIN3FlowRateUnits";
            this.lblAIN3FlowRateUnits.Size = new System.Drawing.Size(117, 15);
            this.lblAIN3FlowRateUnits.TabIndex = 83;
            this.lblAIN3FlowRateUnits.Text = "AIN3 Flow Rate Units";
            this.lblAIN3FlowRateUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN3FlowRateUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // lblAIN3VolumeUnits
            //
            this.lblAIN3VolumeUnits.AutoSize = true;
            this.lblAIN3VolumeUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN3VolumeUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN3VolumeUnits.Location = new System.Drawing.Point(3, 25);
            this.lblAIN3VolumeUnits.Name = "lblAIN3VolumeUnits";
            this.lblAIN3VolumeUnits.Size = new System.Drawing.Size(119, 15);
            this.lblAIN3VolumeUnits.TabIndex = 84;
            this.lblAIN3VolumeUnits.Text = "AIN3 Flow Total Units";
            this.lblAIN3VolumeUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN3VolumeUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // cbAIN3FlowRateUnits
            //
            this.cbAIN3FlowRateUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN3FlowRateUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN3FlowRateUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN3FlowRateUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN3FlowRateUnits.Items.AddRange(new object[] {
            "gallons (gal)",
            "barrels (bbl)",
            "cubic centimeters (cm³)",
            "liters (L)",
            "cubic meters (m³)",
            "cubic feet (ft³)",
            "million gallons (Mgal)",
            "imperial gallons (imp gal)",
            "million imperial gallons (imp Mgal)",
            "megaliters (ML)",
            "acre inches (ac·in)",
            "acre feet (ac·ft)"});
            this.cbAIN3FlowRateUnits.Location = new System.Drawing.Point(134, 44);
            this.cbAIN3FlowRateUnits.Name = "cbAIN3FlowRateUnits";
            this.cbAIN3FlowRateUnits.Size = new System.Drawing.Size(247, 24);
            this.cbAIN3FlowRateUnits.TabIndex = 2;
            this.cbAIN3FlowRateUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN3FlowRateUnits.TextChanged += new System.EventHandler(this.cbAIN3FlowRateUnits_Changed);
            //
            // cbAIN3TimebaseUnits
            //
            this.cbAIN3TimebaseUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN3TimebaseUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN3TimebaseUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN3TimebaseUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN3TimebaseUnits.Items.AddRange(new object[] {
            "seconds",
            "minutes",
            "hours",
            "days"});
            this.cbAIN3TimebaseUnits.Location = new System.Drawing.Point(134, 66);
            this.cbAIN3TimebaseUnits.Name = "cbAIN3TimebaseUnits";
            this.cbAIN3TimebaseUnits.Size = new System.Drawing.Size(247, 24);
            this.cbAIN3TimebaseUnits.TabIndex = 3;
            this.cbAIN3TimebaseUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN3TimebaseUnits.SelectedIndexChanged += new System.EventHandler(this.cbAIN3TimebaseUnits_Changed);
            //
            // AIN2FlowPanel
            //
            this.AIN2FlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.AIN2FlowPanel.Controls.Add(this.btnResetAIN2FlowLast);
            this.AIN2FlowPanel.Controls.Add(this.btnResetAIN2FlowThis);
            this.AIN2FlowPanel.Controls.Add(this.AIN2FlowLast);
            this.AIN2FlowPanel.Controls.Add(this.lblAIN2FlowLast);
            this.AIN2FlowPanel.Controls.Add(this.AIN2FlowThis);
            this.AIN2FlowPanel.Controls.Add(this.lblAIN2FlowThis);
            this.AIN2FlowPanel.Controls.Add(this.btnSetAIN2Flow);
            this.AIN2FlowPanel.Controls.Add(this.btnResetAIN2Flow);
            this.AIN2FlowPanel.Controls.Add(this.cbAIN2VolumeUnits);
            this.AIN2FlowPanel.Controls.Add(this.cbAIN2FlowMeasurement);
            this.AIN2FlowPanel.Controls.Add(this.AIN2FlowRate);
            this.AIN2FlowPanel.Controls.Add(this.AIN2FlowTotal);
            this.AIN2FlowPanel.Controls.Add(this.lblAIN2FlowRate);
            this.AIN2FlowPanel.Controls.Add(this.lblAIN2FlowTotal);
            this.AIN2FlowPanel.Controls.Add(this.lblAIN2FlowRateUnits);
            this.AIN2FlowPanel.Controls.Add(this.lblAIN2VolumeUnits);
            this.AIN2FlowPanel.Controls.Add(this.cbAIN2FlowRateUnits);
            this.AIN2FlowPanel.Controls.Add(this.cbAIN2TimebaseUnits);
            this.AIN2FlowPanel.Location = new System.Drawing.Point(3, 862);
            this.AIN2FlowPanel.Name = "AIN2FlowPanel";
            this.AIN2FlowPanel.Size = new System.Drawing.Size(382, 179);
            this.AIN2FlowPanel.TabIndex = 5;
            this.AIN2FlowPanel.Visible = false;
            //
            // btnResetAIN2FlowLast
            //
            this.btnResetAIN2FlowLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAIN2FlowLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetAIN2FlowLast.FlatAppearance.BorderSize = 0;
            this.btnResetAIN2FlowLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetAIN2FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAIN2FlowLast.ForeColor = System.Drawing.Color.White;
            this.btnResetAIN2FlowLast.Location = new System.Drawing.Point(336, 135);
            this.btnResetAIN2FlowLast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetAIN2FlowLast.Name = "btnResetAIN2FlowLast";
            this.btnResetAIN2FlowLast.Size = new System.Drawing.Size(45, 20);
            this.btnResetAIN2FlowLast.TabIndex = 7;
            this.btnResetAIN2FlowLast.Text = "Reset";
            this.btnResetAIN2FlowLast.UseVisualStyleBackColor = false;
            this.btnResetAIN2FlowLast.Visible = false;
            this.btnResetAIN2FlowLast.Click += new System.EventHandler(this.btnResetAIN2FlowLast_Click);
            //
            // btnResetAIN2FlowThis
            //
            this.btnResetAIN2FlowThis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAIN2FlowThis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetAIN2FlowThis.FlatAppearance.BorderSize = 0;
            this.btnResetAIN2FlowThis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetAIN2FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAIN2FlowThis.ForeColor = System.Drawing.Color.White;
            this.btnResetAIN2FlowThis.Location = new System.Drawing.Point(336, 113);
            this.btnResetAIN2FlowThis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetAIN2FlowThis.Name = "btnResetAIN2FlowThis";
            this.btnResetAIN2FlowThis.Size = new System.Drawing.Size(45, 20);
            this.btnResetAIN2FlowThis.TabIndex = 6;
            this.btnResetAIN2FlowThis.Text = "Reset";
            this.btnResetAIN2FlowThis.UseVisualStyleBackColor = false;
            this.btnResetAIN2FlowThis.Visible = false;
            this.btnResetAIN2FlowThis.Click += new System.EventHandler(this.btnResetAIN2FlowThis_Click);
            //
            // AIN2FlowLast
            //
            this.AIN2FlowLast.AutoSize = true;
            this.AIN2FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN2FlowLast.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN2FlowLast.Location = new System.Drawing.Point(131, 135);
            this.AIN2FlowLast.Name = "AIN2FlowLast";
            this.AIN2FlowLast.Size = new System.Drawing.Size(58, 15);
            this.AIN2FlowLast.TabIndex = 68;
            this.AIN2FlowLast.Text = "Unknown";
            //
            // lblAIN2FlowLast
            //
            this.lblAIN2FlowLast.AutoSize = true;
            this.lblAIN2FlowLast.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2FlowLast.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2FlowLast.Location = new System.Drawing.Point(3, 135);
            this.lblAIN2FlowLast.Name = "lblAIN2FlowLast";
            this.lblAIN2FlowLast.Size = new System.Drawing.Size(122, 15);
            this.lblAIN2FlowLast.TabIndex = 67;
            this.lblAIN2FlowLast.Text = "AIN2 Flow Last Period";
            //
            // AIN2FlowThis
            //
            this.AIN2FlowThis.AutoSize = true;
            this.AIN2FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN2FlowThis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN2FlowThis.Location = new System.Drawing.Point(131, 113);
            this.AIN2FlowThis.Name = "AIN2FlowThis";
            this.AIN2FlowThis.Size = new System.Drawing.Size(58, 15);
            this.AIN2FlowThis.TabIndex = 66;
            this.AIN2FlowThis.Text = "Unknown";
            //
            // lblAIN2FlowThis
            //
            this.lblAIN2FlowThis.AutoSize = true;
            this.lblAIN2FlowThis.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2FlowThis.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2FlowThis.Location = new System.Drawing.Point(3, 113);
            this.lblAIN2FlowThis.Name = "lblAIN2FlowThis";
            this.lblAIN2FlowThis.Size = new System.Drawing.Size(122, 15);
            this.lblAIN2FlowThis.TabIndex = 65;
            this.lblAIN2FlowThis.Text = "AIN2 Flow This Period";
            //
            // btnSetAIN2Flow
            //
            this.btnSetAIN2Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetAIN2Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetAIN2Flow.FlatAppearance.BorderSize = 0;
            this.btnSetAIN2Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetAIN2Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetAIN2Flow.ForeColor = System.Drawing.Color.White;
            this.btnSetAIN2Flow.Location = new System.Drawing.Point(300, 91);
            this.btnSetAIN2Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetAIN2Flow.Name = "btnSetAIN2Flow";
            this.btnSetAIN2Flow.Size = new System.Drawing.Size(35, 20);
            this.btnSetAIN2Flow.TabIndex = 4;
            this.btnSetAIN2Flow.Text = "Set";
            this.btnSetAIN2Flow.UseVisualStyleBackColor = false;
            this.btnSetAIN2Flow.Visible = false;
            this.btnSetAIN2Flow.Click += new System.EventHandler(this.btnSetAIN2Flow_Click);
            //
            // btnResetAIN2Flow
            //
            this.btnResetAIN2Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAIN2Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetAIN2Flow.FlatAppearance.BorderSize = 0;
            this.btnResetAIN2Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetAIN2Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAIN2Flow.ForeColor = System.Drawing.Color.White;
            this.btnResetAIN2Flow.Location = new System.Drawing.Point(336, 91);
            this.btnResetAIN2Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetAIN2Flow.Name = "btnResetAIN2Flow";
            this.btnResetAIN2Flow.Size = new System.Drawing.Size(45, 20);
            this.btnResetAIN2Flow.TabIndex = 5;
            this.btnResetAIN2Flow.Text = "Reset";
            this.btnResetAIN2Flow.UseVisualStyleBackColor = false;
            this.btnResetAIN2Flow.Visible = false;
            this.btnResetAIN2Flow.Click += new System.EventHandler(this.btnResetAIN2Flow_Click);
            //
            // cbAIN2VolumeUnits
            //
            this.cbAIN2VolumeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN2VolumeUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN2VolumeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN2VolumeUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN2VolumeUnits.Items.AddRange(new object[] {
            "gallons (gal)",
            "barrels (bbl)",
            "cubic centimeters (cm³)",
            "liters (L)",
            "cubic meters (m³)",
            "cubic feet (ft³)",
            "million gallons (Mgal)",
            "imperial gallons (imp gal)",
            "million imperial gallons (imp Mgal)",
            "megaliters (ML)",
            "acre inches (ac·in)",
            "acre feet (ac·ft)"});
            this.cbAIN2VolumeUnits.Location = new System.Drawing.Point(134, 22);
            this.cbAIN2VolumeUnits.Name = "cbAIN2VolumeUnits";
            this.cbAIN2VolumeUnits.Size = new System.Drawing.Size(247, 24);
            this.cbAIN2VolumeUnits.TabIndex = 1;
            this.cbAIN2VolumeUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN2VolumeUnits.SelectedIndexChanged += new System.EventHandler(this.cbAIN2VolumeUnits_Changed);
            //
            // cbAIN2FlowMeasurement
            //
            this.cbAIN2FlowMeasurement.AutoSize = true;
            this.cbAIN2FlowMeasurement.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN2FlowMeasurement.ForeColor = System.Drawing.Color.Black;
            this.cbAIN2FlowMeasurement.Location = new System.Drawing.Point(3, 3);
            this.cbAIN2FlowMeasurement.Name = "cbAIN2FlowMeasurement";
            this.cbAIN2FlowMeasurement.Size = new System.Drawing.Size(156, 19);
            this.cbAIN2FlowMeasurement.TabIndex = 0;
            this.cbAIN2FlowMeasurement.Text = "AIN2 Flow Measurement";
            this.cbAIN2FlowMeasurement.UseVisualStyleBackColor = true;
            this.cbAIN2FlowMeasurement.CheckedChanged += new System.EventHandler(this.cbAIN2FlowMeasurement_CheckedChanged);
            //
            // AIN2FlowRate
            //
            this.AIN2FlowRate.AutoSize = true;
            this.AIN2FlowRate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN2FlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN2FlowRate.Location = new System.Drawing.Point(131, 157);
            this.AIN2FlowRate.Name = "AIN2FlowRate";
            this.AIN2FlowRate.Size = new System.Drawing.Size(58, 15);
            this.AIN2FlowRate.TabIndex = 88;
            this.AIN2FlowRate.Text = "Unknown";
            //
            // AIN2FlowTotal
            //
            this.AIN2FlowTotal.AutoSize = true;
            this.AIN2FlowTotal.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN2FlowTotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN2FlowTotal.Location = new System.Drawing.Point(131, 91);
            this.AIN2FlowTotal.Name = "AIN2FlowTotal";
            this.AIN2FlowTotal.Size = new System.Drawing.Size(58, 15);
            this.AIN2FlowTotal.TabIndex = 87;
            this.AIN2FlowTotal.Text = "Unknown";
            //
            // lblAIN2FlowRate
            //
            this.lblAIN2FlowRate.AutoSize = true;
            this.lblAIN2FlowRate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2FlowRate.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2FlowRate.Location = new System.Drawing.Point(3, 157);
            this.lblAIN2FlowRate.Name = "lblAIN2FlowRate";
            this.lblAIN2FlowRate.Size = new System.Drawing.Size(87, 15);
            this.lblAIN2FlowRate.TabIndex = 86;
            this.lblAIN2FlowRate.Text = "AIN2 Flow Rate";
            //
            // lblAIN2FlowTotal
            //
            this.lblAIN2FlowTotal.AutoSize = true;
            this.lblAIN2FlowTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2FlowTotal.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2FlowTotal.Location = new System.Drawing.Point(3, 91);
            this.lblAIN2FlowTotal.Name = "lblAIN2FlowTotal";
            this.lblAIN2FlowTotal.Size = new System.Drawing.Size(89, 15);
            this.lblAIN2FlowTotal.TabIndex = 85;
            this.lblAIN2FlowTotal.Text = "AIN2 Flow Total";
            //
            // lblAIN2FlowRateUnits
            //
            this.lblAIN2FlowRateUnits.AutoSize = true;
            this.lblAIN2FlowRateUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2FlowRateUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2FlowRateUnits.Location = new System.Drawing.Point(3, 58);
            this.lblAIN2FlowRateUnits.Name = "lblAIN2FlowRateUnits";
            this.lblAIN2FlowRateUnits.Size = new System.Drawing.Size(117, 15);
            this.lblAIN2FlowRateUnits.TabIndex = 83;
            this.lblAIN2FlowRateUnits.Text = "AIN2 Flow Rate Units";
            this.lblAIN2FlowRateUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN2FlowRateUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // lblAIN2VolumeUnits
            //
            this.lblAIN2VolumeUnits.AutoSize = true;
            this.lblAIN2VolumeUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN2VolumeUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN2VolumeUnits.Location = new System.Drawing.Point(3, 25);
            this.lblAIN2VolumeUnits.Name = "lblAIN2VolumeUnits";
            this.lblAIN2VolumeUnits.Size = new System.Drawing.Size(119, 15);
            this.lblAIN2VolumeUnits.TabIndex = 84;
            this.lblAIN2VolumeUnits.Text = "AIN2 Flow Total Units";
            this.lblAIN2VolumeUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN2VolumeUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // cbAIN2FlowRateUnits
            //
            this.cbAIN2FlowRateUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN2FlowRateUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN2FlowRateUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN2FlowRateUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN2FlowRateUnits.Items.AddRange(new object[] {
            "gallons (gal)",
            "barrels (bbl)",
            "cubic centimeters (cm³)",
            "liters (L)",
            "cubic meters (m³)",
            "cubic feet (ft³)",
            "million gallons (Mgal)",
            "imperial gallons (imp gal)",
            "million imperial gallons (imp Mgal)",
            "megaliters (ML)",
            "acre inches (ac·in)",
            "acre feet (ac·ft)"});
            this.cbAIN2FlowRateUnits.Location = new System.Drawing.Point(134, 44);
            this.cbAIN2FlowRateUnits.Name = "cbAIN2FlowRateUnits";
            this.cbAIN2FlowRateUnits.Size = new System.Drawing.Size(247, 24);
            this.cbAIN2FlowRateUnits.TabIndex = 2;
            this.cbAIN2FlowRateUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN2FlowRateUnits.TextChanged += new System.EventHandler(this.cbAIN2FlowRateUnits_Changed);
            //
            // cbAIN2TimebaseUnits
            //
            this.cbAIN2TimebaseUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN2TimebaseUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN2TimebaseUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN2TimebaseUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN2TimebaseUnits.Items.AddRange(new object[] {
            "seconds",
            "minutes",
            "hours",
            "days"});
            this.cbAIN2TimebaseUnits.Location = new System.Drawing.Point(134, 66);
            this.cbAIN2TimebaseUnits.Name = "cbAIN2TimebaseUnits";
            this.cbAIN2TimebaseUnits.Size = new System.Drawing.Size(247, 24);
            this.cbAIN2TimebaseUnits.TabIndex = 3;
            this.cbAIN2TimebaseUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN2TimebaseUnits.SelectedIndexChanged += new System.EventHandler(this.cbAIN2TimebaseUnits_Changed);
            //
            // AIN1FlowPanel
            //
            this.AIN1FlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.AIN1FlowPanel.Controls.Add(this.btnResetAIN1FlowLast);
            this.AIN1FlowPanel.Controls.Add(this.btnResetAIN1FlowThis);
            this.AIN1FlowPanel.Controls.Add(this.AIN1FlowLast);
            this.AIN1FlowPanel.Controls.Add(this.lblAIN1FlowLast);
            this.AIN1FlowPanel.Controls.Add(this.AIN1FlowThis);
            this.AIN1FlowPanel.Controls.Add(this.lblAIN1FlowThis);
            this.AIN1FlowPanel.Controls.Add(this.btnSetAIN1Flow);
            this.AIN1FlowPanel.Controls.Add(this.btnResetAIN1Flow);
            this.AIN1FlowPanel.Controls.Add(this.cbAIN1VolumeUnits);
            this.AIN1FlowPanel.Controls.Add(this.cbAIN1FlowMeasurement);
            this.AIN1FlowPanel.Controls.Add(this.AIN1FlowRate);
            this.AIN1FlowPanel.Controls.Add(this.AIN1FlowTotal);
            this.AIN1FlowPanel.Controls.Add(this.lblAIN1FlowRate);
            this.AIN1FlowPanel.Controls.Add(this.lblAIN1FlowTotal);
            this.AIN1FlowPanel.Controls.Add(this.lblAIN1FlowRateUnits);
            this.AIN1FlowPanel.Controls.Add(this.lblAIN1VolumeUnits);
            this.AIN1FlowPanel.Controls.Add(this.cbAIN1FlowRateUnits);
            this.AIN1FlowPanel.Controls.Add(this.cbAIN1TimebaseUnits);
            this.AIN1FlowPanel.Location = new System.Drawing.Point(3, 677);
            this.AIN1FlowPanel.Name = "AIN1FlowPanel";
            this.AIN1FlowPanel.Size = new System.Drawing.Size(382, 179);
            this.AIN1FlowPanel.TabIndex = 4;
            //
            // btnResetAIN1FlowLast
            //
            this.btnResetAIN1FlowLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAIN1FlowLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetAIN1FlowLast.FlatAppearance.BorderSize = 0;
            this.btnResetAIN1FlowLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetAIN1FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAIN1FlowLast.ForeColor = System.Drawing.Color.White;
            this.btnResetAIN1FlowLast.Location = new System.Drawing.Point(336, 135);
            this.btnResetAIN1FlowLast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetAIN1FlowLast.Name = "btnResetAIN1FlowLast";
            this.btnResetAIN1FlowLast.Size = new System.Drawing.Size(45, 20);
            this.btnResetAIN1FlowLast.TabIndex = 7;
            this.btnResetAIN1FlowLast.Text = "Reset";
            this.btnResetAIN1FlowLast.UseVisualStyleBackColor = false;
            this.btnResetAIN1FlowLast.Visible = false;
            this.btnResetAIN1FlowLast.Click += new System.EventHandler(this.btnResetAIN1FlowLast_Click);
            //
            // btnResetAIN1FlowThis
            //
            this.btnResetAIN1FlowThis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAIN1FlowThis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetAIN1FlowThis.FlatAppearance.BorderSize = 0;
            this.btnResetAIN1FlowThis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetAIN1FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAIN1FlowThis.ForeColor = System.Drawing.Color.White;
            this.btnResetAIN1FlowThis.Location = new System.Drawing.Point(336, 113);
            this.btnResetAIN1FlowThis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetAIN1FlowThis.Name = "btnResetAIN1FlowThis";
            this.btnResetAIN1FlowThis.Size = new System.Drawing.Size(45, 20);
            this.btnResetAIN1FlowThis.TabIndex = 6;
            this.btnResetAIN1FlowThis.Text = "Reset";
            this.btnResetAIN1FlowThis.UseVisualStyleBackColor = false;
            this.btnResetAIN1FlowThis.Visible = false;
            this.btnResetAIN1FlowThis.Click += new System.EventHandler(this.btnResetAIN1FlowThis_Click);
            //
            // AIN1FlowLast
            //
            this.AIN1FlowLast.AutoSize = true;
            this.AIN1FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN1FlowLast.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN1FlowLast.Location = new System.Drawing.Point(131, 135);
            this.AIN1FlowLast.Name = "AIN1FlowLast";
            this.AIN1FlowLast.Size = new System.Drawing.Size(58, 15);
            this.AIN1FlowLast.TabIndex = 68;
            this.AIN1FlowLast.Text = "Unknown";
            //
            // lblAIN1FlowLast
            //
            this.lblAIN1FlowLast.AutoSize = true;
            this.lblAIN1FlowLast.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1FlowLast.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1FlowLast.Location = new System.Drawing.Point(3, 135);
            this.lblAIN1FlowLast.Name = "lblAIN1FlowLast";
            this.lblAIN1FlowLast.Size = new System.Drawing.Size(122, 15);
            this.lblAIN1FlowLast.TabIndex = 67;
            this.lblAIN1FlowLast.Text = "AIN1 Flow Last Period";
            //
            // AIN1FlowThis
            //
            this.AIN1FlowThis.AutoSize = true;
            this.AIN1FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN1FlowThis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN1FlowThis.Location = new System.Drawing.Point(131, 113);
            this.AIN1FlowThis.Name = "AIN1FlowThis";
            this.AIN1FlowThis.Size = new System.Drawing.Size(58, 15);
            this.AIN1FlowThis.TabIndex = 66;
            this.AIN1FlowThis.Text = "Unknown";
            //
            // lblAIN1FlowThis
            //
            this.lblAIN1FlowThis.AutoSize = true;
            this.lblAIN1FlowThis.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1FlowThis.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1FlowThis.Location = new System.Drawing.Point(3, 113);
            this.lblAIN1FlowThis.Name = "lblAIN1FlowThis";
            this.lblAIN1FlowThis.Size = new System.Drawing.Size(122, 15);
            this.lblAIN1FlowThis.TabIndex = 65;
            this.lblAIN1FlowThis.Text = "AIN1 Flow This Period";
            //
            // btnSetAIN1Flow
            //
            this.btnSetAIN1Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetAIN1Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetAIN1Flow.FlatAppearance.BorderSize = 0;
            this.btnSetAIN1Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetAIN1Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetAIN1Flow.ForeColor = System.Drawing.Color.White;
            this.btnSetAIN1Flow.Location = new System.Drawing.Point(300, 91);
            this.btnSetAIN1Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetAIN1Flow.Name = "btnSetAIN1Flow";
            this.btnSetAIN1Flow.Size = new System.Drawing.Size(35, 20);
            this.btnSetAIN1Flow.TabIndex = 4;
            this.btnSetAIN1Flow.Text = "Set";
            this.btnSetAIN1Flow.UseVisualStyleBackColor = false;
            this.btnSetAIN1Flow.Visible = false;
            this.btnSetAIN1Flow.Click += new System.EventHandler(this.btnSetAIN1Flow_Click);
            //
            // btnResetAIN1Flow
            //
            this.btnResetAIN1Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetAIN1Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetAIN1Flow.FlatAppearance.BorderSize = 0;
            this.btnResetAIN1Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetAIN1Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetAIN1Flow.ForeColor = System.Drawing.Color.White;
            this.btnResetAIN1Flow.Location = new System.Drawing.Point(336, 91);
            this.btnResetAIN1Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetAIN1Flow.Name = "btnResetAIN1Flow";
            this.btnResetAIN1Flow.Size = new System.Drawing.Size(45, 20);
            this.btnResetAIN1Flow.TabIndex = 5;
            this.btnResetAIN1Flow.Text = "Reset";
            this.btnResetAIN1Flow.UseVisualStyleBackColor = false;
            this.btnResetAIN1Flow.Visible = false;
            this.btnResetAIN1Flow.Click += new System.EventHandler(this.btnResetAIN1Flow_Click);
            //
            // cbAIN1VolumeUnits
            //
            this.cbAIN1VolumeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN1VolumeUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN1VolumeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN1VolumeUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN1VolumeUnits.Items.AddRange(new object[] {
            "gallons (gal)",
            "barrels (bbl)",
            "cubic centimeters (cm³)",
            "liters (L)",
            "cubic meters (m³)",
            "cubic feet (ft³)",
            "million gallons (Mgal)",
            "imperial gallons (imp gal)",
            "million imperial gallons (imp Mgal)",
            "megaliters (ML)",
            "acre inches (ac·in)",
            "acre feet (ac·ft)"});
            this.cbAIN1VolumeUnits.Location = new System.Drawing.Point(134, 22);
            this.cbAIN1VolumeUnits.Name = "cbAIN1VolumeUnits";
            this.cbAIN1VolumeUnits.Size = new System.Drawing.Size(247, 24);
            this.cbAIN1VolumeUnits.TabIndex = 1;
            this.cbAIN1VolumeUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN1VolumeUnits.SelectedIndexChanged += new System.EventHandler(this.cbAIN1VolumeUnits_Changed);
            //
            // cbAIN1FlowMeasurement
            //
            this.cbAIN1FlowMeasurement.AutoSize = true;
            this.cbAIN1FlowMeasurement.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN1FlowMeasurement.ForeColor = System.Drawing.Color.Black;
            this.cbAIN1FlowMeasurement.Location = new System.Drawing.Point(3, 3);
            this.cbAIN1FlowMeasurement.Name = "cbAIN1FlowMeasurement";
            this.cbAIN1FlowMeasurement.Size = new System.Drawing.Size(156, 19);
            this.cbAIN1FlowMeasurement.TabIndex = 0;
            this.cbAIN1FlowMeasurement.Text = "AIN1 Flow Measurement";
            this.cbAIN1FlowMeasurement.UseVisualStyleBackColor = true;
            this.cbAIN1FlowMeasurement.CheckedChanged += new System.EventHandler(this.cbAIN1FlowMeasurement_CheckedChanged);
            //
            // AIN1FlowRate
            //
            this.AIN1FlowRate.AutoSize = true;
            this.AIN1FlowRate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN1FlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN1FlowRate.Location = new System.Drawing.Point(131, 157);
            this.AIN1FlowRate.Name = "AIN1FlowRate";
            this.AIN1FlowRate.Size = new System.Drawing.Size(58, 15);
            this.AIN1FlowRate.TabIndex = 88;
            this.AIN1FlowRate.Text = "Unknown";
            //
            // AIN1FlowTotal
            //
            this.AIN1FlowTotal.AutoSize = true;
            this.AIN1FlowTotal.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AIN1FlowTotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AIN1FlowTotal.Location = new System.Drawing.Point(131, 91);
            this.AIN1FlowTotal.Name = "AIN1FlowTotal";
            this.AIN1FlowTotal.Size = new System.Drawing.Size(58, 15);
            this.AIN1FlowTotal.TabIndex = 87;
            this.AIN1FlowTotal.Text = "Unknown";
            //
            // lblAIN1FlowRate
            //
            this.lblAIN1FlowRate.AutoSize = true;
            this.lblAIN1FlowRate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1FlowRate.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1FlowRate.Location = new System.Drawing.Point(3, 157);
            this.lblAIN1FlowRate.Name = "lblAIN1FlowRate";
            this.lblAIN1FlowRate.Size = new System.Drawing.Size(87, 15);
            this.lblAIN1FlowRate.TabIndex = 86;
            this.lblAIN1FlowRate.Text = "AIN1 Flow Rate";
            //
            // lblAIN1FlowTotal
            //
            this.lblAIN1FlowTotal.AutoSize = true;
            this.lblAIN1FlowTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1FlowTotal.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1FlowTotal.Location = new System.Drawing.Point(3, 91);
            this.lblAIN1FlowTotal.Name = "lblAIN1FlowTotal";
            this.lblAIN1FlowTotal.Size = new System.Drawing.Size(89, 15);
            this.lblAIN1FlowTotal.TabIndex = 85;
            this.lblAIN1FlowTotal.Text = "AIN1 Flow Total";
            //
            // lblAIN1FlowRateUnits
            //
            this.lblAIN1FlowRateUnits.AutoSize = true;
            this.lblAIN1FlowRateUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1FlowRateUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1FlowRateUnits.Location = new System.Drawing.Point(3, 58);
            this.lblAIN1FlowRateUnits.Name = "lblAIN1FlowRateUnits";
            this.lblAIN1FlowRateUnits.Size = new System.Drawing.Size(117, 15);
            this.lblAIN1FlowRateUnits.TabIndex = 83;
            this.lblAIN1FlowRateUnits.Text = "AIN1 Flow Rate Units";
            this.lblAIN1FlowRateUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN1FlowRateUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // lblAIN1VolumeUnits
            //
            this.lblAIN1VolumeUnits.AutoSize = true;
            this.lblAIN1VolumeUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAIN1VolumeUnits.ForeColor = System.Drawing.Color.Black;
            this.lblAIN1VolumeUnits.Location = new System.Drawing.Point(3, 25);
            this.lblAIN1VolumeUnits.Name = "lblAIN1VolumeUnits";
            this.lblAIN1VolumeUnits.Size = new System.Drawing.Size(119, 15);
            this.lblAIN1VolumeUnits.TabIndex = 84;
            this.lblAIN1VolumeUnits.Text = "AIN1 Flow Total Units";
            this.lblAIN1VolumeUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblAIN1VolumeUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // cbAIN1FlowRateUnits
            //
            this.cbAIN1FlowRateUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN1FlowRateUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN1FlowRateUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN1FlowRateUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN1FlowRateUnits.Items.AddRange(new object[] {
            "gallons (gal)",
            "barrels (bbl)",
            "cubic centimeters (cm³)",
            "liters (L)",
            "cubic meters (m³)",
            "cubic feet (ft³)",
            "million gallons (Mgal)",
            "imperial gallons (imp gal)",
            "million imperial gallons (imp Mgal)",
            "megaliters (ML)",
            "acre inches (ac·in)",
            "acre feet (ac·ft)"});
            this.cbAIN1FlowRateUnits.Location = new System.Drawing.Point(134, 44);
            this.cbAIN1FlowRateUnits.Name = "cbAIN1FlowRateUnits";
            this.cbAIN1FlowRateUnits.Size = new System.Drawing.Size(247, 24);
            this.cbAIN1FlowRateUnits.TabIndex = 2;
            this.cbAIN1FlowRateUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN1FlowRateUnits.TextChanged += new System.EventHandler(this.cbAIN1FlowRateUnits_Changed);
            //
            // cbAIN1TimebaseUnits
            //
            this.cbAIN1TimebaseUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAIN1TimebaseUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAIN1TimebaseUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAIN1TimebaseUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAIN1TimebaseUnits.Items.AddRange(new object[] {
            "seconds",
            "minutes",
            "hours",
            "days"});
            this.cbAIN1TimebaseUnits.Location = new System.Drawing.Point(134, 66);
            this.cbAIN1TimebaseUnits.Name = "cbAIN1TimebaseUnits";
            this.cbAIN1TimebaseUnits.Size = new System.Drawing.Size(247, 24);
            this.cbAIN1TimebaseUnits.TabIndex = 3;
            this.cbAIN1TimebaseUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbAIN1TimebaseUnits.SelectedIndexChanged += new System.EventHandler(this.cbAIN1TimebaseUnits_Changed);
            //
            // DIN1FlowPanel
            //
            this.DIN1FlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.DIN1FlowPanel.Controls.Add(this.cbDIN1FlowRateUnits);
            this.DIN1FlowPanel.Controls.Add(this.lblDIN1FlowRateUnits);
            this.DIN1FlowPanel.Controls.Add(this.btnResetDIN1FlowLast);
            this.DIN1FlowPanel.Controls.Add(this.btnResetDIN1FlowThis);
            this.DIN1FlowPanel.Controls.Add(this.DIN1FlowLast);
            this.DIN1FlowPanel.Controls.Add(this.lblDIN1FlowLast);
            this.DIN1FlowPanel.Controls.Add(this.DIN1FlowThis);
            this.DIN1FlowPanel.Controls.Add(this.lblDIN1FlowThis);
            this.DIN1FlowPanel.Controls.Add(this.cbDIN1TimebaseUnits);
            this.DIN1FlowPanel.Controls.Add(this.cbDIN1VolumeUnits);
            this.DIN1FlowPanel.Controls.Add(this.cbDIN1FlowMeasurement);
            this.DIN1FlowPanel.Controls.Add(this.DIN1FlowRate);
            this.DIN1FlowPanel.Controls.Add(this.DIN1FlowTotal);
            this.DIN1FlowPanel.Controls.Add(this.lblDIN1FlowRate);
            this.DIN1FlowPanel.Controls.Add(this.lblDIN1FlowTotal);
            this.DIN1FlowPanel.Controls.Add(this.lblDIN1VolumeUnits);
            this.DIN1FlowPanel.Controls.Add(this.lblDIN1FlowKFactor);
            this.DIN1FlowPanel.Controls.Add(this.cbDIN1KfactorUnits);
            this.DIN1FlowPanel.Controls.Add(this.tbDIN1Kfactor);
            this.DIN1FlowPanel.Controls.Add(this.btnSetDIN1Flow);
            this.DIN1FlowPanel.Controls.Add(this.btnResetDIN1Flow);
            this.DIN1FlowPanel.Location = new System.Drawing.Point(3, 56);
            this.DIN1FlowPanel.Name = "DIN1FlowPanel";
            this.DIN1FlowPanel.Size = new System.Drawing.Size(382, 201);
            this.DIN1FlowPanel.TabIndex = 1;
            //
            // cbDIN1FlowRateUnits
            //
            this.cbDIN1FlowRateUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN1FlowRateUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN1FlowRateUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN1FlowRateUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDIN1FlowRateUnits.Items.AddRange(new object[] {
            "gallons (gal)",
            "barrels (bbl)",
            "cubic centimeters (cm³)",
            "liters (L)",
            "cubic meters (m³)",
            "cubic feet (ft³)",
            "million gallons (Mgal)",
            "imperial gallons (imp gal)",
            "million imperial gallons (imp Mgal)",
            "megaliters (ML)",
            "acre inches (ac·in)",
            "acre feet (ac·ft)"});
            this.cbDIN1FlowRateUnits.Location = new System.Drawing.Point(134, 66);
            this.cbDIN1FlowRateUnits.MaxDropDownItems = 12;
            this.cbDIN1FlowRateUnits.Name = "cbDIN1FlowRateUnits";
            this.cbDIN1FlowRateUnits.Size = new System.Drawing.Size(247, 24);
            this.cbDIN1FlowRateUnits.TabIndex = 4;
            this.cbDIN1FlowRateUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbDIN1FlowRateUnits.SelectedIndexChanged += new System.EventHandler(this.cbDIN1FlowRateUnits_Changed);
            //
            // lblDIN1FlowRateUnits
            //
            this.lblDIN1FlowRateUnits.AutoSize = true;
            this.lblDIN1FlowRateUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDIN1FlowRateUnits.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1FlowRateUnits.Location = new System.Drawing.Point(3, 80);
            this.lblDIN1FlowRateUnits.Name = "lblDIN1FlowRateUnits";
            this.lblDIN1FlowRateUnits.Size = new System.Drawing.Size(117, 15);
            this.lblDIN1FlowRateUnits.TabIndex = 72;
            this.lblDIN1FlowRateUnits.Text = "DIN1 Flow Rate Units";
            this.lblDIN1FlowRateUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN1FlowRateUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            //
            // btnResetDIN1FlowLast
            //
            this.btnResetDIN1FlowLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN1FlowLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN1FlowLast.FlatAppearance.BorderSize = 0;
            this.btnResetDIN1FlowLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        }
    }
}
