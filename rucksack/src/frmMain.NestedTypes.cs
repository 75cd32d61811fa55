/*
 * Nested helpers for the main form. A professional-style menu renderer draws menus with colors
 * from a custom color table, and each of that table's getters reads the current Skin highlight or
 * background color. Two small holders pair a download file name with its Uri, and the toolkit one
 * also carries a Version. The rest of the file declares delegate types for the signatures listed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace rucksack
{
    public partial class frmMain : Form
    {
        private class MenuRenderer : ToolStripProfessionalRenderer
        {
            /// <summary>
            /// The base renderer draws every menu surface from the MenuColors table, so menus
            /// follow the Skin colors without further code here.
            /// </summary>
            public MenuRenderer() : base( new MenuColors() ) { }

            protected override void OnRenderArrow( ToolStripArrowRenderEventArgs e ) {
                // The arrow color is changed on the event args before calling the base method,
                // because the base method draws using whatever color the args hold at that moment.
                e.ArrowColor = Color.White; 
                base.OnRenderArrow( e );
            }
        }

        private class MenuColors : ProfessionalColorTable
        {
            /// <summary>
            /// All three pressed gradient stops return the same highlight color, so a pressed item
            /// is painted as one flat color.
            /// </summary>
            public override Color MenuItemPressedGradientBegin { get { return Skin.MenuHighlightColor; } }
            public override Color MenuItemPressedGradientMiddle { get { return Skin.MenuHighlightColor; } }
            public override Color MenuItemPressedGradientEnd { get { return Skin.MenuHighlightColor; } }

            /// <summary>
            /// Borders use the menu background color, so no outline stands out from the menu.
            /// </summary>
            public override Color MenuBorder { get { return Skin.MenuBackgroundColor; } }
            public override Color MenuItemBorder { get { return Skin.MenuBackgroundColor; } }
            public override Color MenuItemSelected { get { return Skin.MenuHighlightColor; } }
            public override Color MenuItemSelectedGradientBegin { get { return Skin.MenuHighlightColor; } }
            public override Color MenuItemSelectedGradientEnd { get { return Skin.MenuHighlightColor; } }

            /// <summary>
            /// Begin and end return the same color, so the menu strip is painted flat.
            /// </summary>
            public override Color MenuStripGradientBegin { get { return Skin.MenuBackgroundColor; } }
            public override Color MenuStripGradientEnd { get { return Skin.MenuBackgroundColor; } }

            public override Color ImageMarginGradientBegin { get { return Skin.MenuBackgroundColor; } }
            public override Color ImageMarginGradientMiddle { get { return Skin.MenuBackgroundColor; } }
            public override Color ImageMarginGradientEnd { get { return Skin.MenuBackgroundColor; } }

            public override Color ToolStripDropDownBackground { get { return Skin.MenuBackgroundColor; } }
        }

        private class FirmwareDLInfo
        {
            public string Filename;
            public Uri Uri;
        }

        private class ToolkitDLInfo
        {
            public string Filename;
            public Uri Uri;
            public Version Version = new Version( 0, 0, 0, 0 );
        }

        /// <summary>
        /// Each delegate type fixes a method signature, so a method of that shape can be wrapped in
        /// it and invoked later.
        /// </summary>
        private delegate void VoidDelegate();
        private delegate void ListViewItemDelegate( System.Windows.Forms.ListViewItem lvi );
        private delegate void TriggerListDelegate( List<SFCore.ReportTriggers.Trigger> list );
        private delegate void RelayTriggerListDelegate( List<SFCore.RelayControl.Trigger> list );
        private delegate void MapEntryListDelegate( List<SFCore.Modbus.MapEntry> list );
        private delegate void SDI12MapEntryListDelegate( List<SFCore.SDI12.MapEntry> list );
        private delegate void ReportedMetricDelegate( string name, string units, string value, Color color );
        private delegate void StringDelegate( string s );
        private delegate void IntDelegate( int i );
        private delegate void BoolArgDelegate( bool b );
        private delegate bool BoolDelegate();
        private delegate bool BoolBoolArgDelegate( bool b );
        /// <summary>
        /// This delegate takes two bools and returns a Task&lt;SFCore.CommandStatus&gt; that the
        /// caller can await.
        /// </summary>
        private delegate System.Threading.Tasks.Task<SFCore.CommandStatus> BoolBoolDelegate( bool b1, bool b2 );
        private delegate string ComboBoxDelegate( ComboBox cb );
        private delegate string TextBoxDelegate( TextBox tb );
        private delegate bool RadioButtonDelegate( RadioButton rb );
        private delegate bool CheckBoxDelegate( CheckBox cb );
        private delegate bool TaskDoneDelegate( SFCore.CommandStatus status );
    }
}

// eof
