/*
 * Keeps a closed combo box from using wheel input itself: WndProc rewrites each wheel message's
 * target handle to that of the nearest ScrollableControl ancestor before the base handler runs,
 * unless the list is open.
 */
using System.Windows.Forms;


namespace rucksack
{
    public class NoScrollWheelComboBox : ComboBox
    {
        const int WM_MOUSEWHEEL = 0x020A;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSEWHEEL && !this.DroppedDown)
            {
                Control parent = this;
                do
                {
                    parent = parent.Parent;
                } while (parent != null && !(parent is ScrollableControl));
                if (parent != null)
                {
                    m.HWnd = parent.Handle;
                }
            }
            base.WndProc(ref m);
        }
    }
}
