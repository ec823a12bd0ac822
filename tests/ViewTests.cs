/*
 * Checks what the view does at install and when a task or arc system is chosen, against the
 * controller configuration the Pendant constructor loads. The cases are no power source, tasks
 * with their arc systems filling the two combo boxes, an arc system on an I/O unit that is no
 * power source, and Job Manager opened without grants. Each case checks the last message box text
 * and the button states.
 */
using System.IO;
using System.Linq;
using ABB.Robotics.Controllers.RapidDomain;
using PendantStubs;
using ABB.Robotics.Tps.Windows.Forms;
using Xunit;

namespace TpsViewTorvavelInterface.Tests
{
    public class ViewTests
    {
        [Fact]
        public void InstallWithoutPowerSourcesSaysSoAndDisablesTheButtons()
        {
            // The configuration holds only a task entry, so install finds no power source at all.
            string config = Path.Combine(Path.GetTempPath(), "no-power-source.cfg");
            File.WriteAllText(config, "SYS/CAB_TASKS/T_ROB1\n");
            using (Pendant p = new Pendant(config))
            {
                Assert.Equal("Could not find any Torvavel Integrated Power Source!", Pendant.Message);
                foreach (string b in new[] { "b_JobManager", "b_Backup", "b_Monitor" })
                    Assert.False(Pendant.Get<Button>(p.View, b).Enabled, b);
                // The window title still comes from the view even though install found nothing to
                // run.
                Assert.Equal("Torvavel TPS Integrated", p.Window.Text);
            }
        }

        [Fact]
        public void InstallListsTheTasksAndTheirArcSystems()
        {
            using (Pendant p = new Pendant())
            {
                ComboBox tasks = Pendant.Get<ComboBox>(p.View, "m_SelectTask");
                ComboBox arcSystems = Pendant.Get<ComboBox>(p.View, "m_SelectArcSystem");
                Assert.Equal(new object[] { "T_ROB1", "T_ROB2" }, tasks.Items.Cast<object>());
                Assert.Equal(new object[] { "ARC1", "ARC2" }, arcSystems.Items.Cast<object>());
                // Choosing T_ROB2 narrows the arc system list to that task's own, here only ARC1.
                tasks.SelectedIndex = 1;
                Assert.Equal(new object[] { "ARC1" }, arcSystems.Items.Cast<object>());
            }
        }

        [Fact]
        public void AnArcSystemOnAnIOUnitThatIsNoPowerSourceIsNotRunning()
        {
            using (Pendant p = new Pendant())
            {
                // ARC2, the second entry, sits on IOUnit3, which is not a running power source.
                Pendant.Get<ComboBox>(p.View, "m_SelectArcSystem").SelectedIndex = 1;
                Assert.Equal("The I/O unit IOUnit3 is not running!", Pendant.Message);
                foreach (string b in new[] { "b_JobManager", "b_Backup", "b_Monitor" })
                    Assert.False(Pendant.Get<Button>(p.View, b).Enabled, b);
                // The program starting and stopping does not enable them again.
                ControllerStandIn.SetExecutionStatus(ExecutionStatus.Running);
                ControllerStandIn.SetExecutionStatus(ExecutionStatus.Stopped);
                foreach (string b in new[] { "b_JobManager", "b_Backup", "b_Monitor" })
                    Assert.False(Pendant.Get<Button>(p.View, b).Enabled, b);
            }
        }

        [Fact]
        public void WithoutGrantsJobManagerSaysWhichGrantIsMissing()
        {
            using (Pendant p = new Pendant())
            {
                ControllerStandIn.DenyGrants(true);
                Pendant.Click(p.View, "b_JobManager_Click");
                Assert.Equal("UAS: The operation was not allowed for the given user.\nMissing grant: IO write access.", Pendant.Message);
                // _JobManager stays null, so the form is not created when the grant check fails.
                Assert.Null(Pendant.Get<JobManagerForm>(p.View, "_JobManager"));
            }
        }
    }
}
