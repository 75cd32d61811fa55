// Stand-in device (test tool, not product code): the serial shell of the field device as
// SFCore's ConsoleVT102 expects it. Bytes come in on standard input, commands end in CR, the
// shell echoes what is typed, replies are lines ending in CR NL, the prompt and errors carry VT102
// colour codes. socat puts it behind a pseudo-terminal (COMn) or a TCP port. Device.cs holds the
// state and the command handlers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace RangerDevice
{
    public class Shell
    {
        // a node (Device.Node.cs) has a plain "> " prompt, no colours and no echo
        public string Prompt = "\x1B[1;32muart:~$ \x1B[m";
        public string Red = "\x1B[1;31m", Reset = "\x1B[m";
        public bool Echo = true;

        readonly Stream output = System.Console.OpenStandardOutput();
        readonly BlockingCollection<byte[]> input = new BlockingCollection<byte[]>();
        readonly StringBuilder line = new StringBuilder();
        readonly object writeLock = new object();

        // command handlers by their words ("node show"); a handler gets the words that follow
        public readonly Dictionary<string, Action<string[]>> Commands = new Dictionary<string, Action<string[]>>();

        // asked before a command runs (with its key, null when unknown); false stops it
        public Func<string, bool> Gate;

        // held while a command runs; the device's timers take it too
        public readonly object Sync = new object();

        // put before each printed line (a log prefix, while a report logs its values)
        public string LinePrefix = string.Empty;

        // set while the device is in its serial loader (binary mode): what comes in are SMP frames,
        // each request message goes to Loader, which returns the reply message (null: none)
        public Func<byte[], byte[]> Loader;
        readonly List<byte> frame = new List<byte>();

        // set while the shell reads a hidden answer (password prompts); null means ^D
        Action<string> hiddenInput;
        bool escape, lastWasCR, discard;

        // the prompt is on screen, waiting for a line
        volatile bool atPrompt;

        public void Run()
        {
            var reader = new Thread(() =>
            {
                Stream stdin = System.Console.OpenStandardInput();
                var buffer = new byte[4096];
                int n;
                while ((n = stdin.Read(buffer, 0, buffer.Length)) > 0)
                {
                    var chunk = new byte[n];
                    Array.Copy(buffer, chunk, n);
                    input.Add(chunk);
                }
                input.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Start();

            foreach (byte[] chunk in input.GetConsumingEnumerable())
            {
                discard = false;
                foreach (byte b in chunk)
                {
                    if (discard) break;
                    if (Loader != null)
                    {
                        ReceiveFrame(b);
                    }
                    else
                    {
                        Receive((char)b);
                    }
                }
            }
        }

        void Receive(char c)
        {
            bool cr = lastWasCR;
            lastWasCR = (c == '\r');
            if (escape)
            {
                // skip typed VT102 sequences (arrow keys): ESC [ ... letter
                escape = !char.IsLetter(c) && c != '~';
                return;
            }
            switch (c)
            {
                case '\0':
                    return;     // keepalive
                case '\x1B':
                    escape = true;
                    return;
                case '\n':
                    if (cr) return;
                    goto case '\r';
                case '\r':
                    string text = line.ToString();
                    line.Clear();
                    atPrompt = false;
                    // a serial line takes a little while; the library also needs the reply to come
                    // after it has started to wait for it
                    Thread.Sleep(5);
                    Write("\r\n");
                    if (hiddenInput != null)
                    {
                        Action<string> answer = hiddenInput;
                        hiddenInput = null;
                        answer(text);
                    }
                    else
                    {
                        Execute(text);
                    }
                    if (hiddenInput == null && Loader == null)
                    {
                        ShowPrompt();
                    }
                    return;
                case '\x03':    // ^C drops the line; a prompt takes it as "skip"
                    line.Clear();
                    if (hiddenInput != null)
                    {
                        line.Append(c);
                        goto case '\r';
                    }
                    Write("^C\r\n" + Prompt);
                    return;
                case '\x04':    // ^D aborts a prompt
                    if (hiddenInput != null)
                    {
                        Action<string> answer = hiddenInput;
                        hiddenInput = null;
                        line.Clear();
                        Write("\r\n");
                        answer(null);
                        if (hiddenInput == null)
                        {
                            ShowPrompt();
                        }
                    }
                    return;
                case '\b':
                case '\x7F':
                    if (line.Length > 0)
                    {
                        line.Length--;
                        if (hiddenInput == null && Echo)
                        {
                            Write("\x1B[D\x1B[J");
                        }
                    }
                    return;
                default:
                    if (c < ' ') return;
                    line.Append(c);
                    if (hiddenInput == null && Echo)
                    {
                        Write(c.ToString());
                    }
                    return;
            }
        }

        /// <summary>
        /// Serial loader framing: a frame is the start bytes 6 9, then base64 of the big-endian
        /// length (message and CRC), the message and its big-endian CRC-16/CCITT, then a newline.
        /// A frame that fails a check is dropped, as the loader does; a reply goes back the same
        /// way, ended by newline and carriage return. Bytes outside a frame are ignored.
        /// </summary>
        void ReceiveFrame(byte b)
        {
            if (b != '\n')
            {
                frame.Add(b);
                return;
            }
            byte[] bytes = frame.ToArray();
            frame.Clear();
            int start = bytes.Length - 2;
            while (start >= 0 && !(bytes[start] == 6 && bytes[start + 1] == 9))
            {
                start--;
            }
            if (start < 0)
            {
                return;
            }
            byte[] packet;
            try
            {
                packet = Convert.FromBase64String(Encoding.ASCII.GetString(bytes, start + 2, bytes.Length - start - 2));
            }
            catch (FormatException)
            {
                return;
            }
            if (packet.Length < 4 || (packet[0] << 8 | packet[1]) != packet.Length - 2)
            {
                return;
            }
            var message = new byte[packet.Length - 4];
            Array.Copy(packet, 2, message, 0, message.Length);
            if ((packet[packet.Length - 2] << 8 | packet[packet.Length - 1]) != Crc16(message))
            {
                return;
            }
            // the reply goes out before anything the device's timers print next
            lock (Sync)
            {
                byte[] reply = Loader(message);
                if (reply == null)
                {
                    return;
                }
                ushort crc = Crc16(reply);
                packet = new byte[reply.Length + 4];
                packet[0] = (byte)((reply.Length + 2) >> 8);
                packet[1] = (byte)(reply.Length + 2);
                reply.CopyTo(packet, 2);
                packet[packet.Length - 2] = (byte)(crc >> 8);
                packet[packet.Length - 1] = (byte)crc;
                Write("\x06\x09" + Convert.ToBase64String(packet) + "\n\r");
            }
        }

        /// <summary>
        /// CRC-16/CCITT: polynomial 0x1021, initial value 0, no reflection, no final XOR.
        /// </summary>
        static ushort Crc16(byte[] data)
        {
            int crc = 0;
            foreach (byte b in data)
            {
                crc ^= b << 8;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = ((crc & 0x8000) != 0) ? (crc << 1) ^ 0x1021 : crc << 1;
                }
            }
            return (ushort)crc;
        }

        /// <summary>
        /// Finds the handler of the longest run of leading words, e.g. "node report interval 60"
        /// runs "node report interval" with { "60" }.
        /// </summary>
        public void Execute(string text)
        {
            string[] words = Split(text);
            if (words.Length == 0)
            {
                return;
            }
            for (int n = words.Length; n > 0; n--)
            {
                string key = string.Join(" ", words, 0, n);
                if (Commands.TryGetValue(key, out Action<string[]> handler))
                {
                    var args = new string[words.Length - n];
                    Array.Copy(words, n, args, 0, args.Length);
                    if (Gate == null || Gate(key))
                    {
                        lock (Sync)
                        {
                            handler(args);
                        }
                    }
                    return;
                }
            }
            if (Gate != null && !Gate(null))
            {
                return;
            }
            // as the firmware's shell answers a command it lacks; names the first unknown word
            int known = 0;
            while (known < words.Length - 1 && IsPrefix(string.Join(" ", words, 0, known + 1)))
            {
                known++;
            }
            Error(words[known] + ": command not found");
        }

        bool IsPrefix(string words)
        {
            foreach (string key in Commands.Keys)
            {
                if (key == words || key.StartsWith(words + " ")) return true;
            }
            return false;
        }

        /// <summary>
        /// Splits at spaces; double quotes keep spaces inside one word.
        /// </summary>
        static string[] Split(string text)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in text)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    any = true;
                }
                else if (c == ' ' && !quoted)
                {
                    if (any) words.Add(word.ToString());
                    word.Clear();
                    any = false;
                }
                else
                {
                    word.Append(c);
                    any = true;
                }
            }
            if (any) words.Add(word.ToString());
            return words.ToArray();
        }

        /// <summary>
        /// Prints the question as a line (none when null) and hands the next typed line (not
        /// echoed) to answer; ^C gives "\x03", ^D gives null.
        /// </summary>
        public void Ask(string question, Action<string> answer)
        {
            if (question != null)
            {
                Print(question);
            }
            hiddenInput = answer;
        }

        /// <summary>
        /// A line printed while the prompt waits (the device's own log) goes in its place, as the
        /// firmware's shell does it: the prompt line is erased, and drawn again after the text
        /// with what was typed so far.
        /// </summary>
        public void Print(string text)
        {
            if (Loader != null)
            {
                return;     // the firmware is not running
            }
            text = LinePrefix + text;
            if (atPrompt)
            {
                Write("\x1B[132D\x1B[J" + text + "\r\n" + Prompt + line);
            }
            else
            {
                Write(text + "\r\n");
            }
        }

        public void Error(string text)
        {
            Print(Red + text + Reset);
        }

        public void ShowPrompt()
        {
            Write(Prompt);
            atPrompt = true;
        }

        /// <summary>
        /// Drops what arrived while the device was not listening (during a reboot).
        /// </summary>
        public void DiscardInput()
        {
            while (input.TryTake(out _)) { }
            discard = true;
            line.Clear();
            hiddenInput = null;
        }

        public void Write(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            lock (writeLock)
            {
                output.Write(data, 0, data.Length);
                output.Flush();
            }
        }
    }
}
