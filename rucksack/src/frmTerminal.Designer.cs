namespace rucksack
{
    partial class frmTerminal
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.terminalText = new rucksack.RichTextBoxEx();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // terminalText
            // 
            this.terminalText.AcceptsTab = true;
            this.terminalText.BackColor = System.Drawing.Color.Black;
            this.terminalText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.terminalText.DetectUrls = false;
            this.terminalText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.terminalText.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.terminalText.ForeColor = System.Drawing.Color.White;
            this.terminalText.HideSelection = false;
            this.terminalText.Location = new System.Drawing.Point(0, 0);
            this.terminalText.Name = "terminalText";
            this.terminalText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Both;
            this.terminalText.Size = new System.Drawing.Size(640, 480);
            this.terminalText.TabIndex = 0;
            this.terminalText.Text = "";
            this.terminalText.WordWrap = false;
            this.terminalText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.terminalText_KeyDown);
            this.terminalText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.terminalText_KeyPress);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 50;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // frmTerminal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.terminalText);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "frmTerminal";
            this.ShowInTaskbar = false;
            this.Text = "Terminal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTerminal_FormClosing);
            this.Load += new System.EventHandler(this.frmTerminal_Load);
            this.Shown += new System.EventHandler(this.frmTerminal_Shown);
            this.ResumeLayout(false);
        }

        private rucksack.RichTextBoxEx terminalText;
        private System.Windows.Forms.Timer refreshTimer;
    }
}
