using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace SFCore.Tests
{
    /// <summary>
    /// The wireless family (Device over Console: Gateway, Sentinel, SentinelHART, the CC1121 radio)
    /// against the stand-in device started with --role, behind socat on a TCP port of 127.0.0.1.
    /// </summary>
    public class NodeFamilyTests
    {
        sealed class StandIn : IDisposable
        {
            readonly Process socat;
            public readonly Console Console;

            public StandIn(string role)
            {
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RangerDevice.exe");
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                socat = Process.Start(new ProcessStartInfo("socat",
                    $"-d -d TCP-LISTEN:{port},bind=127.0.0.1,reuseaddr \"EXEC:mono {exe} --role {role}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true
                });
                string line;
                while ((line = socat.StandardError.ReadLine()) != null && !line.Contains("listening on")) { }
                socat.StandardError.BaseStream.CopyToAsync(Stream.Null);

                Console = Device.TCPDevice("127.0.0.1", port).Console;
                Console.Open();
                Assert.True(Console.IsOpen);
            }

            public void Dispose()
            {
                Console.Close();
                if (!socat.WaitForExit(500))
                {
                    socat.Kill();
                    socat.WaitForExit();
                }
            }
        }

        [Fact]
        public void GatewayInfoAndStatus()
        {
            using (var device = new StandIn("gateway"))
            {
                var gateway = new Gateway(device.Console);
                Assert.Equal(CommandStatus.Succeeded, gateway.ReadDeviceInfo());
                Assert.Equal(Device.Type.ModbusGateway, gateway.DeviceType);
                Assert.Equal("2.5.3", gateway.Version.ToString());
                Assert.Equal(new DateTime(2019, 5, 14), gateway.VersionDate);

                Assert.Equal(CommandStatus.Succeeded, gateway.ReadDeviceStatus());
                Assert.Equal(Gateway.HWVersion.DINGatewayV2, gateway.HardwareVersion);
                Assert.InRange(gateway.SupplyVoltage, 12f, 12.2f);
                Assert.Equal(Gateway.UARTMode.UART_8N1, gateway.RS485_UARTMode);
                Assert.InRange(gateway.LastPowerOn, DateTime.Now.AddMinutes(-1), DateTime.Now);
            }
        }

        [Fact]
        public void SentinelProgramIdCheckinAndName()
        {
            using (var device = new StandIn("sentinel"))
            {
                var sentinel = new Sentinel(device.Console);
                Assert.Equal(CommandStatus.Succeeded, sentinel.ReadDeviceInfo());
                Assert.Equal("SENTINEL ANALOG", sentinel.DeviceName);
                Assert.True(sentinel.CheckinIntervalSecondsSupported);
                Assert.Equal(CommandStatus.Succeeded, sentinel.WriteSlaveID(17));
                Assert.Equal(CommandStatus.Succeeded, sentinel.WriteCheckinInterval(Node.CheckinInterval.FOUR_MINUTES_THIRTY_SECONDS));
                Assert.Equal(CommandStatus.Succeeded, sentinel.WriteNodeName("Well4"));
                Assert.Equal(CommandStatus.InvalidArgument, sentinel.WriteSlaveID(241));
                Assert.Equal(CommandStatus.InvalidArgument, sentinel.WriteNodeName("Well 4"));
                Assert.Equal(CommandStatus.InvalidArgument, sentinel.WriteCheckinIntervalSeconds(4));

                var again = new Sentinel(device.Console);
                Assert.Equal(CommandStatus.Succeeded, again.ReadSlaveID());
                Assert.Equal(CommandStatus.Succeeded, again.ReadCheckinInterval());
                Assert.Equal(CommandStatus.Succeeded, again.ReadNodeName());
                Assert.Equal(17, again.SlaveID);
                Assert.Equal("4.5 minutes", again.CheckinIntervalString);
                Assert.Equal("Well4", again.NodeName);
            }
        }

        [Fact]
        public void SentinelHARTCheckinAlarmsAndPollingAddress()
        {
            using (var device = new StandIn("sentinelhart"))
            {
                var node = new SentinelHART(device.Console);
                Assert.Equal(CommandStatus.Succeeded, node.ReadDeviceInfo());
                Assert.True(node.DeviceInfoValid);
                Assert.Equal(CommandStatus.Succeeded, node.ReadDeviceSettings());
                Assert.Equal(CommandStatus.Succeeded, node.ReadProgramList());
                Assert.Equal(CommandStatus.Succeeded, node.AdaptiveReporting.Enable(4005, 10, AdaptiveReporting.ChangeDirection.DECREASE, 2.5f));
                Assert.Equal(AdaptiveReporting.ChangeDirection.DECREASE, node.AdaptiveReporting.Direction);
                Assert.Equal(CommandStatus.Succeeded, node.HARTAlarms.WriteHighAlarmThreshold(30));
                Assert.Equal(CommandStatus.Succeeded, node.HARTAlarms.WriteAlarmInterval(HARTAlarms.AlarmInterval.FIVE_SECONDS));

                Assert.Equal(CommandStatus.Succeeded, node.Checkin());
                Assert.True(node.HARTAlarms.HighAlarmActive);
                Assert.InRange(node.HARTDevice.Variables[0].Value, 37f, 47f);
                Assert.Equal(0x007B93u, node.HARTDevice.DeviceID);
                Assert.Equal(HARTAlarms.AlarmInterval.FIVE_SECONDS, node.HARTAlarms.Interval);

                // the instrument moves to address 3: the node finds it only once it polls there
                Assert.Equal(CommandStatus.Succeeded, node.HARTConfig.ChangeHARTDevicePollingAddress(0, 3));
                Assert.True(node.HARTConfig.ChangedHARTDevicePollingAddress);
                Assert.Equal(CommandStatus.Succeeded, node.Checkin());
                Assert.Equal(float.NegativeInfinity, node.HARTDevice.Variables[0].Value);
                Assert.Equal(CommandStatus.Succeeded, node.HARTConfig.ScanForHARTDevices());
                Assert.Equal(1 << 3, node.HARTConfig.ScannedHARTDeviceMask);
                Assert.Equal(CommandStatus.Succeeded, node.HARTConfig.WritePollingAddress(3));
                Assert.Equal(CommandStatus.InvalidArgument, node.HARTConfig.WritePollingAddress(16));
                Assert.Equal(CommandStatus.Succeeded, node.Checkin());
                Assert.Equal((byte)3, node.HARTDevice.PollingAddress);
            }
        }

        [Fact]
        public void RadioShowNetworkGroupAndMode()
        {
            using (var device = new StandIn("sentinelhart"))
            {
                var node = new SentinelHART(device.Console);
                Assert.Equal(CommandStatus.Succeeded, node.ReadDeviceInfo());
                Radio radio = node.Radio;
                Assert.Equal(CommandStatus.Succeeded, radio.ReadSettings());
                Assert.True(radio.ConfigurationSynced && radio.CalibrationValid && radio.EncryptionKeySynced);
                Assert.Equal(CommandStatus.Succeeded, radio.WriteNetworkGroupIndex(3));
                Assert.Equal(CommandStatus.Succeeded, radio.WriteNetworkIndex(5));
                Assert.Equal(CommandStatus.Succeeded, radio.WriteMode(Radio.RadioMode.SleepingNode));
                Assert.Equal(CommandStatus.InvalidArgument, radio.WriteMode(Radio.RadioMode.Gateway));

                var again = new SentinelHART(device.Console);
                Assert.Equal(CommandStatus.Succeeded, again.Radio.ReadConfiguration());
                Assert.Equal(16 + 8 * 3 + 5, again.Radio.Network);
                Assert.Equal(Radio.RadioMode.SleepingNode, again.Radio.Mode);
                Assert.Equal(CommandStatus.Succeeded, again.Radio.ReadStatus());
                Assert.Equal(Radio.RadioStatus.Connected, again.Radio.Status);
            }
        }
    }
}
