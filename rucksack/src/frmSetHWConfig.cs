using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using SFCore;

namespace rucksack
{
    /// <summary>
    /// Selects the daughtercard of a standard Ranger. Online the selection is written to the
    /// Ranger, which the caller then reboots; offline it is kept in the main window's offline
    /// configuration. DialogResult.OK means the selection was applied.
    /// </summary>
    public partial class frmSetHWConfig : Form
    {
        /// <summary>
        /// The daughtercards Ranger.SetDaughtercardSelected accepts, by the names of
        /// Ranger.DaughtercardString.
        /// </summary>
        private static readonly string[] daughtercards = { "None (Default)", "A2D1 Sensor Card", "RTD Interface", "RS485 Interface" };

        private frmMain parent;
        private Ranger ranger;
        private frmBusyWait busyWait;
        private string currentDaughtercard;

        public frmSetHWConfig(Ranger ranger, frmMain parent)
        {
            InitializeComponent();
            Skin.ApplySkin(this);

            this.ranger = ranger;
            this.parent = parent;

            cbDaughtercard.Items.AddRange(daughtercards);

            // Offline, no selection yet means the default (no daughtercard) is shown, and Set
            // stays available to record it.
            if (parent.getOfflineMode())
            {
                currentDaughtercard = parent.getOfflineDaughtercardSelection();
                cbDaughtercard.SelectedItem = string.IsNullOrEmpty(currentDaughtercard) ? daughtercards[0] : currentDaughtercard;
            }
            else
            {
                currentDaughtercard = ranger.DaughtercardString;
                cbDaughtercard.SelectedItem = currentDaughtercard;
            }
            cbDaughtercard_SelectedIndexChanged(this, new EventArgs());
        }

        private void frmSetHWConfig_Shown(object sender, EventArgs e)
        {
            cbDaughtercard.Focus();
        }

        private void cbDaughtercard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting the daughtercard already in use changes nothing, so Set is offered only
            // for another one.
            btnSetDaughtercard.Enabled = (cbDaughtercard.SelectedItem != null) && ((string)cbDaughtercard.SelectedItem != currentDaughtercard);
        }

        private delegate void VoidDelegate();
        private delegate void StringDelegate(string s);
        private delegate bool TaskDoneDelegate(CommandStatus status);

        private void btnSetDaughtercard_Click(object sender, EventArgs e)
        {
            string daughtercard = (string)cbDaughtercard.SelectedItem;
            if (daughtercard == null)
            {
                return;
            }

            if (parent.getOfflineMode())
            {
                parent.setOfflineDaughtercardSelection(daughtercard);
                DialogResult = DialogResult.OK;
            }
            else if (ranger.IsConnected)
            {
                frmDialog dialog = new frmDialog("Your " + Skin.device_name + " will reboot to use the " + daughtercard + " daughtercard selection.\n\nAre you sure you want to continue?",
                    "Select Daughtercard?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == dialog.ShowDialog(this))
                {
                    // The task is started before the modal busy dialog, whose message loop runs
                    // the task's Invoke calls; Result is read once the dialog has closed.
                    busyWait = new frmBusyWait(ranger);
                    Task<CommandStatus> task = SetDaughtercardTask(daughtercard);
                    busyWait.ShowDialog(this);
                    if (task.Result == CommandStatus.Succeeded)
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        private Task<CommandStatus> SetDaughtercardTask(string daughtercard)
        {
            return Task.Factory.StartNew<CommandStatus>(() =>
            {
                CommandStatus status;
                do
                {
                    this.Invoke(new VoidDelegate(busyWait.DisplayMarquee));
                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Detecting " + Skin.device_name_capitalize);
                    ranger.WakeAndResetConsole();

                    this.Invoke(new StringDelegate(busyWait.DisplayMessage), "Setting Daughtercard to " + daughtercard);
                    status = ranger.SetDaughtercardSelected(daughtercard);
                }
                while (!(bool)this.Invoke(new TaskDoneDelegate(busyWait.Done), status));
                return status;
            });
        }
    }
}
