/*
 * Tree view that turns on native double buffering once its window handle exists and handles
 * double-clicks on check boxes as single presses.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace rucksack
{
    class TreeViewEx : TreeView
    {
        const int TVM_SETEXTENDEDSTYLE = 0x1100 + 44;
        const int TVM_GETEXTENDEDSTYLE = 0x1100 + 45;
        const int TVS_EX_DOUBLEBUFFER = 0x0004;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        protected override void OnHandleCreated(EventArgs e)
        {
            // The mask (wParam) and value (lParam) are both the double-buffer flag, so only that
            // extended style bit is set and the other bits are kept.
            SendMessage(Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
            base.OnHandleCreated(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0203 && CheckBoxes)
            {  // Identify WM_LBUTTONDBLCLK
                var pos = PointToClient(Cursor.Position);
                // Only hits on the check box image are rewritten; double-clicks elsewhere on a
                // node are passed on unchanged.
                if (HitTest(pos).Location == TreeViewHitTestLocations.StateImage)
                    m.Msg = 0x0201;     // Turn into WM_LBUTTONDOWN
            }
            base.WndProc(ref m);
        }
    }
}
