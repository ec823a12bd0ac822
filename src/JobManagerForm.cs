/*
 * Shows the power source jobs of one weld system and lets the user create, edit and delete them,
 * reread the characteristic lines, and back up or restore all jobs. The visible list is built from
 * the controller's configuration database, while jobs are read and written in the welder through
 * the TorvavelManager. Long reads and the restore run on thread-pool threads and report only
 * through one shared WorkStatus. The ti_Update timer copies that status into the progress dialog
 * held in CommonData and closes the dialog when the worker is done. BackupReady and RestoreReady
 * hand the job list to the caller, and the creation, editing and close paths end by setting the
 * welder back to Job mode.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Collections;
using System.Threading;
using ABB.Robotics.Tps.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ABB.Robotics.Controllers;
using TpsViewTorvavelInterface.ControllerHelpers;
using ABB.Robotics.Controllers.RapidDomain;
using TpsViewTorvavelInterface.TorvavelHelpers;
using TpsViewTorvavelInterface.FPHelpers;
using ListViewItem = ABB.Robotics.Tps.Windows.Forms.ListViewItem;

namespace TpsViewTorvavelInterface
{
	/// <summary>
	/// Works on the job list of the weld system chosen in CommonData. A caller that starts a backup
	/// or restore must subscribe to BackupReady or RestoreReady first, since the results come back
	/// only through those events.
	/// </summary>
	public class JobManagerForm : TpsForm
	{
		private ABB.Robotics.Tps.Windows.Forms.CommandBar cb_CommandBar;
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_Close;
		private ABB.Robotics.Tps.Windows.Forms.ListView lv_JobList;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader Job;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader JobName;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader WireFeed;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader WireFeedMin;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader WireFeedMax;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader Current;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader Voltage;
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_Edit;
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_EditCreate;
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_EditChangeValue;
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_EditDelete;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_ArcSystem;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_Task;
		private string _activeTask;
		private string _activeArcSystem;
		
		private TorvavelTags _torvavelTags;
		private int _RobotIndex;
		private int _ArcSystemIndex;
		private Controller _controller=null;
		/// <summary>
		/// Slot number of the job the welder has loaded. The background read uses it as its loop
		/// counter and GetUsedJobsFromWelder reads it as its input, so a pool thread changes it
		/// while a read runs.
		/// </summary>
		private int _LoadedJobNumber=0;
		private Job _LoadedJob=null;
		/// <summary>
		/// Number of the job opened in the editor. It is -1 until a job is opened, and it is used
		/// to reselect that job's row once the editor closes.
		/// </summary>
		private int _EditedJobNo=-1;
		/// <summary>
		/// Job number of the selected row. SelectJobListRow and the list's selection handler set
		/// it, and Delete uses it.
		/// </summary>
		private int _SelectedJob;
		private TorvavelManager _TorvavelManager;
		private Job _NewJob=null;
		/// <summary>
		/// Jobs last loaded from a file, either by a restore or by the virtual-controller path.
		/// RestoreAllJobInPS reads its slots from here.
		/// </summary>
		private Jobs _AllJobs=null;
		/// <summary>
		/// Characteristic lines known to the form. Null means none could be loaded, and
		/// m_UpdateJobs_Click then refuses to read jobs.
		/// </summary>
		public Characteristics _Characteristics=null;
		private System.ComponentModel.IContainer components;
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_Update;
		/// <summary>
		/// Polls _UpdateStatus on the UI thread while a background task runs. The starters set it
		/// to 1000 ms, and it turns itself off once the task reports Finished.
		/// </summary>
		private System.Windows.Forms.Timer ti_Update;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_JobManager_Desc;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_JobManager_Char;
		private JobEditorForm _JobEditor=null;
		private JobCreateDialogue1Form _JobCreate_1=null;
		private JobCreateDialogue2Form _JobCreate_2=null;
		/// <summary>
		/// The single WorkStatus shared by every background task of this form. Each start resets
		/// Finished to false, each worker sets Finished last, and tiUpdate_Tick reads it.
		/// </summary>
		private WorkStatus _UpdateStatus=null;
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_UpdateMatList;
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_UpdateJobs;
		/// <summary>
		/// Shared state from the caller. Its TimerProcess slot holds the progress dialog that this
		/// form creates, polls and disposes.
		/// </summary>
		private CommonData _CommonData;

		/// <summary>
		/// Throws when the common data is missing. It also throws when called for a backup or
		/// restore with no characteristic lines to load, and in that case the form is closed before
		/// the throw. Otherwise, missing lines trigger a read from the welder, after which the job
		/// list is shown.
		/// </summary>
		public JobManagerForm(CommonData _commonData,bool calledFromBackupRestore)
		{
			if (_commonData!=null)
			{
				Cursor.Current = Cursors.WaitCursor;
				InitializeComponent();


				_CommonData = _commonData;
				
				_RobotIndex = _CommonData.TaskNumber;
				_ArcSystemIndex = _CommonData.ArcSystemNumber;
				_controller = _CommonData.ControllerData;
				this.Text = _CommonData.ApplicationName + " - Job Manager";

				WeldSystemDefinition weldSystem = _CommonData.SelectedWeldSystem;
				_activeTask = weldSystem.TaskName;
				_activeArcSystem = weldSystem.SystemName;
 
				l_Task.Text = _activeTask;
				l_ArcSystem.Text = _activeArcSystem;


				// The handler is removed again in Dispose. From here on, changes of the RAPID
				// state keep the menus in step.
				_controller.Rapid.ExecutionStatusChanged+=new ExecutionStatusChangedEventHandler(Rapid_ExecutionStatusChangedJM);
				// Edit and Update stay disabled while RAPID runs and always stay disabled on a
				// virtual controller, the same rule as in Rapid_ExecutionStatusChangedJM.
				if (_controller.Rapid.ExecutionStatus == ABB.Robotics.Controllers.RapidDomain.ExecutionStatus.Running || _controller.IsVirtual)
				{
					m_Update.Enabled=false;
					m_Edit.Enabled=false;
				}
				else
				{
					m_Update.Enabled=true;
					m_Edit.Enabled=true;
				}
				m_Close.Click+=new EventHandler(m_Close_Click);

				m_EditChangeValue.Click+=new EventHandler(m_EditChangeValue_Click);
				m_EditDelete.Click+=new EventHandler(m_EditDelete_Click);
				m_EditCreate.Click+=new EventHandler(m_EditCreate_Click);			
				m_UpdateJobs.Click+=new EventHandler(m_UpdateJobs_Click);
				m_UpdateMatList.Click+=new EventHandler(m_UpdateMatList_Click);	

				_UpdateStatus = new WorkStatus();
				_torvavelTags = _CommonData.TorvavelTagsData;
				_TorvavelManager= _CommonData.TorvavelManagerData;
				
				// For a backup or restore, the lines must already exist locally or on the
				// controller; no read from the welder is started here.
				if (calledFromBackupRestore)
				{
					if (_Characteristics==null)
					{
						_Characteristics = pvLoadCharacteristicList(_CommonData);
						if (_Characteristics==null)
						{
							m_Update.Enabled = false;
							m_Edit.Enabled= false;
							Cursor.Current = Cursors.Default;
							this.CloseMe();
							throw new SynergicLinesNotLoaded("You must first update the characteristics using the Update menu in the Job Manager!");
						}
					}
				}
				else
				{
					if (_Characteristics==null)
					{
						_Characteristics = pvLoadCharacteristicList(_CommonData);
					}
					if (_Characteristics==null)
					{
						// No lines could be loaded, so they are read from the welder and the list
						// is rebuilt when the progress dialog closes.
						UpdateMaterialList(true);
					}
					else
					{
						// A virtual controller loads its jobs from a file and hands them to
						// BackupReady before the list is built from the configuration database.
						if (_CommonData.ControllerData.IsVirtual==true)
						{
							GetAvailableJobs(true);
						}
						UpdateJobListDisplay();
					}
				}
				Cursor.Current = Cursors.Default;
			}
			else
			{
				throw new Exception(string.Format("The argument _commonData == null"));	
			}

		}

		/// <summary>
		/// Controller events can arrive off the UI thread, so the call is replayed through Invoke
		/// before any menu is touched.
		/// </summary>
		void Rapid_ExecutionStatusChangedJM(object sender, ExecutionStatusChangedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new ExecutionStatusChangedEventHandler(Rapid_ExecutionStatusChangedJM), new object[] {sender, e});
				return;
			}
			if (e.NewStatus == ABB.Robotics.Controllers.RapidDomain.ExecutionStatus.Running || _controller.IsVirtual)
			{
				m_Update.Enabled=false;
				m_Edit.Enabled=false;
			}
			else
			{
				m_Update.Enabled=true;
				m_Edit.Enabled=true;
			}
		}

		public delegate void BackupReadyEventHandler(object sender, EventArgsBackup e);
		public delegate void RestoreReadyEventHandler(object sender, EventArgsRestore e);
		
		public event BackupReadyEventHandler BackupReady;
		public event RestoreReadyEventHandler RestoreReady;
		
		/// <summary>
		/// Carries the job list given to BackupReady handlers. For a read from the welder, the
		/// list's complete flag tells whether every slot was read.
		/// </summary>
		public class EventArgsBackup: System.EventArgs
		{  
			private Jobs _jobs=null;
			public EventArgsBackup(Jobs Jobs)
			{
				_jobs = Jobs;
			}
			public Jobs Jobs{get{return _jobs;}set{_jobs=value;}}
		}
		/// <summary>
		/// Carries the job list given to RestoreReady handlers, which is the list loaded from the
		/// restore file.
		/// </summary>
		public class EventArgsRestore: System.EventArgs
		{  
			private Jobs _jobs=null;
			public EventArgsRestore(Jobs Jobs)
			{
				_jobs = Jobs;
			}
			public Jobs Jobs{get{return _jobs;}set{_jobs=value;}}
		}

		/// <summary>
		/// Runs on the thread that calls it, which for a real controller is the thread-pool worker.
		/// Handlers that touch controls must therefore marshal to the UI thread themselves.
		/// </summary>
		private void OnBackupReady(Jobs allJobs)
		{
			// Copy to a temporary variable to be thread-safe.
			BackupReadyEventHandler backupReady = BackupReady;
			
			if(backupReady != null)
			{
				EventArgsBackup args = new EventArgsBackup (allJobs);
				backupReady(this, args);
			}
		}
		private void OnRestoreReady(Jobs allJobs)
		{
			// Copy to a temporary variable to be thread-safe.
			RestoreReadyEventHandler restoreReady = RestoreReady;
			
			if(restoreReady != null)
			{
				EventArgsRestore args = new EventArgsRestore (allJobs);
				restoreReady(this, args);
			}
		}

		private void m_UpdateMatList_Click(object sender, EventArgs e)
		{
			UpdateMaterialList(false);
		}

		/// <summary>
		/// Needs the WriteConfiguration grant. It opens the progress dialog, starts the poll timer
		/// and queues the read. When updateJobListDisplay is true, the list is rebuilt once the
		/// dialog closes. The method returns before the read is done.
		/// </summary>
		public void UpdateMaterialList(bool updateJobListDisplay)
		{
			if (_controller.AuthorizationSystem.CheckDemandGrant(Grant.WriteConfiguration))
			{
				// Each update makes a new progress dialog and puts it in the shared slot,
				// replacing any dialog already there.
				_CommonData.TimerProcess = new TimerProcessForm("Reading Characteristic Lines",true);

				_CommonData.TimerProcess.ProgressBar.Maximum = 100;
				_CommonData.TimerProcess.ProgressBar.Minimum = 0;

				_CommonData.TimerProcess.ProgressBarValue = _CommonData.TimerProcess.ProgressBar.Minimum;
				_CommonData.TimerProcess.ShowMe(this);
				// Lets the progress dialog paint before the worker starts.
				Application.DoEvents();


				ti_Update.Interval = 1000;
				ti_Update.Enabled = true;

				if (updateJobListDisplay==true)
				{
					// Runs on the dialog's Closed event. tiUpdate_Tick closes the dialog once the
					// worker sets Finished.
					_CommonData.TimerProcess.Closed+=new EventHandler(MaterialListUpdateReady);
				}
				// Reset before queuing, so a Finished left over from an earlier task cannot close
				// the new dialog on the first tick.
				_UpdateStatus.Finished= false;
				_UpdateStatus.Text="Starting to read...";
				_UpdateStatus.ProgressBarValue=0;
				_UpdateStatus.CurrentJobNumber=0;
				ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateMaterialListFromWelder), _UpdateStatus);
			}
			else
			{			
				ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "UAS: The operation was not allowed for the given user." + "\n" + "Missing grant: Modify configuration.");
			}
			
			
		}
		private void MaterialListUpdateReady(object sender, EventArgs e)
		{
			// Detaches from the dialog that fired, then rebuilds the list from the configuration
			// database.
			_CommonData.TimerProcess.Closed-=new EventHandler(MaterialListUpdateReady);
			UpdateJobListDisplay();
		}


		/// <summary>
		/// Runs on a thread-pool thread. Progress goes only through the shared WorkStatus, which
		/// tiUpdate_Tick polls on the UI thread. Finished is set after the try block, so it is set
		/// even when reading throws. Without that, the progress dialog would never close. When
		/// reading throws, the list read so far is replaced by the last saved file, as on a cancel.
		/// </summary>
		private void UpdateMaterialListFromWelder(object state)
		{
			WorkStatus status = (WorkStatus)state;
			try{
				string CheckSum = string.Empty;
				uint fileLength = 0;
				uint position = 0;
				
				// MaterialListInit returns the file length, the checksum and the start position.
				// When it returns false, nothing is read and the old list stays in place.
				if (_TorvavelManager.MaterialListInit(out fileLength,out CheckSum,out position))
				{
					// A new empty list replaces the old one here, so until the read ends
					// _Characteristics holds only the lines read so far.
					_Characteristics= new Characteristics();
					_Characteristics.CheckSum = CheckSum;
					_Characteristics.FileSize = fileLength;
					status.Working=true;
					int counter=0;
					
					while (status.Working == true)
					{
						
						string t = _TorvavelManager.ReadOneLineFromMaterialList(fileLength, ref position);
						// An empty line adds nothing to the list, but the progress below is still
						// updated.
						if (t.Length>0)
						{
							counter++;
							_Characteristics.AddItem(t);
							status.Text = _Characteristics.InitProgressInfo;
						}
						// Integer percentage of the file read: position 512 of a file length of
						// 2048 gives 25.
						status.ProgressBarValue = (int)(position*100/fileLength);

						// A cancel ends the loop at once; the feeder limits are not read and
						// nothing is saved.
						if (_CommonData.TimerProcess.BreakTimerProcess == true)			
						{
							_Characteristics = pvLoadCharacteristicList(_CommonData);
							status.Working=false;
						}
						else if (position >= _Characteristics.FileSize)
						{
							// The whole file has been read. A second pass asks the welder for the
							// wire feed range of each line, then the list is saved.
							status.ProgressBarValue=0;
							status.Text= "Updating wire feed min and max";
							for (int i=0;i<_Characteristics.List.Count;i++)
							{
								Characteristic C=_Characteristics.List[i];
								// Any line that is not MIGPulse is selected in MIGStandard mode
								// before its program number is set.
								TorvavelPowerSourceMode m = TorvavelPowerSourceMode.MIGStandard;
								if (C.JobType == TorvavelJobType.MIGPulse) {m=TorvavelPowerSourceMode.MIGPulse;}

								_TorvavelManager.FronIO.SetWelderGroupSignals(m,C.ProgramNumber());
								double _Min=0;
								double _Max=0;
								// Read right after the group signals select this line's mode and
								// program, and stored with that line.
								_TorvavelManager.GetFeederMinMax(out _Min, out _Max);
								C.AddFeederLimits(_Min,_Max);
								status.ProgressBarValue = i*100/_Characteristics.List.Count;
							}
							// Saved locally first, and that file is then copied to the controller,
							// so both copies hold the new feeder limits.
							pvSaveCharacteristicList(_Characteristics,_CommonData.LocalMatListFile);
							_CommonData.ControllerData.FileSystem.PutFile(_CommonData.LocalMatListFile,_CommonData.MatListFile);
							status.Working=false;
						}
					}
				}
			}			
			catch (Exception ex)
			{
				_Characteristics = pvLoadCharacteristicList(_CommonData);
				ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "Reading of the Characteristic Lines failed: " + ex.Message);
			}
			status.Finished=true;
		}

		private void m_UpdateJobs_Click(object sender, EventArgs e)
		{
			// Reading jobs needs the lines, since each job is matched to its characteristic line.
			if (_Characteristics==null)
			{
				ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(this, null, "You have to update the Synergetic Lines first!");
				return;
			}
			if (_controller.AuthorizationSystem.CheckDemandGrant(Grant.WriteConfiguration))
			{
				lv_JobList.ShowSelection=false;
				_CommonData.TimerProcess = new TimerProcessForm("Reading all Jobs from the power source",true);
			
				// The worker sets the bar to the slot number itself, so the range is the schedule
				// range, not 0 to 100.
				_CommonData.TimerProcess.ProgressBar.Maximum = _TorvavelManager.MaxScheduleNumber;
				_CommonData.TimerProcess.ProgressBar.Minimum = _TorvavelManager.MinScheduleNumber;
			
				_CommonData.TimerProcess.ShowMe(this);
				GetAvailableJobs(true);
				// For a real controller GetAvailableJobs returns at once, so the read goes on
				// after this line.
				lv_JobList.ShowSelection=true;
			}
			else
			{			
				ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "UAS: The operation was not allowed for the given user." + "\n" + "Missing grant: Modify configuration.");
				return;
			}

			
		}

		private void m_EditCreate_Click(object sender, EventArgs e)
		{
			if (_controller.AuthorizationSystem.CheckDemandGrant(Grant.WriteConfiguration))
			{
				// Job numbers already on the list, handed to the first dialogue. Hashtable.Add
				// throws if a number appears twice; UpdateJobListDisplay makes at most one row per
				// slot.
				Hashtable UsedJobNumbers =new Hashtable();
				for (int i=0;i<lv_JobList.Items.Count;i++)
				{
					int key=(int)Convert.ToUInt32(lv_JobList.Items[i].SubItems[0].Text);
					UsedJobNumbers.Add(key,key);
				}
		
				_JobCreate_1 = new JobCreateDialogue1Form(_CommonData,_Characteristics,UsedJobNumbers);
				_JobCreate_1.CancelDialog+=new EventHandler(_JobCreate_1_CancelDialog);
				_JobCreate_1.NextDialog+=new EventHandler(_JobCreate_1_NextDialog);
				_JobCreate_1.ShowMe(this);
			}
			else
			{			
				ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "UAS: The operation was not allowed for the given user." + "\n" + "Missing grant: Modify configuration.");
			}

		}

		private void _JobCreate_1_CancelDialog(object sender, EventArgs e)
		{
			if (_JobCreate_1!=null)
			{
				_JobCreate_1.CancelDialog-=new EventHandler(_JobCreate_1_CancelDialog);
				_JobCreate_1.NextDialog-=new EventHandler(_JobCreate_1_NextDialog);
				_JobCreate_1.CloseMe();
				_JobCreate_1.Dispose();
				_JobCreate_1=null;
			}
			// Leaving creation at this step puts the welder back in Job mode.
			_TorvavelManager.FronIO.SetWelderMode(TorvavelPowerSourceMode.Job);
		}

		private void _JobCreate_1_NextDialog(object sender, EventArgs e)
		{
			// The first dialogue's job supplies only the number, schedule name and description.
			// The job itself is created in the welder and read back.
			_NewJob = _JobCreate_1.NewJob;
			_LoadedJobNumber = _NewJob.JobNumber;
			_TorvavelManager.CreateJob(_LoadedJobNumber);
			_TorvavelManager.LoadJob(_LoadedJobNumber);
			string ProcessTypeScheduleName=string.Empty;
			// The type comes from the job just created in the welder, not from the dialogue.
			TorvavelJobType type = _TorvavelManager.LoadJobGetJobType(_LoadedJobNumber,out ProcessTypeScheduleName);
			switch (type)
			{
				// The created job is deleted again; the early return leaves the first dialogue in
				// place.
				case (TorvavelJobType.NotProgrammed):
				case (TorvavelJobType.Invalid):
					ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "A job with this process type is not supported by the power source!");					
					_TorvavelManager.DeleteJob(_LoadedJobNumber);
					return;
			}

			_LoadedJob = _TorvavelManager.GetJob(_LoadedJobNumber,type,ProcessTypeScheduleName);
			
			_LoadedJob.ScheduleName = _NewJob.ScheduleName;
			_LoadedJob.Description = _NewJob.Description;
				
			// When the job's line has a wire feed range, the job gets that range and starts at its
			// midpoint: min 2.0 and max 12.0 give 7.0.
			int LineNumber = _LoadedJob.GetCharacteristicLine();		
			Characteristic C= _Characteristics.GetCharacteristic(LineNumber);
			if (C!=null)
			{
				JobItemLimits Limits=null;
				if (C.WireFeedLimits != null)
				{
					Limits = new JobItemLimits(C.WireFeedLimits.Min,C.WireFeedLimits.Max);
					_LoadedJob.SetItemLimits("HOST_TAG_JOB_MIG_VDCOMMAND",Limits);
					_LoadedJob.SetItemNewValue("HOST_TAG_JOB_MIG_VDCOMMAND",(Limits.Max+Limits.Min)/2);
					_TorvavelManager.ApplyJobUpdates(ref _LoadedJob,false,false);
				}
			}
			// The first dialogue stays open behind the second, so both are closed on each exit
			// below.
			_JobCreate_1.SendToBack();
			_JobCreate_2 = new JobCreateDialogue2Form(_CommonData,ref _LoadedJob,_Characteristics);
			_JobCreate_2.CancelDialog+=new EventHandler(_JobCreate_2_CancelDialog);
			_JobCreate_2.NextDialog+=new EventHandler(_JobCreate_2_NextDialog);
			_JobCreate_2.ShowMe(this);
		}

		private void _JobCreate_2_CancelDialog(object sender, EventArgs e)
		{
			// The first step already created the job in the welder, so a cancel here removes it.
			_TorvavelManager.DeleteJob(_LoadedJobNumber);
			if (_JobCreate_1!=null)
			{
				_JobCreate_1.CancelDialog-=new EventHandler(_JobCreate_1_CancelDialog);
				_JobCreate_1.NextDialog-=new EventHandler(_JobCreate_1_NextDialog);
				_JobCreate_1.CloseMe();
				_JobCreate_1.Dispose();
				_JobCreate_1=null;
			}

			if (_JobCreate_2!=null)
			{
				_JobCreate_2.CancelDialog-=new EventHandler(_JobCreate_2_CancelDialog);
				_JobCreate_2.NextDialog-=new EventHandler(_JobCreate_2_NextDialog);
				_JobCreate_2.CloseMe();
				_JobCreate_2.Dispose();
				_JobCreate_2=null;
			}
			_TorvavelManager.FronIO.SetWelderMode(TorvavelPowerSourceMode.Job);
		}

		private void _JobCreate_2_NextDialog(object sender, EventArgs e)
		{
			// Values are applied and stored only when the job's line is known and ApplyJobUpdates
			// succeeds. In that case the configuration record is written and a row is inserted and
			// selected. Either way, both dialogues close.
			int LineNumber = _LoadedJob.GetCharacteristicLine();
			Characteristic C= _Characteristics.GetCharacteristic(LineNumber);
			if (C!=null)
			{
				if (_TorvavelManager.ApplyJobUpdates(ref _LoadedJob,true,false))
				{
					_TorvavelManager.StoreJob();
					_LoadedJob.UpdateJobProcWeldSchedule(_Characteristics,_CommonData);
					InsertJobListRow(ref _LoadedJob);
					SelectJobListRow(_LoadedJob.JobNumber);
				}
				else
				{
					GTPUMessageBox.Show(this, null, "Failed to create job: " + _LoadedJob.JobNumber.ToString() );
				}
			}
			if (_JobCreate_1!=null)
			{
				_JobCreate_1.CancelDialog-=new EventHandler(_JobCreate_1_CancelDialog);
				_JobCreate_1.NextDialog-=new EventHandler(_JobCreate_1_NextDialog);
				_JobCreate_1.CloseMe();
				_JobCreate_1.Dispose();
				_JobCreate_1=null;
			}

			if (_JobCreate_2!=null)
			{
				_JobCreate_2.CancelDialog-=new EventHandler(_JobCreate_2_CancelDialog);
				_JobCreate_2.NextDialog-=new EventHandler(_JobCreate_2_NextDialog);
				_JobCreate_2.CloseMe();
				_JobCreate_2.Dispose();
				_JobCreate_2=null;
			}

			_TorvavelManager.FronIO.SetWelderMode(TorvavelPowerSourceMode.Job);
			
		}

		/// <summary>
		/// Inserts a row before the first row with a higher job number, which keeps the list
		/// ascending: rows 1, 3 and 7 with job 5 give InsertAt 2. With no higher number, InsertAt
		/// stays -1 and the row goes last. No row is added unless both settings records hold six
		/// values.
		/// </summary>
		private void InsertJobListRow(ref Job Job)
		{
			int InsertAt=-1;
			for (int i=0;i<lv_JobList.Items.Count;i++)
			{
				ListViewItem itm = lv_JobList.Items[i];
				// int.Parse throws on a row whose text is not a number; the first column of every
				// row is a job number.
				int jobNumber=int.Parse(itm.Text);
				if (Job.JobNumber<jobNumber) 
				{
					InsertAt = i;
					break;
				}
			}
			using (ConfigurationDatabaseHelper cdh = new ConfigurationDatabaseHelper(_controller))
			{
				double[] Settings = cdh.Get_TORVAVEL_WELD_SCHEDULES_Settings(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,Job.JobNumber,"Settings");
				double[] Settings2 = cdh.Get_TORVAVEL_WELD_SCHEDULES_Settings(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,Job.JobNumber,"Settings2");
				if (Settings.Length==6 && Settings2.Length==6)
				{
					ListViewItem itm = new ListViewItem (Job.JobNumber.ToString());
					itm.SubItems.Add(Job.ScheduleName);

					// The shown value is Settings[1] times 60 divided by 1000, rounded to one
					// decimal: 150 gives 9.0. Indices 0 and 2 give the min and max the same way.
					double wireFeed = (Settings[1]*60);
					wireFeed = wireFeed/1000;
					itm.SubItems.Add(Math.Round(wireFeed,1).ToString(CultureInfo.InvariantCulture));
			
					double wireFeedMin = (Settings[0]*60);
					wireFeedMin = wireFeedMin/1000;
					itm.SubItems.Add(Math.Round(wireFeedMin,1).ToString(CultureInfo.InvariantCulture));
			
					double wireFeedMax = (Settings[2]*60);
					wireFeedMax = wireFeedMax/1000;
					itm.SubItems.Add(Math.Round(wireFeedMax,1).ToString(CultureInfo.InvariantCulture));
			
					// Settings2[2] and Settings2[3] fill the A and V columns.
					itm.SubItems.Add(Math.Round(Settings2[2],1).ToString(CultureInfo.InvariantCulture));
					itm.SubItems.Add(Math.Round(Settings2[3],1).ToString(CultureInfo.InvariantCulture));
					if (InsertAt==-1)
					{
						lv_JobList.Items.Add(itm);
					}
					else
					{
						lv_JobList.Items.Insert(InsertAt,itm);
					}
				}
			}
		}

		/// <summary>
		/// Selects the row whose text equals the number and clears all others. With no match,
		/// nothing is selected and _SelectedJob keeps its old value.
		/// </summary>
		private void SelectJobListRow(int JobNumber)
		{
			for (int i=0;i<lv_JobList.Items.Count;i++)
			{
				ListViewItem itm = lv_JobList.Items[i];
				// Compares as text, so 5 matches a row reading 5 but not one reading 05.
				if (JobNumber.ToString()==itm.Text)
				{
					itm.Selected=true;
					_SelectedJob=JobNumber;
					lv_JobList.SelectedIndex=i;
					lv_JobList.ShowSelection=true;
					lv_JobList.EnsureVisible(lv_JobList.SelectedIndex);
				}
				else
				{
					itm.Selected=false;
				}
			}
		}

		/// <summary>
		/// Any valid selection enables Change Value and Delete, which the designer starts disabled.
		/// </summary>
		private void m_JobList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lv_JobList.SelectedItem!=null)
			{
				if (lv_JobList.SelectedItem.Index>=0)
				{
					// Convert.ToUInt32 throws on text that is not a non-negative number; rows are
					// built from slot numbers.
					_SelectedJob = (int)Convert.ToUInt32(lv_JobList.SelectedItem.Text);
					using (ConfigurationDatabaseHelper cdh = new ConfigurationDatabaseHelper(_controller))
					{
						string scheduleName = cdh.Get_TORVAVEL_WELD_SCHEDULES(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,_SelectedJob,"ScheduleName");
						if (scheduleName!=string.Empty && scheduleName!="x")
						{
							cdh.Get_TORVAVEL_WELD_SCHEDULES_Settings(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,_SelectedJob,"Settings2"); 
						}
					}
					m_EditChangeValue.Enabled = true;
					m_EditDelete.Enabled = true;
					this.Show();
				}
			}
		}
		
		/// <summary>
		/// The screen is closed first, then the welder is set back to Job mode.
		/// </summary>
		private void m_Close_Click(object sender, EventArgs e)
		{
			this.CloseMe();
			_TorvavelManager.FronIO.SetWelderMode(TorvavelPowerSourceMode.Job);
		}


		/// <summary>
		/// Yes removes the job from the welder, marks its configuration record unused and rebuilds
		/// the list. If the list ends up empty, UpdateJobList starts a full read from the welder.
		/// </summary>
		private void EditDelete_MB_Callback(object sender, ABB.Robotics.Tps.Windows.Forms.MessageBoxEventArgs e)
		{
			if ( e.DialogResult == DialogResult.Yes)
			{
				Cursor.Current = Cursors.WaitCursor;
				_TorvavelManager.DeleteJob(_SelectedJob);

				SetProcWeldScheduleToUnused(_SelectedJob);
				UpdateJobList();
				Cursor.Current = Cursors.Default;
			}
		}

		private void m_EditDelete_Click(object sender, EventArgs e)
		{
			if (lv_JobList.SelectedItem!=null)
			{
				if (lv_JobList.SelectedItem.Index>=0)
				{
					// The question names _SelectedJob, which the selection handler set from this
					// row.
					ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, new MessageBoxEventHandler(this.EditDelete_MB_Callback), "Do you want to delete Job no. " + _SelectedJob.ToString()+"?",
						"Delete Job", MessageBoxIcon.Question, MessageBoxButtons.YesNo);	
				}
			}
		}

		private void m_EditChangeValue_Click(object sender, EventArgs e)
		{
			if (lv_JobList.SelectedItem==null) return;
			if (lv_JobList.SelectedItem.Index<0) return;
			
			_EditedJobNo = (int)Convert.ToUInt32(lv_JobList.SelectedItem.Text);
			// Numbers above the welder's highest schedule are ignored.
			if (_EditedJobNo>_TorvavelManager.MaxScheduleNumber) return;

			Cursor.Current = Cursors.WaitCursor;
			// Nothing opens when the welder cannot load the job or the slot is not programmed.
			if (_TorvavelManager.LoadJob(_EditedJobNo) )
			{
				_LoadedJobNumber = _EditedJobNo;
				TorvavelJobType JobType;
				string ProcessTypeScheduleName=string.Empty;
				JobType =_TorvavelManager.GetJobType(_LoadedJobNumber,out ProcessTypeScheduleName);
			
				if (JobType!=TorvavelJobType.NotProgrammed && JobType!=TorvavelJobType.Invalid)
				{
					_LoadedJob = _TorvavelManager.GetJob(_LoadedJobNumber,JobType,ProcessTypeScheduleName);

					using (ConfigurationDatabaseHelper cdh = new ConfigurationDatabaseHelper(_controller))
					{

						// The wire feed limits come from Settings2[4] and Settings2[5], and only
						// when the record holds six values; otherwise the limits from GetJob stay.
						double[] settings2 = cdh.Get_TORVAVEL_WELD_SCHEDULES_Settings(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,_LoadedJobNumber,"Settings2");
						if (settings2.Length==6)
						{
							_LoadedJob.SetItemLimits("HOST_TAG_JOB_MIG_VDCOMMAND",new JobItemLimits(settings2[4],settings2[5]));
						}
					}		

					_LoadedJob.Description = ReadDescriptionFromProc(_LoadedJobNumber);
			
					_JobEditor = new JobEditorForm(_CommonData,_LoadedJob,_Characteristics);
					_JobEditor.Closed+=new EventHandler(_JobEditor_Closed);
					_JobEditor.ShowMe(this);
				}
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// The null check makes a second call do nothing. The method reloads the list and reselects
		/// the edited job.
		/// </summary>
		private void _JobEditor_Closed(object sender, EventArgs e)
		{
			if (_JobEditor!=null)
			{
				_JobEditor.Closed-=new EventHandler(_JobEditor_Closed);
				_JobEditor.Dispose();
				_JobEditor=null;
				UpdateJobList();
				SelectJobListRow(_EditedJobNo);
				_TorvavelManager.FronIO.SetWelderMode(TorvavelPowerSourceMode.Job);
			}
		}

		/// <summary>
		/// Uses the local copy when it exists. Only when it is missing is it fetched from the
		/// controller, from VCMatListFile on a virtual one. Any failure, such as a missing file or
		/// XML that does not match Characteristics, returns null.
		/// </summary>
		private Characteristics pvLoadCharacteristicList(CommonData commonData)
		{
			TextReader tr = null;
			try
			{
				//Check if the local file exist
				if (!File.Exists(commonData.LocalMatListFile))
				{
					//No local file: Get file from controller	
					if (!_controller.IsVirtual)
					{
						_controller.FileSystem.GetFile(commonData.MatListFile,commonData.LocalMatListFile);
					}
					else
					{
						//virtual controller
						_controller.FileSystem.GetFile(commonData.VCMatListFile,commonData.LocalMatListFile);
					}
				}
				tr = new StreamReader(commonData.LocalMatListFile);
				System.Xml.XmlTextReader xmlreader = new XmlTextReader(tr);
				// With DTD processing prohibited, a file that carries a DOCTYPE fails to read and
				// gives null.
				xmlreader.DtdProcessing = DtdProcessing.Prohibit;
				XmlSerializer serializer = new XmlSerializer(typeof(Characteristics));
				Characteristics Characteristics=(Characteristics)serializer.Deserialize(xmlreader);
				tr.Close();
				return Characteristics;
			}
			catch
			{
				if (tr!=null)
				{
					tr.Close();
				}
				return null;
			}
		}

		/// <summary>
		/// Serialization errors are swallowed. The StreamWriter is opened outside the try, so a
		/// failure to open the file throws to the caller.
		/// </summary>
		private void pvSaveCharacteristicList(Characteristics Characteristics,string Filename)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Characteristics));
			TextWriter tw = new StreamWriter(Filename);
			try
			{
				serializer.Serialize(tw, Characteristics);
				tw.Close();
			}
			catch
			{
				if (tw!=null)
				{
					tw.Close();
				}
			}
		}

		/// <summary>
		/// Returns an empty string unless the slot's record is in use, meaning its name is neither
		/// empty nor x.
		/// </summary>
		private string ReadDescriptionFromProc(int JobNumber)
		{
			string Description = string.Empty;
			using (ConfigurationDatabaseHelper cdh = new ConfigurationDatabaseHelper(_controller))
			{
				string scheduleName = cdh.Get_TORVAVEL_WELD_SCHEDULES(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,JobNumber,"ScheduleName");
				if (scheduleName!=string.Empty && scheduleName!="x")
				{
					Description = cdh.Get_TORVAVEL_WELD_SCHEDULES(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,JobNumber,"Description");
				}
			}

			return Description;
		}

		/// <summary>
		/// Makes one row for each slot from 0 to MaxScheduleNumber whose record is in use and whose
		/// two settings records each hold six values. The name column shows the description when it
		/// has more than one character, and the schedule name otherwise.
		/// </summary>
		private void UpdateJobListDisplay()
		{
			lv_JobList.SuspendLayout();
			lv_JobList.Items.Clear();
			using (ConfigurationDatabaseHelper cdh = new ConfigurationDatabaseHelper(_controller))
			{
				for (int i=0;i<=_TorvavelManager.MaxScheduleNumber;i++)
				{
					string ScheduleName = cdh.Get_TORVAVEL_WELD_SCHEDULES(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,i,"ScheduleName");
					if (ScheduleName!=string.Empty && ScheduleName !="x")
					{
						string Description = cdh.Get_TORVAVEL_WELD_SCHEDULES(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,i,"Description");
						double[] Settings = cdh.Get_TORVAVEL_WELD_SCHEDULES_Settings(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,i,"Settings");
						double[] Settings2 = cdh.Get_TORVAVEL_WELD_SCHEDULES_Settings(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,i,"Settings2");
						if (Settings.Length==6 && Settings2.Length==6)
						{
							ListViewItem itm = new ListViewItem (i.ToString());
							if (Description.Length>1)
							{
								itm.SubItems.Add(Description);
							}
							else
							{
								itm.SubItems.Add(ScheduleName);
							}

							double wireFeed = (Settings[1]*60);
							wireFeed = wireFeed/1000;
							itm.SubItems.Add(Math.Round(wireFeed,1).ToString(CultureInfo.InvariantCulture));
			
							double wireFeedMin = (Settings[0]*60);
							wireFeedMin = wireFeedMin/1000;
							itm.SubItems.Add(Math.Round(wireFeedMin,1).ToString(CultureInfo.InvariantCulture));
			
							double wireFeedMax = (Settings[2]*60);
							wireFeedMax = wireFeedMax/1000;
							itm.SubItems.Add(Math.Round(wireFeedMax,1).ToString(CultureInfo.InvariantCulture));
			
							itm.SubItems.Add(Math.Round(Settings2[2],1).ToString(CultureInfo.InvariantCulture));
							itm.SubItems.Add(Math.Round(Settings2[3],1).ToString(CultureInfo.InvariantCulture));
							lv_JobList.Items.Add(itm);
						}
					}
				}
			}
			lv_JobList.ResumeLayout(true);
		}

		/// <summary>
		/// Rebuilds the list. If it ends up empty, every job is read from the welder with a fresh
		/// progress dialog.
		/// </summary>
		private void UpdateJobList()
		{
			UpdateJobListDisplay();
			if (lv_JobList.Items.Count<=0) 
			{
				_CommonData.TimerProcess = new TimerProcessForm("Reading all Jobs from the power source",true);
			
				_CommonData.TimerProcess.ProgressBar.Maximum = _TorvavelManager.MaxScheduleNumber;
				_CommonData.TimerProcess.ProgressBar.Minimum = _TorvavelManager.MinScheduleNumber;

				_CommonData.TimerProcess.ProgressBarValue = _CommonData.TimerProcess.ProgressBar.Minimum;
				_CommonData.TimerProcess.ShowMe(this);
				GetAvailableJobs(true);
			}
		}

		/// <summary>
		/// Rebuilds the list, then detaches from the dialog that fired.
		/// </summary>
		private void GetAvailableJobs_Ready(object sender, EventArgs e)
		{
			UpdateJobListDisplay();
			_CommonData.TimerProcess.Closed-=new EventHandler(GetAvailableJobs_Ready);
		}

		/// <summary>
		/// Starts a backup without a list rebuild. For a real controller, the result comes back
		/// later through BackupReady on the worker thread.
		/// </summary>
		public void BackupJobs()
		{
			GetAvailableJobs(false);
		}

		/// <summary>
		/// A real controller reads every job slot from the welder in the background. A virtual
		/// controller loads jobs from a file instead and has no progress dialog; a file that cannot
		/// be read gives no jobs. When updateDisplay is false, as for a backup, the caller gets the
		/// result only through BackupReady.
		/// </summary>
		private void GetAvailableJobs(bool updateDisplay)
		{
			if (_controller.AuthorizationSystem.CheckDemandGrant(Grant.WriteConfiguration))
			{
				Application.DoEvents();

				if (_controller.IsVirtual==false)
				{
					_LoadedJobNumber = -1;
					_LoadedJob = new Job();

					if (updateDisplay)
					{
						_CommonData.TimerProcess.Closed+=new EventHandler(GetAvailableJobs_Ready);
					}
					ti_Update.Interval = 1000;
					ti_Update.Enabled = true;

					_UpdateStatus.Finished = false;
					// The worker reads the cancel flag of _CommonData.TimerProcess, so that dialog
					// must exist before this runs.
					ThreadPool.QueueUserWorkItem(new WaitCallback(ReadAllActiveJobsFromPS), _UpdateStatus);
				}
				else
				{
					// The virtual path ignores updateDisplay and raises BackupReady only when the
					// file could be read.
					_AllJobs = pvLoadJobs(_CommonData.VCJobFile);
					if (_AllJobs!=null)
					{
                    foreach (Job Job in _AllJobs.List)
                    {
                        // Each job goes through UpdateJobProcWeldSchedule with the current lines
                        // before the list reaches the handlers.
                        Job.UpdateJobProcWeldSchedule(_Characteristics, _CommonData);
                    }
						OnBackupReady(_AllJobs);
					}
				}
			}
			else
			{			
				ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "UAS: The operation was not allowed for the given user." + "\n" + "Missing grant: Modify configuration.");
			}


		}

		/// <summary>
		/// BackupReady is raised even after an exception or a cancel. In those cases complete stays
		/// false, and a handler can use that to tell a partial list from a full one. An exception
		/// is shown. Finished is set after the try block, as in UpdateMaterialListFromWelder, so
		/// the progress dialog closes either way.
		/// </summary>
		private void ReadAllActiveJobsFromPS(object state)
		{
			WorkStatus status=(WorkStatus)state;
			Jobs allJobs=new Jobs(_Characteristics);
			
			try
			{
				_LoadedJobNumber = _TorvavelManager.MinScheduleNumber;
				// Slots run from MinScheduleNumber to MaxScheduleNumber inclusive. With 1 and 99,
				// a full pass leaves the counter at 100, while a cancel after slot 40 leaves it at
				// 41.
				while (_LoadedJobNumber<=_TorvavelManager.MaxScheduleNumber  && _CommonData.TimerProcess.BreakTimerProcess==false)
				{
					status.CurrentJobNumber=_LoadedJobNumber;
					status.ProgressBarValue = _LoadedJobNumber;
					// Returns null for unprogrammed slots and on any error; only non-null jobs go
					// into the list.
					Job Job = GetUsedJobsFromWelder(status);
					if (Job!=null)
					{
						allJobs.List.Add(Job);
					}
					_LoadedJobNumber++;
				}
				// Complete only when every slot was read, not when the loop ended on a cancel.
				allJobs.complete = _LoadedJobNumber>_TorvavelManager.MaxScheduleNumber;
				status.Text ="Reading of Jobs is finished.";
				// The welder goes back to Job mode only when the loop ends without an exception.
				_TorvavelManager.FronIO.SetWelderMode(TorvavelPowerSourceMode.Job);

			}
			catch (Exception ex)
			{
				ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "Reading of Jobs failed: " + ex.Message);
			}
			status.Finished=true;
			// Raised from this pool thread with whatever was read, after Finished is set.
			OnBackupReady(allJobs);

		}
		
		/// <summary>
		/// Answer to the database mismatch question; Yes starts the restore.
		/// </summary>
		private void RestoreJobs_MB_Callback(object sender, ABB.Robotics.Tps.Windows.Forms.MessageBoxEventArgs e)
		{
			if ( e.DialogResult == DialogResult.Yes)
			{
				RestoreJobsThread();
			}
			else
			{
				// Lets the poll timer close the progress screen that the restore opened.
				_UpdateStatus.Finished = true;
				ti_Update.Enabled = true;
				// Handlers get the list from the file even though nothing was written to the
				// welder.
				OnRestoreReady(_AllJobs);
			}
		}
		
		/// <summary>
		/// Arms the timer and queues the restore. A progress dialog must already be in
		/// _CommonData.TimerProcess, since the worker checks its cancel flag.
		/// </summary>
		private void RestoreJobsThread()
		{
			ti_Update.Interval = 1000;
			ti_Update.Enabled = true;

			_UpdateStatus.Finished = false;
			ThreadPool.QueueUserWorkItem(new WaitCallback(RestoreAllJobInPS), _UpdateStatus);

		}
	
		/// <summary>
		/// Restoring goes ahead at once when the file's database name and version match the
		/// welder's. Otherwise the user must confirm. A file that cannot be read throws, and no
		/// RestoreReady is raised.
		/// </summary>
		public void RestoreJobs(string localRestoreFile)
		{
			_AllJobs = pvLoadJobs(localRestoreFile);
			if (_AllJobs!=null)
			{
				// The file's database name and version are compared with those of the lines loaded
				// from the welder; the software version is shown but not compared.
				if (_AllJobs.DataBaseName!=_Characteristics.DataBaseName || _AllJobs.DataBaseVersion!=_Characteristics.DataBaseVersion)
				{
					ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, new MessageBoxEventHandler(this.RestoreJobs_MB_Callback), "DB in the Power source: " + "\n" 
						+ "  " + _Characteristics.DataBaseName + " - " + _Characteristics.DataBaseVersion + " - " + _Characteristics.PowerSourceSoftwareVersion + "\n\n"
						+ "DB in the Restore file: " + "\n"
						+ "  " + _AllJobs.DataBaseName + " - " + _AllJobs.DataBaseVersion + " - " + _AllJobs.PowerSourceSoftwareVersion + "\n\n"
						+ "Do you want to continue restore?",	"DB Mismatch!", MessageBoxIcon.Exclamation, MessageBoxButtons.YesNo);	
				}
				else
				{
					RestoreJobsThread();
				}
			}
			else
			{
				throw new Exception("The file holds no jobs that can be read.");
			}

		}

		private void RestoreAllJobInPS(object state)
		{
			WorkStatus status = (WorkStatus)state;
			try
			{
				for (int i=_TorvavelManager.MinScheduleNumber;i<=_TorvavelManager.MaxScheduleNumber  && _CommonData.TimerProcess.BreakTimerProcess==false;i++)
				{
					status.CurrentJobNumber=i;
					status.ProgressBarValue = i;
					// A slot found in the file is rewritten only when its line is known. A slot
					// missing from the file is deleted and marked unused. A slot in the file whose
					// line is unknown is left as it is.
					Job restoredJob = _AllJobs.GetJob(i);
					if (restoredJob != null)
					{
						status.Text = "...restoring Job " + restoredJob.JobNumber.ToString() ;
						int LineNumber = restoredJob.GetCharacteristicLine();
						Characteristic C= _Characteristics.GetCharacteristic(LineNumber);
						if (C!=null)
						{
							// The old job is deleted before the group signals select the line and
							// the new one is created.
							_TorvavelManager.DeleteJob(i);
							TorvavelPowerSourceMode m = TorvavelPowerSourceMode.MIGStandard;
							if (C.JobType == TorvavelJobType.MIGPulse) {m=TorvavelPowerSourceMode.MIGPulse;}

							_TorvavelManager.FronIO.SetWelderGroupSignals(m,C.ProgramNumber());
							//Change feeder limits in job data here, where the line has them
							if (C.WireFeedLimits != null)
							{
								restoredJob.SetItemLimits("HOST_TAG_JOB_MIG_VDCOMMAND",new JobItemLimits(C.WireFeedLimits.Min,C.WireFeedLimits.Max));
							}
							// ValidateItemValue and Update_UPMM_IPMM run on the file's job before
							// its values are copied into the welder's job.
							restoredJob.ValidateItemValue("HOST_TAG_JOB_MIG_VDCOMMAND");
							_TorvavelManager.Update_UPMM_IPMM(ref restoredJob);

							_TorvavelManager.CreateJob(i);
						
							string ProcessTypeScheduleName=string.Empty;
							TorvavelJobType type = _TorvavelManager.LoadJobGetJobType(i,out ProcessTypeScheduleName);
							switch (type)
							{
								case (TorvavelJobType.NotProgrammed):
								case (TorvavelJobType.Invalid):
									// An unsupported type skips to the next slot.
									continue;
							}

							_LoadedJob = _TorvavelManager.GetJob(i,type,ProcessTypeScheduleName);

							if (C.WireFeedLimits != null)
							{
								_LoadedJob.SetItemLimits("HOST_TAG_JOB_MIG_VDCOMMAND",new JobItemLimits(C.WireFeedLimits.Min,C.WireFeedLimits.Max));
							}

							_LoadedJob.ScheduleName = restoredJob.ScheduleName;
							_LoadedJob.Description = restoredJob.Description;
							// Values are copied by position: item j of the file's job becomes the
							// new value of item j of the welder's job, for as many items as the
							// file's job has.
							for (int j=0;j<restoredJob.List.Count;j++)
							{
								_LoadedJob.List[j].NewValue = restoredJob.List[j].Value;
							}

							if (_TorvavelManager.ApplyJobUpdates(ref _LoadedJob,true,false))
							{
								// Stored under its own number, then written to the configuration
								// record.
								_TorvavelManager.StoreJob(_LoadedJob.JobNumber);
								_LoadedJob.UpdateJobProcWeldSchedule(_Characteristics,_CommonData);
							}
						}
					}
					else //if job not used, delete it
					{
						status.Text= "Job " + i.ToString() + " not used";
						_TorvavelManager.DeleteJob(i);
						SetProcWeldScheduleToUnused(i);
					}
				}
				// The cancel flag is read again to choose the final text; slots already written
				// stay written.
				if (_CommonData.TimerProcess.BreakTimerProcess==false)
				{
					status.Text ="Restoring Jobs is finished.";
				}
				else
				{
					status.Text ="Restore interrupted!";
				}
			}
			catch (Exception ex)
			{
				// The failure is shown, not taken for a restore.
				ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "Restoring Jobs failed: " + ex.Message);
			}
			// Set after the try block, so the progress dialog closes either way.
			status.Finished=true;
			OnRestoreReady(_AllJobs);
		}

		/// <summary>
		/// Reads slot _LoadedJobNumber rather than a parameter, so the caller sets that field
		/// first. For a programmed slot, it refreshes the feeder range and unit values from the
		/// welder, stores the job and writes its configuration record. An unprogrammed slot gets
		/// its record marked unused. Any exception is swallowed and gives null, and the result is
		/// also left in _LoadedJob.
		/// </summary>
		private Job GetUsedJobsFromWelder(WorkStatus status)
		{
			Job _loadedJob=null;
			try
			{
				status.Text = "...reading Job " + _LoadedJobNumber.ToString() ;
				if (_TorvavelManager.LoadJob(_LoadedJobNumber))
				{
					TorvavelJobType JobType;
					string ProcessTypeScheduleName=string.Empty;
					JobType =_TorvavelManager.GetJobType(_LoadedJobNumber,out ProcessTypeScheduleName);
			
					if (JobType!=TorvavelJobType.NotProgrammed && JobType!=TorvavelJobType.Invalid)
					{
						_loadedJob = _TorvavelManager.GetJob(_LoadedJobNumber,JobType,ProcessTypeScheduleName);
						_loadedJob.Description = ReadDescriptionFromProc(_LoadedJobNumber);

						//Set group signals and display in order
						//to update minimum and maximum wire feed
						int LineNumber = _loadedJob.GetCharacteristicLine();
						Characteristic C= _Characteristics.GetCharacteristic(LineNumber);
						// A job whose line is not in _Characteristics throws here and ends as null
						// through the catch below.
						_TorvavelManager.FronIO.SetWelderGroupSignals(C.Mode(),C.ProgramNumber());
						_TorvavelManager.UpdateFeederMinMax(ref _loadedJob);

						_TorvavelManager.Update_UPMM_IPMM(ref _loadedJob);

						_TorvavelManager.ApplyJobUpdates(ref _loadedJob,false,false);
						_TorvavelManager.StoreJob();
						_loadedJob.UpdateJobProcWeldSchedule(_Characteristics,_CommonData);
					}
					else
					{
						status.Text= "Job " + _LoadedJobNumber.ToString() + " is not used.";
						SetProcWeldScheduleToUnused(_LoadedJobNumber);
					}
				}
			}
			catch{}
			_LoadedJob = _loadedJob;
			return _loadedJob;
		}

		/// <summary>
		/// The IsDisposed check makes a second call do nothing. Child dialogs and the shared
		/// progress dialog are disposed only when disposing is true, while the event handlers are
		/// detached in both cases. base.Dispose runs in finally even if detaching throws.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( IsDisposed == false)
			{
				try
				{
					if( disposing )
					{
						if (_CommonData.TimerProcess!=null)
						{
							_CommonData.TimerProcess.Dispose();
						}
						// Cleared so that tiUpdate_Tick and other users of CommonData find null
						// rather than a disposed dialog.
						_CommonData.TimerProcess = null;
						if (_JobCreate_1!=null)
						{
							_JobCreate_1.Dispose();
						}
						_JobCreate_1=null;

						if (_JobCreate_2!=null)
						{
							_JobCreate_2.Dispose();
						}
						_JobCreate_2=null;

						if (_JobEditor!=null)
						{
							_JobEditor.Dispose();
						}
						_JobEditor=null;
						
						if( components != null ){components.Dispose();}
						
					}
					
					
					this.m_Close.Click-=new EventHandler(m_Close_Click);

					this.m_EditChangeValue.Click-=new EventHandler(m_EditChangeValue_Click);
					this.m_EditDelete.Click-=new EventHandler(m_EditDelete_Click);
					this.m_EditCreate.Click-=new EventHandler(m_EditCreate_Click);			
					this.m_UpdateJobs.Click-=new EventHandler(m_UpdateJobs_Click);
					this.m_UpdateMatList.Click-=new EventHandler(m_UpdateMatList_Click);	

					try
					{
						// Errors from detaching the controller event are ignored.
						_controller.Rapid.ExecutionStatusChanged-=new ExecutionStatusChangedEventHandler(Rapid_ExecutionStatusChangedJM);
					}
					catch{}
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
		}
		/// <summary>
		/// Does nothing while no progress dialog exists. When the worker reports Finished, it stops
		/// itself, closes and disposes the dialog, and clears the slot in CommonData. During a
		/// cancel it shows a stopping text instead of the worker's progress.
		/// </summary>
		private void tiUpdate_Tick(object sender, EventArgs e)
		{
			if (_CommonData.TimerProcess != null)
			{
				if (_UpdateStatus.Finished == true)
				{
					ti_Update.Enabled=false;
					_CommonData.TimerProcess.CloseMe();
					_CommonData.TimerProcess.Dispose();
					_CommonData.TimerProcess=null;
					return;
				}
				if (_CommonData.TimerProcess.BreakTimerProcess == true)
				{
					_CommonData.TimerProcess.Info.Text = "...stopping, Please Wait";
				}
				else
				{
					_CommonData.TimerProcess.Info.Text =_UpdateStatus.Text;
					_CommonData.TimerProcess.ProgressBarValue = _UpdateStatus.ProgressBarValue;
				}
			}
		}
	
		/// <summary>
		/// Marks a slot unused in the configuration database by writing x as the name, an empty
		/// description and settings, and 1 as the wire size. A record whose name is already empty
		/// is left alone, and every error is ignored.
		/// </summary>
		private void SetProcWeldScheduleToUnused(int JobNumber)
		{
			try
			{
				using (ConfigurationDatabaseHelper cdh = new ConfigurationDatabaseHelper(_controller))
				{
					string scheduleName = cdh.Get_TORVAVEL_WELD_SCHEDULES(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,JobNumber,"ScheduleName");
					{
						if (scheduleName!=string.Empty)
						{
							cdh.Write_TORVAVEL_WELD_SCHEDULES(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,JobNumber,"ScheduleName","x");
							cdh.Write_TORVAVEL_WELD_SCHEDULES(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,JobNumber,"Description","");
							cdh.Write_TORVAVEL_WELD_SCHEDULES(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,JobNumber,"Settings","");
							cdh.Write_TORVAVEL_WELD_SCHEDULES(_RobotIndex,_ArcSystemIndex,TorvavelPowerSourceMode.Job,JobNumber,"WireSize","1");
						}
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// Converts a raw 16-bit value with the tag's factor, rounded to three decimals. A positive
		/// TagOffset switches to the tag that many places after ustTag. Values above 32767 count as
		/// negative two's complement: 65526 with factor 0.1 gives -1.0, while 100 gives 10.0.
		/// </summary>
		private double ApplyScaleFactor(TorvavelTag ustTag, int TagOffset, uint Value)
		{
			TorvavelTag t = ustTag;
			if (TagOffset>0)
			{
				t = _torvavelTags.List.FindTag(ustTag.Index + TagOffset);
			}
			double Factor = Math.Round(t.Factor,3);
			if (Value>32767)
			{
				return (Convert.ToDouble(Value) - 65536)*Factor;
			}
			else
			{
				return Value * Factor;
			}
		}

		/// <summary>
		/// Writes a single job as XML. A failure to open the file throws, while serialization
		/// errors are swallowed.
		/// </summary>
		private void  pvSaveTorvavelJob(Job Job,string Filename)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Job));
			TextWriter tw = new StreamWriter(Filename);
			try
			{
				serializer.Serialize(tw, Job);
				tw.Close();
			}
			catch
			{
				if (tw!=null)
				{
					tw.Close();
				}
			}
		}

		/// <summary>
		/// Returns null on any read or XML error, including a DOCTYPE. GetAvailableJobs then
		/// reports no jobs, and RestoreJobs throws.
		/// </summary>
		private Jobs pvLoadJobs(string FileName)
		{
			TextReader tr = null;
			try
			{
				tr = new StreamReader(FileName);
				System.Xml.XmlTextReader xmlreader = new XmlTextReader(tr);
				xmlreader.DtdProcessing = DtdProcessing.Prohibit;
				XmlSerializer serializer = new XmlSerializer(typeof(Jobs));
				Jobs Jobs=(Jobs)serializer.Deserialize(xmlreader);
				tr.Close();
				return Jobs;
			}
			catch (Exception)
			{
				if (tr!=null)
				{
					tr.Close();
				}
				return null;
			}
		}

		#region JobManagerInitializeComponents


		/// <summary>
		/// Builds the command bar with Edit (Create, Change Value, Delete), Update (Synergic Lines,
		/// Jobs) and Close, and the seven-column list. Change Value and Delete start disabled, and
		/// a double click on the list runs the Change Value handler. The timer is wired to
		/// tiUpdate_Tick at 500 ms, which the starters replace with 1000 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.cb_CommandBar = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
			this.m_Edit = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.m_EditCreate = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.m_EditChangeValue = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.m_EditDelete = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.m_Update = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.m_UpdateMatList = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.m_UpdateJobs = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.m_Close = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.lv_JobList = new ABB.Robotics.Tps.Windows.Forms.ListView();
			this.Job = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.JobName = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.WireFeed = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.WireFeedMin = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.WireFeedMax = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.Current = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.Voltage = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.l_ArcSystem = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.l_Task = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.ti_Update = new System.Windows.Forms.Timer();
			this.l_JobManager_Desc = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.l_JobManager_Char = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.SuspendLayout();
			// 
			// cb_CommandBar
			// 
			this.cb_CommandBar.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.cb_CommandBar.Location = new System.Drawing.Point(0, 347);
			this.cb_CommandBar.MenuItems.Add(this.m_Edit);
			this.cb_CommandBar.MenuItems.Add(this.m_Update);
			this.cb_CommandBar.MenuItems.Add(this.m_Close);
			this.cb_CommandBar.Size = new System.Drawing.Size(640, 43);
			this.cb_CommandBar.TabIndex = 2;
			// 
			// m_Edit
			// 
			this.m_Edit.Checked = false;
			this.m_Edit.DockToRight = false;
			this.m_Edit.Enabled = true;
			this.m_Edit.Image = null;
			this.m_Edit.ImageSelected = null;
			this.m_Edit.Index = 0;
			this.m_Edit.MenuItems.Add(this.m_EditCreate);
			this.m_Edit.MenuItems.Add(this.m_EditChangeValue);
			this.m_Edit.MenuItems.Add(this.m_EditDelete);
			this.m_Edit.Pressed = false;
			this.m_Edit.Text = "Edit";
			this.m_Edit.Width = 128;
			// 
			// m_EditCreate
			// 
			this.m_EditCreate.Checked = false;
			this.m_EditCreate.DockToRight = false;
			this.m_EditCreate.Enabled = true;
			this.m_EditCreate.Image = null;
			this.m_EditCreate.ImageSelected = null;
			this.m_EditCreate.Index = 0;
			this.m_EditCreate.Pressed = false;
			this.m_EditCreate.Text = "Create";
			this.m_EditCreate.Width = 128;
			// 
			// m_EditChangeValue
			// 
			this.m_EditChangeValue.Checked = false;
			this.m_EditChangeValue.DockToRight = false;
			this.m_EditChangeValue.Enabled = false;
			this.m_EditChangeValue.Image = null;
			this.m_EditChangeValue.ImageSelected = null;
			this.m_EditChangeValue.Index = 1;
			this.m_EditChangeValue.Pressed = false;
			this.m_EditChangeValue.Text = "Change Value";
			this.m_EditChangeValue.Width = 128;
			// 
			// m_EditDelete
			// 
			this.m_EditDelete.Checked = false;
			this.m_EditDelete.DockToRight = false;
			this.m_EditDelete.Enabled = false;
			this.m_EditDelete.Image = null;
			this.m_EditDelete.ImageSelected = null;
			this.m_EditDelete.Index = 2;
			this.m_EditDelete.Pressed = false;
			this.m_EditDelete.Text = "Delete";
			this.m_EditDelete.Width = 128;
			// 
			// m_Update
			// 
			this.m_Update.Checked = false;
			this.m_Update.DockToRight = false;
			this.m_Update.Enabled = true;
			this.m_Update.Image = null;
			this.m_Update.ImageSelected = null;
			this.m_Update.Index = 1;
			this.m_Update.MenuItems.Add(this.m_UpdateMatList);
			this.m_Update.MenuItems.Add(this.m_UpdateJobs);
			this.m_Update.Pressed = false;
			this.m_Update.Text = "Update";
			this.m_Update.Width = 128;
			// 
			// m_UpdateMatList
			// 
			this.m_UpdateMatList.Checked = false;
			this.m_UpdateMatList.DockToRight = false;
			this.m_UpdateMatList.Enabled = true;
			this.m_UpdateMatList.Image = null;
			this.m_UpdateMatList.ImageSelected = null;
			this.m_UpdateMatList.Index = 0;
			this.m_UpdateMatList.Pressed = false;
			this.m_UpdateMatList.Text = "Synergic Lines";
			this.m_UpdateMatList.Width = 128;
			// 
			// m_UpdateJobs
			// 
			this.m_UpdateJobs.Checked = false;
			this.m_UpdateJobs.DockToRight = false;
			this.m_UpdateJobs.Enabled = true;
			this.m_UpdateJobs.Image = null;
			this.m_UpdateJobs.ImageSelected = null;
			this.m_UpdateJobs.Index = 1;
			this.m_UpdateJobs.Pressed = false;
			this.m_UpdateJobs.Text = "Jobs";
			this.m_UpdateJobs.Width = 128;
			// 
			// m_Close
			// 
			this.m_Close.Checked = false;
			this.m_Close.DockToRight = true;
			this.m_Close.Enabled = true;
			this.m_Close.Image = null;
			this.m_Close.ImageSelected = null;
			this.m_Close.Index = 2;
			this.m_Close.Pressed = false;
			this.m_Close.Text = "Close";
			this.m_Close.Width = 128;
			// 
			// lv_JobList
			// 
			this.lv_JobList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lv_JobList.Columns.Add(this.Job);
			this.lv_JobList.Columns.Add(this.JobName);
			this.lv_JobList.Columns.Add(this.WireFeed);
			this.lv_JobList.Columns.Add(this.WireFeedMin);
			this.lv_JobList.Columns.Add(this.WireFeedMax);
			this.lv_JobList.Columns.Add(this.Current);
			this.lv_JobList.Columns.Add(this.Voltage);
			this.lv_JobList.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.lv_JobList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
			this.lv_JobList.ListViewItemFont = 12F;
			this.lv_JobList.Location = new System.Drawing.Point(0, 25);
			this.lv_JobList.ScrollButtonSize = ABB.Robotics.Tps.Windows.Forms.ScrollImageSize.Large;
			this.lv_JobList.ShowSelection = true;
			this.lv_JobList.Size = new System.Drawing.Size(640, 322);
			this.lv_JobList.Sorting = ABB.Robotics.Tps.Windows.Forms.SortOrder.Unsorted;
			this.lv_JobList.TabIndex = 3;
			this.lv_JobList.TopItemIndex = 0;
			this.lv_JobList.View = System.Windows.Forms.View.Details;
			this.lv_JobList.SelectedIndexChanged += new System.EventHandler(this.m_JobList_SelectedIndexChanged);
			this.lv_JobList.DoubleClick += new System.EventHandler(this.m_EditChangeValue_Click);
			// 
			// Job
			// 
			this.Job.HeaderSorter = null;
			this.Job.Text = "Job";
			this.Job.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Job.Width = 40;
			// 
			// JobName
			// 
			this.JobName.HeaderSorter = null;
			this.JobName.Text = "Name";
			this.JobName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.JobName.Width = 230;
			// 
			// WireFeed
			// 
			this.WireFeed.HeaderSorter = null;
			this.WireFeed.Text = "WF (m/min)";
			this.WireFeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.WireFeed.Width = 90;
			// 
			// WireFeedMin
			// 
			this.WireFeedMin.HeaderSorter = null;
			this.WireFeedMin.Text = "min WF";
			this.WireFeedMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.WireFeedMin.Width = 70;
			// 
			// WireFeedMax
			// 
			this.WireFeedMax.HeaderSorter = null;
			this.WireFeedMax.Text = "max WF";
			this.WireFeedMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.WireFeedMax.Width = 70;
			// 
			// Current
			// 
			this.Current.HeaderSorter = null;
			this.Current.Text = "A";
			this.Current.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Current.Width = 50;
			// 
			// Voltage
			// 
			this.Voltage.HeaderSorter = null;
			this.Voltage.Text = "V";
			this.Voltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Voltage.Width = 50;
			// 
			// l_ArcSystem
			// 
			this.l_ArcSystem.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.l_ArcSystem.Enabled = false;
			this.l_ArcSystem.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_ArcSystem.Location = new System.Drawing.Point(579, 0);
			this.l_ArcSystem.Multiline = true;
			this.l_ArcSystem.Size = new System.Drawing.Size(60, 24);
			this.l_ArcSystem.TabIndex = 4;
			this.l_ArcSystem.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.l_ArcSystem.Title = "----";
			// 
			// l_Task
			// 
			this.l_Task.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.l_Task.Enabled = false;
			this.l_Task.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_Task.Location = new System.Drawing.Point(499, 0);
			this.l_Task.Multiline = true;
			this.l_Task.Size = new System.Drawing.Size(80, 24);
			this.l_Task.TabIndex = 5;
			this.l_Task.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.l_Task.Title = "----";
			// 
			// ti_Update
			// 
			this.ti_Update.Interval = 500;
			this.ti_Update.Tick += new System.EventHandler(this.tiUpdate_Tick);
			// 
			// l_JobManager_Desc
			// 
			this.l_JobManager_Desc.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.l_JobManager_Desc.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
			this.l_JobManager_Desc.Location = new System.Drawing.Point(3, 26);
			this.l_JobManager_Desc.Multiline = true;
			this.l_JobManager_Desc.Size = new System.Drawing.Size(609, 22);
			this.l_JobManager_Desc.TabIndex = 6;
			this.l_JobManager_Desc.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.l_JobManager_Desc.Title = "Description of the selected Job";
			this.l_JobManager_Desc.Visible = false;
			// 
			// l_JobManager_Char
			// 
			this.l_JobManager_Char.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.l_JobManager_Char.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10b;
			this.l_JobManager_Char.Location = new System.Drawing.Point(3, 48);
			this.l_JobManager_Char.Multiline = true;
			this.l_JobManager_Char.Size = new System.Drawing.Size(609, 22);
			this.l_JobManager_Char.TabIndex = 7;
			this.l_JobManager_Char.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			this.l_JobManager_Char.Title = "Characteristic line used by the selected Job";
			this.l_JobManager_Char.Visible = false;
			// 
			// JobManagerForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.lv_JobList);
			this.Controls.Add(this.l_JobManager_Char);
			this.Controls.Add(this.l_JobManager_Desc);
			this.Controls.Add(this.l_Task);
			this.Controls.Add(this.l_ArcSystem);
			this.Controls.Add(this.cb_CommandBar);
			this.Size = new System.Drawing.Size(640, 390);
			this.Controls.SetChildIndex(this.cb_CommandBar, 0);
			this.Controls.SetChildIndex(this.l_ArcSystem, 0);
			this.Controls.SetChildIndex(this.l_Task, 0);
			this.Controls.SetChildIndex(this.l_JobManager_Desc, 0);
			this.Controls.SetChildIndex(this.l_JobManager_Char, 0);
			this.Controls.SetChildIndex(this.lv_JobList, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
