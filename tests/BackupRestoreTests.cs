using System.IO;
using System.Linq;
using DialogResult = System.Windows.Forms.DialogResult;
using System.Xml;
using ABB.Robotics.Tps.Windows.Forms;
using PendantStubs;
using TpsViewTorvavelInterface.ControllerHelpers;
using TpsViewTorvavelInterface.FPHelpers;
using TpsViewTorvavelInterface.TorvavelHelpers;
using Xunit;

namespace TpsViewTorvavelInterface.Tests
{
    public class BackupRestoreTests
    {
        [Fact]
        public void BackupAsksForTheLinesFirstThenWritesThePowerSourcesJobsToTheFolderChosen()
        {
            using (Pendant p = new Pendant())
            {
                Pendant.Click(p.View, "b_Backup_Click");
                Assert.Equal("You must first update the characteristics using the Update menu in the Job Manager!", Pendant.Message);
                Assert.Null(Pendant.Get<BackupRestoreForm>(p.View, "_BackupRestore"));

                SaveLines(p);
                BackupRestoreForm br = OpenBackupRestore(p);
                Pendant.Click(br, "mb_Backup_Click");
                BackupSelectForm bs = Pendant.Get<BackupSelectForm>(br, "_BackupSelect");
                Pendant.Click(bs, "b_BackupPath_Click");
                GTPUFolderBrowserDialog folders = Pendant.Get<GTPUFolderBrowserDialog>(bs, "d_BackupPath");
                folders.Pick("Arc/");
                folders.Ok();
                Pendant.Click(bs, "b_BackupFile_Click");
                AlphaPad pad = Pendant.Get<AlphaPad>(bs, "d_alphaPad");
                pad.SelectedText = "Jobs.xml";
                pad.Ok();
                Backup(p, br, bs);

                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(Data(p).HOMEArcDirectoryName, "Jobs.xml"));
                Assert.Equal(new[] { "1", "2", "5", "12", "20" }, Texts(doc, "/Jobs/List/Job/JobNumber"));
                Assert.Equal(new[] { "Fillet 3mm", "Butt 2mm", "Alu lap 4 mm", "Root run", "Stainless 2 mm" }, Texts(doc, "/Jobs/List/Job/ScheduleName"));
                Assert.Equal(new[] { "8", "6.5", "9", "4", "5.5" }, Texts(doc, "/Jobs/List/Job/List/JobItem[ConstantName='HOST_TAG_JOB_MIG_VDCOMMAND']/Value"));
            }
        }

        [Fact]
        public void RestoreOfAnEditedBackupPutsTheEditIntoThePowerSourceAndTheJobList()
        {
            using (Pendant p = new Pendant())
            {
                BackupRestoreForm br = BackupEditAndRestore(p, false);
                Assert.Equal(7.5, JobValue(p, 2, "HOST_TAG_JOB_MIG_VDCOMMAND"));
                Assert.Equal(TorvavelJobType.NotProgrammed, JobType(p, 12));

                Pendant.Click(br, "m_BackupRestoreClose_Click");
                Pendant.Click(p.View, "b_JobManager_Click");
                ListView list = Pendant.Get<ListView>(Pendant.Get<JobManagerForm>(p.View, "_JobManager"), "lv_JobList");
                Assert.Equal(new[] { "1 8", "2 7.5", "5 9", "20 5.5" },
                    list.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text));
            }
        }

        [Fact]
        public void ADataBaseMismatchAnsweredNoLeavesThePowerSourceAndTheSchedulesAsTheyWere()
        {
            using (Pendant p = new Pendant())
            {
                BackupRestoreForm br = BackupEditAndRestore(p, true);
                Assert.Equal(6.5, JobValue(p, 2, "HOST_TAG_JOB_MIG_VDCOMMAND"));
                Assert.Equal(TorvavelJobType.MIGStandard, JobType(p, 12));
                Assert.Equal("Root run", Schedule(p, 12, "ScheduleName"));
                Assert.Contains(",108.33,", Schedule(p, 2, "Settings"));
            }
        }

        private static CommonData Data(Pendant p) { return Pendant.Get<CommonData>(p.View, "_CommonData"); }

        /// <summary>Job Manager without saved lines reads them from the power source; then it is closed.</summary>
        private static void SaveLines(Pendant p)
        {
            Pendant.Click(p.View, "b_JobManager_Click");
            JobManagerForm jm = Pendant.Get<JobManagerForm>(p.View, "_JobManager");
            Assert.True(Pendant.Until(() => Data(p).TimerProcess == null, 60000));
            Pendant.Click(jm, "m_Close_Click");
        }

        private static BackupRestoreForm OpenBackupRestore(Pendant p)
        {
            Pendant.Click(p.View, "b_Backup_Click");
            return Pendant.Get<BackupRestoreForm>(p.View, "_BackupRestore");
        }

        private static void Backup(Pendant p, BackupRestoreForm br, BackupSelectForm bs)
        {
            Pendant.Click(bs, "m_Backup_Click");
            Assert.True(Pendant.Until(() => Pendant.Get<BackupSelectForm>(br, "_BackupSelect") == null && Data(p).TimerProcess == null, 60000));
        }

        /// <summary>Backs up to the default file, saves an edited copy beside it (job 2's wire feed 7.5, job 12
        /// removed, and with mismatch another database version), and restores that copy, answering No to a
        /// mismatch.</summary>
        private static BackupRestoreForm BackupEditAndRestore(Pendant p, bool mismatch)
        {
            SaveLines(p);
            BackupRestoreForm br = OpenBackupRestore(p);
            Pendant.Click(br, "mb_Backup_Click");
            Backup(p, br, Pendant.Get<BackupSelectForm>(br, "_BackupSelect"));
            Assert.Equal("Root run", Schedule(p, 12, "ScheduleName"));

            string file = Path.Combine(Data(p).HOMEArcDirectoryName, "Torvavel_EIP/Backup_PowerSource1.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            doc.SelectSingleNode("/Jobs/List/Job[JobNumber=2]/List/JobItem[ConstantName='HOST_TAG_JOB_MIG_VDCOMMAND']/Value").InnerText = "7.5";
            XmlNode job12 = doc.SelectSingleNode("/Jobs/List/Job[JobNumber=12]");
            job12.ParentNode.RemoveChild(job12);
            if (mismatch) doc.SelectSingleNode("/Jobs/DataBaseVersion").InnerText = "0.99";
            doc.Save(Path.Combine(Path.GetDirectoryName(file), "Edited.xml"));

            Pendant.Click(br, "mb_Restore_Click");
            RestoreSelectForm rs = Pendant.Get<RestoreSelectForm>(br, "_RestoreSelect");
            Pendant.Click(rs, "b_BackupFile_Click");
            GTPUOpenFileDialog open = Pendant.Get<GTPUOpenFileDialog>(rs, "d_RestoreFile");
            Assert.Equal(file, open.FileName);
            open.Pick("Edited.xml");
            open.Ok();
            Pendant.Click(rs, "m_Restore_Click");
            if (mismatch)
            {
                Assert.Equal("DB Mismatch!", GTPUMessageBox.LastShown.Caption);
                GTPUMessageBox.LastShown.Press(DialogResult.No);
            }
            Assert.True(Pendant.Until(() => Pendant.Get<RestoreSelectForm>(br, "_RestoreSelect") == null, 60000));
            Pendant.Until(() => Data(p).TimerProcess == null, 10000);
            Assert.Same(br, TpsForm.CurrentView);
            return br;
        }

        /// <summary>Loads the slot on the power source and reads one of its job registers.</summary>
        private static double JobValue(Pendant p, int job, string tag)
        {
            Assert.True(Data(p).TorvavelManagerData.LoadJob(job));
            return PowerSource.Of("PowerSource1").Read(tag);
        }

        private static TorvavelJobType JobType(Pendant p, int job)
        {
            string name;
            return Data(p).TorvavelManagerData.LoadJobGetJobType(job, out name);
        }

        private static string Schedule(Pendant p, int job, string item)
        {
            using (ConfigurationDatabaseHelper cdh = new ConfigurationDatabaseHelper(Data(p).ControllerData))
                return cdh.Get_TORVAVEL_WELD_SCHEDULES(1, 1, TorvavelPowerSourceMode.Job, job, item);
        }

        private static string[] Texts(XmlDocument doc, string xpath)
        {
            return doc.SelectNodes(xpath).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }
    }
}
