using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace rucksack
{
    /// <summary>
    /// Edits the log file settings and the display switches. The controls start from the saved
    /// settings; on DialogResult.OK the main window reads them back and saves what changed.
    /// </summary>
    public partial class frmOptions : Form
    {
        private frmMain parent;

        public frmOptions(frmMain parent)
        {
            InitializeComponent();
            Skin.ApplySkin(this);

            this.parent = parent;

            logDirectory.Text = Properties.Settings.Default.logDirectory;
            logFilename.Text = Properties.Settings.Default.logFilename;
            logTimestampFilename.Checked = Properties.Settings.Default.logTimestampFilename;
            logTimestampFilenameFormat.Text = Properties.Settings.Default.logTimestampFilenameFormat;
            logTimestampEachLine.Checked = Properties.Settings.Default.logTimestampEachLine;
            logTimestampEachLineFormat.Text = Properties.Settings.Default.logTimestampEachLineFormat;

            showMQTTTab.Checked = Properties.Settings.Default.showMQTT;
            showSparkPlugTab.Checked = Properties.Settings.Default.showSparkPlug;
            showToolTips.Checked = Properties.Settings.Default.showToolTips;
            // Tag properties are shown inside the tooltips, so they count only while tooltips are
            // on, as in the main window's menu.
            showTagProperties.Checked = Properties.Settings.Default.showToolTips && Properties.Settings.Default.showTagProperties;

            log_Changed(this, new EventArgs());
            showToolTips_CheckedChanged(this, new EventArgs());
        }

        /// <summary>
        /// Returns false when format would make DateTime.ToString throw.
        /// </summary>
        private static bool IsValidTimestampFormat(string format)
        {
            try
            {
                DateTime.Now.ToString(format);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private void log_Changed(object sender, EventArgs e)
        {
            logTimestampFilenameFormat.Enabled = logTimestampFilename.Checked;
            logTimestampEachLineFormat.Enabled = logTimestampEachLine.Checked;

            // The examples use the same formatting as the log itself.
            if (logTimestampFilename.Checked && !IsValidTimestampFormat(logTimestampFilenameFormat.Text))
            {
                lblLogFilenameExample.ForeColor = Color.Red;
                lblLogFilenameExample.Text = "Invalid timestamp format";
            }
            else
            {
                lblLogFilenameExample.ForeColor = SystemColors.GrayText;
                lblLogFilenameExample.Text = "Example: " + frmMain.formatLogFilename(logFilename.Text, logTimestampFilename.Checked, logTimestampFilenameFormat.Text);
            }

            if (logTimestampEachLine.Checked && !IsValidTimestampFormat(logTimestampEachLineFormat.Text))
            {
                lblLogLineExample.ForeColor = Color.Red;
                lblLogLineExample.Text = "Invalid timestamp format";
            }
            else
            {
                lblLogLineExample.ForeColor = SystemColors.GrayText;
                lblLogLineExample.Text = "Example: " + (logTimestampEachLine.Checked ? DateTime.Now.ToString(logTimestampEachLineFormat.Text) : string.Empty) + "console line";
            }
        }

        private void showToolTips_CheckedChanged(object sender, EventArgs e)
        {
            showTagProperties.Enabled = showToolTips.Checked;
            if (!showToolTips.Checked)
            {
                showTagProperties.Checked = false;
            }
        }

        private void btnBrowseLogDirectory_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog browse = new FolderBrowserDialog())
            {
                browse.Description = "Select the folder the log files are written to.";
                browse.ShowNewFolderButton = true;
                if (Directory.Exists(logDirectory.Text))
                {
                    browse.SelectedPath = logDirectory.Text;
                }
                if (DialogResult.OK == browse.ShowDialog(this))
                {
                    logDirectory.Text = browse.SelectedPath;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string problem = null;
            Control problemControl = null;

            // The logger creates the directory when it opens the log, so only a usable path is
            // required here.
            if (string.IsNullOrWhiteSpace(logDirectory.Text) || logDirectory.Text.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                problem = "Please enter a valid log directory.";
                problemControl = logDirectory;
            }
            else if (logTimestampFilename.Checked && !IsValidTimestampFormat(logTimestampFilenameFormat.Text))
            {
                problem = "The log filename timestamp format \"" + logTimestampFilenameFormat.Text + "\" is not valid.";
                problemControl = logTimestampFilenameFormat;
            }
            else if (logTimestampEachLine.Checked && !IsValidTimestampFormat(logTimestampEachLineFormat.Text))
            {
                problem = "The log line timestamp format \"" + logTimestampEachLineFormat.Text + "\" is not valid.";
                problemControl = logTimestampEachLineFormat;
            }

            if (problem != null)
            {
                frmDialog dialog = new frmDialog(problem, "Invalid Option", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dialog.ShowDialog(this);
                problemControl.Focus();
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
