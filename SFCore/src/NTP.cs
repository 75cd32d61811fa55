/*
 * Tracks a device's NTP server and clock by sending "ntp" text commands through a Ranger and
 * parsing the reply lines in callback parsers. Refresh, SetServer, SetServerFactoryDefault and
 * TestQuery each build a Command with a timeout and a parser. The parsers update Server, Time,
 * TimeLastSynced and HasTime and flag a line as success or exception. StateParser takes other
 * device lines and raises TimeChanged when one reports an NTP clock set. UTCTime and LocalTime
 * project the last parsed time forward by the local time elapsed since then.
 */
using System;
using System.Linq;
using System.Globalization;

namespace SFCore
{
    public class NTP
    {
        private Ranger ranger;

        public string Server { get; protected set; }
        public bool HasTime { get; protected set; }
        public DateTime Time { get; protected set; }
        public DateTime TimeLastSynced { get; protected set; }

        /// <summary>
        /// Advances the last synced time by the elapsed local time, measured from this class's
        /// TimeLastSynced, the stamp taken when Time was parsed.
        /// </summary>
        public DateTime UTCTime
        {
            get
            {
                // Time plus the local time elapsed since the parse: a time parsed as 12:00:00
                // reads 12:01:30 ninety seconds later.
                if (HasTime)
                    return Time.AddSeconds((DateTime.Now - TimeLastSynced).TotalSeconds);

                return DateTime.UtcNow;
            }
        }
        public DateTime LocalTime
        {
            get
            {
                // Same projection as UTCTime; only the fallback used without a time differs.
                if (HasTime)
                    return Time.AddSeconds((DateTime.Now - TimeLastSynced).TotalSeconds);

                return DateTime.Now;
            }
        }

        public bool Supported { get { return (ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 12, 2)) >= 0); } }

        public event EventHandler<EventArgs> TimeChanged;

        public NTP(Ranger ranger)
        {
            this.ranger = ranger;

            InitState(false);
        }

        protected internal void InitState(bool sendEvents)
        {
            HasTime = false;
            Time = new DateTime();
            // Stamped with the current time so the elapsed-time arithmetic in UTCTime and
            // LocalTime starts from this reset.
            TimeLastSynced = DateTime.Now;

            if (sendEvents && TimeChanged != null) TimeChanged(this, new EventArgs());
        }

        public CommandStatus Refresh()
        {
            return ranger.SendCommand(new Command("ntp show", 5000, NTPShowParser));
        }

        private void NTPShowParser(object sender, CommandLineEventArgs args)
        {
            // Splitting on ':' cuts a time value at its first colon, which is why the time branch
            // below parses the whole line instead of line[1].
            string[] line = args.Line.Split(':');
            if (line.Length >= 2)
            {
                if (args.Line.StartsWith("NTP Server:"))
                {
                    // Only text before any further colon is kept, so "NTP Server: host:123" yields
                    // "host".
                    Server = line[1].Trim();
                }
                else if (args.Line.StartsWith("NTP Time:"))
                {
                    if (line[1].Contains("Not Synchronized"))
                    {
                        // Both values fall back to the DateTime default rather than keeping an
                        // older sync.
                        Time = TimeLastSynced = new DateTime();
                        HasTime = false;
                    }
                    else {
                        try
                        {
                            // Expects an abbreviated month, an unpadded day, a 24-hour time and a
                            // four-digit year. A failed parse is swallowed and leaves the earlier
                            // values in place.
                            Time = DateTime.ParseExact(args.Line.Replace("NTP Time:", "").Trim(), "MMM d HH:mm:ss yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
                            TimeLastSynced = DateTime.Now;
                            HasTime = true;
                        }
                        catch { }
                    }
                    // Set for every "NTP Time:" line, including unsynchronized ones and ones that
                    // failed to parse.
                    args.Success = true;
                }
            }
        }

        public CommandStatus SetServer(string server)
        {
            // A null or empty name resets the server to the factory default.
            if (string.IsNullOrEmpty(server))
                return SetServerFactoryDefault();
            else
                return ranger.SendCommand(new Command("ntp server " + server, 5000, NTPServerParser));
        }
        public CommandStatus SetServerFactoryDefault()
        {
            return ranger.SendCommand(new Command("ntp server factory_reset", 5000, NTPServerParser));
        }

        private void NTPServerParser(object sender, CommandLineEventArgs args)
        {
            string[] line = args.Line.Split(':');
            if (line.Length >= 2 &&
                args.Line.StartsWith("NTP Server:"))
            {
                Server = line[1].Trim();
                args.Success = true;
            }
        }

        public CommandStatus TestQuery(string server)
        {
            // An empty server returns InvalidArgument without contacting the device.
            if (!string.IsNullOrEmpty(server))
                return ranger.SendCommand(new Command("ntp query " + server, 15000, NTPQueryParser));
            else
                return CommandStatus.InvalidArgument;
        }

        private void NTPQueryParser(object sender, CommandLineEventArgs args)
        {
            if (sender.GetType() == typeof(Command))
            {
                Command cmd = (Command)sender;
                string[] commands = cmd.CommandText.Split(' ');
                // The last word of the command is the server, so "ntp query pool" waits for "pool
                // replied with time ".
                string expectedResponse = commands[commands.Length - 1];

                if (args.Line.StartsWith(expectedResponse + " replied with time "))
                {
                    args.Success = true;
                }
                else if (args.Line.StartsWith("NTP query failed: "))
                {
                    args.Exception = true;
                }
            }
        }

        internal void StateParser(object sender, CommandLineEventArgs args)
        {
            // Lines with fewer than two space-separated words are ignored.
            if (args.Line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length >= 2)
            {
                if (args.Line.Contains("tp_modem: NTP set clock to"))
                {
                    try
                    {
                        // Keeps the text after "NTP set clock to" and removes the "(UTC)" marker
                        // before parsing.
                        Time = DateTime.ParseExact(args.Line.Substring(args.Line.IndexOf("NTP set clock to")).Replace("NTP set clock to", "").Replace("(UTC)", "").Trim(), "MMM d HH:mm:ss yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
                        TimeLastSynced = DateTime.Now;
                        HasTime = true;
                    }
                    catch { }
                    // Raised even when the parse above failed.
                    if (TimeChanged != null) TimeChanged(this, new EventArgs());
                }
            }
        }
    }
}
