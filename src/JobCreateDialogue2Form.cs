/*
 * A teach-pendant dialog lists a job's editable numeric parameters, lets the operator change them
 * one at a time with an on-screen number pad, and then either commits the job or raises
 * CancelDialog. The constructor sets the welder group signals from the job's characteristic, fills
 * the header labels and builds the list once. Each list row and the same index in
 * _DisplayedItemsList refer to the same job item. Choosing a row looks up its tag and enables
 * Edit. Edit OK writes the parsed value into the job and recalculates it. The OK menu item applies
 * and stores the job only when an edit was accepted, then raises NextDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Controllers.RapidDomain;

namespace TpsViewTorvavelInterface {
	/// <summary>
	/// Second step of job creation, working directly on the Job object handed in by the caller.
	/// </summary>
	public class JobCreateDialogue2Form : ABB.Robotics.Tps.Windows.Forms.TpsForm {
		private ABB.Robotics.Tps.Windows.Forms.TextBox tb_EditBox;
		private ABB.Robotics.Tps.Windows.Forms.GroupBox gb_JobEditor_EditContainer;
		private ABB.Robotics.Tps.Windows.Forms.GroupBox gb_EditLimitsBox;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_EditLimitUnit;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_EditLimitMax;
		private ABB.Robotics.Tps.Windows.Forms.TextBox tb_EditMinMaxText;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_EditLimitMin;
		private ABB.Robotics.Tps.Windows.Forms.Button b_EditOK;
		private ABB.Robotics.Tps.Windows.Forms.Button b_EditCancel;
		private ABB.Robotics.Tps.Windows.Forms.NumPad m_JobEditor_NumPad;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_ProgramInfo;
		private ABB.Robotics.Tps.Windows.Forms.ListView lv_JobEditor_JobList;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader m_Name;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader m_Value;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader m_Unit;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader m_Min;
		private ABB.Robotics.Tps.Windows.Forms.ColumnHeader m_Max;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_Task;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_ArcSystem;
		FPHelpers.CommonData _CommonData = null;

		string _activeTask;
		string _activeArcSystem;
		int _RobotIndex;
		int _ArcSystemIndex;
		ControllerHelpers.WeldSystemDefinition _WeldSystemDefinition;

		private TorvavelHelpers.Job _LoadedJob;
		/// <summary>
		/// Set by every Edit OK, even when the typed text does not parse, and read only by
		/// m_OK_Click.
		/// </summary>
		private bool _DataChanged;
		private TorvavelHelpers.TorvavelManager _TorvavelManager;
		private TorvavelHelpers.JobItem _SelectedJobItem;
		private TorvavelHelpers.TorvavelTag _SelectedUstTag;
		private TorvavelHelpers.TorvavelTags _TorvavelTags;
		private TorvavelHelpers.Characteristics _Characteristics;
		private ABB.Robotics.Tps.Windows.Forms.TpsLabel l_JobDescription;
		private IContainer components = null;
		
		public event EventHandler NextDialog;
		private void OnNextDialog() { if (NextDialog != null) { NextDialog(this, EventArgs.Empty); } }
		public event EventHandler CancelDialog;
		private void OnCancel() { if (CancelDialog != null) { CancelDialog(this, EventArgs.Empty); } }

		/// <summary>
		/// Holds only the job items that got a list row, so list index i maps here and not to
		/// _LoadedJob.List[i].
		/// </summary>
		private TorvavelHelpers.JobItemList _DisplayedItemsList = new TorvavelHelpers.JobItemList();
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_Cancel;
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_OK;
		private ABB.Robotics.Tps.Windows.Forms.MenuItem m_Edit;
		private ABB.Robotics.Tps.Windows.Forms.CommandBar cb_JobEditor;


		/// <summary>
		/// The job is kept by reference in _LoadedJob, so edits change the caller's Job object
		/// itself.
		/// </summary>
		public JobCreateDialogue2Form(FPHelpers.CommonData _commonData, ref TorvavelHelpers.Job _newJob, TorvavelHelpers.Characteristics _characteristics) {
			// The non-short-circuit | evaluates all three checks, and any null gives a plain
			// Exception before any control exists.
			if (_commonData == null | _newJob == null | _characteristics == null)
				throw new Exception(string.Format("The argument _commonData | _newJob | _characteristics == null"));

			InitializeComponent();

			this.m_Cancel.Click += new EventHandler(m_Cancel_Click);
			this.m_Edit.Click += new EventHandler(m_Edit_Click);
			this.b_EditCancel.Click += new EventHandler(m_EditCancel_Click);
			this.b_EditOK.Click += new EventHandler(m_EditOK_Click);
			this.m_OK.Click += new EventHandler(m_OK_Click);
			this.lv_JobEditor_JobList.SelectedIndexChanged += new EventHandler(m_JobEditor_JobList_SelectedIndexChanged);

			// add the numeric pad
			this.m_JobEditor_NumPad.Target = this.tb_EditBox;
	
			_DataChanged = false;
			_Characteristics = _characteristics;
			_CommonData = _commonData;
			_TorvavelManager = _CommonData.TorvavelManagerData;
			_TorvavelTags = _CommonData.TorvavelTagsData;
			_LoadedJob = _newJob;

			// The job's characteristic line chooses the characteristic; its indices then pick the
			// wire size, gas and material strings for the program label.
			int _characteristicLine = _LoadedJob.GetCharacteristicLine();
			TorvavelHelpers.Characteristic currentCharacteristic = _Characteristics.GetCharacteristic(_characteristicLine);

			// Building the form already sends this characteristic's mode and program number to the
			// welder group signals.
			_TorvavelManager.FronIO.SetWelderGroupSignals(currentCharacteristic.Mode(), currentCharacteristic.ProgramNumber());
			l_ProgramInfo.Text = string.Format("Program: {0}, {1}, {2}, {3}, {4}",
				 currentCharacteristic.ProgramNumber(),
				 _TorvavelManager.GetPowerSourceModeString(_TorvavelManager.ConvertToPowerSourceMode(currentCharacteristic.JobType)),
				 _Characteristics.WireSizeList[currentCharacteristic.WireSizeIndex],
				 _Characteristics.GasTypeList[currentCharacteristic.GasTypeIndex],
				 _Characteristics.MaterialList[currentCharacteristic.MaterialIndex]);
			l_JobDescription.Text = _LoadedJob.Description;
		
			_RobotIndex = _CommonData.TaskNumber;                
			_ArcSystemIndex = _CommonData.ArcSystemNumber;

			this.Text = string.Format("{0} - Create Job [2(2)]: no. {1}, {2}", _CommonData.ApplicationName, _LoadedJob.JobNumber.ToString(), _LoadedJob.ScheduleName);

			_WeldSystemDefinition = _CommonData.SelectedWeldSystem;
			_activeTask = _WeldSystemDefinition.TaskName;
			_activeArcSystem = _WeldSystemDefinition.SystemName;
			this.l_Task.Text = _activeTask;
			this.l_ArcSystem.Text = _activeArcSystem;

			// update the interface
			UpdateEditInterface();
		}

		/// <summary>
		/// Takes the row from the list selection, so it relies on a row having been selected before
		/// the edit container was opened.
		/// </summary>
		private void m_EditOK_Click(object sender, EventArgs e) {

			Cursor.Current = Cursors.WaitCursor;

			string _constNameString = this._DisplayedItemsList[this.lv_JobEditor_JobList.SelectedIndex].ConstantName;
			double _newValue = 0.0;
			// If parsing fails, the stored value stays as it was, but the row is still redrawn and
			// the job is still marked changed.
			if (GetNewValuefromText(this.tb_EditBox.Text, out _newValue)) {
				// round to the one decimal place
				_newValue = Math.Round(_newValue, 1);
				// Values are rounded to one decimal first, e.g. 12.36 becomes 12.4, and then
				// stored and validated under the item's constant name.
				_LoadedJob.SetItemNewValue(_constNameString, _newValue);
				_LoadedJob.ValidateItemNewValue(_constNameString);
			}
			// Sub-item 1 is the Value column. It is read back from the job after validation, so it
			// shows the value the job kept rather than the typed text.
			this.lv_JobEditor_JobList.Items[this.lv_JobEditor_JobList.SelectedIndex].SubItems[1].Text = _LoadedJob.GetItemNewValue(_constNameString).ToString();
			_DataChanged = true;

			this.m_Cancel.Text = "Cancel";
			this.m_OK.Enabled = true;
			lv_JobEditor_JobList.Refresh();

			// hide the edit container
			this.gb_JobEditor_EditContainer.SendToBack();
			this.gb_JobEditor_EditContainer.Visible = false;

			this.tb_EditBox.Visible = false;
			this.lv_JobEditor_JobList.Enabled = true;
			this.cb_JobEditor.Enabled = true;

			// apply Qedit changes
			_TorvavelManager.Update_UPMM_IPMM(ref _LoadedJob);
			_LoadedJob.ValidateJobPowerCorrValues();

			Cursor.Current = Cursors.Default;

		}

		private void m_EditCancel_Click(object sender, EventArgs e) {
			// hide the edit container
			this.gb_JobEditor_EditContainer.SendToBack();
			this.gb_JobEditor_EditContainer.Visible = false;

			this.tb_EditBox.Visible = false;
			this.lv_JobEditor_JobList.Enabled = true;
			this.cb_JobEditor.Enabled = true;
		}

		/// <summary>
		/// Also wired to the list's DoubleClick in InitializeComponent, so it can run before any
		/// row is selected; the null check covers that case.
		/// </summary>
		private void m_Edit_Click(object sender, EventArgs e) {
			if (_SelectedUstTag == null)
				return;

			// Same test as the selection handler. Rows whose tag is read-only or has no NumEdit
			// close the editor instead of opening it.
			if (_SelectedUstTag.Writeable && _SelectedUstTag.NumEdit != null) {
				Cursor.Current = Cursors.WaitCursor;

				// update the whole interface
				this.SuspendLayout();

				// The list and command bar stay disabled while the editor is open, so the
				// selection cannot move under the edit box. Edit OK or Cancel enables them again.
				this.lv_JobEditor_JobList.Enabled = false;
				this.cb_JobEditor.Enabled = false;

				//position the edit display 
				PositionEditField();

				// add the min and max text
				InsertMinMaxValues();

				tb_EditBox.SelectAll();

				this.tb_EditBox.SelectionVisible = true;
				this.tb_EditBox.BringToFront();
				this.tb_EditBox.Visible = true;

				this.gb_JobEditor_EditContainer.BringToFront();
				this.gb_JobEditor_EditContainer.Visible = true;

				this.ResumeLayout();
				Cursor.Current = Cursors.Default;
			}
			else {
				//hide the number edit interface;
				this.SuspendLayout();

				this.gb_JobEditor_EditContainer.SendToBack();
				this.gb_JobEditor_EditContainer.Visible = false;

				this.tb_EditBox.SendToBack();
				this.tb_EditBox.Visible = false;
				this.lv_JobEditor_JobList.Enabled = true;
				this.cb_JobEditor.Enabled = true;

				this.ResumeLayout();

			}
		}

		/// <summary>
		/// Copies unit, min and max from sub-items 2, 3 and 4 of the selected row, which relies on
		/// the column order built in UpdateEditInterface.
		/// </summary>
		private void InsertMinMaxValues() {
			// get the data from the item list
			this.l_EditLimitUnit.Text = lv_JobEditor_JobList.Items[lv_JobEditor_JobList.SelectedIndex].SubItems[2].Text;

			if (_SelectedJobItem.Limits != null) {
				this.l_EditLimitMin.Text = lv_JobEditor_JobList.Items[lv_JobEditor_JobList.SelectedIndex].SubItems[3].Text;
				this.l_EditLimitMax.Text = lv_JobEditor_JobList.Items[lv_JobEditor_JobList.SelectedIndex].SubItems[4].Text;
				return;
			}

			this.l_EditLimitMin.Text = "";
			this.l_EditLimitMax.Text = "";
		}

		private void PositionEditField() {
			// The value shown in the row, which holds the edits made so far.
			this.tb_EditBox.Text = this._SelectedJobItem.NewValue.ToString();
			// X is the Name column width plus 7, e.g. 285 + 7 = 292, which lays the box over the
			// Value column. Y adds the row's top to the list's top because the box belongs to the
			// form, not the list.
			this.tb_EditBox.Location = 
				new Point(m_Name.Width + 7, 
						  this.lv_JobEditor_JobList.SelectedItem.Bounds.Location.Y + this.lv_JobEditor_JobList.Location.Y);

			tb_EditBox.Height = lv_JobEditor_JobList.SelectedItem.Bounds.Height;

		}

		/// <summary>
		/// Assumes SelectedItem is not null when the event fires. It also caches the job item and
		/// tag used by Edit and InsertMinMaxValues.
		/// </summary>
		private void m_JobEditor_JobList_SelectedIndexChanged(object sender, EventArgs e) {
			_SelectedJobItem = this._DisplayedItemsList[lv_JobEditor_JobList.SelectedItem.Index];
			_SelectedUstTag = _TorvavelTags.List.FindTag(_SelectedJobItem.ConstantName);
			if (_SelectedUstTag.Writeable && _SelectedUstTag.NumEdit != null) {
				this.m_Edit.Enabled = true;
				return;
			}
			this.m_Edit.Enabled = false;
		}

		/// <summary>
		/// Applies the name, the job updates and the store step, in that order, then updates the
		/// weld schedule. NextDialog is raised whether or not anything changed.
		/// </summary>
		private void m_OK_Click(object sender, EventArgs e) {
			if (_DataChanged) {
				//Implement jobchanges
				_TorvavelManager.ApplyJobNewName(_LoadedJob.ScheduleName);
				_TorvavelManager.ApplyJobUpdates(ref _LoadedJob, false, false);
				_TorvavelManager.StoreJob();

			_LoadedJob.UpdateJobProcWeldSchedule(_Characteristics, _CommonData);
			}
			this.OnNextDialog();
		}

		/// <summary>
		/// Only raises CancelDialog. Values already written into the job by Edit OK are not undone
		/// here.
		/// </summary>
		private void m_Cancel_Click(object sender, EventArgs e) {
			this.OnCancel();
		}

		/// <summary>
		/// Tries the current culture first and falls back to the invariant culture only if that
		/// throws. Text that neither accepts, e.g. "abc", returns false with NewValue 0.0.
		/// </summary>
		private bool GetNewValuefromText(string Text, out double NewValue) {
			bool validData = false;

			NewValue = 0.0;
			try {
				// with comma as decimal
				NewValue = double.Parse(Text, CultureInfo.CurrentCulture);
				validData = true;
			}
			catch {
				try {
					//with dot as decimal
					NewValue = double.Parse(Text, CultureInfo.InvariantCulture);
					validData = true;
				}
				catch { }
			}
			return validData;
		}

		/// <summary>
		/// Called once from the constructor. It adds rows to Items and to _DisplayedItemsList
		/// together, which keeps their indices aligned.
		/// </summary>
		private void UpdateEditInterface() {
			this.lv_JobEditor_JobList.SuspendLayout();

			this.lv_JobEditor_JobList.Controls.Clear();

			for (int i = 0; i < _LoadedJob.List.Count; i++) {
				TorvavelHelpers.JobItem _jitem = _LoadedJob.List[i];
				TorvavelHelpers.TorvavelTag _myTag = _TorvavelTags.List.FindTag(_jitem.ConstantName);

				// Only writable tags with a NumEdit get a row, so other job items are never shown
				// or edited here.
				if (_myTag.Writeable && _myTag.NumEdit != null) {
					ABB.Robotics.Tps.Windows.Forms.ListViewItem _myNewItem =
						new ABB.Robotics.Tps.Windows.Forms.ListViewItem(_myTag.Description.Replace("\n", ", ").Replace("migjob ", ""));

					// get the limits for the non controller handled block
					if (_jitem.Limits == null && _myTag.NumEdit != null) {
						_jitem.Limits = new TorvavelHelpers.JobItemLimits(_myTag.NumEdit.Min, _myTag.NumEdit.Max);
					}
					// check if we have really hard limits
					if (_jitem.Limits != null) {
						// check and adjust UpperLimits
						_LoadedJob.ValidateItemNewValue(_jitem.ConstantName);
					}

					_myNewItem.SubItems.Add(_jitem.NewValue.ToString());
					_myNewItem.SubItems.Add(_myTag.Unit);
					// Rows without limits still get two empty sub-items, so every row has five
					// columns for InsertMinMaxValues to read.
					if (_jitem.Limits != null) {
						_myNewItem.SubItems.Add(_jitem.Limits.Min.ToString());
						_myNewItem.SubItems.Add(_jitem.Limits.Max.ToString());
					}
					else {
						_myNewItem.SubItems.Add("");
						_myNewItem.SubItems.Add("");
					}

					this.lv_JobEditor_JobList.Items.Add(_myNewItem);
					_DisplayedItemsList.Add(_jitem);
				}
			}

			this.lv_JobEditor_JobList.ResumeLayout();
		}

		/// <summary>
		/// The IsDisposed check makes a second call do nothing, and finally makes sure base.Dispose
		/// runs even if the components fail to dispose.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (!IsDisposed) {
				try {
					if (disposing && components != null) {
						components.Dispose();
					}
				} finally {
					base.Dispose(disposing);
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.tb_EditBox = new ABB.Robotics.Tps.Windows.Forms.TextBox();
			this.gb_JobEditor_EditContainer = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
			this.gb_EditLimitsBox = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
			this.l_EditLimitUnit = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.l_EditLimitMax = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.tb_EditMinMaxText = new ABB.Robotics.Tps.Windows.Forms.TextBox();
			this.l_EditLimitMin = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.b_EditOK = new ABB.Robotics.Tps.Windows.Forms.Button();
			this.b_EditCancel = new ABB.Robotics.Tps.Windows.Forms.Button();
			this.m_JobEditor_NumPad = new ABB.Robotics.Tps.Windows.Forms.NumPad();
			this.l_ProgramInfo = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.lv_JobEditor_JobList = new ABB.Robotics.Tps.Windows.Forms.ListView();
			this.m_Name = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.m_Value = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.m_Unit = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.m_Min = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.m_Max = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
			this.l_Task = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.l_ArcSystem = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.m_Cancel = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.m_OK = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.m_Edit = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
			this.cb_JobEditor = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
			this.l_JobDescription = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
			this.gb_JobEditor_EditContainer.SuspendLayout();
			this.gb_EditLimitsBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// tb_EditBox
			// 
			this.tb_EditBox.BackColor = SystemColors.ControlLightLight;
			this.tb_EditBox.CaretVisible = false;
			this.tb_EditBox.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.tb_EditBox.Location = new Point(293, 112);
			this.tb_EditBox.Multiline = true;
			this.tb_EditBox.ScrollBars = ScrollBars.None;
			this.tb_EditBox.SelectionLength = 0;
			this.tb_EditBox.SelectionStart = 0;
			this.tb_EditBox.SelectionVisible = false;
			this.tb_EditBox.Size = new Size(85, 24);
			this.tb_EditBox.TabIndex = 12;
			this.tb_EditBox.Text = "EditBox";
			this.tb_EditBox.TextAlign = HorizontalAlignment.Right;
			this.tb_EditBox.Visible = false;
			this.tb_EditBox.WordWrap = true;
			// 
			// gb_JobEditor_EditContainer
			// 
			this.gb_JobEditor_EditContainer.Controls.Add(this.gb_EditLimitsBox);
			this.gb_JobEditor_EditContainer.Controls.Add(this.b_EditOK);
			this.gb_JobEditor_EditContainer.Controls.Add(this.b_EditCancel);
			this.gb_JobEditor_EditContainer.Controls.Add(this.m_JobEditor_NumPad);
			this.gb_JobEditor_EditContainer.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
			this.gb_JobEditor_EditContainer.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.None;
			this.gb_JobEditor_EditContainer.Location = new Point(431, 59);
			this.gb_JobEditor_EditContainer.Name = "gb_JobEditor_EditContainer";
			this.gb_JobEditor_EditContainer.Size = new Size(209, 332);
			this.gb_JobEditor_EditContainer.Title = "";
			this.gb_JobEditor_EditContainer.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
			this.gb_JobEditor_EditContainer.Visible = false;
			// 
			// gb_EditLimitsBox
			// 
			this.gb_EditLimitsBox.Controls.Add(this.l_EditLimitUnit);
			this.gb_EditLimitsBox.Controls.Add(this.l_EditLimitMax);
			this.gb_EditLimitsBox.Controls.Add(this.tb_EditMinMaxText);
			this.gb_EditLimitsBox.Controls.Add(this.l_EditLimitMin);
			this.gb_EditLimitsBox.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
			this.gb_EditLimitsBox.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.None;
			this.gb_EditLimitsBox.Location = new Point(9, 202);
			this.gb_EditLimitsBox.Name = "gb_EditLimitsBox";
			this.gb_EditLimitsBox.Size = new Size(190, 76);
			this.gb_EditLimitsBox.Title = "Limits";
			this.gb_EditLimitsBox.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
			// 
			// l_EditLimitUnit
			// 
			this.l_EditLimitUnit.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_EditLimitUnit.Location = new Point(69, 11);
			this.l_EditLimitUnit.Size = new Size(69, 24);
			this.l_EditLimitUnit.TabIndex = 3;
			this.l_EditLimitUnit.TextAlignment = ContentAlignment.TopRight;
			this.l_EditLimitUnit.Title = "Unit";
			this.l_EditLimitUnit.WordWrap = true;
			// 
			// l_EditLimitMax
			// 
			this.l_EditLimitMax.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_EditLimitMax.Location = new Point(69, 50);
			this.l_EditLimitMax.Size = new Size(69, 24);
			this.l_EditLimitMax.TabIndex = 2;
			this.l_EditLimitMax.TextAlignment = ContentAlignment.TopRight;
			this.l_EditLimitMax.Title = "0.2";
			// 
			// tb_EditMinMaxText
			// 
			this.tb_EditMinMaxText.CaretVisible = false;
			this.tb_EditMinMaxText.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.tb_EditMinMaxText.Location = new Point(10, 30);
			this.tb_EditMinMaxText.Multiline = true;
			this.tb_EditMinMaxText.ScrollBars = ScrollBars.None;
			this.tb_EditMinMaxText.SelectionLength = 0;
			this.tb_EditMinMaxText.SelectionStart = 0;
			this.tb_EditMinMaxText.SelectionVisible = false;
			this.tb_EditMinMaxText.Size = new Size(58, 44);
			this.tb_EditMinMaxText.TabIndex = 1;
			this.tb_EditMinMaxText.Text = "Min: Max:";
			this.tb_EditMinMaxText.TextAlign = HorizontalAlignment.Left;
			this.tb_EditMinMaxText.WordWrap = true;
			// 
			// l_EditLimitMin
			// 
			this.l_EditLimitMin.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_EditLimitMin.Location = new Point(69, 30);
			this.l_EditLimitMin.Size = new Size(69, 24);
			this.l_EditLimitMin.TabIndex = 0;
			this.l_EditLimitMin.TextAlignment = ContentAlignment.TopRight;
			this.l_EditLimitMin.Title = "0.2";
			// 
			// b_EditOK
			// 
			this.b_EditOK.BackColor = SystemColors.Control;
			this.b_EditOK.BackgroundImage = null;
			this.b_EditOK.BorderStyle = BorderStyle.Fixed3D;
			this.b_EditOK.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.b_EditOK.Image = null;
			this.b_EditOK.Location = new Point(14, 288);
			this.b_EditOK.Size = new Size(80, 33);
			this.b_EditOK.TabIndex = 2;
			this.b_EditOK.Text = "OK";
			this.b_EditOK.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.Left;
			// 
			// b_EditCancel
			// 
			this.b_EditCancel.BackColor = SystemColors.Control;
			this.b_EditCancel.BackgroundImage = null;
			this.b_EditCancel.BorderStyle = BorderStyle.Fixed3D;
			this.b_EditCancel.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.b_EditCancel.Image = null;
			this.b_EditCancel.Location = new Point(115, 288);
			this.b_EditCancel.Size = new Size(80, 33);
			this.b_EditCancel.TabIndex = 1;
			this.b_EditCancel.Text = "Cancel";
			this.b_EditCancel.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.Left;
			// 
			// m_JobEditor_NumPad
			// 
			this.m_JobEditor_NumPad.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.m_JobEditor_NumPad.Location = new Point(9, 9);
			this.m_JobEditor_NumPad.Size = new Size(191, 191);
			this.m_JobEditor_NumPad.TabIndex = 0;
			// 
			// l_ProgramInfo
			// 
			this.l_ProgramInfo.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10;
			this.l_ProgramInfo.Location = new Point(37, 56);
			this.l_ProgramInfo.Size = new Size(600, 26);
			this.l_ProgramInfo.TabIndex = 11;
			this.l_ProgramInfo.TextAlignment = ContentAlignment.TopLeft;
			this.l_ProgramInfo.Title = "Program 9, MIGPulse, 1.6mm, M21 Ar+18%CO2 G3Si1";
			// 
			// lv_JobEditor_JobList
			// 
			this.lv_JobEditor_JobList.Columns.Add(this.m_Name);
			this.lv_JobEditor_JobList.Columns.Add(this.m_Value);
			this.lv_JobEditor_JobList.Columns.Add(this.m_Unit);
			this.lv_JobEditor_JobList.Columns.Add(this.m_Min);
			this.lv_JobEditor_JobList.Columns.Add(this.m_Max);
			this.lv_JobEditor_JobList.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.lv_JobEditor_JobList.HeaderStyle = ColumnHeaderStyle.Clickable;
			this.lv_JobEditor_JobList.Location = new Point(0, 84);
			this.lv_JobEditor_JobList.ShowSelection = true;
			this.lv_JobEditor_JobList.Size = new Size(640, 263);
			this.lv_JobEditor_JobList.Sorting = ABB.Robotics.Tps.Windows.Forms.SortOrder.None;
			this.lv_JobEditor_JobList.TabIndex = 10;
			this.lv_JobEditor_JobList.TopItemIndex = 0;
			this.lv_JobEditor_JobList.View = View.Details;
			this.lv_JobEditor_JobList.DoubleClick += new EventHandler(this.m_Edit_Click);
			// 
			// m_Name
			// 
			this.m_Name.HeaderSorter = null;
			this.m_Name.Text = "Name";
			this.m_Name.TextAlign = HorizontalAlignment.Left;
			this.m_Name.Width = 285;
			// 
			// m_Value
			// 
			this.m_Value.HeaderSorter = null;
			this.m_Value.Text = "Value";
			this.m_Value.TextAlign = HorizontalAlignment.Right;
			this.m_Value.Width = 80;
			// 
			// m_Unit
			// 
			this.m_Unit.HeaderSorter = null;
			this.m_Unit.Text = "Unit";
			this.m_Unit.TextAlign = HorizontalAlignment.Center;
			this.m_Unit.Width = 85;
			// 
			// m_Min
			// 
			this.m_Min.HeaderSorter = null;
			this.m_Min.Text = "min.";
			this.m_Min.TextAlign = HorizontalAlignment.Right;
			this.m_Min.Width = 80;
			// 
			// m_Max
			// 
			this.m_Max.HeaderSorter = null;
			this.m_Max.Text = "max.";
			this.m_Max.TextAlign = HorizontalAlignment.Right;
			this.m_Max.Width = 80;
			// 
			// l_Task
			// 
			this.l_Task.Enabled = false;
			this.l_Task.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_Task.Location = new Point(499, 0);
			this.l_Task.Size = new Size(80, 24);
			this.l_Task.TabIndex = 15;
			this.l_Task.TextAlignment = ContentAlignment.TopLeft;
			this.l_Task.Title = "----";
			// 
			// l_ArcSystem
			// 
			this.l_ArcSystem.Enabled = false;
			this.l_ArcSystem.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
			this.l_ArcSystem.Location = new Point(579, 0);
			this.l_ArcSystem.Size = new Size(60, 24);
			this.l_ArcSystem.TabIndex = 14;
			this.l_ArcSystem.TextAlignment = ContentAlignment.TopLeft;
			this.l_ArcSystem.Title = "----";
			// 
			// m_Cancel
			// 
			this.m_Cancel.Checked = false;
			this.m_Cancel.DockToRight = true;
			this.m_Cancel.Enabled = true;
			this.m_Cancel.Image = null;
			this.m_Cancel.ImageSelected = null;
			this.m_Cancel.Index = 2;
			this.m_Cancel.Pressed = false;
			this.m_Cancel.Text = "Cancel";
			this.m_Cancel.Width = 128;
			// 
			// m_OK
			// 
			this.m_OK.Checked = false;
			this.m_OK.DockToRight = true;
			this.m_OK.Enabled = true;
			this.m_OK.Image = null;
			this.m_OK.ImageSelected = null;
			this.m_OK.Index = 1;
			this.m_OK.Pressed = false;
			this.m_OK.Text = "OK";
			this.m_OK.Width = 128;
			// 
			// m_Edit
			// 
			this.m_Edit.Checked = false;
			this.m_Edit.DockToRight = false;
			this.m_Edit.Enabled = false;
			this.m_Edit.Image = null;
			this.m_Edit.ImageSelected = null;
			this.m_Edit.Index = 0;
			this.m_Edit.Pressed = false;
			this.m_Edit.Text = "Edit";
			this.m_Edit.Width = 128;
			// 
			// cb_JobEditor
			// 
			this.cb_JobEditor.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
			this.cb_JobEditor.Location = new Point(0, 347);
			this.cb_JobEditor.MenuItems.Add(this.m_Edit);
			this.cb_JobEditor.MenuItems.Add(this.m_OK);
			this.cb_JobEditor.MenuItems.Add(this.m_Cancel);
			this.cb_JobEditor.Size = new Size(640, 43);
			this.cb_JobEditor.TabIndex = 16;
			// 
			// l_JobDescription
			// 
			this.l_JobDescription.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10;
			this.l_JobDescription.Location = new Point(37, 27);
			this.l_JobDescription.Size = new Size(600, 26);
			this.l_JobDescription.TabIndex = 17;
			this.l_JobDescription.TextAlignment = ContentAlignment.TopLeft;
			this.l_JobDescription.Title = "Description";
			// 
			// JobCreateDialogue2Form
			// 
			base.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.l_JobDescription);
			this.Controls.Add(this.gb_JobEditor_EditContainer);
			this.Controls.Add(this.l_Task);
			this.Controls.Add(this.l_ArcSystem);
			this.Controls.Add(this.tb_EditBox);
			this.Controls.Add(this.l_ProgramInfo);
			this.Controls.Add(this.cb_JobEditor);
			this.Controls.Add(this.lv_JobEditor_JobList);
			this.Size = new Size(640, 390);
			this.Controls.SetChildIndex(this.lv_JobEditor_JobList, 0);
			this.Controls.SetChildIndex(this.cb_JobEditor, 0);
			this.Controls.SetChildIndex(this.l_ProgramInfo, 0);
			this.Controls.SetChildIndex(this.tb_EditBox, 0);
			this.Controls.SetChildIndex(this.l_ArcSystem, 0);
			this.Controls.SetChildIndex(this.l_Task, 0);
			this.Controls.SetChildIndex(this.gb_JobEditor_EditContainer, 0);
			this.Controls.SetChildIndex(this.l_JobDescription, 0);
			this.gb_JobEditor_EditContainer.ResumeLayout(false);
			this.gb_EditLimitsBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
