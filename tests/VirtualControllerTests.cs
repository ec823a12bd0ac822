/*
 * Runs the view on a virtual controller, Pendant's isVirtual, and follows one path through it. The
 * buttons stay disabled until RAPID has run and stopped once. Job Manager then lists three jobs
 * with its Edit and Update menus off, and Backup/Restore shows both buttons off. Backup through
 * its select screen still writes a file, and Job Manager opens again after the VC job file is
 * deleted.
 */
using System.IO;
using System.Linq;
using ABB.Robotics.Controllers.RapidDomain;
using ABB.Robotics.Tps.Windows.Forms;
using PendantStubs;
using TpsViewTorvavelInterface.ControllerHelpers;
using TpsViewTorvavelInterface.FPHelpers;
using TpsViewTorvavelInterface.TorvavelHelpers;
using Xunit;

namespace TpsViewTorvavelInterface.Tests
{
    public class VirtualControllerTests
    {
        [Fact]
        public void AfterARapidStopJobManagerListsTheVCJobsAndBackupAndRestoreStayDisabled()
        {
            using (Pendant p = new Pendant(null, true))
            {
                Button jobManager = Pendant.Get<Button>(p.View, "b_JobManager");
                // On the virtual controller a running-then-stopped cycle is what enables Job
                // Manager.
                Assert.False(jobManager.Enabled);
                ControllerStandIn.SetExecutionStatus(ExecutionStatus.Running);
                ControllerStandIn.SetExecutionStatus(ExecutionStatus.Stopped);
                Assert.True(jobManager.Enabled);

                Pendant.Click(p.View, "b_JobManager_Click");
                JobManagerForm form = Pendant.Get<JobManagerForm>(p.View, "_JobManager");
                ListView jobs = Pendant.Get<ListView>(form, "lv_JobList");
                // Each row is joined as number, name and values with "|"; only slots 1, 2 and 5
                // are listed.
                Assert.Equal(new[] { "1|MIGStandard|8|8|8|197|21.3", "2|MIGPulse|6.5|6.5|6.5|170|20.7", "5|MIGPulse|9|9|9|142|20.4" },
                    jobs.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<System.Windows.Forms.ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                // The schedule name for job 1 is read from the configuration database; using
                // disposes the helper right after.
                using (ConfigurationDatabaseHelper cdh = new ConfigurationDatabaseHelper(new ABB.Robotics.Controllers.Controller()))
                    Assert.Equal("Fillet 3mm", cdh.Get_TORVAVEL_WELD_SCHEDULES(1, 1, TorvavelPowerSourceMode.Job, 1, "ScheduleName"));
                Assert.False(Pendant.Get<MenuItem>(form, "m_Edit").Enabled);
                Assert.False(Pendant.Get<MenuItem>(form, "m_Update").Enabled);
                // Another stop while the form is open does not turn Edit back on.
                ControllerStandIn.SetExecutionStatus(ExecutionStatus.Running);
                ControllerStandIn.SetExecutionStatus(ExecutionStatus.Stopped);
                Assert.False(Pendant.Get<MenuItem>(form, "m_Edit").Enabled);
                Pendant.Click(form, "m_Close_Click");

                Pendant.Click(p.View, "b_Backup_Click");
                BackupRestoreForm backupRestore = Pendant.Get<BackupRestoreForm>(p.View, "_BackupRestore");
                Assert.False(Pendant.Get<Button>(backupRestore, "b_Backup").Enabled);
                Assert.False(Pendant.Get<Button>(backupRestore, "b_Restore").Enabled);

                // Backup's own screen gets the VC jobs and writes them.
                CommonData data = Pendant.Get<CommonData>(p.View, "_CommonData");
                Pendant.Click(backupRestore, "mb_Backup_Click");
                Pendant.Click(Pendant.Get<BackupSelectForm>(backupRestore, "_BackupSelect"), "m_Backup_Click");
                Assert.True(File.Exists(Path.Combine(data.BackupFilePath, data.BackupFileName)));
                Pendant.Click(backupRestore, "m_BackupRestoreClose_Click");

                // Without the VC job file Job Manager still opens, with the schedules as they are.
                File.Delete(data.VCJobFile);
                Pendant.Click(p.View, "b_JobManager_Click");
                // Still three jobs are listed after VCJobFile is deleted.
                Assert.Equal(3, Pendant.Get<ListView>(Pendant.Get<JobManagerForm>(p.View, "_JobManager"), "lv_JobList").Items.Count);
            }
        }
    }
}
