/*
 * A teach pendant view that offers Backup and Restore buttons, each opening a selection form for
 * jobs. The buttons are enabled only while the RAPID program is not running, and they stay
 * disabled on a virtual controller. Button clicks do nothing until Activate wires the handlers,
 * and Deactivate unwires them again. Install fills the task and system header labels from the
 * selected weld system and sets the title. Each child form is created per click and is disposed
 * and cleared when it closes or when this form is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ABB.Robotics.Tps.Windows.Forms;
using ABB.Robotics.Tps.Taf;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.RapidDomain;

namespace TpsViewTorvavelInterface
{
    /// <summary>
    /// This class defines the BackupRestore form and includes all events for this form
    /// </summary>
    public class BackupRestoreForm : TpsForm, ITpsViewSetup, ITpsViewActivation
    {
        #region Fields (13)

        /// <summary>
        /// Backup button declaration
        /// </summary>
        ABB.Robotics.Tps.Windows.Forms.Button b_Backup;
        /// <summary>
        /// BackupRestore command bar declaration
        /// </summary>
        ABB.Robotics.Tps.Windows.Forms.CommandBar cb_BackupRestore;
        /// <summary>
        /// Close menu item declaration
        /// </summary>
        ABB.Robotics.Tps.Windows.Forms.MenuItem m_BackupRestoreClose;
        /// <summary>
        /// Restore button declaration
        /// </summary>
        ABB.Robotics.Tps.Windows.Forms.Button b_Restore;
        /// <summary>
        /// Arc system TpsLabel declaration
        /// </summary>
        private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_ArcSystem;
        /// <summary>
        /// Task TpsLabel declaration
        /// </summary>
        private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_Task;
        /// <summary>
        /// Backup TextBox declaration
        /// </summary>
        private ABB.Robotics.Tps.Windows.Forms.TextBox tb_Backup;
        /// <summary>
        /// Restore TextBox declaration
        /// </summary>
        private ABB.Robotics.Tps.Windows.Forms.TextBox tb_Restore;
        /// <summary>
        /// Hold the currently open selection forms, or null when none is open; the Closed handlers
        /// and Dispose reset them.
        /// </summary>
        BackupSelectForm _BackupSelect = null;
        RestoreSelectForm _RestoreSelect = null;

        /// <summary>
        /// Shared data giving the controller, its authorization system, the selected weld system
        /// and the application name; it is passed on to both selection forms.
        /// </summary>
        FPHelpers.CommonData _CommonData = null;

        JobManagerForm _JobManager = null;

        private System.ComponentModel.IContainer components;

        #endregion Fields


        #region Constructors (1)

        /// <summary>
        /// Form constructor
        /// </summary>
        public BackupRestoreForm(FPHelpers.CommonData commonData, JobManagerForm jobManager)
            : base()
        {
            // Both arguments are required; if either is null the constructor throws before any
            // control is created.
            if (commonData != null && jobManager != null)
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                _CommonData = commonData;
                _JobManager = jobManager;
                // On a virtual controller both buttons are disabled and no status subscription is
                // made, so they never become enabled.
                if (_CommonData.ControllerData.IsVirtual)
                {
                    b_Backup.Enabled = false;
                    b_Restore.Enabled = false;
                }
                else
                {
                    // Opened while the program runs, the buttons start disabled, as the status
                    // change to Running would have left them.
                    b_Backup.Enabled = _CommonData.ControllerData.Rapid.ExecutionStatus != ExecutionStatus.Running;
                    // Restore mirrors Backup, so both buttons always share one enabled state.
                    b_Restore.Enabled = b_Backup.Enabled;
                    // The subscription lasts until Dispose removes it; without that removal the
                    // controller would keep a reference to this form.
                    _CommonData.ControllerData.Rapid.ExecutionStatusChanged += new ExecutionStatusChangedEventHandler(Rapid_ExecutionStatusChangedBR);
                }
            }
            else
            {
                throw new Exception(String.Format("The argument commonData | jobManager == null"));
            }
        }

        void Rapid_ExecutionStatusChangedBR(object sender, ExecutionStatusChangedEventArgs e)
        {
            // Controller events can arrive off the UI thread, so the call is re-posted to the
            // form's thread and this invocation returns. The control updates then run only once,
            // on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new ExecutionStatusChangedEventHandler(Rapid_ExecutionStatusChangedBR), new Object[] { sender, e });
                return;
            }

            // Any status other than Running re-enables both buttons, for example when the program
            // stops.
            if (e.NewStatus == ExecutionStatus.Running)
            {
                b_Backup.Enabled = false;
                b_Restore.Enabled = false;
            }
            else
            {
                b_Backup.Enabled = true;
                b_Restore.Enabled = true;
            }
        }

        #endregion Constructors

        #region EventHandling (5)

        void mb_Restore_Click(object sender, EventArgs e)
        {
            // Both grants are needed. The && stops early, so WriteConfiguration is checked only
            // when WriteIO passes, and a missing grant of either kind shows the message.
            if (_CommonData.ControllerData.AuthorizationSystem.CheckDemandGrant(Grant.WriteIO) &&
                _CommonData.ControllerData.AuthorizationSystem.CheckDemandGrant(Grant.WriteConfiguration))
            {
                // A new form is built on each click and stored in the field, and its Closed
                // handler later disposes it.
                _RestoreSelect = new RestoreSelectForm(_CommonData, _JobManager);
                _RestoreSelect.Closed += new EventHandler(_RestoreSelect_Closed);
                _RestoreSelect.ShowMe(this);
            }
            else
            {
                GTPUMessageBox.Show(null, null, "UAS: The operation was not allowed for the given user.\nMissing grant: Modify configuration OR IO write access.");
            }
        }

        void _RestoreSelect_Closed(object sender, EventArgs e)
        {
            // The handler is removed before Dispose so the closed form no longer calls back into
            // this one. The field is cleared so this form's Dispose does not dispose it a second
            // time.
            _RestoreSelect.Closed -= new EventHandler(_RestoreSelect_Closed);
            _RestoreSelect.Dispose();
            _RestoreSelect = null;
        }

        /// <summary>
        /// Same grant check and lifecycle as Restore, using the backup selection form.
        /// </summary>
        void mb_Backup_Click(object sender, EventArgs e)
        {
            if (_CommonData.ControllerData.AuthorizationSystem.CheckDemandGrant(Grant.WriteIO) &&
                _CommonData.ControllerData.AuthorizationSystem.CheckDemandGrant(Grant.WriteConfiguration))
            {
                _BackupSelect = new BackupSelectForm(_CommonData, _JobManager);
                _BackupSelect.Closed += new EventHandler(_BackupSelect_Closed);
                _BackupSelect.ShowMe(this);
            }
            else
            {
                GTPUMessageBox.Show(null, null, "UAS: The operation was not allowed for the given user.\nMissing grant: Modify configuration OR IO write access.");
            }
        }

        void _BackupSelect_Closed(object sender, EventArgs e)
        {
            _BackupSelect.Closed -= new EventHandler(_BackupSelect_Closed);
            _BackupSelect.Dispose();
            _BackupSelect = null;
        }
        void m_BackupRestoreClose_Click(object sender, EventArgs e)
        {
            // Closing goes through the base view's CloseMe.
            base.CloseMe();
        }



        #endregion EventHandling

        #region Methods (2)

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed guard makes a second Dispose call do nothing.
            if (!base.IsDisposed)
            {
                try
                {
                    if (disposing)
                    {
                        // A selection form still open when this form is disposed is disposed with
                        // it.
                        if (_BackupSelect != null)
                        {
                            _BackupSelect.Dispose();
                        }
                        _BackupSelect = null;

                        if (_RestoreSelect != null)
                        {
                            _RestoreSelect.Dispose();
                        }
                        _RestoreSelect = null;

                        if (components != null)
                        {
                            components.Dispose();
                        }
                    }
                    // The unsubscribe runs whether disposing is true or false. Because it sits
                    // inside the try block, base.Dispose still runs if it throws.
                    _CommonData.ControllerData.Rapid.ExecutionStatusChanged -= new ExecutionStatusChangedEventHandler(Rapid_ExecutionStatusChangedBR);
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        // Private Methods (1) 

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::TpsViewTorvavelInterface.BackupRestoreForm));
            this.b_Backup = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.b_Restore = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.tb_Backup = new ABB.Robotics.Tps.Windows.Forms.TextBox();
            this.tb_Restore = new ABB.Robotics.Tps.Windows.Forms.TextBox();
            this.cb_BackupRestore = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
            this.m_BackupRestoreClose = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.l_ArcSystem = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_Task = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.SuspendLayout();

            this.b_Backup.BackColor = System.Drawing.SystemColors.Window;
            this.b_Backup.BackgroundImage = null;
            this.b_Backup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.b_Backup.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.b_Backup.Image = ((System.Drawing.Image)(resources.GetObject("b_Backup.Image")));
            this.b_Backup.Location = new System.Drawing.Point(171, 165);
            this.b_Backup.Size = new System.Drawing.Size(60, 60);
            this.b_Backup.TabIndex = 2;
            this.b_Backup.Text = "";
            this.b_Backup.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.TopLeft;

            this.b_Restore.BackColor = System.Drawing.SystemColors.Window;
            this.b_Restore.BackgroundImage = null;
            this.b_Restore.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.b_Restore.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.b_Restore.Image = ((System.Drawing.Image)(resources.GetObject("b_Restore.Image")));
            this.b_Restore.Location = new System.Drawing.Point(404, 165);
            this.b_Restore.Size = new System.Drawing.Size(60, 60);
            this.b_Restore.TabIndex = 3;
            this.b_Restore.Text = "";
            this.b_Restore.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.TopLeft;

            this.tb_Backup.CaretVisible = false;
            this.tb_Backup.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
            this.tb_Backup.Location = new System.Drawing.Point(151, 231);
            this.tb_Backup.Multiline = true;
            this.tb_Backup.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_Backup.SelectionLength = 0;
            this.tb_Backup.SelectionStart = 0;
            this.tb_Backup.SelectionVisible = false;
            this.tb_Backup.Size = new System.Drawing.Size(110, 21);
            this.tb_Backup.TabIndex = 4;
            this.tb_Backup.Text = "Backup Jobs...";
            this.tb_Backup.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_Backup.WordWrap = true;

            this.tb_Restore.CaretVisible = false;
            this.tb_Restore.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
            this.tb_Restore.Location = new System.Drawing.Point(378, 231);
            this.tb_Restore.Multiline = true;
            this.tb_Restore.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_Restore.SelectionLength = 0;
            this.tb_Restore.SelectionStart = 0;
            this.tb_Restore.SelectionVisible = false;
            this.tb_Restore.Size = new System.Drawing.Size(116, 21);
            this.tb_Restore.TabIndex = 5;
            this.tb_Restore.Text = "Restore Jobs...";
            this.tb_Restore.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_Restore.WordWrap = true;

            this.cb_BackupRestore.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_BackupRestore.Location = new System.Drawing.Point(0, 347);
            this.cb_BackupRestore.MenuItems.Add(this.m_BackupRestoreClose);
            this.cb_BackupRestore.Size = new System.Drawing.Size(640, 43);
            this.cb_BackupRestore.TabIndex = 6;

            this.m_BackupRestoreClose.Checked = false;
            this.m_BackupRestoreClose.DockToRight = true;
            this.m_BackupRestoreClose.Enabled = true;
            this.m_BackupRestoreClose.Image = null;
            this.m_BackupRestoreClose.ImageSelected = null;
            this.m_BackupRestoreClose.Index = 0;
            this.m_BackupRestoreClose.Pressed = false;
            this.m_BackupRestoreClose.Text = "Close";
            this.m_BackupRestoreClose.Width = 128;

            this.l_ArcSystem.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_ArcSystem.Location = new System.Drawing.Point(579, 0);
            this.l_ArcSystem.Size = new System.Drawing.Size(60, 24);
            this.l_ArcSystem.TabIndex = 10;
            this.l_ArcSystem.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_ArcSystem.Title = "----";

            this.l_Task.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_Task.Location = new System.Drawing.Point(499, 0);
            this.l_Task.Size = new System.Drawing.Size(80, 24);
            this.l_Task.TabIndex = 9;
            this.l_Task.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_Task.Title = "----";

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.l_ArcSystem);
            this.Controls.Add(this.l_Task);
            this.Controls.Add(this.cb_BackupRestore);
            this.Controls.Add(this.tb_Restore);
            this.Controls.Add(this.tb_Backup);
            this.Controls.Add(this.b_Restore);
            this.Controls.Add(this.b_Backup);
            this.Size = new System.Drawing.Size(640, 390);
            this.Controls.SetChildIndex(this.b_Backup, 0);
            this.Controls.SetChildIndex(this.b_Restore, 0);
            this.Controls.SetChildIndex(this.tb_Backup, 0);
            this.Controls.SetChildIndex(this.tb_Restore, 0);
            this.Controls.SetChildIndex(this.cb_BackupRestore, 0);
            this.Controls.SetChildIndex(this.l_Task, 0);
            this.Controls.SetChildIndex(this.l_ArcSystem, 0);
            this.ResumeLayout(false);

        }

        #endregion

        #region ITpsViewSetup interface implementation
        /// <summary>
        /// Uninstall the TpsView
        /// </summary>
        public void Uninstall()
        {
        }
        /// <summary>
        /// Install the TpsView, and call on load
        /// </summary>
        /// <param name="sender">Sender of the install method</param>
        /// <param name="data">object data</param>
        /// <returns>False for performed install</returns>
        public bool Install(object sender, object data)
        {
            // Install takes the selected weld system from the shared data; its task and system
            // names replace the "----" placeholders set in InitializeComponent.
            ControllerHelpers.WeldSystemDefinition ctrlSystem = _CommonData.SelectedWeldSystem;
            l_Task.Text = ctrlSystem.TaskName;
            l_ArcSystem.Text = ctrlSystem.SystemName;

            // The title is the application name followed by " - Backup and Restore".
            this.Text = _CommonData.ApplicationName + " - Backup and Restore";

            // Always returns false.
            return false;
        }
        #endregion

        #region ITpsViewActivation interface implementation
        /// <summary>
        /// Deactivate the TpsView
        /// </summary>
        public void Deactivate()
        {
            // These removals must pair with the additions in Activate. Each Activate without a
            // matching Deactivate adds another copy of each handler, and a single click would then
            // open more than one selection form.
            this.m_BackupRestoreClose.Click -= new System.EventHandler(this.m_BackupRestoreClose_Click);
            this.b_Backup.Click -= new System.EventHandler(this.mb_Backup_Click);
            this.b_Restore.Click -= new System.EventHandler(this.mb_Restore_Click);
        }
        /// <summary>
        /// Activate the TpsView
        /// </summary>
        public void Activate()
        {
            // The click handlers are attached only here, so the buttons and the Close item do
            // nothing until the view is activated.
            this.m_BackupRestoreClose.Click += new System.EventHandler(this.m_BackupRestoreClose_Click);
            this.b_Backup.Click += new System.EventHandler(this.mb_Backup_Click);
            this.b_Restore.Click += new System.EventHandler(this.mb_Restore_Click);
        }
        #endregion
    }
}
