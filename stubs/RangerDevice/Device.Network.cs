// Stand-in device (test tool, not product code): the cellular side of the device as the Main,
// Modem, MQTT, Sparkplug and GPS tabs read and set it - network time, the modem and its user TLS
// certificate, the MQTT link, Sparkplug and GNSS. The modem registers a few seconds after boot or
// "modem online" (on a private test network, 999-99); MQTT connects once the modem is online,
// with the settings of that moment, and comes back by itself a moment after a disconnect (the
// program's Reconnect is a disconnect); a GNSS fix takes a few seconds, runs at boot and at the
// auto-update interval, and moves the position by a few metres. State changes are logged as the
// firmware logs them, which the library follows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace RangerDevice
{
    public partial class Device
    {
        const string Imei = "352656100367872";
        const string CloudGroupId = "Ranger";
        const string SimApn = "iot.test";
        static readonly string[] TlsLevels = { "0 - Disabled", "1 - No Validation", "2 - CA Validation", "3 - Full Validation", "4 - Hostname Validation" };
        static readonly string[] SecTags = { "0 - No Certificate", "1 - Factory Certificate", "2 - User Certificate" };
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        readonly Random random = new Random();

        string modemState = "POWERED DOWN";
        DateTime modemSince = DateTime.UtcNow;
        bool hadService;                // registered since boot: the cell and NTP gave the time
        int modemEpoch;

        string mqttState = "DISCONNECTED";
        DateTime mqttSince = DateTime.UtcNow;
        DateTime mqttLastConnect;
        Dictionary<string, string> mqttLink;    // the settings the link was made with
        uint bdSeq;
        int mqttEpoch;

        bool gnssActive;
        DateTime gnssSince = DateTime.UtcNow;
        int gnssLastFixSec;
        string gnssNmea;                // null: no fix since boot
        DateTime gnssFixTime;
        int gnssEpoch;
        double latitude = 51.4416, longitude = 5.4697, altitude = 17.0;

        void AddNetworkCommands()
        {
            shell.Commands["ntp show"] = a => { PrintNtpServer(); shell.Print("NTP Time: " + (hadService ? TimeText(DateTime.UtcNow) : "Not Synchronized")); };
            shell.Commands["ntp server"] = Setting("ntp.server", HostName, PrintNtpServer);
            shell.Commands["ntp query"] = NtpQuery;

            shell.Commands["modem show"] = ModemShow;
            shell.Commands["modem apn"] = Setting("modem.apn", Text(1, 63, false), ModemApn);
            shell.Commands["modem mode"] = Setting("modem.mode", OneOf("LTE-M", "NB-IoT", "Dual"), () => shell.Print("Modem Radio Mode: " + Settings["modem.mode"]));
            shell.Commands["modem operator"] = Setting("modem.operator", t => (t == "Automatic" || (t.Length >= 5 && t.Length <= 6 && Number(0, 999999)(t) != null)) ? t : null,
                () => shell.Print("Modem Operator Select: " + Settings["modem.operator"]));
            shell.Commands["modem dns"] = Setting("modem.dns", t => IPAddress.TryParse(t, out IPAddress ip) ? ip.ToString() : null, ModemDns);
            shell.Commands["modem online"] = a => ModemCommand("ONLINE", "Modem is already online", "CONNECTING");
            shell.Commands["modem offline"] = a => ModemCommand("OFFLINE", "Modem is already offline", "OFFLINE");
            shell.Commands["modem powerdown"] = a => ModemCommand("POWERED DOWN", "Modem is already powered down", "POWERED DOWN");
            shell.Commands["modem bounce"] = a => ModemTo("CONNECTING");
            shell.Commands["modem cert show"] = ModemCertShow;
            shell.Commands["modem cert load 2"] = ModemCertLoad;
            shell.Commands["modem cert clear 2"] = ModemCertClear;

            shell.Commands["mqtt status"] = MqttStatus;
            shell.Commands["mqtt credentials"] = MqttCredentials;
            for (int broker = 1; broker <= 3; broker++)
            {
                string n = (broker == 1) ? "" : broker.ToString(Invariant);
                string hostKey = "mqtt.hostname" + n, portKey = "mqtt.port" + n;
                string command = (broker == 1) ? "" : " " + n, label = (broker == 1) ? "" : " " + n;
                shell.Commands["mqtt hostname" + command] = Setting(hostKey, HostName, () => shell.Print("MQTT Broker Hostname" + label + ": " + Settings[hostKey]));
                shell.Commands["mqtt port" + command] = Setting(portKey, Number(1, 65535), () => shell.Print("MQTT Broker Port" + label + ": " + Settings[portKey]));
            }
            shell.Commands["mqtt clientid"] = Setting("mqtt.clientid", Text(1, 64, true), () => PrintSetting("MQTT Client ID", "mqtt.clientid"));
            shell.Commands["mqtt username"] = Setting("mqtt.username", Text(0, 128, true), () => PrintSetting("MQTT Username", "mqtt.username"));
            shell.Commands["mqtt password"] = Setting("mqtt.password", Text(0, 128, true), () => PrintSetting("MQTT Password", "mqtt.password"));
            shell.Commands["mqtt qos"] = Setting("mqtt.qos", Number(0, 1), () => PrintSetting("MQTT QoS", "mqtt.qos"));
            shell.Commands["mqtt keepalive"] = Setting("mqtt.keepalive", Number(30, 1500), () => PrintKeepalive(true, Settings));
            shell.Commands["mqtt tls level"] = Setting("mqtt.tls_level", Number(0, 4), () => shell.Print("MQTT TLS Level: " + TlsLevels[SettingNumber("mqtt.tls_level")]));
            shell.Commands["mqtt tls sec_tag"] = Setting("mqtt.sec_tag", Number(0, 2), () => shell.Print("MQTT TLS Security Tag: " + SecTags[SettingNumber("mqtt.sec_tag")]));
            shell.Commands["mqtt connect"] = MqttConnect;
            shell.Commands["mqtt disconnect"] = MqttDisconnect;

            shell.Commands["sparkplug status"] = SparkplugStatus;
            shell.Commands["sparkplug groupid"] = Setting("sparkplug.groupid", SparkplugId, () =>
            {
                shell.Print("SparkPlug SF Cloud Group ID: " + CloudGroupId);
                PrintSetting("SparkPlug Custom Group ID", "sparkplug.groupid");
            });
            shell.Commands["sparkplug nodeid"] = Setting("sparkplug.nodeid", SparkplugId, () => PrintSetting("SparkPlug Edge Node ID", "sparkplug.nodeid"));
            shell.Commands["sparkplug req_state"] = Setting("sparkplug.req_state", EnabledFlag, () => PrintSetting("Require Server STATE", "sparkplug.req_state"));
            shell.Commands["sparkplug write_protect"] = Setting("sparkplug.write_protect", EnabledFlag, () => PrintSetting("Write-Protection", "sparkplug.write_protect"));
            shell.Commands["sparkplug hostid_list"] = Setting("sparkplug.hostid_list", Text(1, 128, true), () => PrintSetting("SparkPlug Host ID List", "sparkplug.hostid_list"));

            shell.Commands["gnss status"] = GnssStatus;
            Action<string[]> interval = Setting("gnss.interval", Number(0, 43200), PrintGnssInterval);
            shell.Commands["gnss interval"] = a => { interval(a); ScheduleGnss(); };
            shell.Commands["gnss trigger"] = a => GnssStart();

            shell.Commands["sensor report"] = SensorReport;
        }

        /// <summary>
        /// After a reboot: no service, no fix; the modem starts registering, MQTT follows it, and
        /// GNSS takes a first fix.
        /// </summary>
        void Boot()
        {
            hadService = false;
            gnssNmea = null;
            gnssActive = false;
            gnssEpoch++;
            mqttState = "DISCONNECTED";
            mqttEpoch++;
            mqttLink = null;
            ModemTo("CONNECTING");
            GnssStart();
        }

        /// <summary>
        /// Runs action after ms milliseconds, under the shell's lock like a command.
        /// </summary>
        void Later(int ms, Action action)
        {
            Task.Delay(ms).ContinueWith(t => { lock (shell.Sync) { action(); } });
        }

        static string TimeText(DateTime utc)
        {
            return utc.ToString("MMM d HH:mm:ss yyyy", Invariant);
        }

        static string Elapsed(DateTime since)
        {
            return (DateTime.UtcNow - since).ToString(@"d\.hh\:mm\:ss", Invariant);
        }

        void PrintSetting(string label, string key)
        {
            shell.Print(label + ": " + Settings[key]);
        }

        int SettingNumber(string key)
        {
            return int.Parse(Settings[key], Invariant);
        }

        static string HostName(string text)
        {
            return (text.Length <= 128 && Uri.CheckHostName(text) != UriHostNameType.Unknown) ? text : null;
        }

        static Func<string, string> Text(int min, int max, bool spaces)
        {
            return t => (t.Length >= min && t.Length <= max && (spaces || t.IndexOf(' ') < 0)) ? t : null;
        }

        static Func<string, string> OneOf(params string[] values)
        {
            return t => Array.IndexOf(values, t) >= 0 ? t : null;
        }

        static string EnabledFlag(string text)
        {
            return (text == "1") ? "Enabled" : (text == "0") ? "Disabled" : null;
        }

        static string SparkplugId(string text)
        {
            return (text.Length >= 1 && text.Length <= 64 && text.IndexOfAny(new[] { '#', '/', '+' }) < 0) ? text : null;
        }

        void PrintNtpServer()
        {
            PrintSetting("NTP Server", "ntp.server");
        }

        void NtpQuery(string[] args)
        {
            if (args.Length != 1 || HostName(args[0]) == null)
            {
                shell.Error("Usage: ntp query <server>");
            }
            else if (modemState != "ONLINE")
            {
                shell.Print("NTP query failed: modem is " + modemState.ToLowerInvariant());
            }
            else
            {
                shell.Print(args[0] + " replied with time " + TimeText(DateTime.UtcNow));
            }
        }

        /// <summary>
        /// Moves the modem to a state and logs it; what follows from it: CONNECTING registers a
        /// few seconds later, ONLINE brings MQTT up, anything else takes MQTT down.
        /// </summary>
        void ModemTo(string state)
        {
            modemState = state;
            modemSince = DateTime.UtcNow;
            int epoch = ++modemEpoch;
            shell.Print(Log("tp_modem: Modem " + state));
            if (state == "CONNECTING")
            {
                Later(4000 + random.Next(3000), () => { if (epoch == modemEpoch) ModemTo("ONLINE"); });
            }
            else if (state == "ONLINE")
            {
                hadService = true;
                MqttTo("CONNECTING");
            }
            if (state != "ONLINE" && mqttState != "DISCONNECTED")
            {
                MqttTo("DISCONNECTED");
            }
        }

        void ModemCommand(string target, string already, string next)
        {
            if (modemState == target || (target == "ONLINE" && modemState == "CONNECTING"))
            {
                shell.Print(modemState == "CONNECTING" ? "Modem is connecting" : already);
                return;
            }
            if (next == "CONNECTING") shell.Print("Modem is connecting");
            ModemTo(next);
        }

        void ModemShow(string[] args)
        {
            bool online = modemState == "ONLINE";
            double t = (DateTime.UtcNow - modemSince).TotalSeconds + jitter;
            bool nbiot = Settings["modem.mode"] == "NB-IoT";
            shell.Print("Modem Manufacturer: Nordic Semiconductor ASA");
            shell.Print("Modem Model: nRF9160-SICA");
            shell.Print("Modem Revision: " + modemRevision);
            shell.Print("Modem IMEI: " + Imei);
            shell.Print("SIM ICCID: 89999012012341234012");
            shell.Print("SIM IMSI: 999990123456789");
            shell.Print("Modem State: " + modemState);
            shell.Print("Modem State Elapsed: " + Elapsed(modemSince));
            shell.Print("Modem Radio Mode: " + Settings["modem.mode"]);
            shell.Print("Modem Cell UTC Time: " + (hadService ? TimeText(DateTime.UtcNow) : "(no service since reboot)"));
            shell.Print("Modem Cell UTC Offset: " + (hadService ? (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes + " minutes" : "(no service since reboot)"));
            shell.Print("Modem Temperature: " + Temperature + " C");
            shell.Print("Modem SIM State: " + (modemState == "POWERED DOWN" ? "Not Initialized" : "Initialization OK"));
            shell.Print("Modem SIM Operator ID: 99999");
            shell.Print("Modem Operator Select: " + Settings["modem.operator"]);
            shell.Print("Modem Operator MCCMNC: " + (online ? "99999" : "0"));
            shell.Print("Modem Operator Name: " + (online ? "Test Network" : ""));
            shell.Print("Modem STAT: " + (online ? 1 : modemState == "CONNECTING" ? 2 : 0));
            shell.Print("Modem ACT: " + (nbiot ? 9 : 7));
            shell.Print("Modem TAC: " + (online ? "3A2B" : "FFFE"));
            shell.Print("Modem CI: " + (online ? "01A2C3D4" : "FFFFFFFF"));
            shell.Print("Modem Band: " + (nbiot ? 8 : 20));
            // the signal drifts slowly as conditions change
            shell.Print("Modem RSRP: " + (int)Math.Round(-97 + 8 * Math.Sin(t / 120)) + " dBm");
            shell.Print("Modem RSRQ: " + (-10.5 + 2 * Math.Sin(t / 75)).ToString("0.0", Invariant) + " dB");
            ModemDns();
            shell.Print("Modem PSM: Disabled");
            bool edrx = (SettingFlags("node.features") & 0x8) == 0;     // power saving not disabled
            shell.Print("Modem eDRX: " + (edrx ? "Enabled" : "Disabled"));
            if (edrx)
            {
                shell.Print("Modem eDRX value req: 81.92 sec");
                if (online) shell.Print("Modem eDRX value: 81.92 sec");
                shell.Print("Modem eDRX PTW req: 2.56 sec");
                if (online) shell.Print("Modem eDRX PTW: 2.56 sec");
            }
        }

        void ModemDns()
        {
            bool online = modemState == "ONLINE";
            shell.Print("Modem Provided DNS1: " + (online ? "10.74.210.210" : "0.0.0.0"));
            shell.Print("Modem Provided DNS2: " + (online ? "10.74.210.211" : "0.0.0.0"));
            shell.Print("Modem Provided MTU: 1280");
            PrintSetting("Modem Secondary DNS", "modem.dns");
        }

        void ModemApn()
        {
            string apn = Settings["modem.apn"];
            if (apn.Length != 0)
            {
                shell.Print("Custom APN: \"" + apn + "\"");
            }
            int contexts = 0;
            if (modemState == "ONLINE")
            {
                // the network gives a new address at each registration
                shell.Print("APN0: \"" + (apn.Length != 0 ? apn : SimApn) + "\", IP address 10.160." + (modemEpoch % 250) + "." + (2 + jitter % 250));
                contexts = 1;
            }
            shell.Print("PDP Contexts Defined: " + contexts);
        }

        static readonly string[] CertParts = { "Private Key", "Public Certificate", "CA Certificate" };
        static readonly string[] CertPrompts = { "Send private key", "Send public certificate", "Send CA certificate" };

        void ModemCertShow(string[] args)
        {
            shell.Print("Security Tag 1 - Factory Certificate");
            for (int i = 2; i >= 0; i--)
            {
                shell.Print(CertParts[i] + ": Loaded");
            }
            shell.Print("Security Tag 2 - User Certificate");
            for (int i = 2; i >= 0; i--)
            {
                shell.Print(CertParts[i] + ": " + (Settings["modem.cert2." + i].Length != 0 ? "Loaded" : "Not Loaded"));
            }
        }

        bool ModemOff(string failure)
        {
            if (modemState == "OFFLINE" || modemState == "POWERED DOWN")
            {
                return true;
            }
            shell.Print(failure + ": Modem must be offline to clear certificates");
            return false;
        }

        /// <summary>
        /// Asks for the user certificate's three parts in turn, each a PEM block of lines (^C
        /// skips a part, ^D aborts), writes what came, and restarts the modem's power state.
        /// </summary>
        void ModemCertLoad(string[] args)
        {
            if (!ModemOff("Failed to load certificates"))
            {
                return;
            }
            var parts = new string[3];
            int part = 0;
            var pem = new StringBuilder();
            Action<string> line = null;
            line = text =>
            {
                if (text == null)
                {
                    shell.Print("Aborted loading certificates!");
                    return;
                }
                if (text != "\x03")     // ^C skips the part
                {
                    // a part's lines up to its END line; the line end after a block or a ^C is none
                    if (text.Length != 0 || pem.Length != 0)
                    {
                        pem.Append(text).Append('\n');
                    }
                    if (!text.StartsWith("-----END", StringComparison.Ordinal))
                    {
                        shell.Ask(null, line);
                        return;
                    }
                    parts[part] = pem.ToString();
                    pem.Clear();
                }
                if (++part < 3)
                {
                    shell.Ask(CertPrompts[part] + " (^C to skip, ^D to abort)", line);
                    return;
                }
                if (Array.TrueForAll(parts, p => p == null))
                {
                    shell.Print("Skipped loading certificates!");
                    return;
                }
                lock (shell.Sync)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (parts[i] == null) continue;
                        Settings["modem.cert2." + i] = parts[i];
                        shell.Print("Writing Security Tag 2 - " + CertParts[i] + ": Loaded");
                    }
                    ModemTo("POWERED DOWN");
                }
            };
            shell.Ask(CertPrompts[0] + " (^C to skip, ^D to abort)", line);
        }

        void ModemCertClear(string[] args)
        {
            if (!ModemOff("Failed to open certificate table"))
            {
                return;
            }
            shell.Print("Clearing Certificates for Security Tag 2 - User Certificate");
            for (int i = 0; i < 3; i++)
            {
                Settings["modem.cert2." + i] = Defaults["modem.cert2." + i];
            }
            ModemTo("POWERED DOWN");
        }

        void MqttTo(string state)
        {
            mqttState = state;
            mqttSince = DateTime.UtcNow;
            int epoch = ++mqttEpoch;
            if (state == "CONNECTING")
            {
                // the client logs the link it makes, with the settings of now; the library follows it
                mqttLink = new Dictionary<string, string>(Settings);
                string host = mqttLink["mqtt.hostname"];
                shell.Print(Log("tp_sparkplug: Connecting MQTT client..."));
                shell.Print(Log("tp_sparkplug: Resolving broker hostname: " + host));
                shell.Print(Log("tp_sparkplug: Using IPv4 broker address " + BrokerAddress(host) + ", port " + mqttLink["mqtt.port"]));
                shell.LinePrefix = Log("tp_sparkplug: ");
                shell.Print("MQTT Client ID: " + mqttLink["mqtt.clientid"]);
                shell.Print("MQTT QoS: " + mqttLink["mqtt.qos"]);
                PrintKeepalive(false, mqttLink);
                shell.Print("MQTT Username: " + mqttLink["mqtt.username"]);
                shell.Print("MQTT TLS Level: " + TlsLevels[int.Parse(mqttLink["mqtt.tls_level"], Invariant)]);
                shell.Print("MQTT TLS Security Tag: " + SecTags[int.Parse(mqttLink["mqtt.sec_tag"], Invariant)]);
                shell.LinePrefix = string.Empty;
                Later(1500 + random.Next(1500), () => { if (epoch == mqttEpoch) MqttTo("CONNECTED"); });
            }
            else if (state == "CONNECTED")
            {
                mqttLastConnect = DateTime.UtcNow;
                bdSeq++;
                shell.Print(Log("tp_sparkplug: MQTT client connected!"));
            }
            else
            {
                shell.Print(Log("tp_sparkplug: MQTT client disconnected"));
            }
        }

        void MqttConnect(string[] args)
        {
            if (mqttState != "DISCONNECTED")
            {
                shell.Print(mqttState == "CONNECTED" ? "MQTT is already connected" : "MQTT is connecting");
                return;
            }
            shell.Print("MQTT connect requested");
            if (modemState == "ONLINE") MqttTo("CONNECTING");
        }

        void MqttDisconnect(string[] args)
        {
            if (mqttState == "DISCONNECTED")
            {
                shell.Print("MQTT is already disconnected");
                return;
            }
            shell.Print("MQTT disconnect requested");
            MqttTo("DISCONNECTED");
            int epoch = mqttEpoch;
            Later(1500 + random.Next(1500), () => { if (epoch == mqttEpoch && modemState == "ONLINE") MqttTo("CONNECTING"); });
        }

        // the resolved address stands in a documentation range
        static string BrokerAddress(string host)
        {
            int hash = 0;
            foreach (char c in host) hash = (hash * 31 + c) & 0xFFFF;
            return "198.51.100." + (1 + hash % 254);
        }

        // the setting's line tells automatic (a little over the report interval) from manual;
        // the status line gives the value in use
        void PrintKeepalive(bool mode, Dictionary<string, string> settings)
        {
            string keepalive = settings["mqtt.keepalive"];
            bool auto = keepalive == "Auto";
            if (auto) keepalive = Math.Min(1500, int.Parse(settings["node.report_interval"], Invariant) + 60).ToString(Invariant);
            shell.Print("MQTT Keepalive: " + keepalive + " sec" + (mode ? (auto ? " (Auto)" : " (Manual)") : ""));
        }

        /// <summary>
        /// The link as it was made: settings changed since take effect at the next connect.
        /// </summary>
        void MqttStatus(string[] args)
        {
            bool connected = mqttState == "CONNECTED";
            Dictionary<string, string> link = mqttLink ?? Settings;
            string host = link["mqtt.hostname"];
            shell.Print("MQTT State: " + mqttState);
            shell.Print("MQTT State Elapsed: " + Elapsed(mqttSince));
            if (bdSeq != 0) shell.Print("MQTT Last Connect Time: " + TimeText(mqttLastConnect));
            shell.Print("MQTT Broker Hostname: " + host);
            shell.Print("MQTT Broker IP Address: " + (connected ? BrokerAddress(host) : "0.0.0.0"));
            shell.Print("MQTT Broker Port: " + link["mqtt.port"]);
            shell.Print("MQTT Client ID: " + link["mqtt.clientid"]);
            shell.Print("MQTT QoS: " + link["mqtt.qos"]);
            PrintKeepalive(false, link);
            shell.Print("MQTT TLS Level: " + TlsLevels[int.Parse(link["mqtt.tls_level"], Invariant)]);
            shell.Print("MQTT TLS Security Tag: " + SecTags[int.Parse(link["mqtt.sec_tag"], Invariant)]);
            shell.Print("MQTT Unacked PUBLISH: 0");
            shell.Print("MQTT Unacked SUBSCRIBE: 0");
            shell.Print("MQTT Unacked PING: 0");
            shell.Print("MQTT Backlog: 0");
        }

        void MqttCredentials(string[] args)
        {
            if (args.Length == 1 && args[0] == "factory_reset")
            {
                foreach (var pair in Defaults)
                {
                    if (pair.Key.StartsWith("mqtt.", StringComparison.Ordinal)) Settings[pair.Key] = pair.Value;
                }
            }
            else if (args.Length != 0)
            {
                shell.Error("Invalid argument: " + string.Join(" ", args));
                return;
            }
            for (int broker = 1; broker <= 3; broker++)
            {
                string n = (broker == 1) ? "" : broker.ToString(Invariant), label = (broker == 1) ? "" : " " + n;
                PrintSetting("MQTT Broker Hostname" + label, "mqtt.hostname" + n);
                PrintSetting("MQTT Broker Port" + label, "mqtt.port" + n);
            }
            PrintSetting("MQTT Client ID", "mqtt.clientid");
            PrintSetting("MQTT QoS", "mqtt.qos");
            PrintKeepalive(true, Settings);
            PrintSetting("MQTT Username", "mqtt.username");
            PrintSetting("MQTT Password", "mqtt.password");
            shell.Print("MQTT TLS Level: " + TlsLevels[SettingNumber("mqtt.tls_level")]);
            shell.Print("MQTT TLS Security Tag: " + SecTags[SettingNumber("mqtt.sec_tag")]);
        }

        void SparkplugStatus(string[] args)
        {
            bool connected = mqttState == "CONNECTED";
            string hosts = Settings["sparkplug.hostid_list"];
            string group = Settings["sparkplug.groupid"];
            // the host application answers STATE while MQTT is up; births and reports count on
            double reports = connected ? (DateTime.UtcNow - mqttSince).TotalSeconds / SettingNumber("node.report_interval") : 0;
            shell.Print("Host ID: " + (hosts.Length != 0 ? hosts.Split(',')[0].Trim() : "None"));
            shell.Print("State: " + (connected ? "ONLINE" : "OFFLINE"));
            shell.Print("State Elapsed: " + Elapsed(mqttSince));
            PrintSetting("Require Server STATE", "sparkplug.req_state");
            PrintSetting("Write-Protection", "sparkplug.write_protect");
            shell.Print("SparkPlug Namespace: spBv1.0");
            shell.Print("SparkPlug Group ID: " + (group.Length != 0 ? group : CloudGroupId));
            PrintSetting("SparkPlug Edge Node ID", "sparkplug.nodeid");
            shell.Print("SparkPlug bdSeq: " + bdSeq);
            shell.Print("SparkPlug Sequence: " + (connected ? (1 + (int)reports) % 256 : 0));
        }

        /// <summary>
        /// A report as the device sends it: the sensor is powered for its on time, then the values
        /// (those "sensor report show" gives) are logged, and the report ends with its duration.
        /// </summary>
        void SensorReport(string[] args)
        {
            shell.Print("Shell requested Device1 Report");
            shell.Print(Log("tp_sensor: Running Device1 Report..."));
            DateTime start = DateTime.UtcNow;
            Later(OnTimeMs, () =>
            {
                shell.LinePrefix = Log("tp_sensor: ");
                SensorReportShow(args);
                shell.LinePrefix = string.Empty;
                ReportCards();
                shell.Print(Log("tp_sensor: Device1 Report Finished in " + (int)(DateTime.UtcNow - start).TotalMilliseconds + " ms"));
            });
        }

        void PrintGnssInterval()
        {
            string interval = Settings["gnss.interval"];
            shell.Print(interval == "0" ? "GNSS Auto-update disabled" : "GNSS Auto-update interval: " + interval + " sec");
        }

        void GnssStatus(string[] args)
        {
            shell.Print("GNSS Currently: " + (gnssActive ? "Active" : "Inactive"));
            shell.Print("GNSS State Elapsed: " + (int)(DateTime.UtcNow - gnssSince).TotalSeconds + " sec");
            shell.Print("GNSS Max Fix Time: 120 sec");
            if (gnssNmea != null) shell.Print("GNSS Last Fix Time: " + gnssLastFixSec + " sec");
            PrintGnssInterval();
            if (gnssNmea == null)
            {
                shell.Print("No GNSS fix since last reboot");
                return;
            }
            shell.Print("Most recent NMEA message: " + gnssNmea);
            shell.Print("Most recent NMEA time: " + TimeText(gnssFixTime));
        }

        void GnssStart()
        {
            if (gnssActive)
            {
                shell.Print(Log("tp_gnss: GNSS already started."));
                return;
            }
            gnssActive = true;
            gnssSince = DateTime.UtcNow;
            int epoch = ++gnssEpoch;
            shell.Print(Log("tp_gnss: GNSS started.  Trying to get fix for up to 120 seconds."));
            Later(3000 + random.Next(4000), () => { if (epoch == gnssEpoch) GnssFix(); });
        }

        /// <summary>
        /// Ends a fix: the position wanders a few metres, the fix is logged as a GGA sentence,
        /// and the next automatic fix is planned.
        /// </summary>
        void GnssFix()
        {
            latitude += (random.NextDouble() - 0.5) * 0.00008;
            longitude += (random.NextDouble() - 0.5) * 0.00012;
            altitude += (random.NextDouble() - 0.5) * 2;
            gnssFixTime = DateTime.UtcNow;
            gnssLastFixSec = (int)Math.Round((gnssFixTime - gnssSince).TotalSeconds);
            gnssNmea = Gga(gnssFixTime, latitude, longitude, 5 + random.Next(7), 0.6 + random.NextDouble(), altitude);
            shell.Print(Log("tp_gnss: NMEA: " + gnssNmea));
            gnssActive = false;
            gnssSince = DateTime.UtcNow;
            shell.Print(Log("tp_gnss: GNSS stopped."));
            ScheduleGnss();
        }

        void ScheduleGnss()
        {
            int interval = SettingNumber("gnss.interval");
            if (interval != 0 && !gnssActive)
            {
                int epoch = ++gnssEpoch;
                Later(interval * 1000, () => { if (epoch == gnssEpoch) GnssStart(); });
            }
        }

        /// <summary>
        /// An NMEA 0183 GGA sentence (GPS fix, 15 fields) with its checksum: the XOR of every
        /// character between '$' and '*'.
        /// </summary>
        static string Gga(DateTime utc, double lat, double lon, int satellites, double hdop, double alt)
        {
            string body = string.Format(Invariant, "GPGGA,{0:HHmmss.ff},{1},{2},{3},{4},1,{5:00},{6:0.0},{7:0.0},M,47.0,M,,",
                utc, NmeaDegrees(Math.Abs(lat), 2), lat >= 0 ? "N" : "S", NmeaDegrees(Math.Abs(lon), 3), lon >= 0 ? "E" : "W", satellites, hdop, alt);
            int checksum = 0;
            foreach (char c in body)
            {
                checksum ^= c;
            }
            return "$" + body + "*" + checksum.ToString("X2");
        }

        // degrees as (d)ddmm.mmmm
        static string NmeaDegrees(double degrees, int digits)
        {
            int whole = (int)degrees;
            double minutes = Math.Round((degrees - whole) * 60, 4);
            if (minutes >= 60)
            {
                whole++;
                minutes -= 60;
            }
            return whole.ToString(new string('0', digits), Invariant) + minutes.ToString("00.0000", Invariant);
        }
    }
}
