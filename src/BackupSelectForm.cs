/*
 * Lets the user choose a backup file name and folder, then has the job manager gather all jobs and
 * saves them as an XML file. The constructor fills the labels from the shared CommonData, and the
 * two buttons open an alpha pad and a folder browser whose Closed handlers copy an OK result back
 * into the labels. Backup stores the label texts in CommonData, shows a progress form and
 * subscribes to BackupReady before calling BackupJobs. The handler serializes the jobs to a local
 * temp file, puts that file through the controller file system, sets the welder mode, unsubscribes
 * and closes the form through CloseMe, which moves the close onto the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

//UI
using ABB.Robotics.Tps.Windows.Forms;
using TpsViewTorvavelInterface.FPHelpers;
using TpsViewTorvavelInterface.ControllerHelpers;
using TpsViewTorvavelInterface.TorvavelHelpers;

using System.Xml.Serialization;


namespace TpsViewTorvavelInterface
{
    /// <summary>
    /// Summary description for BackupSelectForm.
    /// </summary>
    public class BackupSelectForm : TpsForm
    {

        #region Windows Form Designer generated code

        #region Private
        private ABB.Robotics.Tps.Windows.Forms.Button b_BackupFile;
        private ABB.Robotics.Tps.Windows.Forms.Button b_BackupPath;
        private ABB.Robotics.Tps.Windows.Forms.GroupBox gb_BackupFile;
        private ABB.Robotics.Tps.Windows.Forms.GroupBox gb_BackupPath;
        private GTPUFolderBrowserDialog d_BackupPath;
        private AlphaPad d_alphaPad;
        private ABB.Robotics.Tps.Windows.Forms.MenuItem m_Backup;
        private ABB.Robotics.Tps.Windows.Forms.MenuItem m_Close;
        private CommandBar cb_BackupSelect;
        private ABB.Robotics.Tps.Windows.Forms.TextBox tb_UserInstruction;
        private TpsLabel l_ArcSystem;
        private TpsLabel l_BackupFile;
        private TpsLabel l_BackupPath;
        private TpsLabel l_Task;
        
        #endregion

        /// <summary>
        /// Shared state: the Backup menu writes BackupFileName and BackupFilePath here, and the
        /// BackupReady handler reads them back from here rather than from the labels.
        /// </summary>
        private CommonData _CommonData;
        private TorvavelManager _TorvavelManager;
        private JobManagerForm _JobManager;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Either argument being null throws before InitializeComponent runs, so no controls or
        /// handlers are created for a rejected instance.
        /// </summary>
        public BackupSelectForm(CommonData commonData, JobManagerForm jobManager)
        {
            //
            // Required for Windows Form Designer support
            //
            if ((commonData != null) && (jobManager != null))
            {
                // The handlers below are attached only after this call, because the controls they
                // attach to are created inside it.
                InitializeComponent();

                //
                // m_Close
                //
                this.m_Close.Click += new EventHandler(this.m_Close_Click);

                //
                // b_BackupPath
                //
                this.b_BackupPath.Click += new System.EventHandler(this.b_BackupPath_Click);

                //
                // d_BackupPath
                //
                this.d_BackupPath.Closed += new EventHandler(this.d_BackupPath_Closed);

                //
                // m_Backup
                //
                this.m_Backup.Click += new EventHandler(this.m_Backup_Click);

                //
                // b_BackupFile
                //
                this.b_BackupFile.Click += new System.EventHandler(this.b_BackupFile_Click);

                //
                // d_alphaPad
                //
                this.d_alphaPad.Closed += new EventHandler(this.d_alphaPad_Closed);

                _CommonData = commonData;
                _JobManager = jobManager;

                this.l_BackupFile.Text = _CommonData.BackupFileName;
                this.l_BackupPath.Text = _CommonData.BackupFilePath;

                WeldSystemDefinition system = _CommonData.SelectedWeldSystem;
                this.l_Task.Text = system.TaskName;
                this.l_ArcSystem.Text = system.SystemName;

                this.Text = _CommonData.ApplicationName + " - Backup";

                // Supplies the schedule number range used as the progress bar limits in
                // m_Backup_Click.
                _TorvavelManager = _CommonData.TorvavelManagerData;
            }
            else
            {
                throw (new Exception(string.Format("The argument commonData | jobManager == null")));
            }
        }

        /// <summary>
        /// Only an OK result replaces the label; cancelling the pad keeps the previous file name.
        /// </summary>
        private void d_alphaPad_Closed(object sender, EventArgs e)
        {
            if (this.d_alphaPad.DialogResult == DialogResult.OK)
                this.l_BackupFile.Text = d_alphaPad.SelectedText;
        }

        private void b_BackupFile_Click(object sender, EventArgs e)
        {
            // Pre-fills the pad with the current name so the user edits it instead of retyping it.
            d_alphaPad.SelectedText = this.l_BackupFile.Text;
            this.d_alphaPad.ShowMe(this);
        }

        private void m_Backup_Click(object sender, EventArgs e)
        {
            // Copied into CommonData before BackupJobs starts because the BackupReady handler
            // builds both file paths from CommonData.
            _CommonData.BackupFilePath = this.l_BackupPath.Text;
            _CommonData.BackupFileName = this.l_BackupFile.Text;
            _CommonData.TimerProcess = new TimerProcessForm("Backing up all Jobs in the welder", false);
            _CommonData.TimerProcess.ProgressBar.Maximum = _TorvavelManager.MaxScheduleNumber;
            _CommonData.TimerProcess.ProgressBar.Minimum = _TorvavelManager.MinScheduleNumber;
            _CommonData.TimerProcess.ShowMe(this);
            // Subscribed before BackupJobs() starts, so a BackupReady raised on this thread before
            // it returns, as on a virtual controller, still reaches this handler.
            _JobManager.BackupReady += new JobManagerForm.BackupReadyEventHandler(_JobManager_BackupReady);
            _JobManager.BackupJobs();
        }

        /// <summary>
        /// Any incomplete result skips the file write and the mode change, but it still
        /// unsubscribes and closes the form.
        /// </summary>
        private void _JobManager_BackupReady(object sender, JobManagerForm.EventArgsBackup e)
        {
            if (e.Jobs.complete)
            {
                // A complete backup with zero jobs writes no file but still sets the welder mode
                // below.
                if (e.Jobs.List.Count > 0)
                {
                    // The XML is written to the local temp directory first, then PutFile places it
                    // at BackupFilePath joined with the same file name.
                    string localFile = System.IO.Path.Combine(_CommonData.LocalTempDir, _CommonData.BackupFileName);
                    if (pvSaveJobs(e.Jobs, localFile))
                    {
                        _CommonData.ControllerData.FileSystem.PutFile(localFile, System.IO.Path.Combine(_CommonData.BackupFilePath, _CommonData.BackupFileName));
                    }
                    else
                    {
                        GTPUMessageBox.Show(null, null, "Failed to write the backup file: " + _CommonData.BackupFileName);
                    }
                }
                // Runs for every complete backup, whether the file write succeeded, failed or was
                // skipped.
                _CommonData.TorvavelManagerData.FronIO.SetWelderMode(TorvavelPowerSourceMode.Job);
            }
            // A freshly created delegate with the same target and method removes the earlier
            // subscription, so this closed form is not called by a later backup.
            _JobManager.BackupReady -= new JobManagerForm.BackupReadyEventHandler(_JobManager_BackupReady);
            CloseMe(this, EventArgs.Empty);
        }
        #region For BackupSelectForm
        /// <summary>
        /// When called off the UI thread, Invoke re-enters this method on the UI thread, and that
        /// call then reaches the parameterless CloseMe.
        /// </summary>
        private void CloseMe(object sender, EventArgs args)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new EventHandler(this.CloseMe), new object[] { sender, args });
            }
            else
            {
                this.CloseMe();
            }
        }
        #endregion

        private void d_BackupPath_Closed(object sender, EventArgs e)
        {

            if (this.d_BackupPath.DialogResult == DialogResult.OK)
            {
                l_BackupPath.Text = d_BackupPath.SelectedPath;
            }
        }

        private void b_BackupPath_Click(object sender, EventArgs e)
        {
            this.d_BackupPath.ShowMe(this);
        }

        /// <summary>
        /// Closes without saving; nothing entered on this form is written to CommonData.
        /// </summary>
        private void m_Close_Click(object sender, EventArgs e)
        {
            
            this.CloseMe();

        }

        /// <summary>
        /// Serializes Jobs to Filename as XML. Returns true only when Serialize and Close both
        /// finish. A file that cannot be created or a serialization error returns false.
        /// </summary>
        private bool pvSaveJobs(Jobs Jobs, string Filename)
        {
            // Stays false unless Serialize and the first Close both complete.
            bool retVal = false;
            XmlSerializer dataSer = new XmlSerializer(typeof(Jobs));
            TextWriter tw = null;
            try
            {
                tw = new StreamWriter(Filename);
                dataSer.Serialize(tw, Jobs);
                tw.Close();
                retVal = true;
            }
            catch
            {
                // Closes the writer after a failed serialize so the partly written file is
                // released; the exception itself is discarded and only the false result reports
                // it.
                if (tw != null)
                {
                    tw.Close();
                }
            }
            return retVal;
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.cb_BackupSelect = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
            this.m_Backup = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.m_Close = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.tb_UserInstruction = new ABB.Robotics.Tps.Windows.Forms.TextBox();
            this.b_BackupFile = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.l_BackupFile = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.gb_BackupFile = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
            this.gb_BackupPath = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
            this.b_BackupPath = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.l_BackupPath = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_ArcSystem = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_Task = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.d_BackupPath = new ABB.Robotics.Tps.Windows.Forms.GTPUFolderBrowserDialog();
            this.d_alphaPad = new ABB.Robotics.Tps.Windows.Forms.AlphaPad();
            this.gb_BackupFile.SuspendLayout();
            this.gb_BackupPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_BackupSelect
            // 
            this.cb_BackupSelect.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_BackupSelect.Location = new System.Drawing.Point(0, 347);
            this.cb_BackupSelect.MenuItems.Add(this.m_Backup);
            this.cb_BackupSelect.MenuItems.Add(this.m_Close);
            this.cb_BackupSelect.Size = new System.Drawing.Size(640, 43);
            this.cb_BackupSelect.TabIndex = 2;
            // 
            // m_Backup
            // 
            this.m_Backup.Checked = false;
            this.m_Backup.DockToRight = true;
            this.m_Backup.Enabled = true;
            this.m_Backup.Image = null;
            this.m_Backup.ImageSelected = null;
            this.m_Backup.Index = 0;
            this.m_Backup.Pressed = false;
            this.m_Backup.Text = "Backup";
            this.m_Backup.Width = 128;
            // 
            // m_Close
            // 
            this.m_Close.Checked = false;
            this.m_Close.DockToRight = true;
            this.m_Close.Enabled = true;
            this.m_Close.Image = null;
            this.m_Close.ImageSelected = null;
            this.m_Close.Index = 1;
            this.m_Close.Pressed = false;
            this.m_Close.Text = "Cancel";
            this.m_Close.Width = 128;
            // 
            // tb_UserInstruction
            // 
            this.tb_UserInstruction.CaretVisible = false;
            this.tb_UserInstruction.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.tb_UserInstruction.Location = new System.Drawing.Point(4, 50);
            this.tb_UserInstruction.Multiline = true;
            this.tb_UserInstruction.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_UserInstruction.SelectionLength = 0;
            this.tb_UserInstruction.SelectionStart = 0;
            this.tb_UserInstruction.SelectionVisible = false;
            this.tb_UserInstruction.Size = new System.Drawing.Size(633, 49);
            this.tb_UserInstruction.TabIndex = 3;
            this.tb_UserInstruction.Text = "All jobs will be stored in the XML file. Select another folder or accept the defa" +
                "ult. Then press Backup.";
            this.tb_UserInstruction.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_UserInstruction.WordWrap = true;
            // 
            // b_BackupFile
            // 
            this.b_BackupFile.BackColor = System.Drawing.SystemColors.Control;
            this.b_BackupFile.BackgroundImage = null;
            this.b_BackupFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b_BackupFile.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.b_BackupFile.Image = null;
            this.b_BackupFile.Location = new System.Drawing.Point(433, 8);
            this.b_BackupFile.Size = new System.Drawing.Size(140, 36);
            this.b_BackupFile.TabIndex = 4;
            this.b_BackupFile.Text = "ABC...";
            this.b_BackupFile.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleCenter;
            // 
            // l_BackupFile
            // 
            this.l_BackupFile.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_BackupFile.Location = new System.Drawing.Point(2, 18);
            this.l_BackupFile.Size = new System.Drawing.Size(432, 24);
            this.l_BackupFile.TabIndex = 5;
            this.l_BackupFile.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_BackupFile.Title = "backupFile.xml";
            // 
            // gb_BackupFile
            // 
            this.gb_BackupFile.Controls.Add(this.b_BackupFile);
            this.gb_BackupFile.Controls.Add(this.l_BackupFile);
            this.gb_BackupFile.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this.gb_BackupFile.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Line3D_2;
            this.gb_BackupFile.Location = new System.Drawing.Point(31, 191);
            this.gb_BackupFile.Name = "gb_BackupFile";
            this.gb_BackupFile.Size = new System.Drawing.Size(573, 45);
            this.gb_BackupFile.Title = "Backup file:";
            this.gb_BackupFile.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Middle;
            // 
            // gb_BackupPath
            // 
            this.gb_BackupPath.Controls.Add(this.b_BackupPath);
            this.gb_BackupPath.Controls.Add(this.l_BackupPath);
            this.gb_BackupPath.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this.gb_BackupPath.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.Line3D_2;
            this.gb_BackupPath.Location = new System.Drawing.Point(31, 259);
            this.gb_BackupPath.Name = "gb_BackupPath";
            this.gb_BackupPath.Size = new System.Drawing.Size(573, 45);
            this.gb_BackupPath.Title = "Backup path:";
            this.gb_BackupPath.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Middle;
            // 
            // b_BackupPath
            // 
            this.b_BackupPath.BackColor = System.Drawing.SystemColors.Control;
            this.b_BackupPath.BackgroundImage = null;
            this.b_BackupPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.b_BackupPath.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.b_BackupPath.Image = null;
            this.b_BackupPath.Location = new System.Drawing.Point(433, 8);
            this.b_BackupPath.Size = new System.Drawing.Size(140, 36);
            this.b_BackupPath.TabIndex = 4;
            this.b_BackupPath.Text = "...";
            this.b_BackupPath.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleCenter;
            // 
            // l_BackupPath
            // 
            this.l_BackupPath.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_BackupPath.Location = new System.Drawing.Point(2, 18);
            this.l_BackupPath.Size = new System.Drawing.Size(432, 24);
            this.l_BackupPath.TabIndex = 5;
            this.l_BackupPath.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_BackupPath.Title = "/hd0a/BACKUP/FR1/";
            // 
            // l_ArcSystem
            // 
            this.l_ArcSystem.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_ArcSystem.Location = new System.Drawing.Point(579, 0);
            this.l_ArcSystem.Size = new System.Drawing.Size(60, 24);
            this.l_ArcSystem.TabIndex = 12;
            this.l_ArcSystem.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_ArcSystem.Title = "----";
            // 
            // l_Task
            // 
            this.l_Task.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_Task.Location = new System.Drawing.Point(499, 0);
            this.l_Task.Size = new System.Drawing.Size(80, 24);
            this.l_Task.TabIndex = 11;
            this.l_Task.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_Task.Title = "----";
            // 
            // d_BackupPath
            // 
            this.d_BackupPath.ControlBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.d_BackupPath.FormAppearance = false;
            this.d_BackupPath.Icon = null;
            this.d_BackupPath.ShowHiddenDevices = false;
            this.d_BackupPath.Size = new System.Drawing.Size(639, 390);
            this.d_BackupPath.Title = "Select Folder";
            // 
            // d_alphaPad
            // 
            this.d_alphaPad.ControlBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.d_alphaPad.EnableStringSelectorMenuItem = true;
            this.d_alphaPad.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.d_alphaPad.FormAppearance = false;
            this.d_alphaPad.Icon = null;
            this.d_alphaPad.SelectedText = "";
            this.d_alphaPad.Size = new System.Drawing.Size(639, 390);
            this.d_alphaPad.TabIndex = 0;
            // 
            // BackupSelectForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.l_ArcSystem);
            this.Controls.Add(this.l_Task);
            this.Controls.Add(this.gb_BackupPath);
            this.Controls.Add(this.tb_UserInstruction);
            this.Controls.Add(this.cb_BackupSelect);
            this.Controls.Add(this.gb_BackupFile);
            this.Size = new System.Drawing.Size(640, 390);
            this.Controls.SetChildIndex(this.gb_BackupFile, 0);
            this.Controls.SetChildIndex(this.cb_BackupSelect, 0);
            this.Controls.SetChildIndex(this.tb_UserInstruction, 0);
            this.Controls.SetChildIndex(this.gb_BackupPath, 0);
            this.Controls.SetChildIndex(this.l_Task, 0);
            this.Controls.SetChildIndex(this.l_ArcSystem, 0);
            this.gb_BackupFile.ResumeLayout(false);
            this.gb_BackupPath.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
        #region Protected Members
        #region Protected and Private Members
        /// <summary>
        /// The two dialogs are disposed by hand because InitializeComponent never adds them to
        /// Controls. The IsDisposed check makes a second Dispose call do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!base.IsDisposed)
            {
                try
                {
                    if (disposing)
                    {
                        if (this.d_BackupPath != null)
                        {
                            this.d_BackupPath.Dispose();
                        }
                        // Nulling the fields lets a later check on d_BackupPath or d_alphaPad see
                        // that they are gone.
                        this.d_BackupPath = null;
                        if (this.d_alphaPad != null)
                        {
                            this.d_alphaPad.Dispose();
                        }
                        this.d_alphaPad = null;
                        if (components != null)
                        {
                            components.Dispose();
                        }
                    }
                }
                finally
                {
                    // Placed in finally so the base form is still disposed if disposing a dialog
                    // throws.
                    base.Dispose(disposing);
                }
            }
        }
        #endregion
        #endregion
    }
}
