using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using TpsViewTorvavelInterface.FPHelpers;

#pragma warning disable 1591

namespace TpsViewTorvavelInterface
{
	partial class TpsViewTorvavelInterface
	{
    private ABB.Robotics.Tps.Windows.Forms.ComboBox m_SelectArcSystem;
    private ABB.Robotics.Tps.Windows.Forms.ComboBox m_SelectTask;

    private JobManagerForm _JobManager = null;
    private BackupRestoreForm _BackupRestore = null;
    private MonitorForm _Monitor = null;
    private ABB.Robotics.Controllers.Controller _Controller;
    private ControllerHelpers.IntegratedPowerSourceConfig _powerSourceConfig;

    private void FillArcSystemComboBox()
    {
      m_SelectArcSystem.Items.Clear();
      foreach (ControllerHelpers.WeldSystemDefinition wSystem in _powerSourceConfig.WeldUnitMap)
      {
        if (wSystem.TaskName.Equals(m_SelectTask.SelectedItem.ToString()))
        {
          m_SelectArcSystem.Items.Add(wSystem.SystemName);
        }
      }
      if (m_SelectArcSystem.Items.Count > 0)
      {
        m_SelectArcSystem.SelectedIndex = 0;
        m_SelectArcSystem.Enabled = true;
      }
      else
      {
        m_SelectArcSystem.Enabled = false;
      }
    }

    #region EventHandler

    void Rapid_ExecutionStatusChanged(object sender, ABB.Robotics.Controllers.RapidDomain.ExecutionStatusChangedEventArgs e)
    {
      //activate or deactivate forms based on robot execution state
      if (this.InvokeRequired)
      {
        this.Invoke(new ABB.Robotics.Controllers.RapidDomain.ExecutionStatusChangedEventHandler(Rapid_ExecutionStatusChanged), new object[] { sender, e });
      }
      else if (b_Monitor.Enabled)
      {
        // A disabled Monitor means that no power source was found or its I/O unit is not
        // running; the buttons then stay disabled whatever the program does.
        if (e.NewStatus == ABB.Robotics.Controllers.RapidDomain.ExecutionStatus.Running)
        {
          b_Backup.Enabled = false;
          b_JobManager.Enabled = false;
        }
        else
        {
          if (!_CommonData.ControllerData.IsVirtual)
          {
            if (_CommonData.TorvavelPanelType == TorvavelHelpers.TorvavelPanelType.RCU5000i
              || _CommonData.TorvavelPanelType == TorvavelHelpers.TorvavelPanelType.Other)
            {
              //not supported yet!
              b_Backup.Enabled = false;
              b_JobManager.Enabled = false;
            }
            else
            {
              b_Backup.Enabled = true;
              b_JobManager.Enabled = true;
            }
          }
          else
          {
            b_Backup.Enabled = true;
            b_JobManager.Enabled = true;
          }
        }

      }
    }

    private void b_Backup_Click(object sender, EventArgs e)
    {
        if (_Controller.AuthorizationSystem.CheckDemandGrant(ABB.Robotics.Controllers.Grant.BackupController) && _Controller.AuthorizationSystem.CheckDemandGrant(ABB.Robotics.Controllers.Grant.WriteIO) && _Controller.AuthorizationSystem.CheckDemandGrant(ABB.Robotics.Controllers.Grant.WriteConfiguration))
        {
            try
            {
                _JobManager = new JobManagerForm(_CommonData, true);
                _BackupRestore = new BackupRestoreForm(_CommonData, _JobManager);

                _BackupRestore.Install(null, null);
                _BackupRestore.Activate();
                _BackupRestore.ShowMe(this);

                // handle window disposal by hooking event handler
                _BackupRestore.Closed += new EventHandler(_BackupRestore_Closed);
            }
            catch (FPHelpers.SynergicLinesNotLoaded ex)
            {
                ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, ex.Message);
            }
        }
        else
        {
            ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "UAS: The operation was not allowed for the given user.\nMissing grant: Backup and save OR\n Modify configuration OR\n IO write access.");
        }
    }

    void _BackupRestore_Closed(object sender, EventArgs e)
    {
      if (_BackupRestore != null)
      {
        _BackupRestore.Closed -= new EventHandler(_BackupRestore_Closed);
        _BackupRestore.Deactivate();
        _BackupRestore.Uninstall();
        _BackupRestore.Dispose();
        _BackupRestore = null;
      }
      if (_JobManager != null)
      {
        _JobManager.Dispose();
        _JobManager = null;
      }
    }

    private void b_Monitor_Click(object sender, EventArgs e)
    {
      _Monitor = new MonitorForm(_CommonData);
      _Monitor.ShowMe(this);
      _Monitor.Closed += new EventHandler(_Monitor_Closed);
    }

    void _Monitor_Closed(object sender, EventArgs e)
    {
      if (_Monitor != null)
      {
        _Monitor.Closed -= new EventHandler(_Monitor_Closed);
        _Monitor.Dispose();
        _Monitor = null;
      }
    }

    private void b_JobManager_Click(object sender, EventArgs e)
    {
      if (_Controller.AuthorizationSystem.CheckDemandGrant(ABB.Robotics.Controllers.Grant.WriteIO))
      {
        _JobManager = new JobManagerForm(_CommonData, false);
        if (_JobManager != null)
        {
          _JobManager.ShowMe(this);
          _JobManager.Closed += new EventHandler(_JobManager_Closed);
        }
      }
      else
      {
        ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "UAS: The operation was not allowed for the given user.\nMissing grant: IO write access.");
      }
    }

    void _JobManager_Closed(object sender, EventArgs e)
    {
      if (_JobManager != null)
      {
        _JobManager.Closed -= new EventHandler(_JobManager_Closed);
        _JobManager.Dispose();
        _JobManager = null;
      }
    }

    private void m_SelectTask_Changed(object sender, EventArgs e)
    {
      _CommonData.TaskNumber = _CommonData.AvailableTasks.IndexOf(m_SelectTask.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) / _CommonData.NameLength + 1;
      FillArcSystemComboBox();
    }

    private void m_SelectArcSystem_Changed(object sender, EventArgs e)
    {
      _CommonData.ArcSystemNumber = _CommonData.AvailableArcSystems.IndexOf(m_SelectArcSystem.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase) / _CommonData.NameLength + 1;
      _CommonData.SelectedWeldSystem = _powerSourceConfig.WeldUnitMap.GetWeldSystem(
        m_SelectTask.SelectedItem.ToString(),
        m_SelectArcSystem.SelectedItem.ToString());

      if (!_CommonData.ControllerData.IsVirtual)
      {
        TorvavelHelpers.TorvavelManager fronMgr = _CommonData.TorvavelManagerData;

        //get the platform ip address to communicate with       
        ControllerHelpers.WeldSystemDefinition wsd = _CommonData.SelectedWeldSystem;
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
        TorvavelHelpers.IOState ioState = fronMgr.Open(wsd.IoUnitName);
        if (ioState == TorvavelHelpers.IOState.Connected)
        {
          fronMgr.FronIO.ResetIO();

          //find out the FRC version
          _CommonData.TorvavelPanelType = fronMgr.GetPanelType();
          if (_CommonData.TorvavelPanelType != TorvavelHelpers.TorvavelPanelType.RCU5000i
            && _CommonData.TorvavelPanelType != TorvavelHelpers.TorvavelPanelType.Other)
          {
            b_Backup.Enabled = true;
            b_JobManager.Enabled = true;
          }
          else
          {
            //not supported yet!
            ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "For this Power source type / panel type Job management and Backup/Restore is not supported!");
            b_Backup.Enabled = false;
            b_JobManager.Enabled = false;
          }

          b_Monitor.Enabled = true;
        }
        else
        {
          b_Backup.Enabled = false;
          b_JobManager.Enabled = false;
          b_Monitor.Enabled = false;
          ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "The I/O unit " + wsd.IoUnitName + " is not running!");
        }
        System.Windows.Forms.Cursor.Current = Cursors.Default;
      }
    }

    #endregion

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!IsDisposed)
      {
        try
        {
          if (disposing)
          {
            if (_CommonData != null) _CommonData.Dispose();
            _CommonData = null;

            if (_JobManager != null) _JobManager.Dispose();
            _JobManager = null;

            if (_BackupRestore != null) _BackupRestore.Dispose();
            _BackupRestore = null;

            if (_Monitor != null) _Monitor.Dispose();
            _Monitor = null;
          }
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
    }

    #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
    ABB.Robotics.Tps.Windows.Forms.Button b_JobManager;
    ABB.Robotics.Tps.Windows.Forms.TextBox tb_JobManager;
    ABB.Robotics.Tps.Windows.Forms.TextBox tb_StatusMonitor;
    ABB.Robotics.Tps.Windows.Forms.TextBox tb_BackupRestore;
    ABB.Robotics.Tps.Windows.Forms.Button b_Monitor;
    ABB.Robotics.Tps.Windows.Forms.Button b_Backup;
    ABB.Robotics.Tps.Windows.Forms.TextBox tb_ApplicationName;

		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TpsViewTorvavelInterface));
      this.m_SelectArcSystem = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
      this.m_SelectTask = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
      this.b_JobManager = new ABB.Robotics.Tps.Windows.Forms.Button();
      this.tb_JobManager = new ABB.Robotics.Tps.Windows.Forms.TextBox();
      this.tb_StatusMonitor = new ABB.Robotics.Tps.Windows.Forms.TextBox();
      this.tb_BackupRestore = new ABB.Robotics.Tps.Windows.Forms.TextBox();
      this.b_Monitor = new ABB.Robotics.Tps.Windows.Forms.Button();
      this.b_Backup = new ABB.Robotics.Tps.Windows.Forms.Button();
      this.tb_ApplicationName = new ABB.Robotics.Tps.Windows.Forms.TextBox();
      this.SuspendLayout();
      //
      // m_SelectArcSystem
      //
      this.m_SelectArcSystem.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
      this.m_SelectArcSystem.Items.Add("ARC1");
      this.m_SelectArcSystem.Items.Add("ARC2");
      this.m_SelectArcSystem.Items.Add("ARC3");
      this.m_SelectArcSystem.Location = new System.Drawing.Point(549, 0);
      this.m_SelectArcSystem.SelectedIndex = 0;
      this.m_SelectArcSystem.SelectedItem = "ARC1";
      this.m_SelectArcSystem.Size = new System.Drawing.Size(90, 24);
      this.m_SelectArcSystem.TabIndex = 7;
      this.m_SelectArcSystem.Text = "ARC1";
      this.m_SelectArcSystem.SelectedIndexChanged += new System.EventHandler(this.m_SelectArcSystem_Changed);
      //
      // m_SelectTask
      //
      this.m_SelectTask.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
      this.m_SelectTask.Items.Add("T_ROB1");
      this.m_SelectTask.Items.Add("T_ROB2");
      this.m_SelectTask.Items.Add("T_ROB3");
      this.m_SelectTask.Items.Add("T_ROB4");
      this.m_SelectTask.Location = new System.Drawing.Point(439, 0);
      this.m_SelectTask.SelectedIndex = 0;
      this.m_SelectTask.SelectedItem = "T_ROB1";
      this.m_SelectTask.Size = new System.Drawing.Size(110, 24);
      this.m_SelectTask.TabIndex = 8;
      this.m_SelectTask.Text = "T_ROB1";
      this.m_SelectTask.SelectedIndexChanged += new System.EventHandler(this.m_SelectTask_Changed);
      //
      // b_JobManager
      //
      this.b_JobManager.BackColor = System.Drawing.SystemColors.Window;
      this.b_JobManager.BackgroundImage = null;
      this.b_JobManager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.b_JobManager.Enabled = false;
      this.b_JobManager.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
      this.b_JobManager.Image = ((System.Drawing.Image)(resources.GetObject("b_JobManager.Image")));
      this.b_JobManager.Location = new System.Drawing.Point(90, 143);
      this.b_JobManager.Size = new System.Drawing.Size(90, 90);
      this.b_JobManager.TabIndex = 11;
      this.b_JobManager.Text = "";
      this.b_JobManager.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleLeft;
      //
      // tb_JobManager
      //
      this.tb_JobManager.CaretVisible = false;
      this.tb_JobManager.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
      this.tb_JobManager.Location = new System.Drawing.Point(72, 259);
      this.tb_JobManager.Multiline = true;
      this.tb_JobManager.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.tb_JobManager.SelectionLength = 0;
      this.tb_JobManager.SelectionStart = 0;
      this.tb_JobManager.SelectionVisible = false;
      this.tb_JobManager.Size = new System.Drawing.Size(126, 25);
      this.tb_JobManager.TabIndex = 13;
      this.tb_JobManager.Text = "Job Manager";
      this.tb_JobManager.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_JobManager.WordWrap = true;
      //
      // tb_StatusMonitor
      //
      this.tb_StatusMonitor.CaretVisible = false;
      this.tb_StatusMonitor.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
      this.tb_StatusMonitor.Location = new System.Drawing.Point(268, 259);
      this.tb_StatusMonitor.Multiline = true;
      this.tb_StatusMonitor.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.tb_StatusMonitor.SelectionLength = 0;
      this.tb_StatusMonitor.SelectionStart = 0;
      this.tb_StatusMonitor.SelectionVisible = false;
      this.tb_StatusMonitor.Size = new System.Drawing.Size(91, 47);
      this.tb_StatusMonitor.TabIndex = 14;
      this.tb_StatusMonitor.Text = "Status Monitor";
      this.tb_StatusMonitor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_StatusMonitor.WordWrap = true;
      //
      // tb_BackupRestore
      //
      this.tb_BackupRestore.CaretVisible = false;
      this.tb_BackupRestore.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
      this.tb_BackupRestore.Location = new System.Drawing.Point(415, 259);
      this.tb_BackupRestore.Multiline = true;
      this.tb_BackupRestore.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.tb_BackupRestore.SelectionLength = 0;
      this.tb_BackupRestore.SelectionStart = 0;
      this.tb_BackupRestore.SelectionVisible = false;
      this.tb_BackupRestore.Size = new System.Drawing.Size(153, 47);
      this.tb_BackupRestore.TabIndex = 15;
      this.tb_BackupRestore.Text = "Backup and Restore";
      this.tb_BackupRestore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_BackupRestore.WordWrap = true;
      //
      // b_Monitor
      //
      this.b_Monitor.BackColor = System.Drawing.SystemColors.Window;
      this.b_Monitor.BackgroundImage = null;
      this.b_Monitor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.b_Monitor.Enabled = true;
      this.b_Monitor.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
      this.b_Monitor.Image = ((System.Drawing.Image)(resources.GetObject("b_Monitor.Image")));
      this.b_Monitor.Location = new System.Drawing.Point(268, 143);
      this.b_Monitor.Size = new System.Drawing.Size(90, 90);
      this.b_Monitor.TabIndex = 16;
      this.b_Monitor.Text = "";
      this.b_Monitor.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleLeft;
      //
      // b_Backup
      //
      this.b_Backup.BackColor = System.Drawing.SystemColors.Window;
      this.b_Backup.BackgroundImage = null;
      this.b_Backup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.b_Backup.Enabled = false;
      this.b_Backup.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
      this.b_Backup.Image = ((System.Drawing.Image)(resources.GetObject("b_Backup.Image")));
      this.b_Backup.Location = new System.Drawing.Point(446, 143);
      this.b_Backup.Size = new System.Drawing.Size(90, 90);
      this.b_Backup.TabIndex = 18;
      this.b_Backup.Text = "";
      this.b_Backup.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleLeft;
      //
      // tb_ApplicationName
      //
      this.tb_ApplicationName.CaretVisible = false;
      this.tb_ApplicationName.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font18b;
      this.tb_ApplicationName.Location = new System.Drawing.Point(164, 76);
      this.tb_ApplicationName.Multiline = true;
      this.tb_ApplicationName.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.tb_ApplicationName.SelectionLength = 0;
      this.tb_ApplicationName.SelectionStart = 0;
      this.tb_ApplicationName.SelectionVisible = false;
      this.tb_ApplicationName.Size = new System.Drawing.Size(312, 34);
      this.tb_ApplicationName.TabIndex = 19;
      this.tb_ApplicationName.Text = "Torvavel TPS Integrated";
      this.tb_ApplicationName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.tb_ApplicationName.WordWrap = true;
      //
      // TpsViewTorvavelInterface
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.tb_ApplicationName);
      this.Controls.Add(this.b_Backup);
      this.Controls.Add(this.b_Monitor);
      this.Controls.Add(this.tb_BackupRestore);
      this.Controls.Add(this.tb_StatusMonitor);
      this.Controls.Add(this.tb_JobManager);
      this.Controls.Add(this.b_JobManager);
      this.Controls.Add(this.m_SelectTask);
      this.Controls.Add(this.m_SelectArcSystem);
      this.Size = new System.Drawing.Size(640, 390);
      this.Controls.SetChildIndex(this.m_SelectArcSystem, 0);
      this.Controls.SetChildIndex(this.m_SelectTask, 0);
      this.Controls.SetChildIndex(this.b_JobManager, 0);
      this.Controls.SetChildIndex(this.tb_JobManager, 0);
      this.Controls.SetChildIndex(this.tb_StatusMonitor, 0);
      this.Controls.SetChildIndex(this.tb_BackupRestore, 0);
      this.Controls.SetChildIndex(this.b_Monitor, 0);
      this.Controls.SetChildIndex(this.b_Backup, 0);
      this.Controls.SetChildIndex(this.tb_ApplicationName, 0);
      this.ResumeLayout(false);

		}
        #endregion

    #region ITpsViewSetup Members

    void ABB.Robotics.Tps.Taf.ITpsViewSetup.Uninstall()
    {
      if (_CommonData != null) _CommonData.Dispose();
      _CommonData = null;
      try
      {
        this._Controller.Rapid.ExecutionStatusChanged -= new ABB.Robotics.Controllers.RapidDomain.ExecutionStatusChangedEventHandler(Rapid_ExecutionStatusChanged);
      }
      catch { }
    }

    bool ABB.Robotics.Tps.Taf.ITpsViewSetup.Install(object sender, object data)
    {
      this._CommonData = new CommonData();
      this._Controller = _CommonData.ControllerData;
      this._powerSourceConfig = _CommonData.Config;
      if (_powerSourceConfig.WeldUnitMap.Count > 0)
      {
        m_SelectTask.Items.Clear();
        for (int weldD = 0; weldD < _powerSourceConfig.WeldUnitMap.Count; weldD++)
        {
          if (weldD == 0)
          {
            m_SelectTask.Items.Add(_powerSourceConfig.WeldUnitMap[weldD].TaskName);
          }
          else if (_powerSourceConfig.WeldUnitMap[weldD].TaskName.CompareTo(_powerSourceConfig.WeldUnitMap[weldD - 1].TaskName) != 0)
          {
            m_SelectTask.Items.Add(_powerSourceConfig.WeldUnitMap[weldD].TaskName);
          }
        }
        m_SelectTask.SelectedIndex = 0;
        m_SelectTask.Enabled = true;
      }
      else
      {
        m_SelectArcSystem.Enabled = false;
        m_SelectTask.Enabled = false;
        b_Backup.Enabled = false;
        b_JobManager.Enabled = false;
        b_Monitor.Enabled = false;
        ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "Could not find any Torvavel Integrated Power Source!");
      }

      this.Text = _CommonData.ApplicationName;
      m_SelectTask.SelectedIndex = 0;
      m_SelectArcSystem.SelectedIndex = 0;

      //hook into rapid execution state change
      this._Controller.Rapid.ExecutionStatusChanged += new ABB.Robotics.Controllers.RapidDomain.ExecutionStatusChangedEventHandler(Rapid_ExecutionStatusChanged);

      return false;
    }

    #endregion

    #region ITpsViewActivation Members

    void ABB.Robotics.Tps.Taf.ITpsViewActivation.Deactivate()
    {
      b_JobManager.Click -= new EventHandler(b_JobManager_Click);
      b_Monitor.Click -= new EventHandler(b_Monitor_Click);
      b_Backup.Click -= new EventHandler(b_Backup_Click);
    }

    void ABB.Robotics.Tps.Taf.ITpsViewActivation.Activate()
    {
      if (_Controller.Rapid.ExecutionStatus == ABB.Robotics.Controllers.RapidDomain.ExecutionStatus.Running)
      {
        b_Backup.Enabled = false;
        b_JobManager.Enabled = false;
        b_Monitor.Enabled = true;
        }
      b_JobManager.Click += new EventHandler(b_JobManager_Click);
      b_Monitor.Click += new EventHandler(b_Monitor_Click);
      b_Backup.Click += new EventHandler(b_Backup_Click);
    }

    #endregion

  }
}
