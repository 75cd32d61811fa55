using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using SFCore;
using Xunit;

namespace rucksack.Tests
{
    // A Modbus device whose modem firmware has an over-the-air update, with a newer firmware image
    // and a newer installer in the program's Firmware and Updates folders (~/Ranger Toolkit).
    public sealed class UpdatableDevice : RunningProgram, IDisposable
    {
        static readonly string Home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Ranger Toolkit");
        public static readonly string ImageFile = Path.Combine(Home, "Firmware", "v0.1.25-v2-modbus.fwi");
        static readonly string[] Files = { ImageFile, Path.Combine(Home, "Firmware", "v0.1.25-modbus.txt"), Path.Combine(Home, "Updates", "Ranger Toolkit Installer v1.2.0.exe") };

        public UpdatableDevice() : base(PutFiles("Modbus --modem mfw_nrf9160_1.1.2")) { }

        static string PutFiles(string deviceArguments)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Files[0]));
            Directory.CreateDirectory(Path.GetDirectoryName(Files[2]));
            File.WriteAllBytes(Files[0], Image(0, 1, 25, 6000));
            File.WriteAllText(Files[1], "v0.1.25: test release");
            File.WriteAllText(Files[2], "");
            return deviceArguments;
        }

        // An image as the serial loader boots it: header (magic, header and body size, version),
        // body, and a TLV area with the SHA-256 of header and body.
        static byte[] Image(byte major, byte minor, ushort revision, int size)
        {
            var image = new byte[32 + size + 40];
            BitConverter.GetBytes(0x96F3B83Du).CopyTo(image, 0);
            BitConverter.GetBytes((ushort)32).CopyTo(image, 8);
            BitConverter.GetBytes((uint)size).CopyTo(image, 12);
            image[20] = major;
            image[21] = minor;
            BitConverter.GetBytes(revision).CopyTo(image, 22);
            var body = new byte[size];
            new Random(size).NextBytes(body);
            body.CopyTo(image, 32);
            int end = 32 + size;
            new ushort[] { 0x6907, 40, 0x10, 32 }.SelectMany(BitConverter.GetBytes).ToArray().CopyTo(image, end);
            using (SHA256 sha = SHA256.Create())
            {
                sha.ComputeHash(image, 0, end).CopyTo(image, end + 8);
            }
            return image;
        }

        public new void Dispose()
        {
            base.Dispose();
            foreach (string file in Files)
            {
                File.Delete(file);
            }
        }
    }

    public class FirmwareAndTerminalTests : IClassFixture<UpdatableDevice>
    {
        private readonly RunningProgram p;

        public FirmwareAndTerminalTests(UpdatableDevice program)
        {
            p = program;
        }

        private Ranger Ranger => p.Get<Ranger>("ranger");

        private static T Get<T>(Form form, string name) => (T)RunningProgram.Get(form, name);

        // The indicators show the newer files; Update Firmware uploads the image through the
        // serial loader, and the device boots it (the stand-in checks the image's SHA-256).
        [Fact]
        public void FirmwareImageIsUploadedAndBooted()
        {
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => p.Get<Label>("toolkitUpdateAvailable").Visible), 10000));
            Assert.True(p.UI(() => p.Get<Label>("firmwareUpdateAvailable").Visible));

            Form update = p.OpenDialog("firmwareUpdateAvailable_Click", "frmUpdateFirmware");
            Assert.Equal(UpdatableDevice.ImageFile, p.UI(() => Get<TextBox>(update, "firmwareFilename").Text));
            Assert.Equal("v0.1.25: test release", p.UI(() => Get<TextBox>(update, "tbReleaseNotes").Text));
            p.UI(() => Get<Button>(update, "btnStartFirmwareUpdate").PerformClick());

            Form done = null;
            Assert.True(SpinWait.SpinUntil(() => (done = p.UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Firmware Update Successful"))) != null, 30000));
            Assert.EndsWith("Firmware Updated Successfully to v0.1.25-v2-modbus", p.UI(() => Get<Label>(done, "lblText").Text));
            p.UI(() => done.Close());
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => !update.Visible), 10000));
            p.WaitUntilIdle();
            Assert.Equal("v0.1.25-v2-modbus", Ranger.FirmwareVersion.FullString);
            Assert.False(p.UI(() => p.Get<Label>("firmwareUpdateAvailable").Visible));
        }

        // The modem's over-the-air update downloads, and the device comes back with the new
        // modem firmware.
        [Fact]
        public void ModemFirmwareIsUpdatedOverTheAir()
        {
            Assert.True(SpinWait.SpinUntil(() => Ranger.Modem.State == Modem.STATE.ONLINE, 20000));
            Form ota = p.OpenDialog("modemUpdateAvailable_Click", "frmOTAFWUpdate");
            var start = Get<Button>(ota, "btnStartFirmwareUpdate");
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => start.Enabled), 10000));
            p.UI(() => start.PerformClick());

            var message = Get<Label>(ota, "lblupdateProgressMessage");
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => message.Text) == "Modem Firmware Updated Successfully to mfw_nrf9160_1.1.4", 30000));
            p.UI(() => ota.Close());
            p.WaitUntilIdle();
        }

        // A command typed into the terminal reaches the device, and its answer shows.
        [Fact]
        public void TypedCommandIsAnsweredInTheTerminal()
        {
            p.UI(p.Handler("terminalMenuItem_Click"));
            Form terminal = p.Get<Form>("terminal");
            var text = Get<RichTextBox>(terminal, "terminalText");
            var keyPress = typeof(frmTerminal).GetMethod("terminalText_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            var keyDown = typeof(frmTerminal).GetMethod("terminalText_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            p.UI(() =>
            {
                foreach (char c in "node name Pump7")
                {
                    keyPress.Invoke(terminal, new object[] { text, new KeyPressEventArgs(c) });
                }
                keyDown.Invoke(terminal, new object[] { text, new KeyEventArgs(Keys.Enter) });
            });
            Assert.True(SpinWait.SpinUntil(() => p.UI(() => text.Text).Contains("node name Pump7\nNode Name: Pump7\n"), 10000));
            Assert.True(p.UI(() => terminal.Visible));
        }
    }
}
