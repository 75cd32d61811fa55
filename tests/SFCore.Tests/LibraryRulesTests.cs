using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace SFCore.Tests
{
    public class LibraryRulesTests
    {
        // Sends one command through ConsoleVT102 and answers it with the given device lines once it is on the wire.
        static CommandStatus Exchange(Command command, FakeTransport link, params string[] lines)
        {
            var console = new ConsoleVT102(link);
            new Ranger(console);
            Task<CommandStatus> sending = Task.Run(() => console.EnqueueCommandWait(command));
            foreach (string line in lines)
            {
                int before = link.Sent.Count;
                SpinWait.SpinUntil(() => console.CommandPending, 2000);
                link.Feed(line);
                // A device answers a continuation after it has read it, not in the same instant.
                if (SpinWait.SpinUntil(() => link.Sent.Count > before || sending.IsCompleted, 200))
                {
                    Thread.Sleep(50);
                }
            }
            Assert.True(sending.Wait(3000));
            console.Close();
            return sending.Result;
        }

        [Fact]
        public void CommandLineHandlingFollowsTheHandlerFlags()
        {
            var link = new FakeTransport();
            Assert.Equal(CommandStatus.Succeeded, Exchange(new Command("status", 2000, (s, a) => a.Success = a.Line == "ok"), link, "> noise\r\n", "ok\r\n"));
            Assert.Equal("status\r", link.Sent[0]);

            link = new FakeTransport();
            var confirm = new Command("factory reset", 2000, (s, a) => { a.Continue = a.Line == "Are you sure?"; a.ContinueText = "y"; a.Success = a.Line == "done"; });
            Assert.Equal(CommandStatus.Succeeded, Exchange(confirm, link, "Are you sure?\r\n", "done\r\n"));
            Assert.Contains("y\r", link.Sent);

            Assert.Equal(CommandStatus.Exception, Exchange(new Command("bad", 2000, (s, a) => { a.Exception = true; a.Success = true; }), new FakeTransport(), "error\r\n"));
            Assert.Equal(CommandStatus.AuthenticationRequired, Exchange(new Command("status", 2000, (s, a) => a.Success = true), new FakeTransport(), "Shell is locked. Use 'unlock' to enter shell password\r\n"));
            Assert.Equal(CommandStatus.TimedOut, Exchange(new Command("silent", 100, (s, a) => { }), new FakeTransport(), "unrelated\r\n"));
        }

        [Fact]
        public void ReplyArrivingWithinTheWriteIsMatchedToItsCommand()
        {
            var console = new ConsoleVT102(new FakeTransport { Reply = "ok\r\n" });
            Assert.Equal(CommandStatus.Succeeded, console.EnqueueCommandWait(new Command("status", 1000, (s, a) => a.Success = a.Line == "ok")));
            console.Close();

            var nodeConsole = new Console(new FakeTransport { Reply = "ok\r\n" });
            Assert.Equal(CommandStatus.Succeeded, nodeConsole.EnqueueCommandWait(new Command("status", 1000, (s, a) => a.Success = a.Line == "ok")));
            nodeConsole.Close();
        }

        // Hands one reply line to a class's own line parser, as the console does.
        static CommandLineEventArgs Reply(object owner, string parser, string line)
        {
            var args = new CommandLineEventArgs(line);
            owner.GetType().GetMethod(parser, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, args });
            return args;
        }

        [Fact]
        public void ModemTimersAndNTPClockKeepTheirUnits()
        {
            var ranger = new Ranger();
            Reply(ranger.Modem, "ModemShowParser", "Modem PSM TAU req: 01:00:00");
            Reply(ranger.Modem, "ModemShowParser", "Modem PSM Active: 00:01:30");
            Assert.Equal(3600u, ranger.Modem.PSMTAURequested_sec);
            Assert.Equal(90u, ranger.Modem.PSMActiveProvided_sec);

            Reply(ranger.Modem, "ModemShowParser", "Modem Cell UTC Time: (no service since reboot)");
            Reply(ranger.NTP, "NTPShowParser", "NTP Time: Mar 5 14:07:09 2024");
            Assert.InRange(ranger.NTP.UTCTime, new DateTime(2024, 3, 5, 14, 7, 9), new DateTime(2024, 3, 5, 14, 8, 9));
            Assert.Equal(ranger.NTP.UTCTime.Date, ranger.NTP.LocalTime.Date);
        }

        [Fact]
        public void ClosingReplyLinesGiveTheCommandsOutcome()
        {
            var ranger = new Ranger();
            Assert.True(Reply(new Gateway(), "InfoParser", "GATEWAY mbLoader X01.02 2019-05-14").Success);
            Assert.True(Reply(ranger.RelayControl, "TriggerImportParser", "Failed importing Relay Control Triggers from CSV").Exception);
            Assert.True(Reply(ranger.ReportTriggers, "TriggerImportParser", "Aborted loading Report Triggers CSV!").Exception);
            Assert.False(Reply(ranger.ReportTriggers, "TriggerImportParser", "Imported 2 Report Triggers from CSV").Exception);
        }

        [Fact]
        public void ConsoleTurnsBytesIntoLinesAndVT102Events()
        {
            var console = new ConsoleVT102(new FakeTransport());
            var lines = new List<string>();
            var events = new List<string>();
            console.ConsoleLineReceived += (s, a) => lines.Add(a.Line);
            console.ConsoleDisplayAttributesReceived += (s, a) => events.Add(a.Attribute.ToString());
            console.ConsoleCursorControlReceived += (s, a) => events.Add(a.Direction + ":" + a.Count);
            console.ConsoleEraseTextReceived += (s, a) => events.Add(a.Type.ToString());
            var link = (FakeTransport)console.Transport;

            link.Feed("ab\x1b[1;31mc\x1b[2D");
            link.Feed("X\x1b[K\r\nsecond\n");

            Assert.Equal(new[] { "aX", "second" }, lines);
            Assert.Equal(new[] { "Bright", "ForegroundRed", "Backward:2", "EndOfLine" }, events);
            console.Close();
        }

        [Fact]
        public void Crc16CcittChecksTheMCUBootSerialFrame()
        {
            Assert.Equal(0x31C3, Crc16Ccitt.ComputeChecksum(System.Text.Encoding.ASCII.GetBytes("123456789")));

            var boot = new MCUBoot(new Ranger());
            byte[] message = { 0x00, 0x00, 0x00, 0x02, 0x00, 0x00, 0x00, 0x00, 0xA0, 0xA1 };
            var build = typeof(MCUBoot).GetMethod("build_nmp_serial_packet", BindingFlags.NonPublic | BindingFlags.Instance);
            byte[] frame = (byte[])build.Invoke(boot, new object[] { message });
            byte[] payload = Convert.FromBase64String(System.Text.Encoding.ASCII.GetString(frame, 2, frame.Length - 3));
            Assert.Equal(new byte[] { 0x00, 0x0C }, new[] { payload[0], payload[1] });
            Assert.Equal(new byte[] { 0xD8, 0x56 }, new[] { payload[12], payload[13] });
        }

        [Fact]
        public void VersionStringsParse()
        {
            var v = new Ranger.Version("v0.1.9-11-gabc123-v2-modbus");
            Assert.Equal((0, 1, 9, 11, "abc123"), (v.Major, v.Minor, v.Revision, v.CommitsAhead, v.CommitHash));
            Assert.Equal(Ranger.HWRevision.v2, v.HWRevision);
            Assert.Equal(Ranger.Variant.Modbus, v.Variant);
            Assert.False(v.OldMemoryMap);
            Assert.True(new Ranger.Version("v0.1.9-A").OldMemoryMap);
            Assert.False(new Ranger.Version().Parse("1.2"));
            Assert.True(new Ranger.Version("v0.1.13-46").CompareTo(new Ranger.Version(0, 1, 13, 45)) > 0);

            var radio = new SFCore.Version("2.5.1");
            Assert.Equal("2.5.1", radio.ToString());
            Assert.Equal(2.0501m, radio.Number);
        }

        [Fact]
        public void CopiedRegisterChangesItsOwnByteOrderOnly()
        {
            var register = new Register(Register.Type.UInt32, 4005, "PV", 0x11223344u);
            var copy = new Register(register);
            copy.ValueEndian = Register.Endian.LowWordLowByte;
            Assert.Equal(0x44332211u, copy.Value.uint32);
            Assert.Equal(0x11223344u, register.Value.uint32);
        }
    }
}
