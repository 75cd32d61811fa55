using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BralaDor.Properties;
using Xunit;

namespace BralaDor.Tests
{
    // Installs the driver stand-in into a scratch folder (its own Program Files and Mono registry),
    // then runs the program's main window on its own UI thread there, as Program.Main does.
    public sealed class RunningProgram : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "bralador-tests-" + Guid.NewGuid().ToString("N"));
        public frmMain Main;

        public RunningProgram()
        {
            string output = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", Path.Combine(Folder, "pf"));
            Environment.SetEnvironmentVariable("PROGRAMFILES_X86", Path.Combine(Folder, "pf"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "registry"));
            var install = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(output, "install-vsport.sh") + "\" \"" + Path.Combine(output, "VSPortLib.dll") + "\"") { UseShellExecute = false });
            install.WaitForExit();
            Assert.Equal(0, install.ExitCode);
            // The ports' names are links in the working directory.
            Environment.CurrentDirectory = Folder;

            var ui = new Thread(() => { Main = new frmMain(); Application.Run(Main); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(SpinWait.SpinUntil(() => File.Exists("COM101") && File.Exists("COM102") && Text("ConnectionStatusMessage2") == "Ready for Connection", 20000));
        }

        public T Field<T>(string name)
        {
            return (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
        }

        public string Text(string label)
        {
            return Main == null || !Main.IsHandleCreated ? null : (string)Main.Invoke(new Func<string>(() => Field<Label>(label).Text));
        }

        public void Dispose()
        {
            Main.Invoke(new Action(() => typeof(frmMain).GetMethod("exitToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, EventArgs.Empty })));
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Folder, true);
        }
    }

    public class TrayProgramTests : IClassFixture<RunningProgram>
    {
        private readonly RunningProgram program;

        public TrayProgramTests(RunningProgram program)
        {
            this.program = program;
        }

        // At start the window finds the driver's DLL file and its ActiveX registration.
        [Fact]
        public void StartDetectsTheVirtualSerialPortDriver()
        {
            Assert.True(program.Main.VSPortDLLFileExists);
            Assert.True(program.Main.VSPortAxFound);
            Assert.Equal(new Version(10, 0), program.Main.VSPortAx_Version);
            Assert.Contains("InprocServer32]=" + Path.Combine(program.Folder, "pf"), program.Main.VSPortRegistryKeys);
        }

        // Two other programs open the two ports; bytes written into one arrive at the other.
        [Fact]
        public void PortsAreBridgedBothWays()
        {
            using (var cloud = new FileStream("COM101", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            using (var field = new FileStream("COM102", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                Assert.True(SpinWait.SpinUntil(() => program.Text("ConnectionStatusMessage1") == "Connected to mono-sgen" && program.Text("ConnectionStatusMessage2") == "Connected to mono-sgen", 5000));
                Assert.Equal("ping", Cross(cloud, field, "ping"));
                Assert.Equal("pong", Cross(field, cloud, "pong"));
            }
            Assert.True(SpinWait.SpinUntil(() => program.Text("ConnectionStatusMessage1") == "Ready for Connection", 5000));
        }

        private static string Cross(FileStream from, FileStream to, string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            from.Write(data, 0, data.Length);
            from.Flush();
            var received = new StringBuilder();
            Task reading = Task.Run(() =>
            {
                byte[] buffer = new byte[16];
                while (received.Length < text.Length)
                    received.Append(Encoding.ASCII.GetString(buffer, 0, to.Read(buffer, 0, buffer.Length)));
            });
            reading.Wait(5000);
            return received.ToString();
        }

        // The tray menu's Notifications item is kept in the settings between runs.
        [Fact]
        public void NotificationsChoiceIsSaved()
        {
            bool before = Settings.Default.notificationsEnabled;
            var item = program.Field<ToolStripMenuItem>("notificationsToolStripMenuItem");
            program.Main.Invoke(new Action(() => item.PerformClick()));
            Settings.Default.Reload();
            Assert.Equal(!before, Settings.Default.notificationsEnabled);
            program.Main.Invoke(new Action(() => item.PerformClick()));
            Settings.Default.Reload();
            Assert.Equal(before, Settings.Default.notificationsEnabled);
        }
    }
}
