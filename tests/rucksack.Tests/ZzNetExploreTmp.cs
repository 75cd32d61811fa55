using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SFCore;
using Xunit;

namespace rucksack.Tests
{
    // temporary exploration (net helper), deleted after use
    public class ZzNetExploreTmp : IClassFixture<StandardDevice>
    {
        readonly RunningProgram p; readonly Ranger ranger;
        public ZzNetExploreTmp(StandardDevice program) { p = program; ranger = p.Get<Ranger>("ranger"); }
        string T(string c) => p.UI(() => p.Get<Control>(c).Text);
        string C(string c) => p.UI(() => p.Get<Control>(c).BackColor.Name);
        bool E(string c) => p.UI(() => p.Get<Control>(c).Enabled);
        void Type(string c, string t) => p.UI(() => p.Get<Control>(c).Text = t);
        void Tab(string text) => p.UI(() => { var tabs = p.Get<TabControl>("configurationTabControl"); tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(t => t.Text == text); });
        void Shot(string n) { Thread.Sleep(700); Process.Start("import", "-window root /tmp/net_shots/" + n + ".png").WaitForExit(); }
        void Log(string s) => System.IO.File.AppendAllText("/tmp/net_shots/log.txt", s + "\n");
        void Click(string h) { p.Main.BeginInvoke(p.Handler(h)); p.WaitUntilIdle(); }
        string Answer(string b) { Form d = null; if (!SpinWait.SpinUntil(() => (d = p.UI(() => Application.OpenForms["frmDialog"])) != null && p.UI(() => d.Visible), 20000)) return "none"; string text = p.UI(() => d.Text + ": " + d.Controls.Find("lblText", true)[0].Text); Shot("dlg_" + b + "_" + DateTime.Now.Ticks % 10000); p.UI(() => d.Controls.Find("pnlButtons", true)[0].Controls.Cast<Button>().First(x => x.Text == b).PerformClick()); SpinWait.SpinUntil(() => !p.UI(() => d.Visible), 5000); return text; }
        void Custom() => p.UI(() => { p.Get<RadioButton>("rbFenleTecCloud").Checked = true; p.Get<RadioButton>("rbCustomCloud").Checked = true; });

        [Fact]
        public void Explore()
        {
            p.UI(() => p.Main.WindowState = FormWindowState.Maximized);
            SpinWait.SpinUntil(() => ranger.Modem.State == Modem.STATE.ONLINE && ranger.MQTT.State == MQTT.STATE.CONNECTED, 20000);
            // Main
            Tab("Main"); Shot("main0");
            Type("tbReportInterval", "3"); Log("interval 3: " + C("tbReportInterval") + " apply=" + E("btnApplyRanger"));
            Type("tbNodeName", ""); Log("name empty: " + C("tbNodeName") + " apply=" + E("btnApplyRanger"));
            Shot("main_mistake");
            Type("tbNodeName", "Well 12"); Type("tbReportInterval", "0:10:00"); Type("tbNTPServer", "ntp.example.net");
            Click("btnApplyRanger_Click"); Click("btnRefreshRanger_Click");
            Log("main after: " + T("tbNodeName") + " | " + T("tbReportInterval") + " | " + T("tbNTPServer"));
            Click("btnTestNTPServer_Click"); Log("ntp test: " + T("btnTestNTPServer")); Shot("main_ntp");
            Type("tbNTPServer", "no-such.invalid"); Click("btnTestNTPServer_Click"); Log("ntp test2: " + T("btnTestNTPServer"));
            Click("btnUpdateReportedMetrics_Click"); Thread.Sleep(1000); Shot("main_metrics");
            // Modem
            Tab("Modem");
            Type("tbFallbackDNS", "300.1.1.1"); Log("dns 300.1.1.1: " + C("tbFallbackDNS") + " apply=" + E("btnApplyModem")); Shot("modem_mistake");
            Type("tbFallbackDNS", "1.1.1.1"); Type("tbModemAPN", "internet.test"); Type("cbModemRadioMode", "NB-IoT Only"); Type("cbModemPowerSavingMode", "Low Latency");
            p.Main.BeginInvoke(p.Handler("btnApplyModem_Click")); Log("modem dlg: " + Answer("No")); p.WaitUntilIdle();
            Click("btnRefreshModem_Click");
            Log("modem after: " + T("tbModemAPN") + " | " + T("cbModemRadioMode") + " | " + T("cbModemPowerSavingMode") + " | " + T("tbFallbackDNS")); Shot("modem_after");
            p.Main.BeginInvoke(p.Handler("btnSetModemToDefaults_Click")); Log("def dlg: " + Answer("Yes")); Log("def dlg2: " + Answer("Yes")); p.WaitUntilIdle();
            SpinWait.SpinUntil(() => ranger.Modem.State == Modem.STATE.ONLINE, 30000);
            Click("btnRefreshModem_Click");
            Log("modem defaults: " + T("tbModemAPN") + " | " + T("cbModemRadioMode") + " | " + T("cbModemPowerSavingMode") + " | " + T("tbFallbackDNS") + " state " + ranger.Modem.State); Shot("modem_defaults");
            // MQTT
            SpinWait.SpinUntil(() => ranger.MQTT.State == MQTT.STATE.CONNECTED, 20000);
            Tab("MQTT"); Custom();
            Type("tbBrokerPort1", "70000"); Log("port 70000: " + C("tbBrokerPort1")); Type("tbKeepalive", "10"); Log("keepalive 10: " + C("tbKeepalive")); Shot("mqtt_mistake");
            Type("tbBrokerHostname1", "mqtt.example.com"); Type("tbBrokerPort1", "8883"); Type("tbKeepalive", "2:00"); Type("tbClientID", "well-12"); Type("tbUsername", "well12"); Type("tbPassword", "pw12");
            Type("tbBrokerHostname2", "backup.example.com"); Type("tbBrokerPort2", "8884");
            p.Main.BeginInvoke(p.Handler("btnApplyMQTT_Click")); Log("mqtt dlg: " + Answer("Yes")); p.WaitUntilIdle();
            SpinWait.SpinUntil(() => ranger.MQTT.State == MQTT.STATE.CONNECTED && ranger.MQTT.Hostname == "mqtt.example.com", 20000);
            Thread.Sleep(500); Shot("mqtt_after");
            Log("mqtt after: " + T("tbBrokerHostname1") + " " + T("tbBrokerPort1") + " " + T("tbKeepalive") + " " + T("tbClientID") + " " + T("tbBrokerHostname2") + " " + T("tbBrokerPort2") + " status " + ranger.MQTT.State + " " + ranger.MQTT.Hostname + " " + ranger.MQTT.ClientID);
            // Sparkplug
            Custom(); Tab("Sparkplug");
            Type("tbGroupID", "Site/A"); Log("group Site/A: " + C("tbGroupID") + " apply=" + E("btnApplySparkPlug")); Shot("sp_mistake");
            Type("tbGroupID", "SiteA"); Type("tbPrimaryHostIDList", "h1 , h2");
            p.Main.BeginInvoke(p.Handler("btnApplySparkPlug_Click")); Log("sp dlg: " + Answer("Yes")); p.WaitUntilIdle();
            Click("btnRefreshSparkPlug_Click"); Thread.Sleep(3000);
            Log("sp after: " + T("tbGroupID") + " | " + T("tbEdgeNodeID") + " | " + T("tbPrimaryHostIDList") + " mqtt " + ranger.MQTT.State); Shot("sp_after");
            // GPS
            Tab("GPS"); Type("cbGPSAutomaticUpdateInterval", "12 hours"); Click("btnApplyGPS_Click"); Click("btnRefreshGPS_Click");
            Log("gps: " + T("cbGPSAutomaticUpdateInterval") + " lat " + T("tbGPSLatitude") + " " + ranger.GNSS.LastFixNMEAString);
            SpinWait.SpinUntil(() => p.UI(() => p.Get<Button>("btnForceGPSFix").Visible), 20000);
            p.UI(p.Handler("btnForceGPSFix_Click")); Thread.Sleep(500); Shot("gps_fixing");
            string before = ranger.GNSS.LastFixNMEAString;
            SpinWait.SpinUntil(() => ranger.GNSS.LastFixNMEAString != before, 20000); Thread.Sleep(500);
            Log("gps fix: " + T("tbGPSLatitude") + " " + T("tbGPSLongitude") + " " + T("tbGPSAltitude") + " sats " + T("tbGPSNumberofSatellites") + " utc " + T("tbGPSUTCTime") + " " + ranger.GNSS.LastFixNMEAString);
            Shot("gps_after");
        }
    }
}
