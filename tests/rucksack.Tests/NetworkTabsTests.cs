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

    // The Main, Modem, MQTT, Sparkplug and GPS tabs against the stand-in device, as a user runs them.
    public class NetworkTabsTests : IClassFixture<StandardDevice>
    {
        private readonly RunningProgram p;

        public NetworkTabsTests(StandardDevice program)
        {
            p = program;
        }

        string Text(string control) => p.UI(() => p.Get<Control>(control).Text);

        void Type(string control, string text) => p.UI(() => p.Get<Control>(control).Text = text);

        // Runs a button's handler and waits for its busy dialog to come and go.
        void Click(string handler)
        {
            p.UI(() => p.Main.BeginInvoke(p.Handler(handler)));
            p.WaitUntilIdle();
        }

        // Answers the dialog the handler opens with one of its buttons, then waits until idle.
        void ClickAndAnswer(string handler, string answer)
        {
            var dialog = p.OpenDialog(handler, "frmDialog");
            p.UI(() => dialog.Controls.Find("pnlButtons", true)[0].Controls.Cast<Button>().First(b => b.Text == answer).PerformClick());
            p.WaitUntilIdle();
        }

        // R4: the node name applied is what a Refresh reads back; Defaults restores the factory name.
        [Fact]
        public void MainTabAppliesRefreshesAndRestores()
        {
            Type("tbNodeName", "Pump 7");
            Type("tbNTPServer", "time.example.org");
            Click("btnApplyRanger_Click");
            Type("tbNodeName", "edited");
            Click("btnRefreshRanger_Click");
            Assert.Equal("Pump 7", Text("tbNodeName"));
            Assert.Equal("time.example.org", Text("tbNTPServer"));
            ClickAndAnswer("btnSetRangerToDefaults_Click", "Yes");
            Assert.Equal("Ranger", Text("tbNodeName"));
            Assert.Equal("pool.ntp.org", Text("tbNTPServer"));
        }
    }
}
