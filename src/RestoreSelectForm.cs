/*
 * Lets the operator pick an XML backup file on the controller and restore all jobs from it to the
 * welder. The path in l_BackupFile starts as the configured backup path and name, can be replaced
 * through the file dialog, and is read when Restore is pressed. Restore copies that file to the
 * local restore file, opens a progress screen spanning the schedule number range and hands the
 * file to the job manager. The form then waits for the job manager's RestoreReady event, switches
 * the welder to Job mode and closes itself, possibly from a non-UI thread.
 */
using System;
using System.Windows.Forms;
using ABB.Robotics.Tps.Windows.Forms;
using ABB.Robotics.Tps.Taf;
using ABB.Robotics.Controllers;
namespace TpsViewTorvavelInterface
{
    public class RestoreSelectForm : TpsForm
    {
        private CommandBar cb_RestoreSelect;
        private ABB.Robotics.Tps.Windows.Forms.MenuItem m_Restore;
        private ABB.Robotics.Tps.Windows.Forms.MenuItem m_Cancel;
        private ABB.Robotics.Tps.Windows.Forms.TextBox tb_UserInstruction1;
        private ABB.Robotics.Tps.Windows.Forms.TextBox tb_UserInstruction2;
        private ABB.Robotics.Tps.Windows.Forms.GroupBox gb_BackupFile;
        private ABB.Robotics.Tps.Windows.Forms.Button b_BackupFile;
        private TpsLabel l_BackupFile;
        private GTPUOpenFileDialog d_RestoreFile;
        private TpsLabel l_ArcSystem;
        private TpsLabel l_Task;
        private FPHelpers.CommonData _CommonData;
        private JobManagerForm _JobManager;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Both arguments must be non-null; otherwise an exception is thrown before any control is
        /// built or any handler wired.
        /// </summary>
        public RestoreSelectForm(FPHelpers.CommonData commonData, JobManagerForm jobManager)
        {
            if ((commonData != null) &&
                (jobManager != null))
            {
                InitializeComponent();
                this.m_Cancel.Click += new System.EventHandler(m_Cancel_Click);
                this.b_BackupFile.Click += new EventHandler(b_BackupFile_Click);
                this.d_RestoreFile.Closed += new EventHandler(d_RestoreFile_Closed);
                this.m_Restore.Click += new EventHandler(m_Restore_Click);
                this._CommonData = commonData;
                this._JobManager = jobManager;

                ControllerHelpers.WeldSystemDefinition wsDef = _CommonData.SelectedWeldSystem;
                this.l_Task.Text = wsDef.TaskName;
                this.l_ArcSystem.Text = wsDef.SystemName;
                this.Text = _CommonData.ApplicationName + " - Restore";
                // Path.Combine adds a separator only when needed, so a path "/hda0/BACKUP/" and
                // name "jobs.xml" give "/hda0/BACKUP/jobs.xml".
                this.l_BackupFile.Text = System.IO.Path.Combine(_CommonData.BackupFilePath, _CommonData.BackupFileName);
            }
            else
            {
                throw new Exception(string.Format("The argument commonData | jobManager == null"));
            }
        }

        void m_Restore_Click(object sender, EventArgs e)
        {
            try
            {
                // The label text is the only record of the chosen file; the controller copy is
                // fetched to the local path that RestoreJobs reads below.
                _CommonData.ControllerData.FileSystem.GetFile(this.l_BackupFile.Text, _CommonData.LocalRestoreFile);

                // The Stop button is disabled (false), so a restore cannot be interrupted from the
                // progress screen.
                _CommonData.TimerProcess = new TimerProcessForm("Restoring jobs to the welder", false);

                // The bar spans the schedule numbers, so progress is shown by schedule number
                // rather than as a percentage.
                _CommonData.TimerProcess.ProgressBar.Maximum = _CommonData.TorvavelManagerData.MaxScheduleNumber;
                _CommonData.TimerProcess.ProgressBar.Minimum = _CommonData.TorvavelManagerData.MinScheduleNumber;
                _CommonData.TimerProcess.ProgressBarValue = _CommonData.TimerProcess.ProgressBar.Minimum;

                _CommonData.TimerProcess.ShowMe(this);

                // Subscribing before RestoreJobs starts means a RestoreReady raised during or
                // right after the call is not missed.
                _JobManager.RestoreReady += new JobManagerForm.RestoreReadyEventHandler(_JobManager_RestoreReady);
                _JobManager.RestoreJobs(_CommonData.LocalRestoreFile);

            }
            catch (System.Exception ex)
            {
                // Nothing is restored: the handler and the progress screen go, and the failure is
                // shown, so another file can be chosen.
                _JobManager.RestoreReady -= new JobManagerForm.RestoreReadyEventHandler(_JobManager_RestoreReady);
                if (_CommonData.TimerProcess != null)
                {
                    _CommonData.TimerProcess.CloseMe();
                    _CommonData.TimerProcess.Dispose();
                    _CommonData.TimerProcess = null;
                }
                GTPUMessageBox.Show(null, null, "Restore failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Unsubscribes first so repeated restores do not stack handlers. A failure to switch the
        /// welder to Job mode is ignored, and the form closes either way.
        /// </summary>
        void _JobManager_RestoreReady(object sender, JobManagerForm.EventArgsRestore e)
        {
            _JobManager.RestoreReady -= new JobManagerForm.RestoreReadyEventHandler(_JobManager_RestoreReady);
            try
            {
                _CommonData.TorvavelManagerData.FronIO.SetWelderMode(TorvavelHelpers.TorvavelPowerSourceMode.Job);
            }
            catch
            {
            }
            CloseMe(this, EventArgs.Empty);
        }

        /// <summary>
        /// RestoreReady may arrive on another thread, so closing is marshalled back to the UI
        /// thread before the form's parameterless CloseMe runs.
        /// </summary>
        private void CloseMe(object sender, EventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.EventHandler(CloseMe), new object[] { sender, args });
                return;
            }
            else
            {
                this.CloseMe();
            }
        }

        /// <summary>
        /// Only an OK result replaces the path; cancelling the dialog keeps the previous one.
        /// </summary>
        void d_RestoreFile_Closed(object sender, EventArgs e)
        {
            if (d_RestoreFile.DialogResult == DialogResult.OK)
            {
                this.l_BackupFile.Text = d_RestoreFile.FileName;
            }            
        }

        void b_BackupFile_Click(object sender, EventArgs e)
        {
            // The dialog opens at the currently shown path and lists only .xml files.
            d_RestoreFile.FileName = this.l_BackupFile.Text;
            d_RestoreFile.DefaultExt = "*.xml";
            d_RestoreFile.Filter = "XML Files (*.xml)|*.xml";
            d_RestoreFile.FilterIndex = 1;
            d_RestoreFile.Title = "Select File";
            d_RestoreFile.ShowMe(this);
        }

        void m_Cancel_Click(object sender, EventArgs e)
        {
            this.CloseMe();
        }

        /// <summary>
        /// The IsDisposed guard makes a second Dispose a no-op, and base.Dispose runs even if
        /// freeing a child throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (b_BackupFile != null) { b_BackupFile.Dispose(); b_BackupFile = null; }
                        if (d_RestoreFile != null) { d_RestoreFile.Dispose(); d_RestoreFile = null; }

                        if (this.components != null) { this.components.Dispose(); }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        private void InitializeComponent()
        {
            this.cb_RestoreSelect = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
            this.m_Restore = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.m_Cancel = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.tb_UserInstruction1 = new ABB.Robotics.Tps.Windows.Forms.TextBox();
            this.tb_UserInstruction2 = new ABB.Robotics.Tps.Windows.Forms.TextBox();
            this.gb_BackupFile = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
            this.b_BackupFile = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.l_BackupFile = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.d_RestoreFile = new ABB.Robotics.Tps.Windows.Forms.GTPUOpenFileDialog();
            this.l_ArcSystem = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_Task = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.gb_BackupFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_RestoreSelect
            // 
            this.cb_RestoreSelect.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_RestoreSelect.Location = new System.Drawing.Point(0, 347);
            this.cb_RestoreSelect.MenuItems.Add(this.m_Restore);
            this.cb_RestoreSelect.MenuItems.Add(this.m_Cancel);
            this.cb_RestoreSelect.Size = new System.Drawing.Size(640, 43);
            this.cb_RestoreSelect.TabIndex = 2;
            // 
            // m_Restore
            // 
            this.m_Restore.Checked = false;
            this.m_Restore.DockToRight = true;
            this.m_Restore.Enabled = true;
            this.m_Restore.Image = null;
            this.m_Restore.ImageSelected = null;
            this.m_Restore.Index = 0;
            this.m_Restore.Pressed = false;
            this.m_Restore.Text = "Restore";
            this.m_Restore.Width = 128;
            // 
            // m_Cancel
            // 
            this.m_Cancel.Checked = false;
            this.m_Cancel.DockToRight = true;
            this.m_Cancel.Enabled = true;
            this.m_Cancel.Image = null;
            this.m_Cancel.ImageSelected = null;
            this.m_Cancel.Index = 1;
            this.m_Cancel.Pressed = false;
            this.m_Cancel.Text = "Cancel";
            this.m_Cancel.Width = 128;
            // 
            // tb_UserInstruction1
            // 
            this.tb_UserInstruction1.CaretVisible = false;
            this.tb_UserInstruction1.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.tb_UserInstruction1.Location = new System.Drawing.Point(3, 47);
            this.tb_UserInstruction1.Multiline = true;
            this.tb_UserInstruction1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_UserInstruction1.SelectionLength = 0;
            this.tb_UserInstruction1.SelectionStart = 0;
            this.tb_UserInstruction1.SelectionVisible = false;
            this.tb_UserInstruction1.Size = new System.Drawing.Size(633, 48);
            this.tb_UserInstruction1.TabIndex = 4;
            this.tb_UserInstruction1.Text = "All jobs will be restored from the XML file.";
            this.tb_UserInstruction1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_UserInstruction1.WordWrap = true;
            // 
            // tb_UserInstruction2
            // 
            this.tb_UserInstruction2.CaretVisible = false;
            this.tb_UserInstruction2.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.tb_UserInstruction2.Location = new System.Drawing.Point(3, 95);
            this.tb_UserInstruction2.Multiline = true;
            this.tb_UserInstruction2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_UserInstruction2.SelectionLength = 0;
            this.tb_UserInstruction2.SelectionStart = 0;
            this.tb_UserInstruction2.SelectionVisible = false;
            this.tb_UserInstruction2.Size = new System.Drawing.Size(633, 49);
            this.tb_UserInstruction2.TabIndex = 5;
            this.tb_UserInstruction2.Text = "Browse the XML file to be used or accept the default. Then press Restore.";
            this.tb_UserInstruction2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_UserInstruction2.WordWrap = true;
            // 
            // gb_BackupFile
            // 
            this.gb_BackupFile.Controls.Add(this.b_BackupFile);
            this.gb_BackupFile.Controls.Add(this.l_BackupFile);
            this.gb_BackupFile.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this.gb_BackupFile.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Single;
            this.gb_BackupFile.Location = new System.Drawing.Point(34, 214);
            this.gb_BackupFile.Name = "gb_BackupFile";
            this.gb_BackupFile.Size = new System.Drawing.Size(573, 76);
            this.gb_BackupFile.Title = "File to restore from:";
            this.gb_BackupFile.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Center;
            // 
            // b_BackupFile
            // 
            this.b_BackupFile.BackColor = System.Drawing.SystemColors.Control;
            this.b_BackupFile.BackgroundImage = null;
            this.b_BackupFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b_BackupFile.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.b_BackupFile.Image = null;
            this.b_BackupFile.Location = new System.Drawing.Point(433, 9);
            this.b_BackupFile.Size = new System.Drawing.Size(140, 67);
            this.b_BackupFile.TabIndex = 4;
            this.b_BackupFile.Text = "ABC...";
            this.b_BackupFile.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleCenter;
            // 
            // l_BackupFile
            // 
            this.l_BackupFile.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_BackupFile.Location = new System.Drawing.Point(2, 17);
            this.l_BackupFile.Size = new System.Drawing.Size(432, 55);
            this.l_BackupFile.TabIndex = 5;
            this.l_BackupFile.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_BackupFile.Title = "/hda0/BACKUP/backupFile.xml";
            this.l_BackupFile.WordWrap = true;
            // 
            // d_RestoreFile
            // 
            this.d_RestoreFile.AddExtension = true;
            this.d_RestoreFile.ControlBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.d_RestoreFile.DefaultExt = "";
            this.d_RestoreFile.Filter = "";
            this.d_RestoreFile.FilterIndex = 1;
            this.d_RestoreFile.FormAppearance = false;
            this.d_RestoreFile.Icon = null;
            this.d_RestoreFile.ShowHiddenDevices = false;
            this.d_RestoreFile.Size = new System.Drawing.Size(639, 390);
            this.d_RestoreFile.Title = "Open";
            // 
            // l_ArcSystem
            // 
            this.l_ArcSystem.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_ArcSystem.Location = new System.Drawing.Point(579, 0);
            this.l_ArcSystem.Size = new System.Drawing.Size(60, 24);
            this.l_ArcSystem.TabIndex = 14;
            this.l_ArcSystem.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_ArcSystem.Title = "----";
            // 
            // l_Task
            // 
            this.l_Task.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_Task.Location = new System.Drawing.Point(499, 0);
            this.l_Task.Size = new System.Drawing.Size(80, 24);
            this.l_Task.TabIndex = 13;
            this.l_Task.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_Task.Title = "----";
            // 
            // RestoreSelectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.l_ArcSystem);
            this.Controls.Add(this.l_Task);
            this.Controls.Add(this.gb_BackupFile);
            this.Controls.Add(this.tb_UserInstruction2);
            this.Controls.Add(this.tb_UserInstruction1);
            this.Controls.Add(this.cb_RestoreSelect);
            this.Size = new System.Drawing.Size(640, 390);
            this.Controls.SetChildIndex(this.cb_RestoreSelect, 0);
            this.Controls.SetChildIndex(this.tb_UserInstruction1, 0);
            this.Controls.SetChildIndex(this.tb_UserInstruction2, 0);
            this.Controls.SetChildIndex(this.gb_BackupFile, 0);
            this.Controls.SetChildIndex(this.l_Task, 0);
            this.Controls.SetChildIndex(this.l_ArcSystem, 0);
            this.gb_BackupFile.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
