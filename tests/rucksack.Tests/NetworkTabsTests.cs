using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SFCore;
using Xunit;

namespace rucksack.Tests
{
    public sealed class StandardDevice : RunningProgram
    {
        public StandardDevice() : base("Standard") { }
    }

    // The Main, Modem, MQTT, Sparkplug and GPS tabs against the stand-in device, as a user
    // runs them: edit, Apply, Refresh, Defaults and each tab's own buttons.
    public class NetworkTabsTests : IClassFixture<StandardDevice>
    {
        private readonly RunningProgram p;
        private readonly Ranger ranger;

        public NetworkTabsTests(StandardDevice program)
        {
            p = program;
            ranger = p.Get<Ranger>("ranger");
        }

        string Text(string control) => p.UI(() => p.Get<Control>(control).Text);

        void Type(string control, string text) => p.UI(() => p.Get<Control>(control).Text = text);

        // Runs a button's handler as its Click does, answers the message boxes it shows in turn,
        // and waits for its busy dialog to come and go.
        void Click(string handler, params string[] answers)
        {
            p.Main.BeginInvoke(p.Handler(handler));
            foreach (string answer in answers)
            {
                Answer(answer);
            }
            p.WaitUntilIdle();
        }

        // Answers the next message box with one of its buttons.
        void Answer(string button)
        {
            Form dialog = null;
            Assert.True(SpinWait.SpinUntil(() => (dialog = p.UI(() => Application.OpenForms["frmDialog"])) != null && p.UI(() => dialog.Visible), 20000), "no dialog to answer " + button);
            p.UI(() => dialog.Controls.Find("pnlButtons", true)[0].Controls.Cast<Button>().First(b => b.Text == button).PerformClick());
            Assert.True(SpinWait.SpinUntil(() => !p.UI(() => dialog.Visible), 5000));
        }

        // Shows a tab, as a user picks it (a control on a hidden tab reads as not visible).
        void Tab(string text) => p.UI(() => { var tabs = p.Get<TabControl>("configurationTabControl"); tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(t => t.Text == text); });

        // Picks the custom broker, as a user clicks it. Under Mono the main window reads as
        // disabled while a busy dialog is up, and the fills made then leave the custom fields
        // disabled; clicking the cloud and then the custom broker enables them again.
        void Custom() => p.UI(() => { p.Get<RadioButton>("rbFenleTecCloud").Checked = true; p.Get<RadioButton>("rbCustomCloud").Checked = true; });

        // Waits until the modem is online and MQTT is connected to the broker it holds.
        void Online() => Assert.True(SpinWait.SpinUntil(() => ranger.Modem.State == Modem.STATE.ONLINE && ranger.MQTT.State == MQTT.STATE.CONNECTED && ranger.MQTT.Hostname == ranger.MQTT.Credentials.Hostname[0], 20000), ranger.Modem.State + " " + ranger.MQTT.State);

        // The node's settings applied are what a Refresh reads back; Defaults restores them.
        [Fact]
        public void MainTabAppliesRefreshesAndRestores()
        {
            Type("tbNodeName", "Pump 7");
            Type("tbNTPServer", "time.example.org");
            Type("tbReportInterval", "10:00");
            Type("cbSampleInterval", "15 seconds");
            Click("btnApplyRanger_Click");
            Type("tbNodeName", "edited");
            Click("btnRefreshRanger_Click");
            Assert.Equal("Pump 7", Text("tbNodeName"));
            Assert.Equal("time.example.org", Text("tbNTPServer"));
            Assert.Equal("10:00", Text("tbReportInterval"));
            Assert.Equal("15 seconds", Text("cbSampleInterval"));

            Click("btnSetRangerToDefaults_Click", "Yes");
            Assert.Equal("Ranger", Text("tbNodeName"));
            Assert.Equal("pool.ntp.org", Text("tbNTPServer"));
            Assert.Equal("5:00", Text("tbReportInterval"));
            Assert.Equal("Report Interval", Text("cbSampleInterval"));
        }

        // Test NTP server asks the device; Update reported metrics fills the list from a report.
        [Fact]
        public void NTPTestAndReportedMetrics()
        {
            Online();
            Click("btnTestNTPServer_Click");
            Assert.Equal("Test OK", Text("btnTestNTPServer"));

            Click("btnUpdateReportedMetrics_Click");
            // the rows are made anew as the report's values arrive
            string Battery() => p.UI(() => p.Get<List<ListViewItem>>("reportedMetricsItems").First(i => i.Text == "Battery Voltage (V)").SubItems[1].Text);
            Assert.True(SpinWait.SpinUntil(() => Battery() != "Updating", 5000));
            Assert.InRange(double.Parse(Battery(), CultureInfo.InvariantCulture), 3.5, 3.7);
        }

        // APN and fallback DNS applied (with a reconnect) read back; Defaults restores the SIM's APN.
        [Fact]
        public void ModemTabAppliesRefreshesAndRestores()
        {
            Online();
            Type("tbModemAPN", "iot.example");
            Type("tbFallbackDNS", "9.9.9.9");
            Click("btnApplyModem_Click", "Yes");
            Type("tbModemAPN", "edited");
            Click("btnRefreshModem_Click");
            Assert.Equal("iot.example", Text("tbModemAPN"));
            Assert.Equal("9.9.9.9", Text("tbFallbackDNS"));

            Online();
            Click("btnSetModemToDefaults_Click", "Yes", "No");    // no reboot
            Assert.Equal("iot.test", Text("tbModemAPN"));
            Assert.Equal("Not Set", Text("tbFallbackDNS"));
        }

        // A user certificate loads from PEM files and clears (the modem is powered down for
        // it); Go Online brings the modem back.
        [Fact]
        public void CertificatesLoadAndClearThenGoOnline()
        {
            string Pem(string name, string kind)
            {
                string path = Path.Combine(p.Folder, name);
                File.WriteAllText(path, "-----BEGIN " + kind + "-----\nMIIBkTCB+wIJAKHBfpegPjMCMA0GCSqGSIb3DQEBBQUAMA0xCzAJBgNVBAYTAlVT\n-----END " + kind + "-----\n");
                return path;
            }
            Online();
            var certificates = p.OpenDialog("btnManageTLSCertificates_Click", "frmCertificates");
            p.WaitUntilIdle();
            string Field(string name) => p.UI(() => ((Control)RunningProgram.Get(certificates, name)).Text);
            Assert.Equal("Not Loaded", Field("UserPrivateKey"));
            p.UI(() =>
            {
                ((TextBox)RunningProgram.Get(certificates, "tbPrivateKeyFile")).Text = Pem("device.key", "PRIVATE KEY");
                ((TextBox)RunningProgram.Get(certificates, "tbPublicCertificateFile")).Text = Pem("device.crt", "CERTIFICATE");
                certificates.BeginInvoke((Action)((Button)RunningProgram.Get(certificates, "btnLoadUserCertificate")).PerformClick);
            });
            Answer("Yes");
            p.WaitUntilIdle();
            Assert.Equal("Loaded", Field("UserPrivateKey"));
            Assert.Equal("Loaded", Field("UserPublicCertificate"));
            Assert.Equal("Not Loaded", Field("UserCACertificate"));
            Assert.Equal(Modem.STATE.POWERED_DOWN, ranger.Modem.State);

            p.UI(() => certificates.BeginInvoke((Action)((Button)RunningProgram.Get(certificates, "btnClearUserCertificate")).PerformClick));
            Answer("Yes");
            p.WaitUntilIdle();
            Assert.Equal("Not Loaded", Field("UserPrivateKey"));

            p.UI(() => certificates.Close());
            p.WaitUntilIdle();
            Tab("Modem");
            Assert.True(p.UI(() => p.Get<Button>("btnModemGoOnline").Visible), "Go Online");
            p.UI(p.Handler("btnModemGoOnline_Click"));
            Online();
        }

        // A custom broker applied is what the device connects to after the reconnect;
        // Defaults restores the cloud broker.
        [Fact]
        public void MQTTTabAppliesReconnectsAndRestores()
        {
            Online();
            Custom();
            Type("tbBrokerHostname1", "broker.example.net");
            Type("tbBrokerPort1", "1883");
            Type("cbTLSLevel", "Disabled");
            Type("tbUsername", "pump7");
            Type("tbPassword", "secret");
            Click("btnApplyMQTT_Click", "Yes");    // reconnect now
            Assert.True(SpinWait.SpinUntil(() => ranger.MQTT.State == MQTT.STATE.CONNECTED && ranger.MQTT.Hostname == "broker.example.net", 20000), ranger.MQTT.State + " " + ranger.MQTT.Hostname);
            Type("tbUsername", "edited");
            Click("btnRefreshMQTT_Click");
            Assert.Equal("broker.example.net", Text("tbBrokerHostname1"));
            Assert.Equal("1883", Text("tbBrokerPort1"));
            Assert.Equal("pump7", Text("tbUsername"));
            Assert.Equal("Disabled", Text("cbTLSLevel"));

            Click("btnSetMQTTToDefaults_Click", "Yes", "No");    // reconnect later, with the Reconnect button
            Assert.True(p.UI(() => p.Get<RadioButton>("rbFenleTecCloud").Checked), "cloud");
            Assert.Equal(MQTT.DEFAULT_HOSTNAME, Text("tbBrokerHostname1"));
            Tab("MQTT");
            Assert.True(p.UI(() => p.Get<Button>("btnReconnectMQTT").Visible), "Reconnect");
            p.UI(p.Handler("btnReconnectMQTT_Click"));
            Assert.True(SpinWait.SpinUntil(() => ranger.MQTT.State == MQTT.STATE.CONNECTED && ranger.MQTT.Hostname == MQTT.DEFAULT_HOSTNAME, 20000), ranger.MQTT.State + " " + ranger.MQTT.Hostname);
        }

        // Sparkplug group, edge node and host list applied read back; Defaults restores them.
        [Fact]
        public void SparkplugTabAppliesRefreshesAndRestores()
        {
            Online();
            Custom();
            Type("tbBrokerHostname1", "broker.example.net");
            Click("btnApplyMQTT_Click", "Yes");
            Online();
            Custom();

            Type("tbGroupID", "Plant 4");
            Type("tbEdgeNodeID", "pump-7");
            Type("tbPrimaryHostIDList", "scada1, scada2");
            p.UI(() => p.Get<CheckBox>("RequireServerState").Checked = false);
            Click("btnApplySparkPlug_Click", "No");
            Type("tbGroupID", "edited");
            Click("btnRefreshSparkPlug_Click");
            Assert.Equal("Plant 4", Text("tbGroupID"));
            Assert.Equal("pump-7", Text("tbEdgeNodeID"));
            Assert.Equal("scada1,scada2", Text("tbPrimaryHostIDList"));
            Assert.False(p.UI(() => p.Get<CheckBox>("RequireServerState").Checked));

            Click("btnSetSparkPlugToDefaults_Click", "Yes", "No");
            Assert.Equal("", Text("tbGroupID"));
            Assert.Equal(ranger.Modem.IMEI, Text("tbEdgeNodeID"));
            Assert.True(p.UI(() => p.Get<CheckBox>("RequireServerState").Checked));
        }

        // The update interval applied reads back; Defaults disables it; Force GPS fix shows
        // the position of the device's new GGA sentence.
        [Fact]
        public void GPSTabAppliesRestoresAndForcesAFix()
        {
            Type("cbGPSAutomaticUpdateInterval", "6 hours");
            Click("btnApplyGPS_Click");
            Type("cbGPSAutomaticUpdateInterval", "1 hour");
            Click("btnRefreshGPS_Click");
            Assert.Equal("6 hours", Text("cbGPSAutomaticUpdateInterval"));
            Click("btnSetGPSToDefaults_Click", "Yes");
            Assert.Equal("Disabled (default)", Text("cbGPSAutomaticUpdateInterval"));

            Tab("GPS");
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => p.Get<Button>("btnForceGPSFix").Visible), 20000), "Force GPS fix");
            string before = ranger.GNSS.LastFixNMEAString;
            p.UI(p.Handler("btnForceGPSFix_Click"));
            Assert.True(SpinWait.SpinUntil(() => ranger.GNSS.LastFixNMEAString != before && !ranger.GNSS.Active, 20000));
            // the sentence's ddmm.mmmm,N as degrees, minutes and seconds
            string[] gga = ranger.GNSS.LastFixNMEAString.Split(',');
            double minutes = double.Parse(gga[2].Substring(2), CultureInfo.InvariantCulture);
            string latitude = string.Format("{0}°{1}'{2}\"{3}", gga[2].Substring(0, 2), (int)minutes, ((minutes - (int)minutes) * 60).ToString("0.0"), gga[3]);
            Assert.True(SpinWait.SpinUntil(() => Text("tbGPSLatitude") == latitude, 5000), Text("tbGPSLatitude") + " " + latitude);
        }

        // The APN query the library queues when the modem comes online ends on its last line, so
        // the next command does not wait out its timeout.
        [Fact]
        public void ModemOnlineDoesNotHoldTheNextCommand()
        {
            Online();
            var before = ranger.Modem.APNs;
            Assert.Equal(CommandStatus.Succeeded, ranger.Modem.BounceConnection());
            Assert.True(SpinWait.SpinUntil(() => ranger.Modem.APNs != before && ranger.Modem.APNs.Count > 0, 20000));
            var watch = Stopwatch.StartNew();
            Assert.Equal(CommandStatus.Succeeded, ranger.GNSS.Refresh());
            Assert.True(watch.ElapsedMilliseconds < 2000, watch.ElapsedMilliseconds + " ms");
        }
    }
}
