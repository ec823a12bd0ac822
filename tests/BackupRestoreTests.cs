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
                // Before any lines are saved, the backup button only shows a message and leaves
                // _BackupRestore unset.
                Pendant.Click(p.View, "b_Backup_Click");
                Assert.Equal("You must first update the characteristics using the Update menu in the Job Manager!", Pendant.Message);
                Assert.Null(Pendant.Get<BackupRestoreForm>(p.View, "_BackupRestore"));

                SaveLines(p);
                BackupRestoreForm br = OpenBackupRestore(p);
                Pendant.Click(br, "mb_Backup_Click");
                BackupSelectForm bs = Pendant.Get<BackupSelectForm>(br, "_BackupSelect");
                Pendant.Click(bs, "b_BackupPath_Click");
                GTPUFolderBrowserDialog folders = Pendant.Get<GTPUFolderBrowserDialog>(bs, "d_BackupPath");
                // Picking "Arc/" and then "Jobs.xml" puts the file at
                // HOMEArcDirectoryName/Jobs.xml, where the next step loads it.
                folders.Pick("Arc/");
                folders.Ok();
                Pendant.Click(bs, "b_BackupFile_Click");
                AlphaPad pad = Pendant.Get<AlphaPad>(bs, "d_alphaPad");
                pad.SelectedText = "Jobs.xml";
                pad.Ok();
                Backup(p, br, bs);

                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(Data(p).HOMEArcDirectoryName, "Jobs.xml"));
                // Job number, schedule name and wire feed are compared position by position, so
                // the three arrays must stay in the same job order.
                Assert.Equal(new[] { "1", "2", "5", "12", "20" }, Texts(doc, "/Jobs/List/Job/JobNumber"));
                Assert.Equal(new[] { "Fillet 3mm", "Butt 2mm", "Alu lap 4 mm", "Root run", "Stainless 2 mm" }, Texts(doc, "/Jobs/List/Job/ScheduleName"));
                Assert.Equal(new[] { "8", "6.5", "9", "4", "5.5" }, Texts(doc, "/Jobs/List/Job/List/JobItem[ConstantName='HOST_TAG_JOB_MIG_VDCOMMAND']/Value"));

                // A file that cannot be written is told, not passed over.
                Pendant.Click(br, "mb_Backup_Click");
                bs = Pendant.Get<BackupSelectForm>(br, "_BackupSelect");
                Pendant.Click(bs, "b_BackupFile_Click");
                pad = Pendant.Get<AlphaPad>(bs, "d_alphaPad");
                // The "missing" subfolder is never created, so the write fails and the form must
                // report the path as typed.
                pad.SelectedText = "missing/Jobs.xml";
                pad.Ok();
                Backup(p, br, bs);
                Assert.Equal("Failed to write the backup file: missing/Jobs.xml", Pendant.Message);
            }
        }

        [Fact]
        public void OpenedWhileTheProgramRunsBackupAndRestoreStartDisabled()
        {
            using (Pendant p = new Pendant())
            {
                SaveLines(p);
                // The running state alone does not enable the main view's button; re-selecting the
                // arc system does, so the form can open at all.
                ControllerStandIn.SetExecutionStatus(ABB.Robotics.Controllers.RapidDomain.ExecutionStatus.Running);
                // Choosing the arc system again enables the main view's button.
                Pendant.Call(p.View, "m_SelectArcSystem_Changed", null, System.EventArgs.Empty);
                BackupRestoreForm br = OpenBackupRestore(p);
                Assert.False(Pendant.Get<Button>(br, "b_Backup").Enabled);
                Assert.False(Pendant.Get<Button>(br, "b_Restore").Enabled);
            }
        }

        [Fact]
        public void RestoreOfAnEditedBackupPutsTheEditIntoThePowerSourceAndTheJobList()
        {
            using (Pendant p = new Pendant())
            {
                // mismatch false: no database prompt is answered, and the edited copy is restored
                // as a whole.
                BackupRestoreForm br = BackupEditAndRestore(p, false);
                Assert.Same(br, TpsForm.CurrentView);
                Assert.Equal(7.5, JobValue(p, 2, "HOST_TAG_JOB_MIG_VDCOMMAND"));
                Assert.Equal(TorvavelJobType.NotProgrammed, JobType(p, 12));

                Pendant.Click(br, "m_BackupRestoreClose_Click");
                Pendant.Click(p.View, "b_JobManager_Click");
                ListView list = Pendant.Get<ListView>(Pendant.Get<JobManagerForm>(p.View, "_JobManager"), "lv_JobList");
                // Each entry is the item text (job number) plus sub-item 2 (wire feed). Job 12 has
                // gone and job 2 shows the edited 7.5.
                Assert.Equal(new[] { "1 8", "2 7.5", "5 9", "20 5.5" },
                    list.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text));
            }
        }

        [Fact]
        public void ARestoreGoesOnPastALineWithoutFeederLimitsAndTellsOfAJobItCannotRestore()
        {
            using (Pendant p = new Pendant())
            {
                SaveLines(p);
                // The saved line of job 1 has no feeder limits.
                XmlDocument lines = new XmlDocument();
                lines.Load(Data(p).LocalMatListFile);
                XmlNode limits = lines.SelectSingleNode("//Characteristic[CharacteristicLine=1001]/WireFeedLimits");
                limits.ParentNode.RemoveChild(limits);
                lines.Save(Data(p).LocalMatListFile);
                // Job 20 of the backup holds one value more than the power source's jobs.
                BackupEditAndRestore(p, false, delegate (XmlDocument doc)
                {
                    XmlNode item = doc.SelectSingleNode("/Jobs/List/Job[JobNumber=20]/List/JobItem");
                    // Appending a clone of job 20's first item gives that job one register value
                    // more than the power source's job holds, so only job 20 fails.
                    item.ParentNode.AppendChild(item.Clone());
                });
                // Job 2 still reads 7.5, so the restore continued past the failing job. The
                // message and the cleared timer show the failure was reported and the work ended.
                Assert.Equal(7.5, JobValue(p, 2, "HOST_TAG_JOB_MIG_VDCOMMAND"));
                Assert.Null(Data(p).TimerProcess);
                Assert.StartsWith("Restoring Jobs failed: ", Pendant.Message);
            }
        }

        [Fact]
        public void RestoreOfAFileWithoutJobsSaysSoAndStaysOnTheForm()
        {
            using (Pendant p = new Pendant())
            {
                SaveLines(p);
                BackupRestoreForm br = OpenBackupRestore(p);
                // The material list file is valid XML with no jobs in it, so restore stops with a
                // message and _RestoreSelect stays open.
                RestoreSelectForm rs = Restore(p, br, "MatList_PowerSource1.xml");
                Assert.Equal("Restore failed: The file holds no jobs that can be read.", Pendant.Message);
                Assert.Null(Data(p).TimerProcess);
                Assert.Same(rs, Pendant.Get<RestoreSelectForm>(br, "_RestoreSelect"));
            }
        }

        [Fact]
        public void ADataBaseMismatchAnsweredNoLeavesThePowerSourceAndTheSchedulesAsTheyWere()
        {
            using (Pendant p = new Pendant())
            {
                BackupRestoreForm br = BackupEditAndRestore(p, true);
                Assert.Same(br, TpsForm.CurrentView);
                // After No, job 2 keeps its backed-up 6.5 and job 12 keeps its type and schedule.
                // The schedule's Settings text still holds the ",108.33," entry.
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
            // Both conditions are needed: the select form closes when backup starts, and the timer
            // clears when writing ends.
            Assert.True(Pendant.Until(() => Pendant.Get<BackupSelectForm>(br, "_BackupSelect") == null && Data(p).TimerProcess == null, 60000));
        }

        /// <summary>Backs up to the default file, saves an edited copy beside it (job 2's wire feed 7.5, job 12
        /// removed, with mismatch another database version, and what edit does), and restores that copy,
        /// answering No to a mismatch. Saves the lines first unless they are saved.</summary>
        private static BackupRestoreForm BackupEditAndRestore(Pendant p, bool mismatch, System.Action<XmlDocument> edit = null)
        {
            // The existence of the local line file decides whether lines still need saving, so
            // tests that saved them already are not sent through Job Manager again.
            if (!File.Exists(Data(p).LocalMatListFile)) SaveLines(p);
            BackupRestoreForm br = OpenBackupRestore(p);
            Pendant.Click(br, "mb_Backup_Click");
            Backup(p, br, Pendant.Get<BackupSelectForm>(br, "_BackupSelect"));
            // Job 12's schedule is checked before the edit, so later assertions on it compare
            // against a known "Root run".
            Assert.Equal("Root run", Schedule(p, 12, "ScheduleName"));

            // The default backup file for PowerSource1. Restore asserts that the open dialog
            // proposes this same path.
            string file = Path.Combine(Data(p).HOMEArcDirectoryName, "Torvavel_EIP/Backup_PowerSource1.xml");
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            doc.SelectSingleNode("/Jobs/List/Job[JobNumber=2]/List/JobItem[ConstantName='HOST_TAG_JOB_MIG_VDCOMMAND']/Value").InnerText = "7.5";
            XmlNode job12 = doc.SelectSingleNode("/Jobs/List/Job[JobNumber=12]");
            job12.ParentNode.RemoveChild(job12);
            // "0.99" makes the file's database version differ, which raises the "DB Mismatch!"
            // prompt after restore starts.
            if (mismatch) doc.SelectSingleNode("/Jobs/DataBaseVersion").InnerText = "0.99";
            if (edit != null) edit(doc);
            // Edited.xml sits beside the default backup, so Restore can pick it by bare name in
            // the same dialog folder.
            doc.Save(Path.Combine(Path.GetDirectoryName(file), "Edited.xml"));

            Restore(p, br, "Edited.xml");
            if (mismatch)
            {
                Assert.Equal("DB Mismatch!", GTPUMessageBox.LastShown.Caption);
                GTPUMessageBox.LastShown.Press(DialogResult.No);
            }
            Assert.True(Pendant.Until(() => Pendant.Get<RestoreSelectForm>(br, "_RestoreSelect") == null, 60000));
            // Waits up to 10 s for any timer work to end. The result is not asserted, so callers
            // check the outcome themselves.
            Pendant.Until(() => Data(p).TimerProcess == null, 10000);
            return br;
        }

        /// <summary>Restore, with the file name picked in the open dialog in place of the default backup file.</summary>
        private static RestoreSelectForm Restore(Pendant p, BackupRestoreForm br, string fileName)
        {
            Pendant.Click(br, "mb_Restore_Click");
            RestoreSelectForm rs = Pendant.Get<RestoreSelectForm>(br, "_RestoreSelect");
            Pendant.Click(rs, "b_BackupFile_Click");
            GTPUOpenFileDialog open = Pendant.Get<GTPUOpenFileDialog>(rs, "d_RestoreFile");
            // The dialog must open on the default backup path before another name is picked.
            Assert.Equal(Path.Combine(Data(p).HOMEArcDirectoryName, "Torvavel_EIP/Backup_PowerSource1.xml"), open.FileName);
            open.Pick(fileName);
            open.Ok();
            Pendant.Click(rs, "m_Restore_Click");
            return rs;
        }

        /// <summary>Loads the slot on the power source and reads one of its job registers.</summary>
        private static double JobValue(Pendant p, int job, string tag)
        {
            // LoadJob must succeed first, because Read returns the register times its tag factor
            // for whichever job was last loaded into the job registers.
            Assert.True(Data(p).TorvavelManagerData.LoadJob(job));
            return PowerSource.Of("PowerSource1").Read(tag);
        }

        private static TorvavelJobType JobType(Pendant p, int job)
        {
            string name;
            // Only the job type is used; the name from the out parameter is discarded.
            return Data(p).TorvavelManagerData.LoadJobGetJobType(job, out name);
        }

        private static string Schedule(Pendant p, int job, string item)
        {
            // Reads the Job-mode schedule for the given job number from the configuration.
            // Disposing the helper after each read keeps each lookup separate.
            using (ConfigurationDatabaseHelper cdh = new ConfigurationDatabaseHelper(Data(p).ControllerData))
                return cdh.Get_TORVAVEL_WELD_SCHEDULES(1, 1, TorvavelPowerSourceMode.Job, job, item);
        }

        private static string[] Texts(XmlDocument doc, string xpath)
        {
            // Returns inner texts in document order, which the array comparisons above depend on.
            return doc.SelectNodes(xpath).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }
    }
}
