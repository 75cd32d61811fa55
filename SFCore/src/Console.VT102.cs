/*
 * Turns a byte stream from a serial or TCP transport into VT102 console events, and runs one
 * request-reply command at a time over it. In text mode, DataReceived splits incoming bytes into
 * plain text, escape sequences handed to parseVT102_sequence, and whole lines rebuilt in a
 * cursor-addressed row buffer; binary mode passes raw chunks through. A background CommandSender
 * thread dequeues commands, and SendCommand writes each one, publishes it as _command_pending and
 * blocks on _command_wait. The receive path feeds replies to that pending command and signals the
 * wait handle once the command leaves Pending. A disconnect stops the thread and cancels queued
 * and pending work.
 */
namespace SFCore
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Threading;

    public class ConsoleVT102
    {
        public enum DataMode
        {
            Text = 0, Binary
        }

        /// <summary>
        /// Receives each completed text-mode line, without its trailing newline, but only while
        /// Logger.IsOpen is true.
        /// </summary>
        public Logger Logger { get; set; }

        /// <summary>
        /// True from the moment SendCommand publishes a command with a positive timeout until it
        /// clears _command_pending after the reply, a timeout or a cancellation.
        /// </summary>
        public bool CommandPending { get { return (_command_pending != null); } }

        public Transport Transport { get; }

        /// <summary>
        /// Read once per received chunk by DataReceived, so a change applies from the next chunk
        /// on; partial lines and escape state from text mode stay buffered across a switch.
        /// </summary>
        public DataMode Mode { get; set; }

        public event EventHandler<EventArgs> ConsoleOpened;
        public event EventHandler<EventArgs> ConsoleClosed;
        public event EventHandler<ConsoleEventArgs> ConsoleOpenFailed;

        public event EventHandler<ConsoleDataEventArgs> ConsoleDataReceived;
        public event EventHandler<ConsoleDataEventArgs> ConsoleDataSent;
        public event EventHandler<ConsoleTextEventArgs> ConsoleTextReceived;
        public event EventHandler<ConsoleTextEventArgs> ConsoleTextSent;
        /// <summary>
        /// Handlers can set AuthenticationRequired on the event args; DataReceived reads it after
        /// raising the event and then ends the pending command with that status instead of passing
        /// it the line.
        /// </summary>
        public event EventHandler<ConsoleLineEventArgs> ConsoleLineReceived;

        public event EventHandler<ConsoleCursorControlEventArgs> ConsoleCursorControlReceived;
        public event EventHandler<ConsoleDisplayAttributeEventArgs> ConsoleDisplayAttributesReceived;
        public event EventHandler<ConsoleEraseTextEventArgs> ConsoleEraseTextReceived;

        /// <summary>
        /// The command queue, wait handle and sender thread are only created when a transport is
        /// given. The thread starts here only if the transport is already connected; otherwise
        /// TransportConnected starts it later. The wait handle is created once and reused for every
        /// command.
        /// </summary>
        public ConsoleVT102(Transport transport)
        {
            this.Mode = DataMode.Text;
            this.Logger = new Logger();

            this.Transport = transport;
            if (transport != null)
            {
                this.Transport.TransportConnected += TransportConnected;
                this.Transport.TransportDisconnected += TransportDisconnected;
                this.Transport.TransportConnectFailed += TransportConnectFailed;
                this.Transport.DataReceived += DataReceived;

                _command_pending = null;
                _command_queue = new ConcurrentQueue<Command>();
                _command_wait = new AutoResetEvent(false);

                if (this.Transport.Connected)
                {
                    _command_sender_enabled = true;
                    _command_sender = new Thread(CommandSender);
                    // Marked as background so an idle sender loop does not keep the process alive.
                    _command_sender.IsBackground = true;
                    _command_sender.Start();
                }
                else
                {
                    _command_sender_enabled = false;
                    _command_sender = null;
                }
            }
        }

        /// <summary>
        /// Each factory just wraps a new transport of the named kind, passing the given arguments
        /// to its constructor.
        /// </summary>
        public static ConsoleVT102 SerialConsoleVT102()
        {
            return new ConsoleVT102(new SerialTransport());
        }
        public static ConsoleVT102 SerialConsoleVT102(string portName)
        {
            return new ConsoleVT102(new SerialTransport(portName));
        }
        public static ConsoleVT102 SerialConsoleVT102(string portName, int baudRate)
        {
            return new ConsoleVT102(new SerialTransport(portName, baudRate));
        }
        public static ConsoleVT102 TCPConsoleVT102()
        {
            return new ConsoleVT102(new TCPTransport());
        }
        public static ConsoleVT102 TCPConsoleVT102(string hostname)
        {
            return new ConsoleVT102(new TCPTransport(hostname));
        }
        public static ConsoleVT102 TCPConsoleVT102(string hostname, int port)
        {
            return new ConsoleVT102(new TCPTransport(hostname, port));
        }

        public bool IsOpen
        {
            get { return Transport.Connected; }
        }

        public bool IsClosed
        {
            get { return !Transport.Connected; }
        }

        /// <summary>
        /// Does nothing when already connected; success or failure is reported through
        /// ConsoleOpened or ConsoleOpenFailed, which are raised from the transport's events.
        /// </summary>
        public void Open()
        {
            if (!Transport.Connected)
            {
                Transport.Connect();
            }
        }
        public void Close()
        {
            if (Transport.Connected)
            {
                Transport.Disconnect();
            }
        }

        /// <summary>
        /// Drops the data without error when the transport is not connected; ConsoleDataSent is
        /// raised only after Transport.Send returns.
        /// </summary>
        public void WriteData(byte[] data)
        {
            if (Transport.Connected)
            {
                Transport.Send(data);
                ConsoleDataSent?.Invoke(this, new ConsoleDataEventArgs(data));
            }
        }
        /// <summary>
        /// Goes through WriteData, so a text write raises ConsoleDataSent with the UTF-8 bytes
        /// first and then ConsoleTextSent with the original string.
        /// </summary>
        public void WriteText(string text)
        {
            if (Transport.Connected)
            {
                WriteData(Encoding.UTF8.GetBytes(text));
                ConsoleTextSent?.Invoke(this, new ConsoleTextEventArgs(text));
            }
        }
        /// <summary>
        /// Ends the line with a carriage return only, no line feed, so WriteLine of info sends the
        /// four letters followed by one carriage return byte.
        /// </summary>
        public void WriteLine(string line)
        {
            WriteText(line + "\r");
        }

        /// <summary>
        /// A fresh queue replaces any left from before, and a sender thread starts only if the flag
        /// is clear, so a reconnect restarts sending after TransportDisconnected cleared the flag.
        /// </summary>
        private void TransportConnected(object sender, EventArgs args)
        {
            if (_command_sender_enabled == false)
            {
                _command_pending = null;
                _command_queue = new ConcurrentQueue<Command>();
                _command_sender_enabled = true;
                _command_sender = new Thread(CommandSender);
                _command_sender.IsBackground = true;
                _command_sender.Start();
            }

            ConsoleOpened?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Clearing the flag makes CommandSender's loop exit after its current pass, and queued
        /// commands are completed as Cancelled. The pending command is marked Cancelled before the
        /// wait handle is set, so SendCommand wakes, sees a status other than Ongoing and completes
        /// it with Cancelled.
        /// </summary>
        private void TransportDisconnected(object sender, EventArgs args)
        {
            _command_sender_enabled = false;
            ClearCommandQueue();
            // Copied to a local because the sender thread can clear _command_pending at any
            // moment.
            Command pending = _command_pending;
            if (pending != null)
            {
                pending.Status = CommandStatus.Cancelled;
                _command_wait.Set();
            }

            ConsoleClosed?.Invoke(this, new EventArgs());
        }
        private void TransportConnectFailed(object sender, Transport.TransportEventArgs args)
        {
            ConsoleOpenFailed?.Invoke(this, new ConsoleEventArgs(args.Message));
        }

        /// <summary>
        /// The parsing state (cursorPos, escaped and the three byte lists) persists across calls,
        /// so lines and escape sequences can span several chunks.
        /// </summary>
        private void DataReceived(object sender, Transport.DataEventArgs args)
        {
            if (Mode == DataMode.Binary)
            {
                ConsoleDataReceived?.Invoke(this, new ConsoleDataEventArgs(args.Data));

                Command pending = _command_pending;
                if (pending != null)
                {
                    // The command decides from each raw chunk whether it is done. Any status other
                    // than Pending wakes SendCommand, including Ongoing, which makes it send
                    // ContinueText and wait again.
                    if (CommandStatus.Pending != pending.DataReceived(args.Data))
                    {
                        _command_wait.Set();
                    }
                }
            }
            else if (Mode == DataMode.Text)
            {
                foreach (byte c in args.Data)
                {
                    // An escape flushes the plain text gathered so far as its own
                    // ConsoleTextReceived event, so text and control sequences are reported in
                    // arrival order. It also restarts the sequence buffer, even if an earlier
                    // sequence never parsed.
                    if (c == ESC_char)
                    {
                        if (partial_line_bytes.Count > 0)
                        {
                            string text = Encoding.UTF8.GetString(partial_line_bytes.ToArray());
                            ConsoleTextReceived?.Invoke(this, new ConsoleTextEventArgs(text));
                            partial_line_bytes.Clear();
                        }

                        escaped = true;
                        VT102_bytes.Clear();
                        VT102_bytes.Add(c);
                    }
                    else if (escaped == true)
                    {
                        // Each byte after ESC is appended and the whole sequence is reparsed.
                        // While parseVT102_sequence does not accept it, as with ESC[1;3 still
                        // waiting for its final letter, bytes keep being collected here and none
                        // reach the line buffers.
                        VT102_bytes.Add(c);
                        string sequence = Encoding.UTF8.GetString(VT102_bytes.ToArray());
                        if (parseVT102_sequence(sequence) == true)
                        {
                            VT102_bytes.Clear();
                            escaped = false;
                        }
                    }
                    else if (c != CR_char)
                    {
                        // Carriage returns are dropped entirely, so ok followed by CR LF yields
                        // the line ok. Other bytes go both to the raw text fragment and to the
                        // screen row at the cursor.
                        partial_line_bytes.Add(c);

                        // line_bytes models one screen row: a byte at a cursor inside the row
                        // overwrites, and at the end it appends, so cursorPos never exceeds
                        // line_bytes.Count. For ab, ESC[D, c and a newline, the cursor goes to 2,
                        // back to 1, c replaces b, and the line is ac.
                        if (cursorPos < line_bytes.Count)
                        {
                            line_bytes[cursorPos] = c;
                        }
                        else
                        {
                            line_bytes.Add(c);
                        }
                        cursorPos++;

                        // A line feed ends the row; the newline itself was stored, so TrimEnd
                        // removes it, and the row and cursor reset before the next byte.
                        if (c == NL_char)
                        {
                            string text = Encoding.UTF8.GetString(partial_line_bytes.ToArray());
                            ConsoleTextReceived?.Invoke(this, new ConsoleTextEventArgs(text));
                            partial_line_bytes.Clear();

                            string line = Encoding.UTF8.GetString(line_bytes.ToArray()).TrimEnd('\n');
                            line_bytes.Clear();
                            cursorPos = 0;

                            if (Logger.IsOpen)
                            {
                                Logger.Append(line, true);
                            }


                            ConsoleLineEventArgs line_args = new ConsoleLineEventArgs(line);
                            ConsoleLineReceived?.Invoke(this, line_args);

                            // A line is offered to the pending command only after line subscribers
                            // have run, so a handler that sets AuthenticationRequired ends the
                            // command with that status and the command never sees the line.
                            Command pending = _command_pending;
                            if (pending != null)
                            {
                                if (line_args.AuthenticationRequired == true)
                                {
                                    pending.Status = CommandStatus.AuthenticationRequired;
                                    _command_wait.Set();
                                }
                                else if (CommandStatus.Pending != pending.LineReceived(line))
                                {
                                    _command_wait.Set();
                                }
                            }
                        }
                    }
                }

                // Text after the last newline or escape in a chunk is flushed too, so a prompt
                // without a line end still raises ConsoleTextReceived; its bytes also stay in
                // line_bytes for the eventual line.
                if (partial_line_bytes.Count > 0)
                {
                    string text = Encoding.UTF8.GetString(partial_line_bytes.ToArray());
                    ConsoleTextReceived?.Invoke(this, new ConsoleTextEventArgs(text));
                    partial_line_bytes.Clear();
                }
            }
        }

        const char CR_char = '\r';
        const char NL_char = '\n';
        const char ESC_char = '\x1B';
        const char SP_char = ' ';

        // widest line of a VT102 screen
        const int VT102_columns = 132;

        /// <summary>
        /// Index in line_bytes where the next printable byte lands, kept between 0 and
        /// line_bytes.Count by DataReceived and the cursor sequences.
        /// </summary>
        int cursorPos = 0;
        /// <summary>
        /// True from an ESC byte until parseVT102_sequence accepts the collected sequence.
        /// </summary>
        bool escaped = false;

        /// <summary>
        /// Every recognised sequence must start with this prefix, ESC followed by an opening
        /// bracket.
        /// </summary>
        const string ESC_str = "\x1B[";

        public enum CursorDirection
        {
            Up = 0, Down, Forward, Backward, Position, Home
        }

        /// <summary>
        /// Values equal the numeric parameters of an m sequence, so a parsed parameter is cast
        /// directly; parameters with no member here are skipped by the Enum.IsDefined check.
        /// </summary>
        public enum DisplayAttribute
        {
            Reset_all_attributes = 0, Bright = 1, Dim = 2,
            Underscore = 4, Blink = 5, Reverse = 7,Hidden = 8,
            ForegroundBlack = 30, ForegroundRed = 31, ForegroundGreen = 32, ForegroundYellow = 33, ForegroundBlue = 34, ForegroundMagenta = 35, ForegroundCyan = 36,ForegroundWhite = 37,
            BackgroundBlack = 40, BackgroundRed = 41, BackgroundGreen = 42, BackgroundYellow = 43, BackgroundBlue = 44, BackgroundMagenta = 45, BackgroundCyan = 46, BackgroundWhite = 47
        }

        /// <summary>
        /// Used only as an event payload; the parser maps the K, 1K, 2K, J, 1J and 2J forms onto
        /// these members.
        /// </summary>
        public enum EraseType
        {
            EndOfLine = 0, StartOfLine = 1, Line = 2,
            Down = 3, Up = 4, Screen = 5
        }

        public class ConsoleCursorControlEventArgs : EventArgs
        {
            public CursorDirection Direction { get; }
            /// <summary>
            /// Repeat count from the sequence: 1 when it is omitted, and 0 for Home.
            /// </summary>
            public int Count { get; }

            public ConsoleCursorControlEventArgs(CursorDirection direction, int count)
            {
                this.Direction = direction;
                this.Count = count;
            }
        }
        public class ConsoleDisplayAttributeEventArgs : EventArgs
        {
            public DisplayAttribute Attribute { get; }

            public ConsoleDisplayAttributeEventArgs(DisplayAttribute attribute)
            {
                this.Attribute = attribute;
            }
        }
        public class ConsoleEraseTextEventArgs : EventArgs
        {
            public EraseType Type { get; }

            public ConsoleEraseTextEventArgs(EraseType type)
            {
                this.Type = type;
            }
        }

        /// <summary>
        /// line_bytes is the current screen row edited at cursorPos, partial_line_bytes holds raw
        /// bytes not yet reported as text, and VT102_bytes holds the escape sequence being
        /// collected.
        /// </summary>
        List<byte> line_bytes = new List<byte>();
        List<byte> partial_line_bytes = new List<byte>();
        List<byte> VT102_bytes = new List<byte>();

        /// <summary>
        /// Returns true when the buffered sequence is complete and handled, after raising its event
        /// and updating the row; false means keep collecting bytes. Sequences are matched on their
        /// final letter (m and A to D) or on their whole text (the H, K and J forms).
        /// </summary>
        private bool parseVT102_sequence(string sequence)
        {
            if (!string.IsNullOrEmpty(sequence) && sequence.StartsWith(ESC_str))
            {
                // trim anything ahead of the escape copde

                sequence = sequence.Substring(sequence.IndexOf(ESC_str));

                // check for display formatting
                if (sequence.EndsWith("m") == true)
                {
                    // TrimStart with the characters of ESC_str strips the leading ESC and bracket.
                    // For ESC[1;31m the parameters are 1 and 31, raising Bright then
                    // ForegroundRed; ESC[m leaves one empty parameter, which is reported as a
                    // reset.
                    string[] formats = sequence.TrimStart(ESC_str.ToCharArray()).TrimEnd('m').Split(';');

                    foreach (string format in formats)
                    {
                        if (string.IsNullOrEmpty(format) == true)
                        {
                            // default is reset
                            ConsoleDisplayAttributesReceived?.Invoke(this, new ConsoleDisplayAttributeEventArgs(DisplayAttribute.Reset_all_attributes));
                        }
                        else
                        {
                            if (int.TryParse(format, out int val) && Enum.IsDefined(typeof(DisplayAttribute), val))
                            {
                                ConsoleDisplayAttributesReceived?.Invoke(this, new ConsoleDisplayAttributeEventArgs((DisplayAttribute)val));
                            }
                        }
                    }
                    return true;
                }
                else if (sequence.EndsWith("A") == true)
                {
                    // NumberStyles.None accepts digits only, so the empty parameter in ESC[A fails
                    // to parse and the count defaults to 1, while ESC[5A gives 5.
                    if (int.TryParse(sequence.TrimStart(ESC_str.ToCharArray()).TrimEnd('A'), NumberStyles.None, CultureInfo.InvariantCulture, out int count) == false)
                    {
                        count = 1;
                    }
                    // Up and down only raise the event; the single tracked row and cursorPos are
                    // left unchanged.
                    ConsoleCursorControlReceived?.Invoke(this, new ConsoleCursorControlEventArgs(CursorDirection.Up, count));
                    return true;
                }
                else if (sequence.EndsWith("B") == true)
                {
                    if (int.TryParse(sequence.TrimStart(ESC_str.ToCharArray()).TrimEnd('B'), NumberStyles.None, CultureInfo.InvariantCulture, out int count) == false)
                    {
                        count = 1;
                    }
                    ConsoleCursorControlReceived?.Invoke(this, new ConsoleCursorControlEventArgs(CursorDirection.Down, count));
                    return true;
                }
                else if (sequence.EndsWith("C") == true)
                {
                    if (int.TryParse(sequence.TrimStart(ESC_str.ToCharArray()).TrimEnd('C'), NumberStyles.None, CultureInfo.InvariantCulture, out int count) == false)
                    {
                        count = 1;
                    }
                    // the cursor stops at the right margin of the screen
                    int target = (int)Math.Min((long)cursorPos + count, Math.Max(line_bytes.Count, VT102_columns));
                    if (target <= line_bytes.Count)
                    {
                        // we just move within the existing text ... count doesn't matter
                        cursorPos = target;
                    }
                    else
                    {
                        // we have to make room and fill with spaces ... count does matter
                        int add = target - line_bytes.Count;
                        for (int i = 0; i < add; i++) { line_bytes.Add((byte)SP_char); }
                        cursorPos = target;
                    }
                    ConsoleCursorControlReceived?.Invoke(this, new ConsoleCursorControlEventArgs(CursorDirection.Forward, count));
                    return true;
                }
                else if (sequence.EndsWith("D") == true)
                {
                    if (int.TryParse(sequence.TrimStart(ESC_str.ToCharArray()).TrimEnd('D'), NumberStyles.None, CultureInfo.InvariantCulture, out int count) == false)
                    {
                        count = 1;
                    }

                    // Clamped at column 0: from cursor 4, ESC[2D leaves 2 and ESC[9D leaves 0.
                    if (cursorPos - count > 0)
                    {
                        // we have to decrement cursor after back arrow
                        cursorPos -= count;
                    }
                    else
                    {
                        cursorPos = 0;
                    }

                    ConsoleCursorControlReceived?.Invoke(this, new ConsoleCursorControlEventArgs(CursorDirection.Backward, count));
                    return true;
                }
                else if (sequence == ESC_str + "H")
                {
                    // Home only resets the column; the row keeps its bytes, so later text
                    // overwrites them from the start.
                    ConsoleCursorControlReceived?.Invoke(this, new ConsoleCursorControlEventArgs(CursorDirection.Home, 0));
                    cursorPos = 0;
                    return true;
                }
                else if (sequence == ESC_str + "K")
                {
                    // The K, 1K and 2K forms are only reported; line_bytes is left as it is for
                    // them.
                    ConsoleEraseTextReceived?.Invoke(this, new ConsoleEraseTextEventArgs(EraseType.EndOfLine));
                    return true;
                }
                else if (sequence == ESC_str + "1K")
                {
                    ConsoleEraseTextReceived?.Invoke(this, new ConsoleEraseTextEventArgs(EraseType.StartOfLine));
                    return true;
                }
                else if (sequence == ESC_str + "2K")
                {
                    ConsoleEraseTextReceived?.Invoke(this, new ConsoleEraseTextEventArgs(EraseType.Line));
                    return true;
                }
                else if (sequence == ESC_str + "J")
                {
                    // Erase down and erase screen both drop the row from the cursor on.
                    // RemoveRange stays in bounds because cursorPos never exceeds
                    // line_bytes.Count, and afterwards the cursor sits at the new end.
                    ConsoleEraseTextReceived?.Invoke(this, new ConsoleEraseTextEventArgs(EraseType.Down));
                    line_bytes.RemoveRange(cursorPos, line_bytes.Count - cursorPos);    // index of first element to remove = CursorPos, number of elements to remove = line_bytes.Count - cursorPos
                    return true;
                }
                else if (sequence == ESC_str + "1J")
                {
                    ConsoleEraseTextReceived?.Invoke(this, new ConsoleEraseTextEventArgs(EraseType.Up));
                    return true;
                }
                else if (sequence == ESC_str + "2J")
                {
                    ConsoleEraseTextReceived?.Invoke(this, new ConsoleEraseTextEventArgs(EraseType.Screen));
                    line_bytes.RemoveRange(cursorPos, line_bytes.Count - cursorPos);    // index of first element to remove = CursorPos, number of elements to remove = line_bytes.Count - cursorPos
                    return true;
                }
            }
            // Anything that does not start with ESC[ or does not yet match a form above is treated
            // as incomplete.
            return false;
        }

        /// <summary>
        /// These fields are shared between the sender thread, the receive path and the transport
        /// event handlers: _command_sender_enabled gates the sender loop, _command_pending is the
        /// command whose reply is awaited, and _command_wait carries the signal from the receive
        /// side to SendCommand.
        /// </summary>
        bool _command_sender_enabled;
        Thread _command_sender;
        Command _command_pending;
        ConcurrentQueue<Command> _command_queue;
        AutoResetEvent _command_wait;

        /// <summary>
        /// Each drained command is completed as Cancelled before the queue object is replaced with
        /// an empty one.
        /// </summary>
        public void ClearCommandQueue()
        {
            if (_command_queue != null)
            {
                while (!_command_queue.IsEmpty)
                {
                    if (_command_queue.TryDequeue(out Command cmd))
                    {
                        cmd.Completed(CommandStatus.Cancelled);
                    }
                }
            }
            _command_queue = new ConcurrentQueue<Command>();
        }

        /// <summary>
        /// Returns Queued at once; the final outcome is only available on the command itself. A
        /// null command, or one with neither text nor data, gives Exception; a closed console or
        /// stopped sender gives NotConnected, and nothing is queued.
        /// </summary>
        public CommandStatus EnqueueCommand(Command command)
        {
            CommandStatus status;
            if ((command != null) && ((command.CommandText != null) || (command.CommandData != null)))
            {
                if ((_command_sender_enabled == true) && (IsOpen == true))
                {
                    command.Status = CommandStatus.Queued;
                    _command_queue.Enqueue(command);
                    status = command.Status;
                }
                else
                {
                    status = CommandStatus.NotConnected;
                }
            }
            else
            {
                status = CommandStatus.Exception;
            }
            return status;
        }

        /// <summary>
        /// Blocks the caller until the command's CommandDone handle is signalled, then returns the
        /// final status. It must not be called on the sender thread, for example from a
        /// ConsoleDataSent or ConsoleTextSent handler during a command, because that thread is the
        /// one that would process it.
        /// </summary>
        public CommandStatus EnqueueCommandWait(Command command)
        {
            CommandStatus status;
            if ((command != null) && ((command.CommandText != null) || (command.CommandData != null)))
            {
                if ((_command_sender_enabled == true) && (IsOpen == true))
                {
                    _command_queue.Enqueue(command);

                    command.Queued();

                    command.CommandDone.WaitOne();
                    status = command.Status;
                }
                else
                {
                    status = CommandStatus.NotConnected;
                }
            }
            else
            {
                status = CommandStatus.Exception;
            }
            return status;
        }

        /// <summary>
        /// Runs on the sender thread and handles one command from start to finish. A command with
        /// Timeout_ms of 0 or less is written and completed as Succeeded at once, without becoming
        /// pending, so any reply reaches only the console events.
        /// </summary>
        private void SendCommand(Command command)
        {
            if ((command != null) && ((command.CommandText != null) || (command.CommandData != null)))
            {
                if (IsOpen == true)
                {
                    // Each send starts with empty response collections, even when the same command
                    // object is sent again.
                    command.ResponseLines.Clear();
                    command.ResponseData.Clear();

                    // The reset and the assignment of the pending command come before the send,
                    // so a reply that arrives at once is matched to this command.
                    if (command.Timeout_ms > 0)
                    {
                        _command_wait.Reset();
                        _command_pending = command;
                        _command_pending.Pending();
                    }

                    // Send the command using the appropriate method and data
                    if (command.CommandText != null)
                    {
                        if (command.SendEOL == true)
                        {
                            WriteLine(command.CommandText);
                        }
                        else
                        {
                            WriteText(command.CommandText);
                        }
                    }
                    else
                    {
                        WriteData(command.CommandData);
                    }

                    // Wait until the response is received
                    if (command.Timeout_ms > 0)
                    {
                        // wait until the command response is received on the WaitHandle
                        if (_command_wait.WaitOne(_command_pending.Timeout_ms) == true)
                        {
                            // Ongoing means the command wants another exchange: the handle is
                            // reset, ContinueText is written if present, and each round gets the
                            // full Timeout_ms again, for as long as replies keep the command
                            // Ongoing.
                            while (_command_pending.Status == CommandStatus.Ongoing)
                            {
                                _command_wait.Reset();
                                if (string.IsNullOrEmpty(_command_pending.ContinueText) == false)
                                {
                                    if (_command_pending.SendEOL == true)
                                    {
                                        WriteLine(_command_pending.ContinueText);
                                    }
                                    else
                                    {
                                        WriteText(_command_pending.ContinueText);
                                    }
                                }
                                if (_command_wait.WaitOne(_command_pending.Timeout_ms) == false)
                                {
                                    _command_pending.Status = CommandStatus.TimedOut;
                                    break;
                                }
                            }
                            _command_pending.Completed(_command_pending.Status);
                        }
                        else
                        {
                            // The first wait expired, so the command is completed as TimedOut
                            // whatever partial replies it collected.
                            command.Completed(CommandStatus.TimedOut);
                        }
                        // Cleared after completion so that later lines are no longer routed to
                        // this command.
                        _command_pending = null;
                    }
                    else
                    {
                        command.Completed(CommandStatus.Succeeded);
                    }
                }
                else
                {
                    // Reached when the transport is no longer connected at the moment of sending.
                    command.Completed(CommandStatus.NotConnected);
                }
            }
            else
            {
                command.Completed(CommandStatus.Exception);
            }
        }
        /// <summary>
        /// Polls the queue with a 1 ms sleep between passes and exits once the console is
        /// disconnected or disabled; commands left in the queue are cancelled by
        /// TransportDisconnected, not here.
        /// </summary>
        private void CommandSender()
        {
            while (_command_sender_enabled && IsOpen)
            {
                try
                {
                    if (_command_queue.TryDequeue(out Command command))
                    {
                        try
                        {
                            SendCommand(command);
                        }
                        catch
                        {
                            // An exception while sending still completes the command with
                            // Exception, and clears the pending slot so that later replies are not
                            // routed to it.
                            _command_pending = null;
                            command.Completed(CommandStatus.Exception);
                        }
                    }
                }
                catch { }
                System.Threading.Thread.Sleep(1);
            }
        }
    }
}
