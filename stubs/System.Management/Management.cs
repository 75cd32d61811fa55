// Stand-in for the part of Windows' WMI (System.Management) that the configuration program queries,
// for Linux where Mono has none. It answers two WMI classes from the running system:
//   Win32_PnPEntity  - the serial ports: each COM<n> entry of the working directory that leads to a
//                      character device (a tty, or a pseudo-terminal linked there by socat), named
//                      "<device> (COM<n>)" as Windows names ports, in the Ports class.
//   Win32_SystemDriver - the kernel's loaded modules (/proc/modules), with their files from
//                      /lib/modules/<release>/modules.dep.
// A WHERE clause of the form Property="value" filters the objects; other queries find nothing.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObject
    {
        readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName] => GetPropertyValue(propertyName);

        public object GetPropertyValue(string propertyName)
        {
            if (!properties.TryGetValue(propertyName, out object value))
            {
                throw new ManagementException("Not found");
            }
            return value;
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count => objects.Count;

        public IEnumerator GetEnumerator() => objects.GetEnumerator();
    }

    public class ManagementObjectSearcher
    {
        const string PortsClassGuid = "{4d36e978-e325-11ce-bfc1-08002be10318}";
        readonly string query;

        public ManagementObjectSearcher(string queryString) : this("root\\CIMV2", queryString) { }

        public ManagementObjectSearcher(string scope, string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            Match match = Regex.Match(query, @"^\s*SELECT\s+\*\s+FROM\s+(\w+)(?:\s+WHERE\s+(\w+)\s*=\s*[""'](.*)[""'])?\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                throw new ManagementException("Invalid query");
            }
            IEnumerable<Dictionary<string, object>> found;
            switch (match.Groups[1].Value.ToLowerInvariant())
            {
                case "win32_pnpentity": found = SerialPorts(); break;
                case "win32_systemdriver": found = KernelModules(); break;
                default: found = Enumerable.Empty<Dictionary<string, object>>(); break;
            }
            if (match.Groups[2].Success)
            {
                found = found.Where(p => p.TryGetValue(match.Groups[2].Value, out object v) && string.Equals(v as string, match.Groups[3].Value, StringComparison.OrdinalIgnoreCase));
            }
            return new ManagementObjectCollection(found.Select(p => new ManagementObject(p)).ToList());
        }

        [DllImport("libc", SetLastError = true)]
        static extern IntPtr realpath(string path, IntPtr resolved);

        [DllImport("libc")]
        static extern void free(IntPtr ptr);

        static string ResolvedPath(string path)
        {
            IntPtr resolved = realpath(path, IntPtr.Zero);
            if (resolved == IntPtr.Zero)
            {
                return null;
            }
            string text = Marshal.PtrToStringAnsi(resolved);
            free(resolved);
            return text;
        }

        static IEnumerable<Dictionary<string, object>> SerialPorts()
        {
            foreach (string entry in Directory.GetFileSystemEntries(Directory.GetCurrentDirectory(), "COM*"))
            {
                string port = Path.GetFileName(entry);
                string device = ResolvedPath(entry);
                if (!Regex.IsMatch(port, @"^COM\d+$") || device == null || !device.StartsWith("/dev/"))
                {
                    continue;
                }
                yield return new Dictionary<string, object>
                {
                    ["Name"] = device + " (" + port + ")",
                    ["DeviceID"] = "TTY\\" + device.Replace('/', '\\').TrimStart('\\'),
                    ["ClassGuid"] = PortsClassGuid,
                };
            }
        }

        static IEnumerable<Dictionary<string, object>> KernelModules()
        {
            if (!File.Exists("/proc/modules"))
            {
                yield break;
            }
            var files = new Dictionary<string, string>();
            string release = File.ReadAllText("/proc/sys/kernel/osrelease").Trim();
            string modulesDir = Path.Combine("/lib/modules", release);
            string dep = Path.Combine(modulesDir, "modules.dep");
            if (File.Exists(dep))
            {
                foreach (string line in File.ReadLines(dep))
                {
                    string file = line.Split(':')[0];
                    string name = Path.GetFileName(file).Split('.')[0].Replace('-', '_');
                    files[name] = Path.Combine(modulesDir, file);
                }
            }
            foreach (string line in File.ReadLines("/proc/modules"))
            {
                string name = line.Split(' ')[0];
                yield return new Dictionary<string, object>
                {
                    ["Name"] = name,
                    ["PathName"] = files.TryGetValue(name, out string path) ? path : "",
                    ["State"] = "Running",
                };
            }
        }
    }
}
