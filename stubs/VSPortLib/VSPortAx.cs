// VSPortLib: a small stand-in for the virtual serial port ActiveX driver that BralaDor uses
// on Windows, for machines that lack that driver. It has only the VSPortAx members the program
// calls. On Linux each port is a pseudo-terminal: the program holds the master end, and the
// slave end is exposed under the port's name (a symbolic link in the working directory, e.g.
// ./COM101) for another program to open. Open/close (and which program holds the port), baud
// rate and line control are polled from the pseudo-terminal and /proc and raised as events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace VSPortLib
{
    public delegate void OnOpenCloseEventHandler(bool Opened);
    public delegate void OnBaudRateEventHandler(int Baudrate);
    public delegate void OnLineControlEventHandler(int StopBits, int Parity, int WordLength);

    public class VSPortAx
    {
        public event OnOpenCloseEventHandler OnOpenClose;
        public event OnBaudRateEventHandler OnBaudRate;
        public event OnLineControlEventHandler OnLineControl;

        private static readonly List<VSPortAx> createdPorts = new List<VSPortAx>();
        private static readonly int[] baudRates = { 0, 50, 75, 110, 134, 150, 200, 300, 600, 1200, 1800, 2400, 4800, 9600, 19200, 38400 };
        private static readonly int[] baudRatesEx = { 0, 57600, 115200, 230400, 460800, 500000, 576000, 921600, 1000000, 1152000, 1500000, 2000000, 2500000, 3000000, 3500000, 4000000 };
        private const int POLL_MS = 100;
        private volatile int master = -1;
        private String slavePath;
        private String linkPath;
        private volatile bool opened;
        private volatile String openAppPath = String.Empty;
        private int baudrate;
        private int databits;
        private int parity;
        private int stopBits;

        public bool IsCreated { get { return master >= 0; } }
        public bool IsOpened { get { return opened; } }
        /// <summary>The executable of the program that has the port open, empty when none.</summary>
        public String PortOpenAppPath { get { return openAppPath; } }
        public int Baudrate { get { return baudrate; } }
        public int Databits { get { return databits; } }
        /// <summary>0 none, 1 odd, 2 even, 3 mark, 4 space.</summary>
        public int Parity { get { return parity; } }
        /// <summary>0 one stop bit, 2 two stop bits.</summary>
        public int StopBits { get { return stopBits; } }

        /// <summary>Bytes written by the other program and not yet read.</summary>
        public int InCount
        {
            get
            {
                int count;
                int fd = master;
                if (fd < 0 || ioctl(fd, new UIntPtr(FIONREAD), out count) != 0)
                    return 0;
                return count;
            }
        }

        /// <summary>
        /// Creates the port: a pseudo-terminal in raw mode at 9600 8N1, its slave linked as
        /// PortName. A stale link of that name is replaced. Returns false when it cannot.
        /// </summary>
        public bool CreatePort(String PortName)
        {
            int fd = posix_openpt(O_RDWR | O_NOCTTY);
            if (fd < 0)
                return false;
            byte[] termios = new byte[TERMIOS_SIZE];
            if (grantpt(fd) != 0 || unlockpt(fd) != 0 || tcgetattr(fd, termios) != 0)
            {
                close(fd);
                return false;
            }
            slavePath = Marshal.PtrToStringAnsi(ptsname(fd));
            // Set through the master, the settings apply to the slave end: no echo, no line
            // editing, so bytes cross unchanged.
            cfmakeraw(termios);
            cfsetspeed(termios, 13); // B9600
            tcsetattr(fd, 0, termios);
            linkPath = Path.GetFullPath(PortName);
            unlink(linkPath);
            if (symlink(slavePath, linkPath) != 0)
            {
                close(fd);
                return false;
            }
            master = fd;
            ReadLineSettings();
            lock (createdPorts)
                createdPorts.Add(this);
            Thread watcher = new Thread(Watch);
            watcher.IsBackground = true;
            watcher.Start();
            return true;
        }

        /// <summary>Removes every port this process created.</summary>
        public void ResetBus()
        {
            lock (createdPorts)
            {
                foreach (VSPortAx port in createdPorts)
                    port.DeletePort();
                createdPorts.Clear();
            }
        }

        private void DeletePort()
        {
            int fd = master;
            master = -1;
            opened = false;
            if (fd >= 0)
            {
                unlink(linkPath);
                close(fd);
            }
        }

        /// <summary>Reads up to Count waiting bytes; returns a byte array.</summary>
        public object ReadArray(int Count)
        {
            int fd = master;
            byte[] buffer = new byte[Math.Max(Count, 0)];
            int n = fd < 0 || Count <= 0 ? 0 : (int)read(fd, buffer, new IntPtr(Count));
            if (n <= 0)
                return new byte[0];
            Array.Resize(ref buffer, n);
            return buffer;
        }

        /// <summary>Writes a byte array to the program at the other end.</summary>
        public void WriteArray(object Data)
        {
            byte[] data = Data as byte[];
            int fd = master;
            int done = 0;
            while (data != null && fd >= 0 && done < data.Length)
            {
                byte[] rest = new byte[data.Length - done];
                Array.Copy(data, done, rest, 0, rest.Length);
                int n = (int)write(fd, rest, new IntPtr(rest.Length));
                if (n <= 0)
                    break;
                done += n;
            }
        }

        private void Watch()
        {
            while (master >= 0)
            {
                try
                {
                    String app = FindOpener();
                    int oldBaudrate = baudrate, oldDatabits = databits, oldParity = parity, oldStopBits = stopBits;
                    ReadLineSettings();
                    if ((app != null) != opened)
                    {
                        openAppPath = app ?? String.Empty;
                        opened = app != null;
                        if (OnOpenClose != null)
                            OnOpenClose(opened);
                    }
                    if (baudrate != oldBaudrate && OnBaudRate != null)
                        OnBaudRate(baudrate);
                    if ((databits != oldDatabits || parity != oldParity || stopBits != oldStopBits) && OnLineControl != null)
                        OnLineControl(stopBits, parity, databits);
                }
                catch { }
                Thread.Sleep(POLL_MS);
            }
        }

        /// <summary>
        /// The executable of a process with the slave end open, found through /proc/*/fd; null
        /// when no process has it open.
        /// </summary>
        private String FindOpener()
        {
            foreach (String dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid))
                    continue;
                try
                {
                    foreach (String fd in Directory.GetFileSystemEntries(dir + "/fd"))
                    {
                        if (ReadLink(fd) == slavePath)
                            return ReadLink(dir + "/exe") ?? File.ReadAllText(dir + "/comm").Trim();
                    }
                }
                catch { }
            }
            return null;
        }

        private void ReadLineSettings()
        {
            byte[] termios = new byte[TERMIOS_SIZE];
            int fd = master;
            if (fd < 0 || tcgetattr(fd, termios) != 0)
                return;
            uint cflag = BitConverter.ToUInt32(termios, 8);
            uint speed = cfgetospeed(termios);
            baudrate = (speed & CBAUDEX) != 0 ? baudRatesEx[speed & 0xF] : baudRates[speed & 0xF];
            databits = 5 + (int)((cflag & CSIZE) >> 4);
            stopBits = (cflag & CSTOPB) != 0 ? 2 : 0;
            if ((cflag & PARENB) == 0)
                parity = 0;
            else if ((cflag & CMSPAR) != 0)
                parity = (cflag & PARODD) != 0 ? 3 : 4;
            else
                parity = (cflag & PARODD) != 0 ? 1 : 2;
        }

        private static String ReadLink(String path)
        {
            byte[] buffer = new byte[4096];
            int n = (int)readlink(path, buffer, new IntPtr(buffer.Length));
            return n > 0 ? Encoding.UTF8.GetString(buffer, 0, n) : null;
        }

        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const uint FIONREAD = 0x541B;
        private const int TERMIOS_SIZE = 256; // more than glibc's struct termios
        private const uint CSIZE = 0x30;
        private const uint CSTOPB = 0x40;
        private const uint PARENB = 0x100;
        private const uint PARODD = 0x200;
        private const uint CBAUDEX = 0x1000;
        private const uint CMSPAR = 0x40000000;

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, [Out] byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int ioctl(int fd, UIntPtr request, out int value);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, [Out] byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw([In, Out] byte[] termios);
        [DllImport("libc")] private static extern int cfsetspeed([In, Out] byte[] termios, uint speed);
        [DllImport("libc")] private static extern uint cfgetospeed(byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int symlink(String target, String linkpath);
        [DllImport("libc", SetLastError = true)] private static extern int unlink(String path);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr readlink(String path, [Out] byte[] buffer, IntPtr size);
    }
}
