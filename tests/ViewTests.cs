using System.IO;
using ABB.Robotics.Tps.Windows.Forms;
using Xunit;

namespace TpsViewTorvavelInterface.Tests
{
    public class ViewTests
    {
        [Fact]
        public void InstallWithoutPowerSourcesSaysSoAndDisablesTheButtons()
        {
            string config = Path.Combine(Path.GetTempPath(), "no-power-source.cfg");
            File.WriteAllText(config, "SYS/CAB_TASKS/T_ROB1\n");
            using (Pendant p = new Pendant(config))
            {
                Assert.Equal("Could not find any Torvavel Integrated Power Source!", Pendant.Message);
                foreach (string b in new[] { "b_JobManager", "b_Backup", "b_Monitor" })
                    Assert.False(Pendant.Get<Button>(p.View, b).Enabled, b);
                Assert.Equal("Torvavel TPS Integrated", p.Window.Text);
            }
        }
    }
}
