using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace SFCore.Tests
{
    /// <summary>
    /// The library against the stand-in device (stubs/RangerDevice) behind socat on a TCP port of
    /// 127.0.0.1, joined as the program joins them: ConsoleVT102 over a transport, Ranger on it.
    /// </summary>
    public class DeviceStandInTests
    {
        sealed class StandIn : IDisposable
        {
            readonly Process socat;
            public readonly ConsoleVT102 Console;
            public readonly Ranger Ranger;

            public StandIn(string arguments)
            {
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RangerDevice.exe");
                Assert.True(File.Exists(exe), exe + " is missing");
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();

                var info = new ProcessStartInfo("socat",
                    $"-d -d TCP-LISTEN:{port},bind=127.0.0.1,reuseaddr \"EXEC:mono {exe} {arguments}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true
                };
                socat = Process.Start(info);
                string line;
                while ((line = socat.StandardError.ReadLine()) != null && !line.Contains("listening on")) { }
                socat.StandardError.BaseStream.CopyToAsync(Stream.Null);

                Console = ConsoleVT102.TCPConsoleVT102("127.0.0.1", port);
                Ranger = new Ranger(Console);
                Console.Open();
                Assert.True(Console.IsOpen);
            }

            public void Dispose()
            {
                Console.Close();
                // socat ends with the connection; the device ends when its input closes
                if (!socat.WaitForExit(500))
                {
                    socat.Kill();
                    socat.WaitForExit();
                }
            }
        }

        [Fact]
        public void ConnectReadsDeviceInfoAndSettings()
        {
            using (var device = new StandIn("Modbus"))
            {
                Ranger ranger = device.Ranger;
                Assert.Equal(CommandStatus.Succeeded, ranger.WakeAndResetConsole());
                Assert.Equal(CommandStatus.Succeeded, ranger.RefreshInfo());
                Assert.Equal(Ranger.Variant.Modbus, ranger.FirmwareVersion.Variant);
                Assert.True(ranger.HardwareRevisionIsv2);
                Assert.Equal(CommandStatus.Succeeded, ranger.RefreshFirmwareKey());
                Assert.Equal(CommandStatus.Succeeded, ranger.RefreshConsolePassword());
                Assert.False(ranger.ConsolePasswordEnabled);
                Thread.Sleep(1100);
                Assert.Equal(CommandStatus.Succeeded, ranger.RefreshUptime());
                Assert.True(ranger.Uptime >= TimeSpan.FromSeconds(1));
                Assert.Equal(CommandStatus.Succeeded, ranger.RefreshTime());
                Assert.True(Math.Abs((ranger.Time - DateTime.UtcNow).TotalSeconds) < 5);
                Assert.Equal(CommandStatus.Succeeded, ranger.EdgeNode.Refresh());
                Assert.True(ranger.HWConfigHasRS485Card);

                Assert.Equal(CommandStatus.Succeeded, ranger.EdgeNode.SetName("Pump house 3"));
                Assert.Equal(CommandStatus.Succeeded, ranger.EdgeNode.SetReportInterval(900));
                Assert.Equal(CommandStatus.Succeeded, ranger.EdgeNode.Refresh());
                Assert.Equal("Pump house 3", ranger.EdgeNode.Name);
                Assert.Equal(900u, ranger.EdgeNode.ReportInterval_sec);
            }
        }

        [Fact]
        public void MQTTSettingsReadBackAndFactoryDefaultsRestoreThem()
        {
            using (var device = new StandIn("Standard"))
            {
                Ranger ranger = device.Ranger;
                MQTT mqtt = ranger.MQTT;
                Assert.Equal(CommandStatus.Succeeded, ranger.WakeAndResetConsole());
                Assert.Equal(CommandStatus.Succeeded, ranger.RefreshInfo());
                Assert.Equal(CommandStatus.Succeeded, mqtt.SetHostname(1, "backup.example.net"));
                Assert.Equal(CommandStatus.Succeeded, mqtt.SetKeepalive(120));
                Assert.Equal(CommandStatus.Succeeded, mqtt.Refresh());
                Assert.Equal(CommandStatus.Succeeded, mqtt.RefreshCredentials());
                Assert.Equal("backup.example.net", mqtt.Credentials.Hostname[1]);
                Assert.True(mqtt.Credentials.ManualKeepalive);
                Assert.Equal((ushort)120, mqtt.Keepalive);

                Assert.Equal(CommandStatus.Succeeded, mqtt.SetFactoryDefaultCredentials());
                Assert.True(mqtt.Credentials.HostnameIsSFCloud);
                Assert.Equal("", mqtt.Credentials.Hostname[1]);
                Assert.False(mqtt.Credentials.ManualKeepalive);
            }
        }

        [Fact]
        public void LockedConsoleTakesOnlyTheRightPassword()
        {
            using (var device = new StandIn("Standard --card A2 --password opensesame"))
            {
                Ranger ranger = device.Ranger;
                Assert.Equal(CommandStatus.Succeeded, ranger.WakeAndResetConsole());
                Assert.Equal(CommandStatus.AuthenticationRequired, ranger.RefreshInfo());
                Assert.Equal(CommandStatus.AuthenticationRequired, ranger.UnlockConsole("wrongpass"));
                Assert.True(ranger.ConsoleIsLocked);
                Assert.Equal(CommandStatus.Succeeded, ranger.UnlockConsole("opensesame"));
                Assert.Equal(CommandStatus.Succeeded, ranger.RefreshInfo());

                Assert.Equal(CommandStatus.Succeeded, ranger.SetConsolePassword("newsecret"));
                Assert.Equal(CommandStatus.Succeeded, ranger.LockConsole());
                Assert.True(ranger.ConsoleIsLocked);
                Assert.Equal(CommandStatus.AuthenticationRequired, ranger.UnlockConsole("opensesame"));
                Assert.Equal(CommandStatus.Succeeded, ranger.UnlockConsole("newsecret"));
                Assert.Equal(CommandStatus.Succeeded, ranger.DisableConsolePassword());
                Assert.Equal(CommandStatus.Succeeded, ranger.RefreshConsolePassword());
                Assert.False(ranger.ConsolePasswordEnabled);
            }
        }

        [Fact]
        public void RebootKeepsSettingsAndFactoryResetRestoresThem()
        {
            using (var device = new StandIn("HART --password opensesame"))
            {
                Ranger ranger = device.Ranger;
                int rebooted = 0;
                ranger.Rebooted += (s, e) => rebooted++;
                Assert.Equal(CommandStatus.Succeeded, ranger.UnlockConsole("opensesame"));
                Assert.Equal(CommandStatus.Succeeded, ranger.EdgeNode.SetName("Tank 7"));
                Thread.Sleep(1100);

                Assert.Equal(CommandStatus.Succeeded, ranger.Reboot());
                Assert.True(ranger.ConsoleIsLocked);
                Assert.Equal(Ranger.ResetHint_ShellRequest, ranger.SoftwareResetHint);
                Assert.Equal(Ranger.ResetReason_SREQ, ranger.ResetReason);
                Assert.Equal(CommandStatus.Succeeded, ranger.UnlockConsole());
                Assert.Equal(1, rebooted);
                Assert.Equal(CommandStatus.Succeeded, ranger.RefreshUptime());
                Assert.True(ranger.Uptime < TimeSpan.FromSeconds(1));
                Assert.Equal(CommandStatus.Succeeded, ranger.EdgeNode.Refresh());
                Assert.Equal("Tank 7", ranger.EdgeNode.Name);

                Assert.Equal(CommandStatus.Succeeded, ranger.FactoryReset());
                Assert.Equal(Ranger.ResetHint_FactoryReset, ranger.SoftwareResetHint);
                Assert.Equal(CommandStatus.Succeeded, ranger.RefreshConsolePassword());
                Assert.False(ranger.ConsolePasswordEnabled);
                Assert.Equal(CommandStatus.Succeeded, ranger.EdgeNode.Refresh());
                Assert.NotEqual("Tank 7", ranger.EdgeNode.Name);
                Assert.Equal(Ranger.Variant.HART, ranger.FirmwareVersion.Variant);
            }
        }
    }
}
