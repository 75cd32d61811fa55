using System;
using System.Drawing;
using System.Windows.Forms;

namespace rucksack
{
    /// <summary>
    /// Message box in the application's skin. ShowDialog returns the DialogResult of the button
    /// pressed; a dialog opened with Show closes itself when a button is pressed, and SetText
    /// replaces its text while it stays open.
    /// </summary>
    public partial class frmDialog : Form
    {
        // The text wraps at this width; the dialog grows downwards instead.
        private const int MAX_TEXT_WIDTH = 420;
        private const int MIN_CLIENT_WIDTH = 260;
        private const int MARGIN = 16;

        /// <summary>
        /// Whether an icon is shown; pbIcon.Visible reads false until the dialog itself is shown.
        /// </summary>
        private bool hasIcon = true;

        public frmDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            : this(text, caption, buttons, icon, MessageBoxDefaultButton.Button1)
        {
        }

        public frmDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            InitializeComponent();

            this.Text = caption;
            lblText.Text = text;

            SetIcon(icon);
            AddButtons(buttons);

            // The default button is the first, second or third of those added, as in a MessageBox;
            // a default past the last button falls back to the first.
            int defaultIndex = (defaultButton == MessageBoxDefaultButton.Button3) ? 2 : (defaultButton == MessageBoxDefaultButton.Button2) ? 1 : 0;
            if (defaultIndex >= pnlButtons.Controls.Count)
            {
                defaultIndex = 0;
            }
            AcceptButton = (Button)pnlButtons.Controls[defaultIndex];

            Skin.ApplySkin(this);
            LayoutDialog();
        }

        /// <summary>
        /// Replaces the message and resizes the dialog to fit it.
        /// </summary>
        public void SetText(string text)
        {
            lblText.Text = text;
            LayoutDialog();
        }

        private void SetIcon(MessageBoxIcon icon)
        {
            // Hand, Stop and Error share one value, as do Exclamation and Warning, and Asterisk
            // and Information.
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    pbIcon.Image = SystemIcons.Error.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    pbIcon.Image = SystemIcons.Question.ToBitmap();
                    break;
                case MessageBoxIcon.Warning:
                    pbIcon.Image = SystemIcons.Warning.ToBitmap();
                    break;
                case MessageBoxIcon.Information:
                    pbIcon.Image = SystemIcons.Information.ToBitmap();
                    break;
                default:
                    hasIcon = false;
                    pbIcon.Visible = false;
                    break;
            }
        }

        private void AddButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    AddButton("OK", DialogResult.OK);
                    CancelButton = AddButton("Cancel", DialogResult.Cancel);
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    AddButton("Abort", DialogResult.Abort);
                    AddButton("Retry", DialogResult.Retry);
                    AddButton("Ignore", DialogResult.Ignore);
                    // Without a Cancel button the title bar's close box has nothing to answer.
                    ControlBox = false;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddButton("Yes", DialogResult.Yes);
                    AddButton("No", DialogResult.No);
                    CancelButton = AddButton("Cancel", DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    AddButton("Yes", DialogResult.Yes);
                    AddButton("No", DialogResult.No);
                    ControlBox = false;
                    break;
                case MessageBoxButtons.RetryCancel:
                    AddButton("Retry", DialogResult.Retry);
                    CancelButton = AddButton("Cancel", DialogResult.Cancel);
                    break;
                case MessageBoxButtons.OK:
                default:
                    // Escape and the close box answer OK when OK is the only button.
                    CancelButton = AddButton("OK", DialogResult.OK);
                    break;
            }
        }

        private Button AddButton(string text, DialogResult result)
        {
            Button button = new Button();
            button.BackColor = Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(119)))), ((int)(((byte)(0)))));
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold);
            button.ForeColor = Color.White;
            button.Margin = new Padding(6, 0, 0, 0);
            button.Name = "btn" + text;
            button.Size = new Size(75, 23);
            button.TabIndex = pnlButtons.Controls.Count;
            button.Text = text;
            button.UseVisualStyleBackColor = false;
            button.Tag = result;
            button.Click += new EventHandler(this.button_Click);
            pnlButtons.Controls.Add(button);
            return button;
        }

        private void button_Click(object sender, EventArgs e)
        {
            // A modal dialog closes as soon as DialogResult is set; one opened with Show has to be
            // closed as well, which also disposes it.
            DialogResult = (DialogResult)((Button)sender).Tag;
            if (!Modal)
            {
                Close();
            }
        }

        /// <summary>
        /// Sizes the text to at most MAX_TEXT_WIDTH wide, then places the buttons centred below
        /// the text or the icon, whichever is taller.
        /// </summary>
        private void LayoutDialog()
        {
            int textLeft = hasIcon ? pbIcon.Right + MARGIN : MARGIN;
            Size textSize = TextRenderer.MeasureText(lblText.Text ?? string.Empty, lblText.Font, new Size(MAX_TEXT_WIDTH, 0), TextFormatFlags.WordBreak);
            lblText.Location = new Point(textLeft, MARGIN);
            lblText.Size = new Size(textSize.Width + 4, textSize.Height);

            int buttonsWidth = 0;
            foreach (Control button in pnlButtons.Controls)
            {
                buttonsWidth += button.Width + button.Margin.Left;
            }
            pnlButtons.Size = new Size(buttonsWidth, 23);

            int contentBottom = Math.Max(lblText.Bottom, hasIcon ? pbIcon.Bottom : 0);
            // Wide enough for the caption too, beside the title bar's icon and close box.
            int captionWidth = TextRenderer.MeasureText(Text ?? string.Empty, SystemFonts.CaptionFont).Width + 80;
            int width = Math.Max(Math.Max(MIN_CLIENT_WIDTH, captionWidth), Math.Max(lblText.Right + MARGIN, buttonsWidth + 2 * MARGIN));
            pnlButtons.Location = new Point((width - buttonsWidth) / 2, contentBottom + MARGIN);
            ClientSize = new Size(width, pnlButtons.Bottom + 12);
        }

        private void frmDialog_Load(object sender, EventArgs e)
        {
            // CenterParent applies to ShowDialog only; a dialog opened with Show is centred on its
            // owner here.
            if (!Modal && Owner != null)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(Owner.Left + (Owner.Width - Width) / 2, Owner.Top + (Owner.Height - Height) / 2);
            }
        }

        private void frmDialog_Shown(object sender, EventArgs e)
        {
            if (AcceptButton is Button)
            {
                ((Button)AcceptButton).Focus();
            }
        }
    }
}
