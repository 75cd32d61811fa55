/*
 * Holds the current skin's branding text, download locations and palette, and restyles forms with
 * that palette. ApplySkin walks a form's controls through a fixed set of container patterns. It
 * replaces a color only when it still equals one of the two base palette colors, swapping in the
 * matching skin field and leaving every other color as set. get_variant_name maps hardware
 * configuration strings to display names. The color fields rely on declaration order, because
 * static initializers run top to bottom.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace rucksack
{
    static class Skin
    {
        #region Constants, Strings, Colors, Images
        
        /// <summary>
        /// The packed integers are all below 0x1000000, so they carry no alpha byte, and
        /// FromArgb(int) alone would yield fully transparent colors; the outer call keeps the RGB
        /// and forces alpha to 255.
        /// </summary>
        public static Color SIGNAL_STRENGTH_EXCELLENT_GREEN  = Color.FromArgb(255, Color.FromArgb(7327884));
        public static Color SIGNAL_STRENGTH_GOOD_ORANGE      = Color.FromArgb(255, Color.FromArgb(16034866));
        public static Color SIGNAL_STRENGTH_WEAK_RED         = Color.FromArgb(255, Color.FromArgb(12332058));

        /// <summary>
        /// These two base colors are what ApplySkin matches against: a control color equal to one
        /// of them is replaced by a skin field, so changing these values changes which controls get
        /// recolored.
        /// </summary>
        private static Color SF_CLOUD_ORANGE                 = Color.FromArgb(0xD9, 0x77, 0x00);
        private static Color SF_CLOUD_BLUE                   = Color.FromArgb(0x47, 0xA9, 0xE6);

        private static Color MASTERLINK_GRAY                = Color.FromArgb(96, 96, 96);
        private static Color MASTERLINK_BLUE                 = Color.FromArgb(0, 154, 218);

        // These can be changed between skins
        public static string       company_name              = "FenleTec";
        public static string       app_name                  = "Ranger Toolkit";
        public static string       app_name_short            = "Toolkit";
        public static string       cloud_name                = "FenleTec";

        public static string       download_url              = "http://downloads.example/RangerToolkit/";
        public static string  download_directory       = "\\\\fileserver.example\\Data\\Public\\Software\\Ranger Development Toolkit Installer\\";
        public static string       fw_download_url           = "http://downloads.example/S2C/";
        public static string       support_email_addr        = "support@vendor.example";

        public static string       device_name               = "Ranger";
        public static string       device_name_capitalize    = "Ranger";


        /// <summary>
        /// Names pair with descriptions where both exist; get_variant_name returns only the _name
        /// fields, and the A2D1 and RTD variants have no description field here.
        /// </summary>
        public static string       standard_variant_name     = "18V/13V Sensor";
        public static string       standard_variant_description = "Standard (optional A2D1 Sensor Daughtercard)";
        public static string       A2D1_variant_name         = "18V/13V Sensor, A2D1 Sensor Card";
        public static string       HART_variant_name         = "18V/13V Sensor, HART Sensor Card";
        public static string       HART_variant_description  = "HART (-hart, HART Interface Daughtercard)";
        public static string       RS485_variant_name        = "18V/13V Sensor, RS485 Sensor Card";
        public static string       RS485_variant_description = "Modbus (-modbus, RS485 Interface Daughtercard)";
        public static string       SDI12_variant_name        = "18V/13V Sensor, SDI12 Sensor Card";
        public static string       SDI12_variant_description = "SDI-12 (-sdi12, SDI-12 Interface Daughtercard)";
        public static string       DIN_variant_name          = "18V/13V Sensor, DIN Mount";
        public static string       DIN_variant_description   = "DIN Mount (-din, DIN Mount Enclosure and Bracket)";
        public static string       RTD_variant_name          = "18V/13V Sensor, RTD Interface";
        public static string       pressure_variant_name     = "Pressure Ranger";
        public static string       pressure_variant_description = "Pressure Ranger (-3v, Built-in 3.3V Pressure Sensor)";

        public static string expired_warning_text = "This Ranger does not have an active subscription for FenleTec Cloud. Contact FenleTec for a subscription or configure a custom broker on the MQTT tab.";

        /// <summary>
        /// BACKGROUND_COLOR and CONTROL_FORE_COLOR currently equal SF_CLOUD_ORANGE, and each link
        /// color equals the base color it replaces, so ApplySkin as configured writes matched
        /// colors back unchanged; assigning different values here is what retints a form.
        /// </summary>
        public static Color        BACKGROUND_COLOR          = Skin.SF_CLOUD_ORANGE;
        private static Color        HIGHLIGHT_COLOR           = Skin.SF_CLOUD_BLUE;
        public static Color        CONTROL_FORE_COLOR        = Skin.SF_CLOUD_ORANGE;
        private static Color        LINK_LABEL_COLOR          = Skin.SF_CLOUD_BLUE;
        private static Color        LINK_LABEL_ACTIVE_COLOR   = Skin.SF_CLOUD_ORANGE;

        /// <summary>
        /// These copy BACKGROUND_COLOR and HIGHLIGHT_COLOR correctly only because those fields are
        /// declared above; moved above them they would copy the default empty Color. Color is a
        /// struct, so a later assignment to BACKGROUND_COLOR does not reach MenuBackgroundColor.
        /// </summary>
        public static Color        MenuBackgroundColor       = Skin.BACKGROUND_COLOR;
        public static Color        MenuHighlightColor        = Skin.HIGHLIGHT_COLOR;

        #endregion

        /// <summary>
        /// Matches the whole string exactly and case-sensitively; any other value, null included,
        /// falls through to the standard variant name.
        /// </summary>
        public static string get_variant_name(string hwConfigString)
        {
            switch (hwConfigString)
            {
                case "18V/13V Sensor":
                    return Skin.standard_variant_name;
                case "Pressure Ranger":
                    return Skin.pressure_variant_name;
                case "18V/13V Sensor, A2D1 Sensor Card":
                    return Skin.A2D1_variant_name;
                case "18V/13V Sensor, RS485 Interface":
                    return Skin.RS485_variant_name;
                case "18V/13V Sensor, HART Interface":
                    return Skin.HART_variant_name;
                case "18V/13V Sensor, SDI12 Interface":
                    return Skin.SDI12_variant_name;
                case "18V/13V Sensor, DIN Mount":
                    return Skin.DIN_variant_name;
                case "18V/13V Sensor, RTD Interface":
                    return Skin.RTD_variant_name;
            }

            return Skin.standard_variant_name;
        }

        /// <summary>
        /// Returns its argument unchanged, null included.
        /// </summary>
        public static string get_hw_revision(string hwRevString)
        {
            return hwRevString;
        }


        /// <summary>
        /// Unlike ApplySkin, this sets the back color unconditionally, whatever the item's current
        /// color is.
        /// </summary>
        public static void ApplySkinToToolStripMenuItem(ToolStripMenuItem ctrl)
        {
            ctrl.BackColor = Skin.BACKGROUND_COLOR;
        }

        /// <summary>
        /// Only Form.Controls and the nested paths spelled out below are visited, so controls
        /// outside them, such as a TabControl placed directly on the form, keep their colors. Every
        /// branch applies the same rule: a color is replaced only if it equals the base orange, or
        /// the base blue for link colors.
        /// </summary>
        public static void ApplySkin(Form form)
        {
            // The icon is replaced on every call, even when no control matches.
            form.Icon = rucksack.Properties.Resources.SFIcon;

            foreach (Control ctrl in form.Controls)
            {
                if (ctrl is Button)
                {
                    ctrl.BackColor = (Skin.SF_CLOUD_ORANGE == ctrl.BackColor) ? Skin.BACKGROUND_COLOR : ctrl.BackColor;
                }
                else if ((ctrl is RadioButton) ||
                    (ctrl is CheckBox) ||
                    (ctrl is ProgressBar) ||
                    ((ctrl is Label) && (9.75 == ctrl.Font.Size)))
                {
                    // LinkLabel derives from Label, so a LinkLabel at 9.75 points is caught by
                    // this branch and gets its ForeColor swapped instead of its link colors. Only
                    // Labels at exactly 9.75 points qualify; 9.75 is exact in binary, so the float
                    // comparison can hold.
                    ctrl.ForeColor = (Skin.SF_CLOUD_ORANGE == ctrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : ctrl.ForeColor;
                }
                else if (ctrl is LinkLabel)
                {
                    ((LinkLabel)ctrl).LinkColor = (Skin.SF_CLOUD_BLUE == ((LinkLabel)ctrl).LinkColor) ? Skin.LINK_LABEL_COLOR : ((LinkLabel)ctrl).LinkColor;
                    ((LinkLabel)ctrl).ActiveLinkColor = (Skin.SF_CLOUD_ORANGE == ((LinkLabel)ctrl).ActiveLinkColor) ? Skin.LINK_LABEL_ACTIVE_COLOR : ((LinkLabel)ctrl).ActiveLinkColor;
                }
                else if (ctrl is MenuStrip)
                {
                    // The strip and up to three menu levels are recolored; items nested deeper
                    // keep their colors.
                    ctrl.BackColor = (Skin.SF_CLOUD_ORANGE == ctrl.BackColor) ? Skin.BACKGROUND_COLOR : ctrl.BackColor;
                    // Only ToolStripMenuItems are recoloured at all three levels; separators and
                    // other ToolStripItems in Items or DropDownItems are skipped.
                    foreach (ToolStripMenuItem menuItem in ((MenuStrip)ctrl).Items.OfType<ToolStripMenuItem>())
                    {
                        menuItem.BackColor = (Skin.SF_CLOUD_ORANGE == menuItem.BackColor) ? Skin.BACKGROUND_COLOR : menuItem.BackColor;
                        foreach (ToolStripMenuItem subMenuItem in menuItem.DropDownItems.OfType<ToolStripMenuItem>())
                        {
                            subMenuItem.BackColor = (Skin.SF_CLOUD_ORANGE == subMenuItem.BackColor) ? Skin.BACKGROUND_COLOR : subMenuItem.BackColor;
                            foreach (ToolStripMenuItem subSubMenuItem in subMenuItem.DropDownItems.OfType<ToolStripMenuItem>())
                            {
                                subSubMenuItem.BackColor = (Skin.SF_CLOUD_ORANGE == subSubMenuItem.BackColor) ? Skin.BACKGROUND_COLOR : subSubMenuItem.BackColor;
                            }
                        }
                    }
                }
                else if (ctrl is TableLayoutPanel)
                {
                    // TableLayoutPanel derives from Panel, so this test must stay ahead of the
                    // Panel branch, or tables would get the shallower Panel handling and their
                    // cell children would not be visited.
                    ctrl.ForeColor = (Skin.SF_CLOUD_ORANGE == ctrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : ctrl.ForeColor;
                    foreach (Control tlpCtrl in ((TableLayoutPanel)ctrl).Controls)
                    {
                        tlpCtrl.ForeColor = (Skin.SF_CLOUD_ORANGE == tlpCtrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : tlpCtrl.ForeColor;
                        // The children of each cell control are visited; a cell control without
                        // children contributes nothing here.
                        foreach (Control panelCtrl in tlpCtrl.Controls)
                        {
                            // In a cell control, Buttons get back colors, while CheckBoxes and
                            // 9.75-point Labels get fore colors.
                            if (panelCtrl is Button)
                            {
                                panelCtrl.BackColor = (Skin.SF_CLOUD_ORANGE == panelCtrl.BackColor) ? Skin.BACKGROUND_COLOR : panelCtrl.BackColor;
                            }
                            else if ((panelCtrl is CheckBox) ||
                                ((panelCtrl is Label) && (9.75 == panelCtrl.Font.Size)))
                            {
                                panelCtrl.ForeColor = (Skin.SF_CLOUD_ORANGE == panelCtrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : panelCtrl.ForeColor;
                            }
                        }
                    }
                }
                else if (ctrl is Panel)
                {
                    // Any other Panel subclass also lands here. Its direct Buttons and 9.75-point
                    // Labels are recolored, but CheckBoxes are not, unlike in the table branch.
                    ctrl.ForeColor = (Skin.SF_CLOUD_ORANGE == ctrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : ctrl.ForeColor;
                    foreach (Control panelCtrl in ((Panel)ctrl).Controls)
                    {
                        if (panelCtrl is Button)
                        {
                            panelCtrl.BackColor = (Skin.SF_CLOUD_ORANGE == panelCtrl.BackColor) ? Skin.BACKGROUND_COLOR : panelCtrl.BackColor;
                        }
                        else if ((panelCtrl is Label) && (9.75 == panelCtrl.Font.Size))
                        {
                            panelCtrl.ForeColor = (Skin.SF_CLOUD_ORANGE == panelCtrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : panelCtrl.ForeColor;
                        }
                    }
                }
                else if (ctrl is GroupBox)
                {
                    // Inside a GroupBox only Buttons and a TabControl's pages are followed; the
                    // TabControl's own colors are not touched.
                    ctrl.ForeColor = (Skin.SF_CLOUD_ORANGE == ctrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : ctrl.ForeColor;
                    foreach (Control groupCtrl in ((GroupBox)ctrl).Controls)
                    {
                        if (groupCtrl is Button)
                        {
                            groupCtrl.BackColor = (Skin.SF_CLOUD_ORANGE == groupCtrl.BackColor) ? Skin.BACKGROUND_COLOR : groupCtrl.BackColor;
                        }
                        else if (groupCtrl is TabControl)
                        {
                            foreach (Control tabCtrl in ((TabControl)groupCtrl).Controls)
                            {
                                // Each TabPage gets its fore color, direct Buttons and LinkLabels
                                // recolored; plain Labels and CheckBoxes on the page are left
                                // alone.
                                if (tabCtrl is TabPage)
                                {
                                    tabCtrl.ForeColor = (Skin.SF_CLOUD_ORANGE == tabCtrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : tabCtrl.ForeColor;
                                    foreach (Control tabPageCtrl in ((TabPage)tabCtrl).Controls)
                                    {
                                        if (tabPageCtrl is Button)
                                        {
                                            tabPageCtrl.BackColor = (Skin.SF_CLOUD_ORANGE == tabPageCtrl.BackColor) ? Skin.BACKGROUND_COLOR : tabPageCtrl.BackColor;
                                        }
                                        else if (tabPageCtrl is LinkLabel)
                                        {
                                            ((LinkLabel)tabPageCtrl).LinkColor = (Skin.SF_CLOUD_BLUE == ((LinkLabel)tabPageCtrl).LinkColor) ? Skin.LINK_LABEL_COLOR : ((LinkLabel)tabPageCtrl).LinkColor;
                                            ((LinkLabel)tabPageCtrl).ActiveLinkColor = (Skin.SF_CLOUD_ORANGE == ((LinkLabel)tabPageCtrl).ActiveLinkColor) ? Skin.LINK_LABEL_ACTIVE_COLOR : ((LinkLabel)tabPageCtrl).ActiveLinkColor;
                                        }
                                        else if (tabPageCtrl is Panel)
                                        {
                                            // From a Panel on a tab page, buttons are reached only
                                            // along the path Panel, TableLayoutPanel, Panel,
                                            // Button, and each container on that path gets its
                                            // fore color swapped.
                                            tabPageCtrl.ForeColor = (Skin.SF_CLOUD_ORANGE == tabPageCtrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : tabPageCtrl.ForeColor;
                                            foreach (Control tabPagePanelCtrl in ((Panel)tabPageCtrl).Controls)
                                            {
                                                if (tabPagePanelCtrl is TableLayoutPanel)
                                                {
                                                    tabPagePanelCtrl.ForeColor = (Skin.SF_CLOUD_ORANGE == tabPagePanelCtrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : tabPagePanelCtrl.ForeColor;
                                                    foreach (Control tabPagePanelTableCtrl in ((TableLayoutPanel)tabPagePanelCtrl).Controls)
                                                    {
                                                        // A nested TableLayoutPanel also passes this Panel
                                                        // test, since it derives from Panel.
                                                        if (tabPagePanelTableCtrl is Panel)
                                                        {
                                                            tabPagePanelTableCtrl.ForeColor = (Skin.SF_CLOUD_ORANGE == tabPagePanelTableCtrl.ForeColor) ? Skin.CONTROL_FORE_COLOR : tabPagePanelTableCtrl.ForeColor;
                                                            foreach (Control tabPagePanelTablePanelCtrl in ((Panel)tabPagePanelTableCtrl).Controls)
                                                            {
                                                                if (tabPagePanelTablePanelCtrl is Button)
                                                                {
                                                                    tabPagePanelTablePanelCtrl.BackColor = (Skin.SF_CLOUD_ORANGE == tabPagePanelTablePanelCtrl.BackColor) ? Skin.BACKGROUND_COLOR : tabPagePanelTablePanelCtrl.BackColor;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
