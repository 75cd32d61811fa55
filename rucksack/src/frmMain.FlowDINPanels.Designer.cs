namespace rucksack
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private void InitializeComponentPart9()
        {
            this.btnResetDIN1FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnResetDIN1FlowLast.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN1FlowLast.Location = new System.Drawing.Point(336, 157);
            this.btnResetDIN1FlowLast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN1FlowLast.Name = "btnResetDIN1FlowLast";
            this.btnResetDIN1FlowLast.Size = new System.Drawing.Size(45, 20);
            this.btnResetDIN1FlowLast.TabIndex = 9;
            this.btnResetDIN1FlowLast.Text = "Reset";
            this.btnResetDIN1FlowLast.UseVisualStyleBackColor = false;
            this.btnResetDIN1FlowLast.Visible = false;
            this.btnResetDIN1FlowLast.Click += new System.EventHandler(this.btnResetDIN1FlowLast_Click);
            // 
            // btnResetDIN1FlowThis
            // 
            this.btnResetDIN1FlowThis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN1FlowThis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN1FlowThis.FlatAppearance.BorderSize = 0;
            this.btnResetDIN1FlowThis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN1FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnResetDIN1FlowThis.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN1FlowThis.Location = new System.Drawing.Point(336, 135);
            this.btnResetDIN1FlowThis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN1FlowThis.Name = "btnResetDIN1FlowThis";
            this.btnResetDIN1FlowThis.Size = new System.Drawing.Size(45, 20);
            this.btnResetDIN1FlowThis.TabIndex = 8;
            this.btnResetDIN1FlowThis.Text = "Reset";
            this.btnResetDIN1FlowThis.UseVisualStyleBackColor = false;
            this.btnResetDIN1FlowThis.Visible = false;
            this.btnResetDIN1FlowThis.Click += new System.EventHandler(this.btnResetDIN1FlowThis_Click);
            // 
            // DIN1FlowLast
            // 
            this.DIN1FlowLast.AutoSize = true;
            this.DIN1FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN1FlowLast.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN1FlowLast.Location = new System.Drawing.Point(131, 157);
            this.DIN1FlowLast.Name = "DIN1FlowLast";
            this.DIN1FlowLast.Size = new System.Drawing.Size(58, 20);
            this.DIN1FlowLast.TabIndex = 68;
            this.DIN1FlowLast.Text = "Unknown";
            // 
            // lblDIN1FlowLast
            // 
            this.lblDIN1FlowLast.AutoSize = true;
            this.lblDIN1FlowLast.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN1FlowLast.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1FlowLast.Location = new System.Drawing.Point(3, 157);
            this.lblDIN1FlowLast.Name = "lblDIN1FlowLast";
            this.lblDIN1FlowLast.Size = new System.Drawing.Size(122, 20);
            this.lblDIN1FlowLast.TabIndex = 67;
            this.lblDIN1FlowLast.Text = "DIN1 Flow Last Period";
            // 
            // DIN1FlowThis
            // 
            this.DIN1FlowThis.AutoSize = true;
            this.DIN1FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN1FlowThis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN1FlowThis.Location = new System.Drawing.Point(131, 135);
            this.DIN1FlowThis.Name = "DIN1FlowThis";
            this.DIN1FlowThis.Size = new System.Drawing.Size(58, 20);
            this.DIN1FlowThis.TabIndex = 66;
            this.DIN1FlowThis.Text = "Unknown";
            // 
            // lblDIN1FlowThis
            // 
            this.lblDIN1FlowThis.AutoSize = true;
            this.lblDIN1FlowThis.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN1FlowThis.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1FlowThis.Location = new System.Drawing.Point(3, 135);
            this.lblDIN1FlowThis.Name = "lblDIN1FlowThis";
            this.lblDIN1FlowThis.Size = new System.Drawing.Size(122, 20);
            this.lblDIN1FlowThis.TabIndex = 65;
            this.lblDIN1FlowThis.Text = "DIN1 Flow This Period";
            // 
            // cbDIN1TimebaseUnits
            // 
            this.cbDIN1TimebaseUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN1TimebaseUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN1TimebaseUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN1TimebaseUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN1TimebaseUnits.Items.AddRange(new object[] {
            "seconds",
            "minutes",
            "hours",
            "days"});
            this.cbDIN1TimebaseUnits.Location = new System.Drawing.Point(134, 88);
            this.cbDIN1TimebaseUnits.Name = "cbDIN1TimebaseUnits";
            this.cbDIN1TimebaseUnits.Size = new System.Drawing.Size(247, 24);
            this.cbDIN1TimebaseUnits.TabIndex = 5;
            this.cbDIN1TimebaseUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(combobox_DrawItem);
            this.cbDIN1TimebaseUnits.SelectedIndexChanged += new System.EventHandler(this.cbDIN1TimebaseUnits_Changed);
            // 
            // cbDIN1VolumeUnits
            // 
            this.cbDIN1VolumeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN1VolumeUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN1VolumeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN1VolumeUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN1VolumeUnits.Items.AddRange(new object[] {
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
            this.cbDIN1VolumeUnits.Location = new System.Drawing.Point(134, 44);
            this.cbDIN1VolumeUnits.MaxDropDownItems = 12;
            this.cbDIN1VolumeUnits.Name = "cbDIN1VolumeUnits";
            this.cbDIN1VolumeUnits.Size = new System.Drawing.Size(247, 24);
            this.cbDIN1VolumeUnits.TabIndex = 3;
            this.cbDIN1VolumeUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(combobox_DrawItem);
            this.cbDIN1VolumeUnits.TextChanged += new System.EventHandler(this.cbDIN1VolumeUnits_Changed);
            this.cbDIN1FlowMeasurement.AutoSize = true;
            this.cbDIN1FlowMeasurement.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN1FlowMeasurement.ForeColor = System.Drawing.Color.Black;
            this.cbDIN1FlowMeasurement.Location = new System.Drawing.Point(3, 3);
            this.cbDIN1FlowMeasurement.Name = "cbDIN1FlowMeasurement";
            this.cbDIN1FlowMeasurement.Size = new System.Drawing.Size(156, 19);
            this.cbDIN1FlowMeasurement.TabIndex = 0;
            this.cbDIN1FlowMeasurement.Text = "DIN1 Flow Measurement";
            this.cbDIN1FlowMeasurement.UseVisualStyleBackColor = true;
            this.cbDIN1FlowMeasurement.CheckedChanged += new System.EventHandler(this.cbDIN1FlowMeasurement_CheckedChanged);
            // 
            // DIN1FlowRate
            // 
            this.DIN1FlowRate.AutoSize = true;
            this.DIN1FlowRate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN1FlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN1FlowRate.Location = new System.Drawing.Point(131, 179);
            this.DIN1FlowRate.Name = "DIN1FlowRate";
            this.DIN1FlowRate.Size = new System.Drawing.Size(58, 20);
            this.DIN1FlowRate.TabIndex = 64;
            this.DIN1FlowRate.Text = "Unknown";
            // 
            // DIN1FlowTotal
            // 
            this.DIN1FlowTotal.AutoSize = true;
            this.DIN1FlowTotal.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN1FlowTotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN1FlowTotal.Location = new System.Drawing.Point(131, 113);
            this.DIN1FlowTotal.Name = "DIN1FlowTotal";
            this.DIN1FlowTotal.Size = new System.Drawing.Size(58, 20);
            this.DIN1FlowTotal.TabIndex = 63;
            this.DIN1FlowTotal.Text = "Unknown";
            // 
            // lblDIN1FlowRate
            // 
            this.lblDIN1FlowRate.AutoSize = true;
            this.lblDIN1FlowRate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN1FlowRate.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1FlowRate.Location = new System.Drawing.Point(3, 179);
            this.lblDIN1FlowRate.Name = "lblDIN1FlowRate";
            this.lblDIN1FlowRate.Size = new System.Drawing.Size(87, 20);
            this.lblDIN1FlowRate.TabIndex = 62;
            this.lblDIN1FlowRate.Text = "DIN1 Flow Rate";
            // 
            // lblDIN1FlowTotal
            // 
            this.lblDIN1FlowTotal.AutoSize = true;
            this.lblDIN1FlowTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN1FlowTotal.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1FlowTotal.Location = new System.Drawing.Point(3, 113);
            this.lblDIN1FlowTotal.Name = "lblDIN1FlowTotal";
            this.lblDIN1FlowTotal.Size = new System.Drawing.Size(89, 20);
            this.lblDIN1FlowTotal.TabIndex = 61;
            this.lblDIN1FlowTotal.Text = "DIN1 Flow Total";
            // 
            // lblDIN1VolumeUnits
            // 
            this.lblDIN1VolumeUnits.AutoSize = true;
            this.lblDIN1VolumeUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN1VolumeUnits.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1VolumeUnits.Location = new System.Drawing.Point(3, 47);
            this.lblDIN1VolumeUnits.Name = "lblDIN1VolumeUnits";
            this.lblDIN1VolumeUnits.Size = new System.Drawing.Size(119, 20);
            this.lblDIN1VolumeUnits.TabIndex = 49;
            this.lblDIN1VolumeUnits.Text = "DIN1 Flow Total Units";
            this.lblDIN1VolumeUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN1VolumeUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblDIN1FlowKFactor
            // 
            this.lblDIN1FlowKFactor.AutoSize = true;
            this.lblDIN1FlowKFactor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN1FlowKFactor.ForeColor = System.Drawing.Color.Black;
            this.lblDIN1FlowKFactor.Location = new System.Drawing.Point(3, 25);
            this.lblDIN1FlowKFactor.Name = "lblDIN1FlowKFactor";
            this.lblDIN1FlowKFactor.Size = new System.Drawing.Size(107, 20);
            this.lblDIN1FlowKFactor.TabIndex = 46;
            this.lblDIN1FlowKFactor.Text = "DIN1 Flow K-factor";
            this.lblDIN1FlowKFactor.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN1FlowKFactor.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // cbDIN1KfactorUnits
            // 
            this.cbDIN1KfactorUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN1KfactorUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN1KfactorUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN1KfactorUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN1KfactorUnits.Items.AddRange(new object[] {
            "pulses/gal",
            "pulses/bbl",
            "pulses/cm³",
            "pulses/L",
            "pulses/m³",
            "pulses/ft³",
            "pulses/Mgal",
            "pulses/imp gal",
            "pulses/imp Mgal",
            "pulses/ML",
            "pulses/ac·in",
            "pulses/ac·ft"});
            this.cbDIN1KfactorUnits.Location = new System.Drawing.Point(258, 22);
            this.cbDIN1KfactorUnits.MaxDropDownItems = 12;
            this.cbDIN1KfactorUnits.Name = "cbDIN1KfactorUnits";
            this.cbDIN1KfactorUnits.Size = new System.Drawing.Size(123, 24);
            this.cbDIN1KfactorUnits.TabIndex = 2;
            this.cbDIN1KfactorUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(combobox_DrawItem);
            this.cbDIN1KfactorUnits.SelectedIndexChanged += new System.EventHandler(this.cbDIN1KfactorUnits_Changed);
            // 
            // tbDIN1Kfactor
            // 
            this.tbDIN1Kfactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDIN1Kfactor.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.tbDIN1Kfactor.Location = new System.Drawing.Point(134, 22);
            this.tbDIN1Kfactor.Name = "tbDIN1Kfactor";
            this.tbDIN1Kfactor.Size = new System.Drawing.Size(125, 23);
            this.tbDIN1Kfactor.TabIndex = 1;
            this.tbDIN1Kfactor.TextChanged += new System.EventHandler(this.tbDIN1Kfactor_TextChanged);
            // 
            // btnSetDIN1Flow
            // 
            this.btnSetDIN1Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetDIN1Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetDIN1Flow.FlatAppearance.BorderSize = 0;
            this.btnSetDIN1Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetDIN1Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnSetDIN1Flow.ForeColor = System.Drawing.Color.White;
            this.btnSetDIN1Flow.Location = new System.Drawing.Point(300, 113);
            this.btnSetDIN1Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetDIN1Flow.Name = "btnSetDIN1Flow";
            this.btnSetDIN1Flow.Size = new System.Drawing.Size(35, 20);
            this.btnSetDIN1Flow.TabIndex = 6;
            this.btnSetDIN1Flow.Text = "Set";
            this.btnSetDIN1Flow.UseVisualStyleBackColor = false;
            this.btnSetDIN1Flow.Visible = false;
            this.btnSetDIN1Flow.Click += new System.EventHandler(this.btnSetDIN1Flow_Click);
            // 
            // btnResetDIN1Flow
            // 
            this.btnResetDIN1Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN1Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN1Flow.FlatAppearance.BorderSize = 0;
            this.btnResetDIN1Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN1Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnResetDIN1Flow.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN1Flow.Location = new System.Drawing.Point(336, 113);
            this.btnResetDIN1Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN1Flow.Name = "btnResetDIN1Flow";
            this.btnResetDIN1Flow.Size = new System.Drawing.Size(45, 20);
            this.btnResetDIN1Flow.TabIndex = 7;
            this.btnResetDIN1Flow.Text = "Reset";
            this.btnResetDIN1Flow.UseVisualStyleBackColor = false;
            this.btnResetDIN1Flow.Visible = false;
            this.btnResetDIN1Flow.Click += new System.EventHandler(this.btnResetDIN1Flow_Click);
            // 
            // DIN3FlowPanel
            // 
            this.DIN3FlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DIN3FlowPanel.Controls.Add(this.cbDIN3FlowRateUnits);
            this.DIN3FlowPanel.Controls.Add(this.lblDIN3FlowRateUnits);
            this.DIN3FlowPanel.Controls.Add(this.btnResetDIN3FlowLast);
            this.DIN3FlowPanel.Controls.Add(this.btnResetDIN3FlowThis);
            this.DIN3FlowPanel.Controls.Add(this.DIN3FlowLast);
            this.DIN3FlowPanel.Controls.Add(this.lblDIN3FlowLast);
            this.DIN3FlowPanel.Controls.Add(this.DIN3FlowThis);
            this.DIN3FlowPanel.Controls.Add(this.lblDIN3FlowThis);
            this.DIN3FlowPanel.Controls.Add(this.cbDIN3TimebaseUnits);
            this.DIN3FlowPanel.Controls.Add(this.cbDIN3VolumeUnits);
            this.DIN3FlowPanel.Controls.Add(this.cbDIN3FlowMeasurement);
            this.DIN3FlowPanel.Controls.Add(this.DIN3FlowRate);
            this.DIN3FlowPanel.Controls.Add(this.DIN3FlowTotal);
            this.DIN3FlowPanel.Controls.Add(this.lblDIN3FlowRate);
            this.DIN3FlowPanel.Controls.Add(this.lblDIN3FlowKFactor);
            this.DIN3FlowPanel.Controls.Add(this.lblDIN3FlowTotal);
            this.DIN3FlowPanel.Controls.Add(this.tbDIN3Kfactor);
            this.DIN3FlowPanel.Controls.Add(this.cbDIN3KfactorUnits);
            this.DIN3FlowPanel.Controls.Add(this.lblDIN3VolumeUnits);
            this.DIN3FlowPanel.Controls.Add(this.btnSetDIN3Flow);
            this.DIN3FlowPanel.Controls.Add(this.btnResetDIN3Flow);
            this.DIN3FlowPanel.Location = new System.Drawing.Point(3, 470);
            this.DIN3FlowPanel.Name = "DIN3FlowPanel";
            this.DIN3FlowPanel.Size = new System.Drawing.Size(382, 201);
            this.DIN3FlowPanel.TabIndex = 3;
            this.DIN3FlowPanel.Visible = false;
            // 
            // cbDIN3FlowRateUnits
            // 
            this.cbDIN3FlowRateUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN3FlowRateUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN3FlowRateUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN3FlowRateUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN3FlowRateUnits.Items.AddRange(new object[] {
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
            this.cbDIN3FlowRateUnits.Location = new System.Drawing.Point(134, 66);
            this.cbDIN3FlowRateUnits.MaxDropDownItems = 12;
            this.cbDIN3FlowRateUnits.Name = "cbDIN3FlowRateUnits";
            this.cbDIN3FlowRateUnits.Size = new System.Drawing.Size(247, 24);
            this.cbDIN3FlowRateUnits.TabIndex = 4;
            this.cbDIN3FlowRateUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbDIN3FlowRateUnits.SelectedValueChanged += new System.EventHandler(this.cbDIN3FlowRateUnits_Changed);
            // 
            // lblDIN3FlowRateUnits
            // 
            this.lblDIN3FlowRateUnits.AutoSize = true;
            this.lblDIN3FlowRateUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN3FlowRateUnits.ForeColor = System.Drawing.Color.Black;
            this.lblDIN3FlowRateUnits.Location = new System.Drawing.Point(3, 80);
            this.lblDIN3FlowRateUnits.Name = "lblDIN3FlowRateUnits";
            this.lblDIN3FlowRateUnits.Size = new System.Drawing.Size(117, 20);
            this.lblDIN3FlowRateUnits.TabIndex = 91;
            this.lblDIN3FlowRateUnits.Text = "DIN3 Flow Rate Units";
            this.lblDIN3FlowRateUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN3FlowRateUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // btnResetDIN3FlowLast
            // 
            this.btnResetDIN3FlowLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN3FlowLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN3FlowLast.FlatAppearance.BorderSize = 0;
            this.btnResetDIN3FlowLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN3FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnResetDIN3FlowLast.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN3FlowLast.Location = new System.Drawing.Point(336, 157);
            this.btnResetDIN3FlowLast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN3FlowLast.Name = "btnResetDIN3FlowLast";
            this.btnResetDIN3FlowLast.Size = new System.Drawing.Size(45, 20);
            this.btnResetDIN3FlowLast.TabIndex = 9;
            this.btnResetDIN3FlowLast.Text = "Reset";
            this.btnResetDIN3FlowLast.UseVisualStyleBackColor = false;
            this.btnResetDIN3FlowLast.Visible = false;
            this.btnResetDIN3FlowLast.Click += new System.EventHandler(this.btnResetDIN3FlowLast_Click);
            // 
            // btnResetDIN3FlowThis
            // 
            this.btnResetDIN3FlowThis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN3FlowThis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN3FlowThis.FlatAppearance.BorderSize = 0;
            this.btnResetDIN3FlowThis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN3FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnResetDIN3FlowThis.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN3FlowThis.Location = new System.Drawing.Point(336, 135);
            this.btnResetDIN3FlowThis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN3FlowThis.Name = "btnResetDIN3FlowThis";
            this.btnResetDIN3FlowThis.Size = new System.Drawing.Size(45, 20);
            this.btnResetDIN3FlowThis.TabIndex = 8;
            this.btnResetDIN3FlowThis.Text = "Reset";
            this.btnResetDIN3FlowThis.UseVisualStyleBackColor = false;
            this.btnResetDIN3FlowThis.Visible = false;
            this.btnResetDIN3FlowThis.Click += new System.EventHandler(this.btnResetDIN3FlowThis_Click);
            // 
            // DIN3FlowLast
            // 
            this.DIN3FlowLast.AutoSize = true;
            this.DIN3FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN3FlowLast.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN3FlowLast.Location = new System.Drawing.Point(131, 157);
            this.DIN3FlowLast.Name = "DIN3FlowLast";
            this.DIN3FlowLast.Size = new System.Drawing.Size(58, 20);
            this.DIN3FlowLast.TabIndex = 68;
            this.DIN3FlowLast.Text = "Unknown";
            // 
            // lblDIN3FlowLast
            // 
            this.lblDIN3FlowLast.AutoSize = true;
            this.lblDIN3FlowLast.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN3FlowLast.ForeColor = System.Drawing.Color.Black;
            this.lblDIN3FlowLast.Location = new System.Drawing.Point(3, 157);
            this.lblDIN3FlowLast.Name = "lblDIN3FlowLast";
            this.lblDIN3FlowLast.Size = new System.Drawing.Size(122, 20);
            this.lblDIN3FlowLast.TabIndex = 67;
            this.lblDIN3FlowLast.Text = "DIN3 Flow Last Period";
            // 
            // DIN3FlowThis
            // 
            this.DIN3FlowThis.AutoSize = true;
            this.DIN3FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN3FlowThis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN3FlowThis.Location = new System.Drawing.Point(131, 135);
            this.DIN3FlowThis.Name = "DIN3FlowThis";
            this.DIN3FlowThis.Size = new System.Drawing.Size(58, 20);
            this.DIN3FlowThis.TabIndex = 66;
            this.DIN3FlowThis.Text = "Unknown";
            // 
            // lblDIN3FlowThis
            // 
            this.lblDIN3FlowThis.AutoSize = true;
            this.lblDIN3FlowThis.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN3FlowThis.ForeColor = System.Drawing.Color.Black;
            this.lblDIN3FlowThis.Location = new System.Drawing.Point(3, 135);
            this.lblDIN3FlowThis.Name = "lblDIN3FlowThis";
            this.lblDIN3FlowThis.Size = new System.Drawing.Size(122, 20);
            this.lblDIN3FlowThis.TabIndex = 65;
            this.lblDIN3FlowThis.Text = "DIN3 Flow This Period";
            // 
            // cbDIN3TimebaseUnits
            // 
            this.cbDIN3TimebaseUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN3TimebaseUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN3TimebaseUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN3TimebaseUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN3TimebaseUnits.Items.AddRange(new object[] {
            "seconds",
            "minutes",
            "hours",
            "days"});
            this.cbDIN3TimebaseUnits.Location = new System.Drawing.Point(134, 88);
            this.cbDIN3TimebaseUnits.Name = "cbDIN3TimebaseUnits";
            this.cbDIN3TimebaseUnits.Size = new System.Drawing.Size(247, 24);
            this.cbDIN3TimebaseUnits.TabIndex = 5;
            this.cbDIN3TimebaseUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbDIN3TimebaseUnits.SelectedIndexChanged += new System.EventHandler(this.cbDIN3TimebaseUnits_Changed);
            // 
            // cbDIN3VolumeUnits
            // 
            this.cbDIN3VolumeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN3VolumeUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN3VolumeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN3VolumeUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN3VolumeUnits.Items.AddRange(new object[] {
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
            this.cbDIN3VolumeUnits.Location = new System.Drawing.Point(134, 44);
            this.cbDIN3VolumeUnits.MaxDropDownItems = 12;
            this.cbDIN3VolumeUnits.Name = "cbDIN3VolumeUnits";
            this.cbDIN3VolumeUnits.Size = new System.Drawing.Size(247, 24);
            this.cbDIN3VolumeUnits.TabIndex = 3;
            this.cbDIN3VolumeUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbDIN3VolumeUnits.TextChanged += new System.EventHandler(this.cbDIN3VolumeUnits_Changed);
            // 
            // cbDIN3FlowMeasurement
            // 
            this.cbDIN3FlowMeasurement.AutoSize = true;
            this.cbDIN3FlowMeasurement.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN3FlowMeasurement.ForeColor = System.Drawing.Color.Black;
            this.cbDIN3FlowMeasurement.Location = new System.Drawing.Point(3, 3);
            this.cbDIN3FlowMeasurement.Name = "cbDIN3FlowMeasurement";
            this.cbDIN3FlowMeasurement.Size = new System.Drawing.Size(156, 19);
            this.cbDIN3FlowMeasurement.TabIndex = 0;
            this.cbDIN3FlowMeasurement.Text = "DIN3 Flow Measurement";
            this.cbDIN3FlowMeasurement.UseVisualStyleBackColor = true;
            this.cbDIN3FlowMeasurement.CheckedChanged += new System.EventHandler(this.cbDIN3FlowMeasurement_CheckedChanged);
            // 
            // DIN3FlowRate
            // 
            this.DIN3FlowRate.AutoSize = true;
            this.DIN3FlowRate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN3FlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN3FlowRate.Location = new System.Drawing.Point(131, 179);
            this.DIN3FlowRate.Name = "DIN3FlowRate";
            this.DIN3FlowRate.Size = new System.Drawing.Size(58, 20);
            this.DIN3FlowRate.TabIndex = 88;
            this.DIN3FlowRate.Text = "Unknown";
            // 
            // DIN3FlowTotal
            // 
            this.DIN3FlowTotal.AutoSize = true;
            this.DIN3FlowTotal.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN3FlowTotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN3FlowTotal.Location = new System.Drawing.Point(131, 113);
            this.DIN3FlowTotal.Name = "DIN3FlowTotal";
            this.DIN3FlowTotal.Size = new System.Drawing.Size(58, 20);
            this.DIN3FlowTotal.TabIndex = 87;
            this.DIN3FlowTotal.Text = "Unknown";
            // 
            // lblDIN3FlowRate
            // 
            this.lblDIN3FlowRate.AutoSize = true;
            this.lblDIN3FlowRate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN3FlowRate.ForeColor = System.Drawing.Color.Black;
            this.lblDIN3FlowRate.Location = new System.Drawing.Point(3, 179);
            this.lblDIN3FlowRate.Name = "lblDIN3FlowRate";
            this.lblDIN3FlowRate.Size = new System.Drawing.Size(87, 20);
            this.lblDIN3FlowRate.TabIndex = 86;
            this.lblDIN3FlowRate.Text = "DIN3 Flow Rate";
            // 
            // lblDIN3FlowKFactor
            // 
            this.lblDIN3FlowKFactor.AutoSize = true;
            this.lblDIN3FlowKFactor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN3FlowKFactor.ForeColor = System.Drawing.Color.Black;
            this.lblDIN3FlowKFactor.Location = new System.Drawing.Point(3, 25);
            this.lblDIN3FlowKFactor.Name = "lblDIN3FlowKFactor";
            this.lblDIN3FlowKFactor.Size = new System.Drawing.Size(107, 20);
            this.lblDIN3FlowKFactor.TabIndex = 82;
            this.lblDIN3FlowKFactor.Text = "DIN3 Flow K-factor";
            this.lblDIN3FlowKFactor.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN3FlowKFactor.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblDIN3FlowTotal
            // 
            this.lblDIN3FlowTotal.AutoSize = true;
            this.lblDIN3FlowTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN3FlowTotal.ForeColor = System.Drawing.Color.Black;
            this.lblDIN3FlowTotal.Location = new System.Drawing.Point(3, 113);
            this.lblDIN3FlowTotal.Name = "lblDIN3FlowTotal";
            this.lblDIN3FlowTotal.Size = new System.Drawing.Size(89, 20);
            this.lblDIN3FlowTotal.TabIndex = 85;
            this.lblDIN3FlowTotal.Text = "DIN3 Flow Total";
            // 
            // tbDIN3Kfactor
            // 
            this.tbDIN3Kfactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDIN3Kfactor.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.tbDIN3Kfactor.Location = new System.Drawing.Point(134, 22);
            this.tbDIN3Kfactor.Name = "tbDIN3Kfactor";
            this.tbDIN3Kfactor.Size = new System.Drawing.Size(125, 23);
            this.tbDIN3Kfactor.TabIndex = 1;
            this.tbDIN3Kfactor.TextChanged += new System.EventHandler(this.tbDIN3Kfactor_TextChanged);
            // 
            // cbDIN3KfactorUnits
            // 
            this.cbDIN3KfactorUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN3KfactorUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN3KfactorUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN3KfactorUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN3KfactorUnits.Items.AddRange(new object[] {
            "pulses/gal",
            "pulses/bbl",
            "pulses/cm³",
            "pulses/L",
            "pulses/m³",
            "pulses/ft³",
            "pulses/Mgal",
            "pulses/imp gal",
            "pulses/imp Mgal",
            "pulses/ML",
            "pulses/ac·in",
            "pulses/ac·ft"});
            this.cbDIN3KfactorUnits.Location = new System.Drawing.Point(258, 22);
            this.cbDIN3KfactorUnits.MaxDropDownItems = 12;
            this.cbDIN3KfactorUnits.Name = "cbDIN3KfactorUnits";
            this.cbDIN3KfactorUnits.Size = new System.Drawing.Size(123, 24);
            this.cbDIN3KfactorUnits.TabIndex = 2;
            this.cbDIN3KfactorUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbDIN3KfactorUnits.SelectedIndexChanged += new System.EventHandler(this.cbDIN3KfactorUnits_Changed);
            // 
            // lblDIN3VolumeUnits
            // 
            this.lblDIN3VolumeUnits.AutoSize = true;
            this.lblDIN3VolumeUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN3VolumeUnits.ForeColor = System.Drawing.Color.Black;
            this.lblDIN3VolumeUnits.Location = new System.Drawing.Point(3, 47);
            this.lblDIN3VolumeUnits.Name = "lblDIN3VolumeUnits";
            this.lblDIN3VolumeUnits.Size = new System.Drawing.Size(119, 20);
            this.lblDIN3VolumeUnits.TabIndex = 83;
            this.lblDIN3VolumeUnits.Text = "DIN3 Flow Total Units";
            this.lblDIN3VolumeUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN3VolumeUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // btnSetDIN3Flow
            // 
            this.btnSetDIN3Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetDIN3Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetDIN3Flow.FlatAppearance.BorderSize = 0;
            this.btnSetDIN3Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetDIN3Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnSetDIN3Flow.ForeColor = System.Drawing.Color.White;
            this.btnSetDIN3Flow.Location = new System.Drawing.Point(300, 113);
            this.btnSetDIN3Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetDIN3Flow.Name = "btnSetDIN3Flow";
            this.btnSetDIN3Flow.Size = new System.Drawing.Size(35, 20);
            this.btnSetDIN3Flow.TabIndex = 6;
            this.btnSetDIN3Flow.Text = "Set";
            this.btnSetDIN3Flow.UseVisualStyleBackColor = false;
            this.btnSetDIN3Flow.Visible = false;
            this.btnSetDIN3Flow.Click += new System.EventHandler(this.btnSetDIN3Flow_Click);
            // 
            // btnResetDIN3Flow
            // 
            this.btnResetDIN3Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN3Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN3Flow.FlatAppearance.BorderSize = 0;
            this.btnResetDIN3Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN3Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnResetDIN3Flow.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN3Flow.Location = new System.Drawing.Point(336, 113);
            this.btnResetDIN3Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN3Flow.Name = "btnResetDIN3Flow";
            this.btnResetDIN3Flow.Size = new System.Drawing.Size(45, 20);
            this.btnResetDIN3Flow.TabIndex = 7;
            this.btnResetDIN3Flow.Text = "Reset";
            this.btnResetDIN3Flow.UseVisualStyleBackColor = false;
            this.btnResetDIN3Flow.Visible = false;
            this.btnResetDIN3Flow.Click += new System.EventHandler(this.btnResetDIN3Flow_Click);
            // 
            // DIN2FlowPanel
            // 
            this.DIN2FlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DIN2FlowPanel.Controls.Add(this.cbDIN2FlowRateUnits);
            this.DIN2FlowPanel.Controls.Add(this.lblDIN2FlowRateUnits);
            this.DIN2FlowPanel.Controls.Add(this.btnResetDIN2FlowLast);
            this.DIN2FlowPanel.Controls.Add(this.btnResetDIN2FlowThis);
            this.DIN2FlowPanel.Controls.Add(this.DIN2FlowLast);
            this.DIN2FlowPanel.Controls.Add(this.lblDIN2FlowLast);
            this.DIN2FlowPanel.Controls.Add(this.DIN2FlowThis);
            this.DIN2FlowPanel.Controls.Add(this.lblDIN2FlowThis);
            this.DIN2FlowPanel.Controls.Add(this.cbDIN2TimebaseUnits);
            this.DIN2FlowPanel.Controls.Add(this.cbDIN2FlowMeasurement);
            this.DIN2FlowPanel.Controls.Add(this.cbDIN2VolumeUnits);
            this.DIN2FlowPanel.Controls.Add(this.lblDIN2VolumeUnits);
            this.DIN2FlowPanel.Controls.Add(this.cbDIN2KfactorUnits);
            this.DIN2FlowPanel.Controls.Add(this.DIN2FlowRate);
            this.DIN2FlowPanel.Controls.Add(this.tbDIN2Kfactor);
            this.DIN2FlowPanel.Controls.Add(this.DIN2FlowTotal);
            this.DIN2FlowPanel.Controls.Add(this.lblDIN2FlowKFactor);
            this.DIN2FlowPanel.Controls.Add(this.lblDIN2FlowRate);
            this.DIN2FlowPanel.Controls.Add(this.lblDIN2FlowTotal);
            this.DIN2FlowPanel.Controls.Add(this.btnSetDIN2Flow);
            this.DIN2FlowPanel.Controls.Add(this.btnResetDIN2Flow);
            this.DIN2FlowPanel.Location = new System.Drawing.Point(3, 263);
            this.DIN2FlowPanel.Name = "DIN2FlowPanel";
            this.DIN2FlowPanel.Size = new System.Drawing.Size(382, 201);
            this.DIN2FlowPanel.TabIndex = 2;
            // 
            // cbDIN2FlowRateUnits
            // 
            this.cbDIN2FlowRateUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN2FlowRateUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN2FlowRateUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN2FlowRateUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN2FlowRateUnits.Items.AddRange(new object[] {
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
            this.cbDIN2FlowRateUnits.Location = new System.Drawing.Point(134, 66);
            this.cbDIN2FlowRateUnits.MaxDropDownItems = 12;
            this.cbDIN2FlowRateUnits.Name = "cbDIN2FlowRateUnits";
            this.cbDIN2FlowRateUnits.Size = new System.Drawing.Size(247, 24);
            this.cbDIN2FlowRateUnits.TabIndex = 4;
            this.cbDIN2FlowRateUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbDIN2FlowRateUnits.SelectedIndexChanged += new System.EventHandler(this.cbDIN2FlowRateUnits_Changed);
            // 
            // lblDIN2FlowRateUnits
            // 
            this.lblDIN2FlowRateUnits.AutoSize = true;
            this.lblDIN2FlowRateUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN2FlowRateUnits.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2FlowRateUnits.Location = new System.Drawing.Point(3, 80);
            this.lblDIN2FlowRateUnits.Name = "lblDIN2FlowRateUnits";
            this.lblDIN2FlowRateUnits.Size = new System.Drawing.Size(117, 20);
            this.lblDIN2FlowRateUnits.TabIndex = 76;
            this.lblDIN2FlowRateUnits.Text = "DIN2 Flow Rate Units";
            this.lblDIN2FlowRateUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN2FlowRateUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // btnResetDIN2FlowLast
            // 
            this.btnResetDIN2FlowLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN2FlowLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN2FlowLast.FlatAppearance.BorderSize = 0;
            this.btnResetDIN2FlowLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN2FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnResetDIN2FlowLast.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN2FlowLast.Location = new System.Drawing.Point(336, 157);
            this.btnResetDIN2FlowLast.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN2FlowLast.Name = "btnResetDIN2FlowLast";
            this.btnResetDIN2FlowLast.Size = new System.Drawing.Size(45, 20);
            this.btnResetDIN2FlowLast.TabIndex = 9;
            this.btnResetDIN2FlowLast.Text = "Reset";
            this.btnResetDIN2FlowLast.UseVisualStyleBackColor = false;
            this.btnResetDIN2FlowLast.Visible = false;
            this.btnResetDIN2FlowLast.Click += new System.EventHandler(this.btnResetDIN2FlowLast_Click);
            // 
            // btnResetDIN2FlowThis
            // 
            this.btnResetDIN2FlowThis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN2FlowThis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN2FlowThis.FlatAppearance.BorderSize = 0;
            this.btnResetDIN2FlowThis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN2FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnResetDIN2FlowThis.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN2FlowThis.Location = new System.Drawing.Point(336, 135);
            this.btnResetDIN2FlowThis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN2FlowThis.Name = "btnResetDIN2FlowThis";
            this.btnResetDIN2FlowThis.Size = new System.Drawing.Size(45, 20);
            this.btnResetDIN2FlowThis.TabIndex = 8;
            this.btnResetDIN2FlowThis.Text = "Reset";
            this.btnResetDIN2FlowThis.UseVisualStyleBackColor = false;
            this.btnResetDIN2FlowThis.Visible = false;
            this.btnResetDIN2FlowThis.Click += new System.EventHandler(this.btnResetDIN2FlowThis_Click);
            // 
            // DIN2FlowLast
            // 
            this.DIN2FlowLast.AutoSize = true;
            this.DIN2FlowLast.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN2FlowLast.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN2FlowLast.Location = new System.Drawing.Point(131, 157);
            this.DIN2FlowLast.Name = "DIN2FlowLast";
            this.DIN2FlowLast.Size = new System.Drawing.Size(58, 20);
            this.DIN2FlowLast.TabIndex = 73;
            this.DIN2FlowLast.Text = "Unknown";
            // 
            // lblDIN2FlowLast
            // 
            this.lblDIN2FlowLast.AutoSize = true;
            this.lblDIN2FlowLast.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN2FlowLast.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2FlowLast.Location = new System.Drawing.Point(3, 157);
            this.lblDIN2FlowLast.Name = "lblDIN2FlowLast";
            this.lblDIN2FlowLast.Size = new System.Drawing.Size(122, 20);
            this.lblDIN2FlowLast.TabIndex = 72;
            this.lblDIN2FlowLast.Text = "DIN2 Flow Last Period";
            // 
            // DIN2FlowThis
            // 
            this.DIN2FlowThis.AutoSize = true;
            this.DIN2FlowThis.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN2FlowThis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN2FlowThis.Location = new System.Drawing.Point(131, 135);
            this.DIN2FlowThis.Name = "DIN2FlowThis";
            this.DIN2FlowThis.Size = new System.Drawing.Size(58, 20);
            this.DIN2FlowThis.TabIndex = 71;
            this.DIN2FlowThis.Text = "Unknown";
            // 
            // lblDIN2FlowThis
            // 
            this.lblDIN2FlowThis.AutoSize = true;
            this.lblDIN2FlowThis.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN2FlowThis.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2FlowThis.Location = new System.Drawing.Point(3, 135);
            this.lblDIN2FlowThis.Name = "lblDIN2FlowThis";
            this.lblDIN2FlowThis.Size = new System.Drawing.Size(122, 20);
            this.lblDIN2FlowThis.TabIndex = 70;
            this.lblDIN2FlowThis.Text = "DIN2 Flow This Period";
            // 
            // cbDIN2TimebaseUnits
            // 
            this.cbDIN2TimebaseUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN2TimebaseUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN2TimebaseUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN2TimebaseUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN2TimebaseUnits.Items.AddRange(new object[] {
            "seconds",
            "minutes",
            "hours",
            "days"});
            this.cbDIN2TimebaseUnits.Location = new System.Drawing.Point(134, 88);
            this.cbDIN2TimebaseUnits.Name = "cbDIN2TimebaseUnits";
            this.cbDIN2TimebaseUnits.Size = new System.Drawing.Size(247, 24);
            this.cbDIN2TimebaseUnits.TabIndex = 5;
            this.cbDIN2TimebaseUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbDIN2TimebaseUnits.SelectedIndexChanged += new System.EventHandler(this.cbDIN2TimebaseUnits_Changed);
            // 
            // cbDIN2FlowMeasurement
            // 
            this.cbDIN2FlowMeasurement.AutoSize = true;
            this.cbDIN2FlowMeasurement.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN2FlowMeasurement.ForeColor = System.Drawing.Color.Black;
            this.cbDIN2FlowMeasurement.Location = new System.Drawing.Point(3, 3);
            this.cbDIN2FlowMeasurement.Name = "cbDIN2FlowMeasurement";
            this.cbDIN2FlowMeasurement.Size = new System.Drawing.Size(156, 19);
            this.cbDIN2FlowMeasurement.TabIndex = 0;
            this.cbDIN2FlowMeasurement.Text = "DIN2 Flow Measurement";
            this.cbDIN2FlowMeasurement.UseVisualStyleBackColor = true;
            this.cbDIN2FlowMeasurement.CheckedChanged += new System.EventHandler(this.cbDIN2FlowMeasurement_CheckedChanged);
            // 
            // cbDIN2VolumeUnits
            // 
            this.cbDIN2VolumeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN2VolumeUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN2VolumeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN2VolumeUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN2VolumeUnits.Items.AddRange(new object[] {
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
            this.cbDIN2VolumeUnits.Location = new System.Drawing.Point(134, 44);
            this.cbDIN2VolumeUnits.MaxDropDownItems = 12;
            this.cbDIN2VolumeUnits.Name = "cbDIN2VolumeUnits";
            this.cbDIN2VolumeUnits.Size = new System.Drawing.Size(247, 24);
            this.cbDIN2VolumeUnits.TabIndex = 3;
            this.cbDIN2VolumeUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbDIN2VolumeUnits.TextChanged += new System.EventHandler(this.cbDIN2VolumeUnits_Changed);
            // 
            // lblDIN2VolumeUnits
            // 
            this.lblDIN2VolumeUnits.AutoSize = true;
            this.lblDIN2VolumeUnits.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN2VolumeUnits.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2VolumeUnits.Location = new System.Drawing.Point(3, 47);
            this.lblDIN2VolumeUnits.Name = "lblDIN2VolumeUnits";
            this.lblDIN2VolumeUnits.Size = new System.Drawing.Size(119, 20);
            this.lblDIN2VolumeUnits.TabIndex = 58;
            this.lblDIN2VolumeUnits.Text = "DIN2 Flow Total Units";
            this.lblDIN2VolumeUnits.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN2VolumeUnits.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // cbDIN2KfactorUnits
            // 
            this.cbDIN2KfactorUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDIN2KfactorUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDIN2KfactorUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDIN2KfactorUnits.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.cbDIN2KfactorUnits.Items.AddRange(new object[] {
            "pulses/gal",
            "pulses/bbl",
            "pulses/cm³",
            "pulses/L",
            "pulses/m³",
            "pulses/ft³",
            "pulses/Mgal",
            "pulses/imp gal",
            "pulses/imp Mgal",
            "pulses/ML",
            "pulses/ac·in",
            "pulses/ac·ft"});
            this.cbDIN2KfactorUnits.Location = new System.Drawing.Point(258, 22);
            this.cbDIN2KfactorUnits.MaxDropDownItems = 12;
            this.cbDIN2KfactorUnits.Name = "cbDIN2KfactorUnits";
            this.cbDIN2KfactorUnits.Size = new System.Drawing.Size(123, 24);
            this.cbDIN2KfactorUnits.TabIndex = 2;
            this.cbDIN2KfactorUnits.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.combobox_DrawItem);
            this.cbDIN2KfactorUnits.SelectedIndexChanged += new System.EventHandler(this.cbDIN2KfactorUnits_Changed);
            // 
            // DIN2FlowRate
            // 
            this.DIN2FlowRate.AutoSize = true;
            this.DIN2FlowRate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN2FlowRate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN2FlowRate.Location = new System.Drawing.Point(131, 179);
            this.DIN2FlowRate.Name = "DIN2FlowRate";
            this.DIN2FlowRate.Size = new System.Drawing.Size(58, 20);
            this.DIN2FlowRate.TabIndex = 69;
            this.DIN2FlowRate.Text = "Unknown";
            // 
            // tbDIN2Kfactor
            // 
            this.tbDIN2Kfactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDIN2Kfactor.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.tbDIN2Kfactor.Location = new System.Drawing.Point(134, 22);
            this.tbDIN2Kfactor.Name = "tbDIN2Kfactor";
            this.tbDIN2Kfactor.Size = new System.Drawing.Size(125, 23);
            this.tbDIN2Kfactor.TabIndex = 1;
            this.tbDIN2Kfactor.TextChanged += new System.EventHandler(this.tbDIN2Kfactor_TextChanged);
            // 
            // DIN2FlowTotal
            // 
            this.DIN2FlowTotal.AutoSize = true;
            this.DIN2FlowTotal.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.DIN2FlowTotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.DIN2FlowTotal.Location = new System.Drawing.Point(131, 113);
            this.DIN2FlowTotal.Name = "DIN2FlowTotal";
            this.DIN2FlowTotal.Size = new System.Drawing.Size(58, 20);
            this.DIN2FlowTotal.TabIndex = 68;
            this.DIN2FlowTotal.Text = "Unknown";
            // 
            // lblDIN2FlowKFactor
            // 
            this.lblDIN2FlowKFactor.AutoSize = true;
            this.lblDIN2FlowKFactor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN2FlowKFactor.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2FlowKFactor.Location = new System.Drawing.Point(3, 25);
            this.lblDIN2FlowKFactor.Name = "lblDIN2FlowKFactor";
            this.lblDIN2FlowKFactor.Size = new System.Drawing.Size(107, 20);
            this.lblDIN2FlowKFactor.TabIndex = 55;
            this.lblDIN2FlowKFactor.Text = "DIN2 Flow K-factor";
            this.lblDIN2FlowKFactor.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblDIN2FlowKFactor.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // lblDIN2FlowRate
            // 
            this.lblDIN2FlowRate.AutoSize = true;
            this.lblDIN2FlowRate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN2FlowRate.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2FlowRate.Location = new System.Drawing.Point(3, 179);
            this.lblDIN2FlowRate.Name = "lblDIN2FlowRate";
            this.lblDIN2FlowRate.Size = new System.Drawing.Size(87, 20);
            this.lblDIN2FlowRate.TabIndex = 67;
            this.lblDIN2FlowRate.Text = "DIN2 Flow Rate";
            // 
            // lblDIN2FlowTotal
            // 
            this.lblDIN2FlowTotal.AutoSize = true;
            this.lblDIN2FlowTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblDIN2FlowTotal.ForeColor = System.Drawing.Color.Black;
            this.lblDIN2FlowTotal.Location = new System.Drawing.Point(3, 113);
            this.lblDIN2FlowTotal.Name = "lblDIN2FlowTotal";
            this.lblDIN2FlowTotal.Size = new System.Drawing.Size(89, 20);
            this.lblDIN2FlowTotal.TabIndex = 66;
            this.lblDIN2FlowTotal.Text = "DIN2 Flow Total";
            // 
            // btnSetDIN2Flow
            // 
            this.btnSetDIN2Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetDIN2Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetDIN2Flow.FlatAppearance.BorderSize = 0;
            this.btnSetDIN2Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetDIN2Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnSetDIN2Flow.ForeColor = System.Drawing.Color.White;
            this.btnSetDIN2Flow.Location = new System.Drawing.Point(300, 113);
            this.btnSetDIN2Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetDIN2Flow.Name = "btnSetDIN2Flow";
            this.btnSetDIN2Flow.Size = new System.Drawing.Size(35, 20);
            this.btnSetDIN2Flow.TabIndex = 6;
            this.btnSetDIN2Flow.Text = "Set";
            this.btnSetDIN2Flow.UseVisualStyleBackColor = false;
            this.btnSetDIN2Flow.Visible = false;
            this.btnSetDIN2Flow.Click += new System.EventHandler(this.btnSetDIN2Flow_Click);
            // 
            // btnResetDIN2Flow
            // 
            this.btnResetDIN2Flow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDIN2Flow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnResetDIN2Flow.FlatAppearance.BorderSize = 0;
            this.btnResetDIN2Flow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDIN2Flow.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnResetDIN2Flow.ForeColor = System.Drawing.Color.White;
            this.btnResetDIN2Flow.Location = new System.Drawing.Point(336, 113);
            this.btnResetDIN2Flow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnResetDIN2Flow.Name = "btnResetDIN2Flow";
            this.btnResetDIN2Flow.Size = new System.Drawing.Size(45, 20);
            this.btnResetDIN2Flow.TabIndex = 7;
            this.btnResetDIN2Flow.Text = "Reset";
            this.btnResetDIN2Flow.UseVisualStyleBackColor = false;
            this.btnResetDIN2Flow.Visible = false;
            this.btnResetDIN2Flow.Click += new System.EventHandler(this.btnResetDIN2Flow_Click);
            // 
            // lblFlowSettings
            // 
            this.lblFlowSettings.AutoSize = true;
            this.lblFlowSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.lblFlowSettings.Location = new System.Drawing.Point(3, 3);
            this.lblFlowSettings.Name = "lblFlowSettings";
            this.lblFlowSettings.Size = new System.Drawing.Size(57, 17);
            this.lblFlowSettings.TabIndex = 20;
            this.lblFlowSettings.Text = "Settings";
            this.lblFlowSettings.MouseLeave += new System.EventHandler(this.onMouseLeave);
            this.lblFlowSettings.MouseHover += new System.EventHandler(this.onMouseHover);
            // 
            // btnSetFlowToDefaults
            // 
            this.btnSetFlowToDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetFlowToDefaults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnSetFlowToDefaults.FlatAppearance.BorderSize = 0;
            this.btnSetFlowToDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetFlowToDefaults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.btnSetFlowToDefaults.ForeColor = System.Drawing.Color.White;
            this.btnSetFlowToDefaults.Location = new System.Drawing.Point(3, 488);
            this.btnSetFlowToDefaults.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSetFlowToDefaults.Name = "btnSetFlowToDefaults";
            this.btnSetFlowToDefaults.Size = new System.Drawing.Size(100, 25);
            this.btnSetFlowToDefaults.TabIndex = 3;
            this.btnSetFlowToDefaults.Text = "Set to Defaults";
            this.btnSetFlowToDefaults.UseVisualStyleBackColor = false;
            this.btnSetFlowToDefaults.Click += new System.EventHandler(this.btnSetFlowToDefaults_Click);
            // 
            // btnRefreshFlow
            // 
            this.btnRefreshFlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshFlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            this.btnRefreshFlow.FlatAppearance.BorderSize = 0;
            this.btnRefreshFlow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        }
    }
}
