using System.Linq;
using System.Windows.Forms;
using SFCore;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace rucksack.Tests
{
    public sealed class ModbusDevice : RunningProgram
    {
        public ModbusDevice() : base("Modbus") { }
    }

    // The program connected to the stand-in device, as a user connects it: Show all, COM7, Open.
    public class ConnectedProgramTests : IClassFixture<ModbusDevice>
    {
        private readonly RunningProgram p;

        public ConnectedProgramTests(ModbusDevice program)
        {
            p = program;
        }

        // The connect reads the device into the Main tab and shows the variant's tabs; Close
        // and Open again reads it anew.
        [Fact]
        public void ConnectReadsTheDeviceAndReconnects()
        {
            var tabs = p.Get<TabControl>("configurationTabControl");
            Assert.Equal("Ranger", p.UI(() => p.Get<TextBox>("tbNodeName").Text));
            Assert.Contains("Modbus", p.UI(() => tabs.TabPages.Cast<TabPage>().Select(t => t.Text).ToList()));

            p.UI(() => p.Get<Button>("btnClose").PerformClick());
            Assert.True(System.Threading.SpinWait.SpinUntil(() => p.UI(() => p.Get<Label>("comStatus").Text) == "USB Connection Closed", 10000));
            Assert.False(p.UI(() => p.Get<Button>("btnRefreshRanger").Enabled));

            p.UI(() => p.Get<Button>("btnOpen").PerformClick());
            p.WaitUntilIdle();
            Assert.Equal("Ranger", p.UI(() => p.Get<TextBox>("tbNodeName").Text));
        }
    }
}
