using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace rucksack
{
    /// <summary>
    /// The suspend state below is static, so every RichTextBoxEx shares it; suspend and resume one
    /// instance at a time.
    /// </summary>
    class RichTextBoxEx : RichTextBox
    {
        #region Interface

        /// <summary>
        /// Needed to enable the ResumePainting function to force the control to repaint.
        /// </summary>
        private static bool _NeedsRefresh = false;

        /// <summary>
        /// Determines if the painting is currently allowed.
        /// </summary>
        private static bool _Painting = true;

        /// <summary>
        /// Used to store where the cursor was so it can be returned to that position by the ResumePainting function.
        /// </summary>
        private static int _SuspendIndex = 0;

        /// <summary>
        /// Used to store the length of text that was selected when SuspendPainting was activated.
        /// </summary>
        private static int _SuspendLength = 0;

        /// <summary>
        /// Determines if the RichTextBox is at the maximum scroll (down).
        /// </summary>
        public bool IsAtMaxScroll()
        {
            int min_pos;
            int max_pos;

            // If the control has no standard vertical scroll bar, the range is 0 to 0 and the
            // method reports true.
            GetScrollRange(this.Handle, SB_VERT, out min_pos, out max_pos);

            Point scroll_position = Point.Empty;
            // EM_GETSCROLLPOS gives the pixel offset of the visible top-left; e.g. max 1000,
            // client height 200 and Y 800 give 1000 >= 1000, so it is at the bottom.
            SendMessage(this.Handle, EM_GETSCROLLPOS, 0, ref scroll_position);
            return ((scroll_position.Y + this.ClientSize.Height) >= max_pos);
        }

        /// <summary>
        /// Scrolls the RTB to the bottom using SendMessage Win32 API
        /// </summary>
        public void ScrollToBottom()
        {
            // SB_BOTTOM goes in wParam; lParam 0 targets the window's standard scroll bar rather
            // than a separate scroll-bar control.
            IntPtr ptrWparam = new IntPtr(SB_BOTTOM);
            IntPtr ptrLparam = new IntPtr(0);
            SendMessage(Handle, WM_VSCROLL, ptrWparam, ptrLparam);
        }

        /// <summary>
        /// Hides the cursor only in the specified control.
        /// </summary>
        public void HideCursor()
        {
            HideCaret(this.Handle);
        }

        /// <summary>
        /// Shows the cursor only in the specified control.
        /// </summary>
        public void ShowCursor()
        {
            ShowCaret(this.Handle);
        }

        /// <summary>
        /// Determines if the RichTextBox is currently allowing paint events.
        /// </summary>
        public bool IsPainting()
        {
            return _Painting;
        }

        /// <summary>
        /// Stops the RichTextBox from allowing paint events.
        /// </summary>
        public void SuspendPainting()
        {
            // Only the first of nested calls saves state, so a second suspend does not overwrite
            // the saved selection and scroll position.
            if (_Painting == true)
            {
                this.SuspendLayout();
                _SuspendIndex = this.SelectionStart;
                _SuspendLength = this.SelectionLength;
                // Selection and scroll position are captured before redraw is switched off,
                // because later text edits move both.
                SendMessage(this.Handle, EM_GETSCROLLPOS, 0, ref _ScrollPoint);
                // WM_SETREDRAW with 0 stops the control drawing itself until it is set back to 1.
                SendMessage(this.Handle, WM_SETREDRAW, 0, IntPtr.Zero);
                _Painting = false;
                // This marks that RefreshPaint must invalidate once after painting resumes.
                _NeedsRefresh = true;
            }
        }

        /// <summary>
        /// Returns the RichTextBox to a paintable state.
        /// </summary>
        /// <param name="restoreCursorPosition">Determines weather or not to restore cursor position on reload of the RTB.</param>
        /// <param name="restoreScrollPosition">Determines weather or not to restore the scroll indices in the RTB on reload of the RTB.</param>
        public void ResumePainting(bool restoreCursorPosition, bool restoreScrollPosition)
        {
            if (_Painting == false)
            {
                if (restoreCursorPosition)
                {
                    // The selection is restored before the scroll position, since selecting can
                    // scroll to the caret and would undo the restored offset.
                    this.Select(_SuspendIndex, _SuspendLength);
                }
                if (restoreScrollPosition)
                {
                    SendMessage(this.Handle, EM_SETSCROLLPOS, 0, ref _ScrollPoint);
                }
                // Turning redraw back on does not repaint by itself; RefreshPaint does that.
                SendMessage(this.Handle, WM_SETREDRAW, 1, IntPtr.Zero);
                this.ResumeLayout();
                _Painting = true;
            }
        }

        /// <summary>
        /// Forces the RichTextBox to repaint if modifications were made after the SuspendPainting function was called.
        /// To be used with a lock statement around the Suspend...Modify...Refresh routine to avoid UI problems when interlocked.
        /// </summary>
        public void RefreshPaint()
        {
            // This invalidates at most once per suspend, and only after SuspendPainting has run.
            if (_NeedsRefresh)
            {
                _NeedsRefresh = false;
                Invalidate();
            }
        }

        #endregion

        #region Internals

        private const int WM_USER = 0x400;
        private const int WM_SETREDRAW = 0x0B;
        private const int EM_GETEVENTMASK = (WM_USER + 59);
        private const int EM_SETEVENTMASK = (WM_USER + 69);
        private const int EM_GETSCROLLPOS = (WM_USER + 221);
        private const int EM_SETSCROLLPOS = (WM_USER + 222);
        /// <summary>
        /// Holds the scroll offset saved by SuspendPainting, shared across instances like the
        /// fields above.
        /// </summary>
        private static Point _ScrollPoint;
        private const int WM_VSCROLL = 0x0115;
        private const int SB_BOTTOM = 7;
        private const int SB_VERT = 1;

        /// <summary>
        /// This overload is for messages whose lParam points to a POINT, such as EM_GETSCROLLPOS
        /// and EM_SETSCROLLPOS.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 wMsg, Int32 wParam, ref Point lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 wMsg, Int32 wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool GetScrollRange(IntPtr hWnd, int nBar, out int lpMinPos, out int lpMaxPos);

        [DllImport("user32.dll")]
        private static extern bool ShowCaret(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool HideCaret(IntPtr hWnd);

        #endregion
    }
}
