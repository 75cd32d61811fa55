/*
 * Three identical methods each show or hide toolkitUpdateAvailable based on the bool that
 * hasNewerInstaller returns.
 */
namespace rucksack
{
    partial class frmMain
    {
        private void refreshToolkitUpdateIndicator1() {
            string file;
            // The out file name is required by the call but is not used; only the bool result sets
            // Visible.
            toolkitUpdateAvailable.Visible = hasNewerInstaller( out file );
        }

        private void refreshToolkitUpdateIndicator2() {
            string file;
            toolkitUpdateAvailable.Visible = hasNewerInstaller( out file );
        }

        private void refreshToolkitUpdateIndicator3() {
            string file;
            toolkitUpdateAvailable.Visible = hasNewerInstaller( out file );
        }
    }
}
