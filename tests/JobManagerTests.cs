/*
 * Drives the Job Manager screens through Pendant. Each test starts a fresh view in a using block
 * and reaches the forms' private fields by name to click menus, fill dialogues and read list
 * views. Open and UpdateJobs pump messages until CommonData.TimerProcess is null again, so a
 * background read has ended before anything is checked. Most results are checked twice: once on
 * the list rows, and again on the power source through TorvavelManager, so a change counts only
 * once it has been written there. The last two tests call the I/O layer directly to check register
 * reads and group signal writes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ABB.Robotics.Controllers.RapidDomain;
using PendantStubs;
using TpsViewTorvavelInterface.FPHelpers;
using TpsViewTorvavelInterface.TorvavelHelpers;
using Xunit;
using Button = ABB.Robotics.Tps.Windows.Forms.Button;
using ComboBox = ABB.Robotics.Tps.Windows.Forms.ComboBox;
using GTPUMessageBox = ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox;
using ListView = ABB.Robotics.Tps.Windows.Forms.ListView;
using MenuItem = ABB.Robotics.Tps.Windows.Forms.MenuItem;
using TextBox = ABB.Robotics.Tps.Windows.Forms.TextBox;

namespace TpsViewTorvavelInterface.Tests
{
    public class JobManagerTests
    {
        /// <summary>
        /// Reads the view's private _CommonData field. It holds the state the helpers and tests
        /// use: TimerProcess for the waits, TorvavelManagerData for read-backs, and the list file
        /// paths and panel type.
        /// </summary>
        static CommonData Data(Pendant p) { return Pendant.Get<CommonData>(p.View, "_CommonData"); }

        /// <summary>Opens Job Manager as its button does and waits for its first read of the
        /// characteristic lines to end.</summary>
        static JobManagerForm Open(Pendant p)
        {
            Pendant.Click(p.View, "b_JobManager_Click");
            JobManagerForm jm = Pendant.Get<JobManagerForm>(p.View, "_JobManager");
            // The wait ends when TimerProcess goes back to null, which marks the end of the
            // background read. If that takes longer than Until's default of 30 s, the assertion
            // fails the test instead of letting it check a half-read form.
            Assert.True(Pendant.Until(() => Data(p).TimerProcess == null));
            return jm;
        }

        /// <summary>Update -> Jobs, waiting for the read of every job slot to end.</summary>
        static ListView UpdateJobs(JobManagerForm jm, Pendant p)
        {
            Pendant.Get<MenuItem>(jm, "m_UpdateJobs").PerformClick();
            // Same wait as in Open, because the read of the job slots also runs in the background.
            // The list is returned only after that read has ended.
            Assert.True(Pendant.Until(() => Data(p).TimerProcess == null));
            return Pendant.Get<ListView>(jm, "lv_JobList");
        }

        /// <summary>
        /// Returns the text of every column in the first row whose first column equals job, in list
        /// order. Returns null when no row matches, which DeleteAsksThenEmptiesTheSlot relies on.
        /// </summary>
        static string[] Row(ListView list, string job)
        {
            for (int i = 0; i < list.Items.Count; i++)
                if (list.Items[i].Text == job)
                    return list.Items[i].SubItems.Cast<System.Windows.Forms.ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
            return null;
        }

        /// <summary>
        /// Sets SelectedIndex for each row whose first column equals job, so with duplicate numbers
        /// the last match wins. With no match the selection stays as it was.
        /// </summary>
        static void Select(ListView list, string job)
        {
            for (int i = 0; i < list.Items.Count; i++)
                if (list.Items[i].Text == job) list.SelectedIndex = i;
        }

        [Fact]
        public void SelectingAPowerSourceReadsThePanelTypeAndEnablesTheButtons()
        {
            using (Pendant p = new Pendant())
            {
                // A freshly started view reads the Normal panel type, and with it all three
                // buttons start enabled.
                Assert.Equal(TorvavelPanelType.Normal, Data(p).TorvavelPanelType);
                foreach (string b in new[] { "b_JobManager", "b_Backup", "b_Monitor" })
                    Assert.True(Pendant.Get<Button>(p.View, b).Enabled, b);

                // The panel type is changed on the PowerSource object, then the arc system handler
                // is called directly with a null sender so the view reads it again. RCU5000i must
                // disable Job Manager with a message but keep the monitor.
                PowerSource.Of("PowerSource1").PanelType = (int)TorvavelPanelType.RCU5000i;
                Pendant.Call(p.View, "m_SelectArcSystem_Changed", null, System.EventArgs.Empty);
                Assert.Equal("For this Power source type / panel type Job management and Backup/Restore is not supported!", Pendant.Message);
                Assert.False(Pendant.Get<Button>(p.View, "b_JobManager").Enabled);
                Assert.True(Pendant.Get<Button>(p.View, "b_Monitor").Enabled);
            }
        }

        [Fact]
        public void RunningRapidDisablesJobManagerAndBackupUntilItStops()
        {
            using (Pendant p = new Pendant())
            {
                // The assertions follow SetExecutionStatus with no wait, so the buttons must
                // already be updated when it returns. The monitor stays usable while RAPID runs,
                // and a stop enables both disabled buttons again.
                ControllerStandIn.SetExecutionStatus(ExecutionStatus.Running);
                Assert.False(Pendant.Get<Button>(p.View, "b_JobManager").Enabled);
                Assert.False(Pendant.Get<Button>(p.View, "b_Backup").Enabled);
                Assert.True(Pendant.Get<Button>(p.View, "b_Monitor").Enabled);
                ControllerStandIn.SetExecutionStatus(ExecutionStatus.Stopped);
                Assert.True(Pendant.Get<Button>(p.View, "b_JobManager").Enabled);
                Assert.True(Pendant.Get<Button>(p.View, "b_Backup").Enabled);
            }
        }

        [Fact]
        public void FirstOpeningReadsTheCharacteristicLinesAndSavesThem()
        {
            using (Pendant p = new Pendant())
            {
                JobManagerForm jm = Open(p);
                // _Characteristics is the list filled by the read that Open waited on.
                Characteristics lines = jm._Characteristics;
                Assert.Equal("0x3A7C", lines.CheckSum);
                Assert.Equal("DB-STANDIN-MIG", lines.DataBaseName);
                Assert.Equal(8, lines.List.Count);
                // Both paths named in CommonData must hold a file after the first opening, so that
                // read also saves the list.
                Assert.True(File.Exists(Data(p).LocalMatListFile));
                Assert.True(File.Exists(Data(p).MatListFile));
                // Each line keeps its own program's feeder limits, read with its program chosen.
                Characteristic line1001 = ((Characteristics)Pendant.Call(jm, "pvLoadCharacteristicList", Data(p))).GetCharacteristic(1001);
                Assert.Equal(new[] { 2.0, 15.0 }, new[] { line1001.WireFeedLimits.Min, line1001.WireFeedLimits.Max });
            }
        }

        [Fact]
        public void UpdateJobsListsThePowerSourcesJobs()
        {
            using (Pendant p = new Pendant())
            {
                ListView list = UpdateJobs(Open(p), p);
                // Only occupied slots are listed, in ascending order. The gaps at 3 and 4 are what
                // make 3 the first free number in the create test.
                Assert.Equal(new[] { "1", "2", "5", "12", "20" }, Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i].Text));
                string[] row = Row(list, "1");
                // The Name column shows the description, which defaults to the job type.
                Assert.Equal("MIGStandard", row[1]);
                // Column 0 is the job number and column 1 the name. This compares columns 2, 5 and
                // 6 of job 1.
                Assert.Equal(new[] { "8", "197", "21.3" }, new[] { row[2], row[5], row[6] });
            }
        }

        [Fact]
        public void CreateMakesTheJobOnThePowerSourceAndListsIt()
        {
            using (Pendant p = new Pendant())
            {
                JobManagerForm jm = Open(p);
                ListView list = UpdateJobs(jm, p);
                // Create first opens a dialogue for name, process type and material, kept in the
                // manager form's _JobCreate_1 field.
                Pendant.Get<MenuItem>(jm, "m_EditCreate").PerformClick();
                JobCreateDialogue1Form first = Pendant.Get<JobCreateDialogue1Form>(jm, "_JobCreate_1");
                // The name edit button opens an alpha pad; its Ok hands SelectedText back to the
                // dialogue.
                Pendant.Click(first, "b_JobNameEdit_Click");
                ABB.Robotics.Tps.Windows.Forms.AlphaPad pad = Pendant.Get<ABB.Robotics.Tps.Windows.Forms.AlphaPad>(first, "ap_Edit");
                pad.SelectedText = "Corner7";
                pad.Ok();
                Pendant.Get<ComboBox>(first, "cb_ProcessType").SelectedIndex = 1;   // MIG/MAG Pulse
                ComboBox material = Pendant.Get<ComboBox>(first, "cb_Material");
                // FindStringExact finds the index of the exact material text, so the test does not
                // rely on the combo box order.
                material.SelectedIndex = material.FindStringExact("Stainless CrNi / Gas: Ar 98% CO2 2%");
                Pendant.Click(first, "m_Next_Click");
                // Next stores the second dialogue on the manager form, not on the first dialogue.
                JobCreateDialogue2Form second = Pendant.Get<JobCreateDialogue2Form>(jm, "_JobCreate_2");
                // The value goes to the row edited.
                Select(Pendant.Get<ListView>(second, "lv_JobEditor_JobList"), "Wire feed");
                // Edit opens tb_EditBox for the selected row. EditOK then stores the typed 9.5
                // before OK writes the whole job.
                Pendant.Click(second, "m_Edit_Click");
                Pendant.Get<TextBox>(second, "tb_EditBox").Text = "9.5";
                Pendant.Click(second, "m_EditOK_Click");
                Pendant.Click(second, "m_OK_Click");

                // The first free number is 3; the new job is listed in order and selected.
                Assert.Equal("3", list.Items[2].Text);
                Assert.Equal("3", list.SelectedItem.Text);
                string name;
                TorvavelManager manager = Data(p).TorvavelManagerData;
                // The slot is read back from the power source rather than from the list, which
                // proves the job was written there with the chosen type and name.
                Assert.Equal(TorvavelJobType.MIGPulse, manager.LoadJobGetJobType(3, out name));
                Assert.Equal("Corner7", name);
                Assert.True(manager.LoadJob(3));
                Job job = manager.GetJob(3, TorvavelJobType.MIGPulse, "");
                // The characteristic line follows from the process type and material picked in the
                // first dialogue. The wire feed of 9.5 is stored under the VDCOMMAND tag and
                // compared to three decimal places.
                Assert.Equal(1005, job.GetCharacteristicLine());
                Assert.Equal(9.5, job.GetItemValue("HOST_TAG_JOB_MIG_VDCOMMAND"), 3);
            }
        }

        [Fact]
        public void NextStaysOnTheFirstDialogueWhenTheJobCannotBeLoaded()
        {
            using (Pendant p = new Pendant())
            {
                JobManagerForm jm = Open(p);
                Pendant.Get<MenuItem>(jm, "m_EditCreate").PerformClick();
                JobCreateDialogue1Form first = Pendant.Get<JobCreateDialogue1Form>(jm, "_JobCreate_1");
                Data(p).TorvavelManagerData.FronIO.Close();   // the connection to the I/O unit is gone
                // Next fails while loading job 1 and shows the failure. _JobCreate_2 stays null,
                // so the user remains on the first dialogue.
                Pendant.Click(first, "m_Next_Click");
                Assert.Equal("Failed to load job: 1", Pendant.Message);
                Assert.Null(Pendant.Get<JobCreateDialogue2Form>(jm, "_JobCreate_2"));
            }
        }

        [Fact]
        public void ChangeValueClampsToTheLimitAndWritesTheJob()
        {
            using (Pendant p = new Pendant())
            {
                JobManagerForm jm = Open(p);
                ListView list = UpdateJobs(jm, p);
                Select(list, "1");
                Pendant.Get<MenuItem>(jm, "m_EditChangeValue").PerformClick();
                JobEditorForm editor = Pendant.Get<JobEditorForm>(jm, "_JobEditor");
                ListView values = Pendant.Get<ListView>(editor, "lv_JobEditor_JobList");
                values.SelectedIndex = 0;   // wire feed
                Pendant.Click(editor, "m_EditNum_Click");
                // Text that does not parse is dropped: after EditOK the value column still shows
                // job 1's 8.
                Pendant.Get<TextBox>(editor, "tb_EditBox").Text = "not a number";
                Pendant.Click(editor, "m_EditOK_Click");
                Assert.Equal("8", values.Items[0].SubItems[1].Text);
                // Column 4 holds the row's maximum. It is read from the screen so the test does
                // not fix the limit.
                string max = values.Items[0].SubItems[4].Text;
                Pendant.Click(editor, "m_EditNum_Click");
                // 99 lies above that maximum, so EditOK stores the maximum instead of 99.
                Pendant.Get<TextBox>(editor, "tb_EditBox").Text = "99";
                Pendant.Click(editor, "m_EditOK_Click");
                Assert.Equal(max, values.Items[0].SubItems[1].Text);
                // Opened again, the editor starts from the new value, which OK keeps.
                Pendant.Click(editor, "m_EditNum_Click");
                Assert.Equal(max, Pendant.Get<TextBox>(editor, "tb_EditBox").Text);
                Pendant.Click(editor, "m_EditOK_Click");
                // OK writes the job; the checks below read it back from the power source and from
                // the refreshed list.
                Pendant.Click(editor, "m_OK_Click");

                TorvavelManager manager = Data(p).TorvavelManagerData;
                Assert.True(manager.LoadJob(1));
                Job job = manager.GetJob(1, TorvavelJobType.MIGStandard, "");
                Assert.Equal(double.Parse(max), job.GetItemValue("HOST_TAG_JOB_MIG_VDCOMMAND"), 3);
                // The expected row text is the maximum passed through *60/1000 and then *1000/60,
                // and formatted as 0.# in the invariant culture. For example, a maximum of 15
                // gives 0.9, then 15 again, shown as "15".
                Assert.Equal((double.Parse(max) * 60 / 1000 * 1000 / 60).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture), Row(list, "1")[2]);
            }
        }

        [Fact]
        public void ALowerPowerCorrectionIsNarrowedSoTheFeedStopsAtItsMinimum()
        {
            using (Pendant p = new Pendant())
            {
                JobManagerForm jm = Open(p);
                Select(UpdateJobs(jm, p), "1");
                Pendant.Get<MenuItem>(jm, "m_EditChangeValue").PerformClick();
                JobEditorForm editor = Pendant.Get<JobEditorForm>(jm, "_JobEditor");
                ListView values = Pendant.Get<ListView>(editor, "lv_JobEditor_JobList");
                TextBox box = Pendant.Get<TextBox>(editor, "tb_EditBox");
                // The lower power correction is set to -20 % before the wire feed it acts on is
                // lowered.
                Select(values, "Power correction, lower limit");
                Pendant.Click(editor, "m_EditNum_Click");
                box.Text = "-20";
                Pendant.Click(editor, "m_EditOK_Click");
                Select(values, "Wire feed");
                Pendant.Click(editor, "m_EditNum_Click");
                // 2.2 is just above the line's wire feed minimum of 2.
                box.Text = "2.2";
                Pendant.Click(editor, "m_EditOK_Click");

                // 2.2 lowered by 20 % is under the line's minimum of 2; the correction now ends there.
                Job job = Pendant.Get<Job>(editor, "_LoadedJob");
                Assert.Equal(2, job.GetItemLimits("HOST_TAG_JOB_MIG_VDCOMMAND").Min);
                // The narrowed correction c must satisfy 2.2 * (1 + c/100) = 2 to two places. That
                // gives c of about -9.09 instead of the -20 typed in.
                Assert.Equal(2.0, 2.2 * (1 + job.GetItemNewValue("HOST_TAG_JOB_MIG_JOBPOWERCORR_MIN") / 100), 2);
            }
        }

        [Fact]
        public void DeleteAsksThenEmptiesTheSlot()
        {
            using (Pendant p = new Pendant())
            {
                JobManagerForm jm = Open(p);
                ListView list = UpdateJobs(jm, p);
                Select(list, "5");
                Pendant.Get<MenuItem>(jm, "m_EditDelete").PerformClick();
                // Delete asks first. Pressing Yes on the last shown box carries the delete out.
                Assert.Equal("Do you want to delete Job no. 5?", Pendant.Message);
                GTPUMessageBox.LastShown.Press(DialogResult.Yes);

                // The row is gone, leaving 4 of the 5 listed, and slot 5 reads back from the power
                // source as NotProgrammed.
                Assert.Null(Row(list, "5"));
                Assert.Equal(4, list.Items.Count);
                string name;
                Assert.Equal(TorvavelJobType.NotProgrammed, Data(p).TorvavelManagerData.LoadJobGetJobType(5, out name));
            }
        }

        [Fact]
        public void TheHandshakeRefusesMoreThanFourRegistersAndAddressesPastTheGroup()
        {
            using (Pendant p = new Pendant())
            {
                TorvavelIOCommunication io = Data(p).TorvavelManagerData.FronIO;
                uint[] data;
                // A read of four registers from 410 succeeds. Five registers fail and leave data
                // null, and so does a start address of 65536.
                Assert.True(io.Read(410, 4, out data));
                Assert.False(io.Read(410, 5, out data));
                Assert.Null(data);
                Assert.False(io.Read(65536, 1, out data));
            }
        }

        [Fact]
        public void InJobModeTheNumberGoesToTheJobNumberOutput()
        {
            using (Pendant p = new Pendant())
            {
                // In Job mode the number 7 must reach the PS1_goJobNumber group output, read back
                // through a new Controller's IOSystem.
                Data(p).TorvavelManagerData.FronIO.SetWelderGroupSignals(TorvavelPowerSourceMode.Job, 7);
                Assert.Equal(7, (int)new ABB.Robotics.Controllers.Controller().IOSystem.GetSignal("PS1_goJobNumber").Value);
            }
        }
    }
}
