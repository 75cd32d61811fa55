/*
 * Mirrors the device's GNSS receiver: whether it is searching and for how long, its timeout, the
 * last fix duration, the auto-update interval and the latest NMEA sentence. Refresh parses the
 * "gnss status" reply. SetInterval and Trigger send commands with their own parsers. StateParser
 * reads log lines and raises StatusChanged. StateElapsed is paired with StateElapsedLastSynced so
 * the elapsed time can be extended from the clock between updates, and StateParser uses that
 * pairing to compute LastFixDuration when the receiver stops.
 */
using System;
using System.Threading;
using System.Globalization;

namespace SFCore
{
    public class GNSS
    {
        public const uint MIN_UPDATE_INTERVAL_SEC = 0;     // 0 sec = Disabled
        public const uint MAX_UPDATE_INTERVAL_SEC = 43200;  // 12 hours = 43200 sec

        private Ranger ranger;

        public bool Active { get; protected set; }
        public string StateString
        {
            get
            {
                return Active ? "Active" : "Inactive";
            }
        }
        /// <summary>
        /// Elapsed time as last reported or reset. Adding DateTime.Now minus StateElapsedLastSynced
        /// gives a current figure.
        /// </summary>
        public TimeSpan StateElapsed { get; protected set; }
        public DateTime StateElapsedLastSynced { get; protected set; }
        public uint Timeout { get; protected set; }
        public uint LastFixDuration { get; protected set; }
        public uint Interval { get; protected set; }
        public string LastFixNMEAString { get; protected set; }
        public DateTime LastFixNMEATime { get; protected set; }

        public event EventHandler<EventArgs> StatusChanged;

        public GNSS(Ranger ranger)
        {
            this.ranger = ranger;
            // Starts inactive with zero elapsed time, and raises no event.
            InitState(false);
        }

        protected internal void InitState(bool sendEvents)
        {
            Active = false;
            StateElapsed = new TimeSpan(0);
            StateElapsedLastSynced = DateTime.Now;
            if (sendEvents && (StatusChanged != null))
                StatusChanged(this, new EventArgs());
        }

        public CommandStatus Refresh()
        {
            return ranger.SendCommand(new Command($"gnss status", 5000,
                    new EventHandler<CommandLineEventArgs>(GNSSShowParser), null));
        }

        /// <summary>
        /// Lines with a colon are matched by label. Lines without one carry the disabled and no-fix
        /// messages. Parse errors are swallowed and keep the previous value.
        /// </summary>
        void GNSSShowParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(':');
            if (temp.Length >= 2)
            {
                if (args.Line.Contains("GNSS Currently:"))
                {
                    this.Active = (temp[1].Trim() == "Active");
                }
                else if (args.Line.Contains("GNSS State Elapsed:"))
                {
                    try
                    {
                        this.StateElapsed = new TimeSpan(0, 0, int.Parse(temp[1].Replace("sec", "").Trim()));
                        this.StateElapsedLastSynced = DateTime.Now;
                    }
                    catch { }
                }
                else if (args.Line.Contains("GNSS Max Fix Time:") || args.Line.Contains("GNSS Max Fix Duration:"))
                {
                    // Both label forms feed the same value, with the "sec" unit stripped.
                    try { this.Timeout = uint.Parse(temp[1].Replace("sec","").Trim()); }
                    catch { }
                }
                else if (args.Line.Contains("GNSS Last Fix Time:") || args.Line.Contains("GNSS Last Fix Duration:"))
                {
                    try { this.LastFixDuration = uint.Parse(temp[1].Replace("sec", "").Trim()); }
                    catch { }
                }
                else if (args.Line.Contains("GNSS Auto-update interval:"))
                {
                    try { this.Interval = uint.Parse(temp[1].Replace("sec", "").Trim()); }
                    catch { }
                }
                else if (args.Line.Contains("Most recent NMEA message:"))
                {
                    LastFixNMEAString = temp[1].Trim();
                    if (ranger.FirmwareVersion.CompareTo(new Ranger.Version(0, 1, 3, 4)) < 0)
                    { // fw before r010103040004
                        args.Success = true;
                    }
                }
                else if (args.Line.Contains("Most recent NMEA time:"))
                {
                    try
                    {
                        // Parsed from the whole line rather than temp[1], because the time itself
                        // contains colons. The format is month abbreviation, day, 24-hour time,
                        // then year.
                        LastFixNMEATime = DateTime.ParseExact(args.Line.Replace("Most recent NMEA time:", "").Trim(), "MMM d HH:mm:ss yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces);
                        args.Success = true;
                    }
                    catch { }
                }
            }
            else
            {
                // The disabled state is reported without a colon, so it is handled here as
                // interval 0.
                if (args.Line.Contains("GNSS Auto-update disabled"))
                {
                    this.Interval = 0;
                }
                else if (args.Line.Contains("No GNSS fix since last reboot") || args.Line.Contains("No GNSS fix in history"))
                {
                    // Clears the last fix and uses DateTime's default value to mean there is no
                    // fix time.
                    LastFixNMEAString = "";
                    LastFixNMEATime = new DateTime();
                    args.Success = true;
                }
            }
        }

        /// <summary>
        /// Gives names for 0 and the four preset intervals. Any other value is printed in seconds:
        /// for example, 1 gives "1 second" and 90 gives "90 seconds".
        /// </summary>
        public string IntervalString
        {
            get
            {
                switch(this.Interval)
                {
                    case 0:
                        return "Disabled";
                    case 3600:
                        return "1 hour";
                    case 10800:
                        return "3 hours";
                    case 21600:
                        return "6 hours";
                    case 43200:
                        return "12 hours";
                    default:
                        return this.Interval.ToString() + ((this.Interval > 1) ? " seconds" : " second");
                }
            }
        }

        /// <summary>
        /// Accepts the labels IntervalString produces for 0 and the presets, plus "Disabled
        /// (default)". Any other text, including a seconds count, returns InvalidArgument.
        /// </summary>
        public CommandStatus SetInterval(string interval_string)
        {
            uint interval_sec;
            switch (interval_string)
            {
                case "Disabled (default)":
                case "Disabled":
                    interval_sec = 0;
                    break;
                case "1 hour":
                    interval_sec = 3600;
                    break;
                case "3 hours":
                    interval_sec = 10800;
                    break;
                case "6 hours":
                    interval_sec = 21600;
                    break;
                case "12 hours":
                    interval_sec = 43200;
                    break;
                default:
                    return CommandStatus.InvalidArgument;
            }
            return SetInterval(interval_sec);
        }

        public CommandStatus SetInterval(uint interval_sec)
        {
            // The lower bound is 0, so only values above 43200 are rejected. Sending 0 disables
            // auto-update.
            if ((interval_sec >= MIN_UPDATE_INTERVAL_SEC) && (interval_sec <= MAX_UPDATE_INTERVAL_SEC))
            {
                return ranger.SendCommand(new Command($"gnss interval {interval_sec}", 5000,
                        new EventHandler<CommandLineEventArgs>(GNSSIntervalParser), null));
            }
            return CommandStatus.InvalidArgument;
        }

        public CommandStatus SetIntervalFactoryDefault()
        {
            return ranger.SendCommand(new Command("gnss interval factory_reset", 5000,
                    new EventHandler<CommandLineEventArgs>(GNSSIntervalParser), null));
        }

        /// <summary>
        /// Accepts either reply: a numeric interval line, or the colon-less disabled line, which
        /// means 0.
        /// </summary>
        void GNSSIntervalParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(':');
            if (temp.Length >= 2)
            {
                if (args.Line.Contains("GNSS Auto-update interval:"))
                {
                    try
                    {
                        this.Interval = uint.Parse(temp[1].Replace("sec","").Trim());
                        args.Success = true;
                    }
                    catch { }
                }
            }
            else
            {
                if(args.Line.Contains("GNSS Auto-update disabled"))
                {
                    this.Interval = 0;
                    args.Success = true;
                }
            }
        }

        public CommandStatus Trigger()
        {
            return ranger.SendCommand(new Command($"gnss trigger", 5000,
                    new EventHandler<CommandLineEventArgs>(GNSSTriggerParser), null));
        }

        /// <summary>
        /// Reports success whether the receiver was just started or was already running.
        /// </summary>
        void GNSSTriggerParser(object sender, CommandLineEventArgs args)
        {
            if(args.Line.Contains("tp_gnss: GNSS started."))
            {
                args.Success = true;
            }
            else if(args.Line.Contains("tp_gnss: GNSS already started."))
            {
                args.Success = true;
            }
        }

        /// <summary>
        /// Lines with fewer than two space-separated words are skipped. Each recognised line
        /// updates state and raises StatusChanged.
        /// </summary>
        internal void StateParser(object sender, CommandLineEventArgs args)
        {
            string[] temp = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (temp.Length >= 2)
            {
                if (args.Line.Contains("tp_gnss: Update Interval="))
                {
                    // tp_gnss: Update Interval=0
                    try
                    {
                        // Reads the digits after "Update Interval=". For example, "tp_gnss: Update
                        // Interval=3600" sets the interval to 3600.
                        this.Interval = uint.Parse(args.Line.Substring(args.Line.IndexOf("Update Interval=")).Replace("Update Interval=", "").Trim());
                        if (StatusChanged != null)
                            StatusChanged(this, new EventArgs());
                    }
                    catch { }
                }
                else if (args.Line.Contains("tp_gnss: GNSS started."))
                {
                    // tp_gnss: GNSS started.
                    // tp_gnss: GNSS started.  Trying to get fix for up to 120 seconds.
                    this.Active = true;
                    this.StateElapsed = new TimeSpan(0);
                    this.StateElapsedLastSynced = DateTime.Now;
                    // The timeout changes only when the line includes it. For example, "...up to
                    // 120 seconds." leaves "120" after both replacements.
                    if (args.Line.Contains("Trying to get fix for up to"))
                    {
                        try
                        {
                            this.Timeout = uint.Parse(args.Line.Substring(args.Line.IndexOf("Trying to get fix for up to")).Replace("Trying to get fix for up to", "").Replace("seconds.", "").Trim());                            
                        }
                        catch { }
                    }
                    if (StatusChanged != null)
                        StatusChanged(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_gnss: NMEA: "))
                {
                    LastFixNMEAString = args.Line.Substring(args.Line.IndexOf("NMEA: ")).Replace("NMEA: ", "").Trim();
                    // The fix time comes from the modem's UTC clock when the line arrives, not
                    // from the sentence itself.
                    LastFixNMEATime = ranger.Modem.UTCTime;
                    if (StatusChanged != null)
                        StatusChanged(this, new EventArgs());
                }
                else if (args.Line.Contains("tp_gnss: GNSS stopped."))
                {
                    // tp_gnss: GNSS stopped.
                    if (this.Active)
                    {
                        // The duration is the last known elapsed time plus the whole seconds since
                        // it was synced. For example, 10 s synced 25.7 s ago gives 35. It is
                        // computed only when the receiver was active.
                        this.LastFixDuration = (uint)(this.StateElapsed + new TimeSpan(0, 0, (int)(DateTime.Now - ranger.GNSS.StateElapsedLastSynced).TotalSeconds)).TotalSeconds;
                    }
                    this.Active = false;
                    // Reset to zero so the next start begins counting from zero.
                    this.StateElapsed = new TimeSpan(0);
                    this.StateElapsedLastSynced = DateTime.Now;
                    if (StatusChanged != null)
                        StatusChanged(this, new EventArgs());
                }
            }
        }
    }
}
