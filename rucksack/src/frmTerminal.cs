using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using SFCore;
using static SFCore.ConsoleVT102;

namespace rucksack
{
    /// <summary>
    /// The Ranger's console in a window. Everything the console prints is shown with its VT102
    /// cursor moves, colours and erasures, and every key typed here is sent to the console, whose
    /// shell echoes it back. The window is created hidden with the main form and only hidden
    /// again when closed, so it keeps the whole session.
    /// </summary>
    public partial class frmTerminal : Form
    {
        public bool HasBeenShown { get; set; }

        private ConsoleVT102 console;

        /// <summary>
        /// Console events arrive on the transport's thread; they are queued here and drawn by
        /// the refresh timer on the UI thread.
        /// </summary>
        private ConcurrentQueue<TerminalCommand> commands = new ConcurrentQueue<TerminalCommand>();

        /// <summary>
        /// Where the next printed character goes, as a character index into terminalText. It is
        /// kept apart from the caret, so the user can select and copy text meanwhile.
        /// </summary>
        private int cursor = 0;
        private Color textColor;
        private bool textBright = false;
        private Font brightFont;

        /// <summary>
        /// Beyond this many characters the oldest lines are dropped.
        /// </summary>
        private const int MAX_TEXT_LENGTH = 200000;

        /// <summary>
        /// RichTextBoxEx reaches the edit control through user32, which only Windows has.
        /// </summary>
        private static readonly bool nativeTextBox = (Environment.OSVersion.Platform == PlatformID.Win32NT);

        public frmTerminal(ConsoleVT102 console, string consoleState)
        {
            InitializeComponent();
            Skin.ApplySkin(this);

            // Without Consolas the columns would not line up, so any monospaced font is used.
            if (terminalText.Font.Name != "Consolas")
            {
                terminalText.Font = new Font(FontFamily.GenericMonospace, 9F);
            }
            textColor = terminalText.ForeColor;
            brightFont = new Font(terminalText.Font, FontStyle.Bold);

            this.console = console;
            SetConsoleState(consoleState);

            console.ConsoleOpened += ConsoleOpened;
            console.ConsoleClosed += ConsoleClosed;
            console.ConsoleTextReceived += ConsoleTextReceived;
            console.ConsoleCursorControlReceived += ConsoleCursorControlReceived;
            console.ConsoleDisplayAttributesReceived += ConsoleDisplayAttributesReceived;
            console.ConsoleEraseTextReceived += ConsoleEraseTextReceived;

            refreshTimer.Start();
        }

        private delegate void StringDelegate(string s);

        private void SetConsoleState(string consoleState)
        {
            this.Text = "Terminal - " + consoleState;
        }

        #region Console events (transport thread)

        private void ConsoleOpened(object sender, EventArgs e)
        {
            SerialTransport serial = console.Transport as SerialTransport;
            ShowConsoleState((serial != null) ? serial.PortName : "Open");
        }

        private void ConsoleClosed(object sender, EventArgs e)
        {
            ShowConsoleState("Closed");
        }

        /// <summary>
        /// The console raises its events on the thread that opened or lost the port.
        /// </summary>
        private void ShowConsoleState(string consoleState)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new StringDelegate(SetConsoleState), consoleState);
            }
            else
            {
                SetConsoleState(consoleState);
            }
        }

        private void ConsoleTextReceived(object sender, ConsoleTextEventArgs e)
        {
            commands.Enqueue(TerminalCommand.PrintTextCommand(e.Text));
        }

        private void ConsoleCursorControlReceived(object sender, ConsoleCursorControlEventArgs e)
        {
            commands.Enqueue(TerminalCommand.CursorCommand(e.Direction, e.Count));
        }

        private void ConsoleDisplayAttributesReceived(object sender, ConsoleDisplayAttributeEventArgs e)
        {
            commands.Enqueue(TerminalCommand.SetAttributeCommand(e.Attribute));
        }

        private void ConsoleEraseTextReceived(object sender, ConsoleEraseTextEventArgs e)
        {
            commands.Enqueue(TerminalCommand.EraseCommand(e.Type));
        }

        #endregion

        #region Drawing (UI thread)

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // Output waits while the window is hidden: Mono's text box scrolls an unmapped window
            // by waiting for an expose event that never comes, which would hang the UI thread.
            if (commands.IsEmpty || !Visible)
            {
                return;
            }

            // A selection the user made is kept; otherwise the caret follows the cursor, and the
            // view follows the output only if it was at the bottom already.
            int selectionStart = terminalText.SelectionStart;
            int selectionLength = terminalText.SelectionLength;
            bool atBottom = !nativeTextBox || terminalText.IsAtMaxScroll();

            lock (terminalText)
            {
                if (nativeTextBox)
                {
                    terminalText.SuspendPainting();
                }

                TerminalCommand command;
                while (commands.TryDequeue(out command))
                {
                    Execute(command);
                }
                selectionStart -= TrimText();

                if (selectionLength > 0 && selectionStart >= 0)
                {
                    terminalText.Select(selectionStart, selectionLength);
                }
                else
                {
                    terminalText.Select(cursor, 0);
                }

                if (nativeTextBox)
                {
                    terminalText.ResumePainting(false, !atBottom);
                    terminalText.RefreshPaint();
                }
            }

            if (atBottom && selectionLength == 0)
            {
                if (nativeTextBox)
                {
                    terminalText.ScrollToBottom();
                }
                else
                {
                    terminalText.ScrollToCaret();
                }
            }
        }

        private void Execute(TerminalCommand command)
        {
            switch (command.type)
            {
                case TerminalCommand.CommandType.PrintText:
                    Print(command.text ?? string.Empty);
                    break;
                case TerminalCommand.CommandType.Cursor:
                    MoveCursor(command.cursorDirection, command.count);
                    break;
                case TerminalCommand.CommandType.SetAttribute:
                    SetAttribute(command.attribute);
                    break;
                case TerminalCommand.CommandType.Erase:
                    Erase(command.eraseType);
                    break;
            }
        }

        private int LineStart(int index)
        {
            return terminalText.GetFirstCharIndexFromLine(terminalText.GetLineFromCharIndex(index));
        }

        private int LineEnd(int index)
        {
            int next = terminalText.GetFirstCharIndexFromLine(terminalText.GetLineFromCharIndex(index) + 1);
            return (next < 0) ? terminalText.TextLength : next - 1;
        }

        /// <summary>
        /// Prints at the cursor, overwriting what the line holds there as a terminal screen does.
        /// A line feed moves to the start of the next line, adding one at the end of the text.
        /// </summary>
        private void Print(string text)
        {
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                char c = (i < text.Length) ? text[i] : '\n';
                if (c == '\t' || c >= ' ')
                {
                    continue;
                }

                Overwrite(text.Substring(start, i - start));
                start = i + 1;

                if (i == text.Length)
                {
                    break;
                }
                else if (c == '\n')
                {
                    int lineEnd = LineEnd(cursor);
                    if (lineEnd >= terminalText.TextLength)
                    {
                        terminalText.AppendText("\n");
                        cursor = terminalText.TextLength;
                    }
                    else
                    {
                        cursor = lineEnd + 1;
                    }
                }
                else if (c == '\b')
                {
                    cursor = Math.Max(LineStart(cursor), cursor - 1);
                }
                // Other control characters (bell and the like) print nothing.
            }
        }

        private void Overwrite(string text)
        {
            if (text.Length == 0)
            {
                return;
            }
            if (cursor >= terminalText.TextLength)
            {
                // Appended text takes the colour and font set at the end of the text.
                terminalText.Select(terminalText.TextLength, 0);
                terminalText.SelectionColor = textColor;
                terminalText.SelectionFont = textBright ? brightFont : terminalText.Font;
                terminalText.AppendText(text);
            }
            else
            {
                int replace = Math.Min(text.Length, LineEnd(cursor) - cursor);
                terminalText.Select(cursor, replace);
                terminalText.SelectedText = text;
                terminalText.Select(cursor, text.Length);
                terminalText.SelectionColor = textColor;
                terminalText.SelectionFont = textBright ? brightFont : terminalText.Font;
            }
            cursor += text.Length;
        }

        /// <summary>
        /// Moves within the text; moving right or down past its end pads with spaces and line
        /// feeds, as the console's own line buffer does.
        /// </summary>
        private void MoveCursor(CursorDirection direction, int count)
        {
            int lineStart = LineStart(cursor);
            int column = cursor - lineStart;
            int line = terminalText.GetLineFromCharIndex(cursor);

            switch (direction)
            {
                case CursorDirection.Backward:
                    cursor = Math.Max(lineStart, cursor - count);
                    break;
                case CursorDirection.Forward:
                    GoToColumn(lineStart, column + count);
                    break;
                case CursorDirection.Home:
                    cursor = lineStart;
                    break;
                case CursorDirection.Up:
                    GoToColumn(terminalText.GetFirstCharIndexFromLine(Math.Max(0, line - count)), column);
                    break;
                case CursorDirection.Down:
                    for (int i = 0; i < count; i++)
                    {
                        int next = terminalText.GetFirstCharIndexFromLine(terminalText.GetLineFromCharIndex(cursor) + 1);
                        if (next < 0)
                        {
                            terminalText.AppendText("\n");
                            next = terminalText.TextLength;
                        }
                        cursor = next;
                    }
                    GoToColumn(cursor, column);
                    break;
            }
        }

        private void GoToColumn(int lineStart, int column)
        {
            int lineEnd = LineEnd(lineStart);
            if (lineStart + column > lineEnd)
            {
                terminalText.Select(lineEnd, 0);
                terminalText.SelectedText = new string(' ', lineStart + column - lineEnd);
            }
            cursor = lineStart + column;
        }

        private void SetAttribute(DisplayAttribute attribute)
        {
            switch (attribute)
            {
                case DisplayAttribute.Reset_all_attributes:
                    textColor = terminalText.ForeColor;
            brightFont = new Font(terminalText.Font, FontStyle.Bold);
                    textBright = false;
                    break;
                case DisplayAttribute.Bright:
                    textBright = true;
                    break;
                case DisplayAttribute.ForegroundBlack:
                    textColor = Color.Gray;
                    break;
                case DisplayAttribute.ForegroundRed:
                    textColor = Color.Red;
                    break;
                case DisplayAttribute.ForegroundGreen:
                    textColor = Color.LimeGreen;
                    break;
                case DisplayAttribute.ForegroundYellow:
                    textColor = Color.Yellow;
                    break;
                case DisplayAttribute.ForegroundBlue:
                    textColor = Color.DodgerBlue;
                    break;
                case DisplayAttribute.ForegroundMagenta:
                    textColor = Color.Magenta;
                    break;
                case DisplayAttribute.ForegroundCyan:
                    textColor = Color.Cyan;
                    break;
                case DisplayAttribute.ForegroundWhite:
                    textColor = Color.White;
                    break;
                // Dim, underscore, blink, reverse, hidden and background colours are not drawn.
            }
        }

        private void Erase(EraseType type)
        {
            int lineStart = LineStart(cursor);
            int lineEnd = LineEnd(cursor);

            switch (type)
            {
                case EraseType.EndOfLine:
                    terminalText.Select(cursor, lineEnd - cursor);
                    terminalText.SelectedText = string.Empty;
                    break;
                case EraseType.StartOfLine:
                    terminalText.Select(lineStart, cursor - lineStart);
                    terminalText.SelectedText = new string(' ', cursor - lineStart);
                    break;
                case EraseType.Line:
                    // The cursor keeps its column on the emptied line.
                    terminalText.Select(lineStart, lineEnd - lineStart);
                    terminalText.SelectedText = new string(' ', cursor - lineStart);
                    break;
                case EraseType.Down:
                    terminalText.Select(cursor, terminalText.TextLength - cursor);
                    terminalText.SelectedText = string.Empty;
                    break;
                case EraseType.Up:
                    terminalText.Select(0, cursor);
                    terminalText.SelectedText = new string(' ', cursor - lineStart);
                    cursor -= lineStart;
                    break;
                case EraseType.Screen:
                    terminalText.Clear();
                    terminalText.SelectedText = new string(' ', cursor - lineStart);
                    cursor -= lineStart;
                    break;
            }
        }

        /// <summary>
        /// Drops whole lines from the top once the text is longer than MAX_TEXT_LENGTH, and
        /// returns how many characters went.
        /// </summary>
        private int TrimText()
        {
            if (terminalText.TextLength <= MAX_TEXT_LENGTH)
            {
                return 0;
            }
            int cut = LineEnd(terminalText.TextLength - MAX_TEXT_LENGTH * 3 / 4) + 1;
            cut = Math.Min(cut, LineStart(cursor));
            terminalText.Select(0, cut);
            terminalText.SelectedText = string.Empty;
            cursor -= cut;
            return cut;
        }

        #endregion

        #region Keyboard (sent to the console)

        private void Send(string text)
        {
            if (console.IsOpen)
            {
                console.WriteText(text);
            }
        }

        private void terminalText_KeyDown(object sender, KeyEventArgs e)
        {
            string send = null;

            if (e.Control && !e.Alt)
            {
                if (e.KeyCode == Keys.C && terminalText.SelectionLength > 0)
                {
                    Clipboard.SetText(terminalText.SelectedText);
                }
                else if (e.KeyCode == Keys.V)
                {
                    if (Clipboard.ContainsText())
                    {
                        send = Clipboard.GetText().Replace("\r\n", "\r").Replace('\n', '\r');
                    }
                }
                else if (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
                {
                    // Ctrl+A to Ctrl+Z are the control characters 1 to 26 (Ctrl+C interrupts).
                    send = ((char)(e.KeyCode - Keys.A + 1)).ToString();
                }
                else
                {
                    // Ctrl+Home and Ctrl+End still scroll the view.
                    return;
                }
            }
            else if (e.Shift && e.KeyCode == Keys.Insert)
            {
                if (Clipboard.ContainsText())
                {
                    send = Clipboard.GetText().Replace("\r\n", "\r").Replace('\n', '\r');
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        send = "\r";
                        break;
                    case Keys.Back:
                        send = "\b";
                        break;
                    case Keys.Tab:
                        send = "\t";
                        break;
                    case Keys.Escape:
                        send = "\x1B";
                        break;
                    case Keys.Up:
                        send = "\x1B[A";
                        break;
                    case Keys.Down:
                        send = "\x1B[B";
                        break;
                    case Keys.Right:
                        send = "\x1B[C";
                        break;
                    case Keys.Left:
                        send = "\x1B[D";
                        break;
                    case Keys.Home:
                        send = "\x1B[H";
                        break;
                    case Keys.End:
                        send = "\x1B[F";
                        break;
                    case Keys.Delete:
                        send = "\x1B[3~";
                        break;
                    default:
                        // Printable keys come through KeyPress; page keys scroll the view.
                        return;
                }
            }

            // The text is only changed by what the console prints back.
            e.Handled = true;
            e.SuppressKeyPress = true;
            if (send != null)
            {
                Send(send);
            }
        }

        private void terminalText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                Send(e.KeyChar.ToString());
            }
            e.Handled = true;
        }

        #endregion

        private void frmTerminal_Load(object sender, EventArgs e)
        {
            // The main form shows this window once at start-up to create it; it stays hidden
            // until the Terminal menu shows it. The hide waits until Show has finished, which Mono
            // needs; ShowInTaskbar is set in InitializeComponent, as changing it here rebuilds the
            // window handle. The Terminal menu's ShowInTaskbar change rebuilds it too, and Mono
            // loads the form again then, so only the start-up load hides it.
            if (!HasBeenShown)
            {
                BeginInvoke(new Action(Hide));
            }
        }

        private void frmTerminal_Shown(object sender, EventArgs e)
        {
            terminalText.Focus();
        }

        private void frmTerminal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user only hides the window, keeping the session's output.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
