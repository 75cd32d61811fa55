using System;
using System.IO;

namespace SFCore
{
    /// <summary>
    /// Wrapper class to handle debug logging of messages.
    /// </summary>
    public class Logger : IDisposable
    {
        /// <summary>
        /// Gets the path of the logging directory.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Gets the name of the file being logged.
        /// </summary>
        public string Filename { get; private set; }

        /// <summary>
        /// Gets the full path and filename to the log file.
        /// </summary>
        public string FullPathandFilename { get; private set; }

        private StreamWriter logWriter = null;

        /// <summary>
        /// Gets whether the logging file is open or not.
        /// </summary>
        public bool IsOpen { get { return logWriter != null; } }

        /// <summary>
        /// Both defaults are computed once per instance at construction, so the filename timestamp
        /// is the time the Logger was created, not the time it was opened.
        /// </summary>
        private string DEFAULT_PATH = Directory.GetCurrentDirectory() + @"\SFCoreLogs";
        private string DEFAULT_FILENAME = @"SFCoreLog" + DateTime.Now.ToString("_yyyy.MM.dd_HH.mm.ss") + ".log";

        /// <summary>
        /// Instantiates the logger to its default values.
        /// </summary>
        public Logger()
        {
            Path = DEFAULT_PATH;
            Filename = DEFAULT_FILENAME;
            // The path is joined with a literal backslash, which assumes Windows path separators.
            FullPathandFilename = Path + @"\" + Filename;
        }

        /// <summary>
        /// Instantiates the logger.
        /// </summary>
        /// <param name="Filename">The filename to use.</param>
        /// <param name="Path">The path for the logfile; passing null or empty string uses default path.</param>
        public Logger(string Filename, string Path)
            : this() // defaults
        {
            if (!String.IsNullOrEmpty(Path))
            {
                this.Path = Path;
            }

            if (!String.IsNullOrEmpty(Filename))
            {
                this.Filename = Filename;
            }

            // The full path must be rebuilt here because the default constructor composed it from
            // the default values.
            FullPathandFilename = this.Path + @"\" + this.Filename;
        }

        /// <summary>
        /// Opens the logging file, creates the file if it doesn't exist.
        /// </summary>
        public void Open()
        {
            try
            {
                // Any exception while creating the directory or opening the file is swallowed,
                // leaving the logger closed, so callers should check IsOpen.
                if (!Directory.Exists(Path))
                {
                    Directory.CreateDirectory(Path);
                }

                if (Directory.Exists(Path))
                {
                    // Append mode adds to an existing file. FileShare.Read lets other readers view
                    // the log while it is open.
                    logWriter = new StreamWriter(new FileStream(FullPathandFilename, FileMode.Append,
                        FileAccess.Write, FileShare.Read));
                    // AutoFlush writes every line straight away, so the log stays complete even if
                    // Close is never called.
                    logWriter.AutoFlush = true;
                }
            }
            catch
            {
                if (logWriter != null)
                {
                    logWriter.Close();
                }

                logWriter = null;
            }
        }

        /// <summary>
        /// Adds a message and a timestamp to the log file.
        /// </summary>
        /// <param name="logmsg">The string message to log.</param>
        /// <param name="timestamp">Wheather or not to add the timestamp. If true, format:
        /// "[Month/Day/Year Hour:Min:Sec.m] originalmessage</param>
        public void Append(string logmsg, bool timestamp)
        {
            char cr = '\r';
            char lf = '\n';

            if (logWriter != null) //file is open
            {
                // Only trailing CR and LF are removed; line breaks inside the message are written
                // as they are.
                logmsg = logmsg.TrimEnd(new char[] { cr, lf }); //do not want to see trailing CRLFs everywhere
                if (timestamp)
                {
                    logmsg = DateTime.Now.ToString("[MM/dd/yyyy HH:mm:ss.fff] ") + logmsg;
                }
                try
                {
                    logWriter.WriteLine(logmsg);
                }
                catch
                {
                    // don't know how to handle a resource starvation failure; eh, it's just a log, who cares
                }
            }
        }

        /// <summary>
        /// Adds a message and a timestamp to the log file.
        /// </summary>
        /// <param name="logmsg">The string message to log.</param>
        /// <param name="timestampFormat">The timestamp tag DateTime formatting; see MSDN. If bad format catnd Appended with default.
        /// format:
        /// "[Month/Day/Year Hour:Min:Sec.m] originalmessage</param>
        public void AppendWithTimestamp(string logmsg, string timestampFormat)
        {
            char cr = '\r';
            char lf = '\n';

            if (logWriter != null) //file is open
            {
                logmsg = logmsg.TrimEnd(new char[] { cr, lf }); //do not want to see trailing CRLFs everywhere
                try
                {
                    // An invalid format string throws FormatException, which falls back to the
                    // fixed default timestamp format.
                    logmsg = DateTime.Now.ToString(timestampFormat) + logmsg;
                }
                catch
                {
                    logmsg = DateTime.Now.ToString("[MM/dd/yyyy HH:mm:ss.fff] ") + logmsg;
                }
                try
                {
                    logWriter.WriteLine(logmsg);
                }
                catch
                {
                    // don't know how to handle a resource starvation failure; eh, it's just a log, who cares
                }
            }
        }

        /// <summary>
        /// Closes the logging file.
        /// </summary>
        public void Close()
        {
            if (logWriter != null)
            {
                try
                {
                    logWriter.Flush();
                    logWriter.Close();
                }
                catch
                {
                    // don't know how to handle a resource starvation failure; eh, it's just a log, who cares
                }
                finally
                {
                    // Dispose and null run even if Flush or Close throws, so IsOpen always reports
                    // false afterward and Close can safely be called again.
                    logWriter.Dispose();
                    logWriter = null;
                }
            }
        }

        /// <summary>
        /// Closes the logging file for disposing.
        /// </summary>
        public void Dispose()
        {
            Close();
        }
    }
}
