/*
 * Starts a device firmware update and follows its progress from the device's log lines. Start
 * sends the fwupdate command and checks only for the acknowledgement. StateParser then reads later
 * lines, updates the URL, offset and size, and raises ProgressChanged, StatusChanged, Completed or
 * Failed. PercentDone is derived from FileOffset and FileSize, and it stays 0 until a download has
 * started and reported a size.
 */
using System;

namespace SFCore
{
    public class FWUpdate
    {
        private Ranger ranger;

        public string FirmwareFileURL { get; private set; }
        public bool FirmwareDownloading { get; private set; }
        public int FileOffset { get; private set; }
        public int FileSize { get; private set; }
        /// <summary>
        /// Example: 524288 of 543376 bytes gives about 96.49. A FileSize of 0 returns 0 instead of
        /// dividing by zero.
        /// </summary>
        public decimal PercentDone
        {
            get
            {
                if (FirmwareDownloading && (FileSize > 0))
                    return ((decimal)FileOffset * 100) / ((decimal)FileSize);
                return 0;
            }
        }

        public FWUpdate(Ranger ranger)
        {
            this.ranger = ranger;
        }

        /// <summary>
        /// Clears the download state without raising any event.
        /// </summary>
        protected internal void InitState(bool sendEvents)
        {
            FirmwareFileURL = string.Empty;
            FirmwareDownloading = false;
            FileOffset = 0;
            FileSize = 0;
        }

        public class ProgressEventArgs : EventArgs
        {
            public decimal Progress { get; }
            public ProgressEventArgs(decimal progress)
            {
                Progress = progress;
            }

        }

        public class StatusMessageEventArgs : EventArgs
        {
            public string Message { get; }
            public StatusMessageEventArgs(string message)
            {
                Message = message;
            }

        }
        public event EventHandler<ProgressEventArgs> ProgressChanged;
        public event EventHandler<StatusMessageEventArgs> StatusChanged;
        public event EventHandler<EventArgs> Completed;
        public event EventHandler<StatusMessageEventArgs> Failed;

        /// <summary>
        /// The path follows "fwupdate" on a single command line, so a CR or LF would split the
        /// command. Such paths are rejected along with null or empty ones.
        /// </summary>
        public CommandStatus Start(string path)
        {
            if (!string.IsNullOrEmpty(path) && (path.IndexOfAny(new char[] { '\r', '\n' }) < 0))
            {
                return ranger.SendCommand(new Command($"fwupdate {path}", 5000,
                    new EventHandler<CommandLineEventArgs>(FWUpdateParser), null));
            }
            return CommandStatus.InvalidArgument;
        }

        /// <summary>
        /// Success needs only the acknowledgement line; StateParser tracks the download itself.
        /// </summary>
        void FWUpdateParser(object sender, CommandLineEventArgs args)
        {
            if(args.Line.StartsWith("Starting Firmware Update to"))
            {
                args.Success = true;
            }
        }

        /// <summary>
        /// Lines with fewer than two space-separated words are ignored. Each matched line returns
        /// early. A Downloaded line whose counts don't parse falls through and leaves progress
        /// unchanged.
        /// </summary>
        internal void StateParser(object sender, CommandLineEventArgs args)
        {
            string[] pieces = args.Line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (pieces.Length >= 2)
            {
                // Only a plain http URL starts tracking. It resets both counters, so PercentDone
                // reports 0 for the new download.
                if(args.Line.Contains("tp_fwupdate: Downloading http://"))
                {
                    FirmwareFileURL = args.Line.Substring(args.Line.IndexOf("Downloading ")).Replace("Downloading ", "").Trim();
                    FileOffset = 0;
                    FileSize = 0;
                    FirmwareDownloading = true;
                    // Raised with 0, since both counters were just cleared.
                    ProgressChanged?.Invoke(this, new ProgressEventArgs(PercentDone));
                    return;
                }
                else if(args.Line.Contains("download_client: Downloaded "))
                {
                    // download_client: Downloaded 524288/543376
                    StatusChanged?.Invoke(this, new StatusMessageEventArgs("Downloading Firmware Image"));
                    // Takes the text after "Downloaded ", keeps its first word, and splits that on
                    // '/' into offset and size. For example, "524288/543376" gives offset 524288
                    // and size 543376.
                    pieces = args.Line.Substring(args.Line.IndexOf("Downloaded ")).Replace("Downloaded ", "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (pieces.Length > 0)
                    {
                        string[] progress = pieces[0].Split(new char[] { '/' });
                        if ((progress.Length == 2) && int.TryParse(progress[0], out int offset) && int.TryParse(progress[1], out int size))
                        {
                            FileOffset = offset;
                            FileSize = size;
                            ProgressChanged?.Invoke(this, new ProgressEventArgs(PercentDone));
                            return;
                        }
                    }
                }
                else if(args.Line.Contains("download_client: Download complete"))
                {
                    // download_client: Download complete
                    StatusChanged?.Invoke(this, new StatusMessageEventArgs("Firmware Image Download Completed"));
                    // Setting the offset equal to the size makes PercentDone 100, provided a size
                    // was reported earlier and a download is being tracked.
                    FileOffset = FileSize;
                    ProgressChanged?.Invoke(this, new ProgressEventArgs(PercentDone));
                    return;
                }
                else if(args.Line.Contains("dfu_target_modem: Deleting firmware image, this can take several minutes"))
                {
                    // dfu_target_modem: Deleting firmware image, this can take several minutes...
                    StatusChanged?.Invoke(this, new StatusMessageEventArgs("Erasing Firmware Image...Please Wait"));
                    return;
                }
                else if(args.Line.Contains("tp_fwupdate: FOTA update taking too long"))
                {
                    // tp_fwupdate: FOTA update taking too long, aborting.
                    Failed?.Invoke(this, new StatusMessageEventArgs("Timed Out Downloading Firmware Image"));
                    return;
                }
                else if(args.Line.Contains("tp_fwupdate: Download Failed"))
                {
                    // tp_fwupdate: Download Failed!.
                    Failed?.Invoke(this, new StatusMessageEventArgs(string.Empty));
                    return;
                }
                else if(args.Line.Contains("tp_fwupdate: Download Succeeded"))
                {
                    // tp_fwupdate: Download Succeeded!
                    Completed?.Invoke(this, new EventArgs());
                    return;
                }
            }
        }
    }
}
