/*
 * A teach-pendant dialog lets the user edit the numeric parameters and description of one welding
 * job, then writes them back through the manager on OK. The constructor checks its three inputs,
 * looks up the job's characteristic line, sets the welder group signals, fills the header labels
 * and builds the parameter rows. Selecting a row sets _SelectedJobItem and _SelectedUstTag and
 * rebuilds the Edit menu. The Value item or a double click opens the numpad overlay, whose OK
 * stores the parsed value in the job. Each edit path sets _DataChanged, and m_OK_Click writes to
 * the controller only when that flag is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ABB.Robotics.Tps.Windows.Forms;
using System.Globalization;

using TpsViewTorvavelInterface.TorvavelHelpers;
using TpsViewTorvavelInterface.ControllerHelpers;
using ABB.Robotics.Controllers.IOSystemDomain;
using System.Drawing;
using TpsViewTorvavelInterface.FPHelpers;

using ListView = ABB.Robotics.Tps.Windows.Forms.ListView;
using ListViewItem = ABB.Robotics.Tps.Windows.Forms.ListViewItem;
using ColumnHeader = ABB.Robotics.Tps.Windows.Forms.ColumnHeader;
using MenuItem = ABB.Robotics.Tps.Windows.Forms.MenuItem;
using GroupBox = ABB.Robotics.Tps.Windows.Forms.GroupBox;
using Button = ABB.Robotics.Tps.Windows.Forms.Button;
using TextBox = ABB.Robotics.Tps.Windows.Forms.TextBox;




namespace TpsViewTorvavelInterface
{
    /***********************************************************************************************
     * JobEditorForm        This Values-Dialog form was developed to modify Torvavel MIG processes on the controller for one job number.
     ***********************************************************************************************/

    public class JobEditorForm : TpsForm
    {
        #region Constructor
        /// <summary>
        /// Throws when any argument is null. If the job's characteristic line is not in the
        /// database, a message box is shown and the constructor returns with the labels and title
        /// at their designer defaults. In that case no rows are added and no selection handler is
        /// attached, so the Edit menu item stays disabled.
        /// </summary>
        public JobEditorForm(CommonData _commonData, Job LoadedJob, Characteristics _characteristics)
        {
            if (_commonData != null && LoadedJob != null && _characteristics != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                this.InitializeComponent();
                m_Cancel.Click += new System.EventHandler(this.m_Cancel_Click);
                m_EditNum.Click += new System.EventHandler(this.m_EditNum_Click);
                b_EditCancel.Click += new System.EventHandler(this.m_EditCancel_Click);
                b_EditOK.Click += new System.EventHandler(this.m_EditOK_Click);
                m_OK.Click += new System.EventHandler(this.m_OK_Click);
                b_JobDescriptionEdit.Click += new EventHandler(b_JobDescriptionEdit_Click);
                ap_Edit.Closed += new EventHandler(ap_Edit_Closed);
                // Numpad keys type into tb_EditBox, the text that m_EditOK_Click later parses.
                this.np_JobEditor_NumPad.Target = this.tb_EditBox;
                this._DataChanged = false;

                this._Characteristics = _characteristics;

                this._CommonData = _commonData;

                this._TorvavelManager = _CommonData.TorvavelManagerData;

                this._TorvavelTags = _CommonData.TorvavelTagsData;
                
                this._LoadedJob = LoadedJob;


                int CharacteristicLine = _LoadedJob.GetCharacteristicLine();
                Characteristic Weldsetting = _Characteristics.GetCharacteristic(CharacteristicLine);
                if (Weldsetting == null)
                {
                    // Error
                    GTPUMessageBox.Show(null, null, string.Format("This The characteristic line {0} does not exist in the database.\n({1}, {2})", CharacteristicLine, _Characteristics.GetDatabaseName, _Characteristics.GetDatabaseVersion));
                    Cursor.Current = Cursors.Default;
                }
                else
                {

                    // The welder group signals are set from the characteristic's mode and program
                    // number as soon as the form is built, before any edit or OK.
                    this._TorvavelManager.FronIO.SetWelderGroupSignals(Weldsetting.Mode(), Weldsetting.ProgramNumber());


                    // WireSizeIndex, GasTypeIndex and MaterialIndex are used directly as list
                    // indexes, so an index outside its list throws here.
                    this.l_ProgramInfo.Text = string.Format("Program: {0}, {1}, {2}, {3}, {4}",
                                                            Weldsetting.ProgramNumber(),
                                                            this._TorvavelManager.GetPowerSourceModeString(this._TorvavelManager.ConvertToPowerSourceMode(Weldsetting.JobType)),
                                                            this._Characteristics.WireSizeList[Weldsetting.WireSizeIndex],
                                                            this._Characteristics.GasTypeList[Weldsetting.GasTypeIndex],
                                                            this._Characteristics.MaterialList[Weldsetting.MaterialIndex]);

                    this.l_JobDescription.Text = this._LoadedJob.Description;

                
                    WeldSystemDefinition WSD = this._CommonData.SelectedWeldSystem;

                    this.l_Task.Text = WSD.TaskName;
                    this.l_ArcSystem.Text = WSD.SystemName;
                
                    this.Text = string.Format("{0} - Edit Job: no. {1}, {2}", this._CommonData.ApplicationName, this._LoadedJob.JobNumber.ToString(), this._LoadedJob.ScheduleName);
                    // The handler is attached only in the branch where the characteristic was
                    // found.
                    this.lv_JobEditor_JobList.SelectedIndexChanged += new System.EventHandler(this.m_JobEditor_JobList_SelectedIndexChanged);

                    // Appends rows to the list and to _DisplayedItemsList, so it is called once
                    // per form.
                    this.UpdateEditInterface();
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                throw (new Exception(string.Format("The argument _commonData | LoadedJob | _characteristics == null")));
            }
        }
        #endregion

        #region AlphaPad Related Methods and Variables

        /// <summary>
        /// Tells ap_Edit_Closed which field the AlphaPad text belongs to; set by
        /// b_JobDescriptionEdit_Click before the pad is shown.
        /// </summary>
        private enum AlphaPadEditTarget
        {
            Description,
        }
        /// <summary>
        /// Runs whenever the AlphaPad closes. The text reaches the job only when it differs from
        /// the label, so closing without a change leaves _DataChanged and the OK item as they were.
        /// </summary>
        void ap_Edit_Closed(object sender, EventArgs e)
        {
            if (this._EditTarget == AlphaPadEditTarget.Description)
            {
                if (string.Equals(this.l_JobDescription.Text, this.ap_Edit.SelectedText) == false)
                {
                    this.l_JobDescription.Text = this.ap_Edit.SelectedText;
                    this._DataChanged = true;
                    this._LoadedJob.Description = this.l_JobDescription.Text;
                    this.m_OK.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The pad is preloaded with the current label text, so it opens on the current
        /// description.
        /// </summary>
        void b_JobDescriptionEdit_Click(object sender, EventArgs e)
        {
            this.ap_Edit.Text = "Edit Job Description";
            this.ap_Edit.SelectedText = l_JobDescription.Text;
            this._EditTarget = AlphaPadEditTarget.Description;
            this.ap_Edit.ShowMe(this);
        }
        #endregion

        #region New Value Cancel/OKkey Events

        /// <summary>
        /// The row index maps to a JobItem through _DisplayedItemsList, which lines up with the
        /// list rows index for index. On a successful parse the value is rounded to two decimals,
        /// for example 7.126 becomes 7.13, then stored and validated. On a failed parse the job
        /// value is left as it was, but the row is still refreshed and _DataChanged is still set.
        /// </summary>
        private void m_EditOK_Click(object sender, EventArgs e)
        {
            string ConstantName = this._DisplayedItemsList[this.lv_JobEditor_JobList.SelectedIndex].ConstantName;
            double NewValue = 0.0;
            Cursor.Current = Cursors.WaitCursor;

            if (this.GetNewValuefromText(this.tb_EditBox.Text, out NewValue))
            {
                NewValue = Math.Round(NewValue, 2);
                this._LoadedJob.SetItemNewValue(ConstantName, NewValue);
                this._LoadedJob.ValidateItemNewValue(ConstantName);
            }
            // The row text is read back from the job rather than taken from NewValue, so it shows
            // whatever the job holds after validation.
            this.lv_JobEditor_JobList.Items[this.lv_JobEditor_JobList.SelectedIndex].SubItems[1].Text = this._LoadedJob.GetItemNewValue(ConstantName).ToString();

            this._DataChanged = true;
            this.m_Cancel.Text = "Cancel";
            this.m_OK.Enabled = true;
            this.lv_JobEditor_JobList.Refresh();
            this.gb_JobEditor_EditContainer.SendToBack();
            this.gb_JobEditor_EditContainer.Visible = false;
            this.tb_EditBox.Visible = false;
            this.lv_JobEditor_JobList.Enabled = true;
            this.cb_JobEditor.Enabled = true;

            //Handle Power Correction
            //If Parameter was changed, update all related other parameters:
            if ((ConstantName == "HOST_TAG_JOB_MIG_VDCOMMAND") | (ConstantName == "HOST_TAG_JOB_MIG_ARCLENGTHCORR"))
            {
                // Runs only for these two constants; the single `|` is the non-short-circuit OR on
                // bools, so both comparisons are evaluated. The manager recomputes related values
                // in the job by ref, then the power-correction values are validated.
                this._TorvavelManager.Update_UPMM_IPMM(ref this._LoadedJob);
                this._LoadedJob.ValidateJobPowerCorrValues();
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Hides the overlay and unlocks the list and command bar without touching the job; the
        /// text in tb_EditBox is dropped.
        /// </summary>
        private void m_EditCancel_Click(object sender, EventArgs e)
        {
            this.gb_JobEditor_EditContainer.SendToBack();
            this.gb_JobEditor_EditContainer.Visible = false;
            this.tb_EditBox.Visible = false;
            this.lv_JobEditor_JobList.Enabled = true;
            this.cb_JobEditor.Enabled = true;
        }
        #endregion

        #region Edit Event Routines

        /// <summary>
        /// Also wired to the list's DoubleClick in InitializeComponent. Does nothing before the
        /// first selection, because _SelectedUstTag is still null. Shows the overlay only for
        /// writeable tags with a NumEdit; otherwise it makes sure the overlay is hidden.
        /// </summary>
        private void m_EditNum_Click(object sender, EventArgs e)
        {
            if (this._SelectedUstTag != null)
            {

                {

                    if (this._SelectedUstTag.Writeable && (this._SelectedUstTag.NumEdit != null))
                    {
                        this.SuspendLayout();
                        this.lv_JobEditor_JobList.Enabled = false;
                        this.cb_JobEditor.Enabled = false;
                        // Both calls read the currently selected row, so the list must still hold
                        // that selection when they run.
                        this.PositionEditField();                       
                        this.InsertMinMaxValues();
                        this.tb_EditBox.SelectAll();
                        this.tb_EditBox.SelectionVisible = true;
                        this.tb_EditBox.BringToFront();
                        this.tb_EditBox.Visible = true;
                        this.gb_JobEditor_EditContainer.BringToFront();
                        this.gb_JobEditor_EditContainer.Visible = true;
                        this.ResumeLayout();
                    }
                    else
                    {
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
            }
        }

        /// <summary>
        /// Copies the unit from column 2, and the min and max from columns 3 and 4 of the selected
        /// row, as filled by UpdateEditInterface.
        /// </summary>
        private void InsertMinMaxValues()
        {
            this.l_EditLimitUnit.Text = this.lv_JobEditor_JobList.Items[this.lv_JobEditor_JobList.SelectedIndex].SubItems[2].Text;
            if (this._SelectedJobItem.Limits != null)
            {
                //The specific user-defined settings from Job List are used
                this.l_EditLimitMin.Text = this.lv_JobEditor_JobList.Items[this.lv_JobEditor_JobList.SelectedIndex].SubItems[3].Text;
                this.l_EditLimitMax.Text = this.lv_JobEditor_JobList.Items[this.lv_JobEditor_JobList.SelectedIndex].SubItems[4].Text;
            }
            else
            {
                //No limits
                this.l_EditLimitMin.Text = "";
                this.l_EditLimitMax.Text = "";
            }
        }

        private void PositionEditField()
        {
            // The value shown in the row, which holds the edits made so far.
            this.tb_EditBox.Text = this._SelectedJobItem.NewValue.ToString();
            // Places the box over the value column. X is the name column width plus 7, and Y is
            // the row's top inside the list plus the list's top on the form. For example, a width
            // of 285 and a row at 20 in the list at 84 give (292, 104).
            this.tb_EditBox.Location = new System.Drawing.Point(this.m_Name.Width + 7, this.lv_JobEditor_JobList.SelectedItem.Bounds.Location.Y + this.lv_JobEditor_JobList.Location.Y);
            this.tb_EditBox.Height = this.lv_JobEditor_JobList.SelectedItem.Bounds.Height;
        }

        /// <summary>
        /// Rebuilds the Edit submenu on every selection: one item per special value of the tag,
        /// checked when it equals the job's current value, then the Value item added back at the
        /// end. FindTag's result is used without a null check, so every displayed constant must
        /// have a tag.
        /// </summary>
        private void m_JobEditor_JobList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._SelectedJobItem = this._DisplayedItemsList[this.lv_JobEditor_JobList.SelectedItem.Index];
            this._SelectedUstTag = this._TorvavelTags.List.FindTag(this._SelectedJobItem.ConstantName);
            if (this._SelectedUstTag.Writeable && (this._SelectedUstTag.NumEdit != null))
            {
                this.m_Edit.Enabled = true; // Wir können bearbeitet werden

                this.m_Edit.MenuItems.Clear();
                double CurrentValue = this._LoadedJob.GetItemNewValue(this._SelectedJobItem.ConstantName);

                //create the special values list
                if (this._SelectedUstTag.NumEdit.SpecialValues.Count > 0)
                {
                    for (int x = 0; x < this._SelectedUstTag.NumEdit.SpecialValues.Count; x++)
                    {
                        TagSpecialValue tsv = this._SelectedUstTag.NumEdit.SpecialValues[x];
                        MenuItem SpecialValueItem = new MenuItem();
                        SpecialValueItem.Enabled = true;
                        // Exact double comparison: an item is checked only when the job value is
                        // exactly the special value.
                        if (tsv.Value == CurrentValue)
                        {
                            SpecialValueItem.Text = tsv.ValueName;
                            SpecialValueItem.Checked = true;
                        }
                        else
                        {
                            SpecialValueItem.Text = tsv.ValueName;
                            SpecialValueItem.Checked = false;
                        }

                        SpecialValueItem.Width = 128;
                        //one special value
                        this.m_Edit.MenuItems.Add(SpecialValueItem);
                        // The items are new on each rebuild and the old ones are removed by
                        // MenuItems.Clear, so handlers do not pile up on one item.
                        SpecialValueItem.Click += new System.EventHandler(this.specialValueItem_Click);
                    }
                }
                this.m_EditNum.Text = "Value";
                this.m_Edit.MenuItems.Add(this.m_EditNum);
            }
            else
            {
                this.m_Edit.Enabled = false;  // Wir können nicht bearbeitet werden
            }
        }

        /// <summary>
        /// Matches the clicked item to a special value by its display text. If the item was already
        /// checked, nothing is stored. If several special values share a name, each is written in
        /// turn and the last one wins.
        /// </summary>
        private void specialValueItem_Click(System.Object sender, System.EventArgs e)
        {
            MenuItem ClickedItem = (MenuItem)sender;
            for (int x = 0; x < this._SelectedUstTag.NumEdit.SpecialValues.Count; x++)
            {
                TagSpecialValue tsv = this._SelectedUstTag.NumEdit.SpecialValues[x];
                if (ClickedItem.Text == tsv.ValueName)
                {
                    //update only if value is not equal to current
                    if (!ClickedItem.Checked)
                    {
                        string ConstantName = this._DisplayedItemsList[this.lv_JobEditor_JobList.SelectedIndex].ConstantName;
                        double SpecialValue = tsv.Value;
                        this._LoadedJob.SetItemNewValue(ConstantName, SpecialValue);

                        this.lv_JobEditor_JobList.Items[this.lv_JobEditor_JobList.SelectedIndex].SubItems[1].Text = this._LoadedJob.GetItemNewValue(ConstantName).ToString();
                        this._DataChanged = true;
                        this.m_Cancel.Text = "Cancel";
                        this.m_OK.Enabled = true;
                        this.lv_JobEditor_JobList.Refresh();
                    }
                }
            }
            // Only the value just picked stays checked, so picking the one checked before is not
            // taken for the current value.
            foreach (MenuItem item in this.m_Edit.MenuItems)
            {
                item.Checked = (item == ClickedItem);
            }
        }

        #endregion

        #region OK/Cancel Base Events
        /// <summary>
        /// When something changed, the job's name, updates and store go through the manager in that
        /// order, and then the job's weld schedule is updated. Otherwise the form closes without
        /// writing anything.
        /// </summary>
        private void m_OK_Click(object sender, EventArgs e)
        {
            if (this._DataChanged == true)
            {
                this._TorvavelManager.ApplyJobNewName(this._LoadedJob.ScheduleName);                
                this._TorvavelManager.ApplyJobUpdates(ref this._LoadedJob, false, false);
                this._TorvavelManager.StoreJob();
                this._LoadedJob.UpdateJobProcWeldSchedule(this._Characteristics, this._CommonData);
            }
            this.CloseMe();
        }

        private void m_Cancel_Click(object sender, EventArgs e)
        {
            this.CloseMe();
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Tries the current culture first and falls back to the invariant culture. Empty or
        /// non-numeric text fails both parses and returns false with NewValue 0.
        /// </summary>
        private bool GetNewValuefromText(string Text, out double NewValue)
        {
            bool returnedResult = false;
            NewValue = 0;
            try
            {
                NewValue = double.Parse(Text, CultureInfo.CurrentCulture);
                returnedResult = true;
            }
            catch
            {
                try
                {
                    NewValue = double.Parse(Text, CultureInfo.InvariantCulture);
                    returnedResult = true;
                }
                catch { }
            }
            return returnedResult;
        }
        /// <summary>
        /// Lists only items whose tag is writeable and has a NumEdit. Each row and its JobItem are
        /// appended together, so a row index is also an index into _DisplayedItemsList. The Value
        /// column shows Value, while PositionEditField preloads the editor with NewValue.
        /// Controls.Clear removes child controls, not rows.
        /// </summary>
        private void UpdateEditInterface()
        {
            this.lv_JobEditor_JobList.SuspendLayout();
            this.lv_JobEditor_JobList.Controls.Clear();

            for (int i = 0; i < this._LoadedJob.List.Count; i++)
            {
                JobItem theJobItem = this._LoadedJob.List[i];
                TorvavelTag theUstTag = this._TorvavelTags.List.FindTag(theJobItem.ConstantName);
                if (theUstTag.Writeable && (theUstTag.NumEdit != null))
                {
                    // Newlines in the tag description become ", " and the text "migjob " is
                    // removed, keeping each name on one row.
                    ListViewItem lvi = new ListViewItem(theUstTag.Description.Replace("\n", ", ").Replace("migjob ", ""));
                    lvi.SubItems.Add(theJobItem.Value.ToString());
                    lvi.SubItems.Add(theUstTag.Unit);
                    if (theJobItem.Limits != null)
                    {
                        lvi.SubItems.Add(theJobItem.Limits.Min.ToString());
                        lvi.SubItems.Add(theJobItem.Limits.Max.ToString());
                    }
                    else
                    {
                        if (theUstTag.NumEdit != null)
                        {
                            lvi.SubItems.Add(theUstTag.NumEdit.Min.ToString());
                            lvi.SubItems.Add(theUstTag.NumEdit.Max.ToString());
                            //Write Data to the Joblist (needed for handling the VALUES-list
                            theJobItem.Limits = new JobItemLimits(theUstTag.NumEdit.Min, theUstTag.NumEdit.Max);
                        }
                        else
                        {
                            lvi.SubItems.Add("");
                            lvi.SubItems.Add("");
                        }

                    }
                    this.lv_JobEditor_JobList.Items.Add(lvi);
                    this._DisplayedItemsList.Add(theJobItem);
                }
            }
            this.lv_JobEditor_JobList.ResumeLayout();
        }
        #endregion

        #region Class variables

        private ListView lv_JobEditor_JobList;
        private ColumnHeader m_Name;
        private ColumnHeader m_Value;
        private CommandBar cb_JobEditor;
        private MenuItem m_Cancel;
        private MenuItem m_OK;
        private TpsLabel l_ArcSystem;
        private TpsLabel l_Task;
        private TpsLabel l_ProgramInfo;
        private IContainer components;
        private TorvavelManager _TorvavelManager;
        private TorvavelTags _TorvavelTags;
        private Job _LoadedJob;
        private ColumnHeader m_Min;
        private ColumnHeader m_Max;
        private ColumnHeader m_Unit;
        /// <summary>
        /// Parallel to the list rows, in the same order; every index lookup in the edit handlers
        /// depends on this.
        /// </summary>
        private JobItemList _DisplayedItemsList = new JobItemList();
        private JobItem _SelectedJobItem;
        private MenuItem m_Edit;
        private MenuItem m_EditNum;
        private GroupBox gb_JobEditor_EditContainer;
        private NumPad np_JobEditor_NumPad;
        private Button b_EditOK;
        private Button b_EditCancel;
        private TextBox tb_EditBox;
        /// <summary>
        /// Null until the first row is selected; m_EditNum_Click checks for that.
        /// </summary>
        private TorvavelTag _SelectedUstTag;
        private GroupBox gb_EditLimitsBox;
        private TpsLabel l_EditLimitMin;
        private TpsLabel l_EditLimitMax;
        private TextBox tb_EditMinMaxText;
        /// <summary>
        /// Set by every edit path and never cleared, so one change makes OK write the whole job.
        /// </summary>
        private bool _DataChanged;
        private TpsLabel l_EditLimitUnit;
        private CommonData _CommonData;
        private TpsLabel l_JobDescription;
        private Button b_JobDescriptionEdit;
        private AlphaPad ap_Edit;
        private Characteristics _Characteristics;
        private AlphaPadEditTarget _EditTarget;
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The IsDisposed check makes a second Dispose call a no-op. base.Dispose sits in
            // finally so it runs even if disposing the components throws.
            if (!this.IsDisposed)
            {
                try
                {
                    if (disposing && (components != null))
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lv_JobEditor_JobList = new ABB.Robotics.Tps.Windows.Forms.ListView();
            this.m_Name = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
            this.m_Value = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
            this.m_Unit = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
            this.m_Min = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
            this.m_Max = new ABB.Robotics.Tps.Windows.Forms.ColumnHeader();
            this.cb_JobEditor = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
            this.m_Edit = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.m_EditNum = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.m_OK = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.m_Cancel = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.l_ArcSystem = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_Task = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_ProgramInfo = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.gb_JobEditor_EditContainer = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
            this.gb_EditLimitsBox = new ABB.Robotics.Tps.Windows.Forms.GroupBox();
            this.l_EditLimitUnit = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_EditLimitMax = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.tb_EditMinMaxText = new ABB.Robotics.Tps.Windows.Forms.TextBox();
            this.l_EditLimitMin = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.b_EditOK = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.b_EditCancel = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.np_JobEditor_NumPad = new ABB.Robotics.Tps.Windows.Forms.NumPad();
            this.tb_EditBox = new ABB.Robotics.Tps.Windows.Forms.TextBox();
            this.l_JobDescription = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.b_JobDescriptionEdit = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.ap_Edit = new ABB.Robotics.Tps.Windows.Forms.AlphaPad();
            this.gb_JobEditor_EditContainer.SuspendLayout();
            this.gb_EditLimitsBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // lv_JobEditor_JobList
            // 
            this.lv_JobEditor_JobList.Columns.Add(this.m_Name);
            this.lv_JobEditor_JobList.Columns.Add(this.m_Value);
            this.lv_JobEditor_JobList.Columns.Add(this.m_Unit);
            this.lv_JobEditor_JobList.Columns.Add(this.m_Min);
            this.lv_JobEditor_JobList.Columns.Add(this.m_Max);
            this.lv_JobEditor_JobList.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.lv_JobEditor_JobList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            this.lv_JobEditor_JobList.Location = new System.Drawing.Point(0, 84);
            this.lv_JobEditor_JobList.ShowSelection = true;
            this.lv_JobEditor_JobList.Size = new System.Drawing.Size(640, 263);
            this.lv_JobEditor_JobList.Sorting = ABB.Robotics.Tps.Windows.Forms.SortOrder.None;
            this.lv_JobEditor_JobList.TabIndex = 2;
            this.lv_JobEditor_JobList.TopItemIndex = 0;
            this.lv_JobEditor_JobList.View = System.Windows.Forms.View.Details;
            this.lv_JobEditor_JobList.DoubleClick += new System.EventHandler(this.m_EditNum_Click);
            // 
            // m_Name
            // 
            this.m_Name.HeaderSorter = null;
            this.m_Name.Text = "Name";
            this.m_Name.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Name.Width = 285;
            // 
            // m_Value
            // 
            this.m_Value.HeaderSorter = null;
            this.m_Value.Text = "Value";
            this.m_Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Value.Width = 80;
            // 
            // m_Unit
            // 
            this.m_Unit.HeaderSorter = null;
            this.m_Unit.Text = "Unit";
            this.m_Unit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_Unit.Width = 85;
            // 
            // m_Min
            // 
            this.m_Min.HeaderSorter = null;
            this.m_Min.Text = "min.";
            this.m_Min.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Min.Width = 80;
            // 
            // m_Max
            // 
            this.m_Max.HeaderSorter = null;
            this.m_Max.Text = "max.";
            this.m_Max.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Max.Width = 80;
            // 
            // cb_JobEditor
            // 
            this.cb_JobEditor.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_JobEditor.Location = new System.Drawing.Point(0, 347);
            this.cb_JobEditor.MenuItems.Add(this.m_Edit);
            this.cb_JobEditor.MenuItems.Add(this.m_OK);
            this.cb_JobEditor.MenuItems.Add(this.m_Cancel);
            this.cb_JobEditor.Size = new System.Drawing.Size(640, 43);
            this.cb_JobEditor.TabIndex = 3;
            // 
            // m_Edit
            // 
            this.m_Edit.Checked = false;
            this.m_Edit.DockToRight = false;
            this.m_Edit.Enabled = false;
            this.m_Edit.Image = null;
            this.m_Edit.ImageSelected = null;
            this.m_Edit.Index = 0;
            this.m_Edit.MenuItems.Add(this.m_EditNum);
            this.m_Edit.Pressed = false;
            this.m_Edit.Text = "Edit";
            this.m_Edit.Width = 128;
            // 
            // m_EditNum
            // 
            this.m_EditNum.Checked = false;
            this.m_EditNum.DockToRight = false;
            this.m_EditNum.Enabled = true;
            this.m_EditNum.Image = null;
            this.m_EditNum.ImageSelected = null;
            this.m_EditNum.Index = 0;
            this.m_EditNum.Pressed = false;
            this.m_EditNum.Text = "Value";
            this.m_EditNum.Width = 128;
            // 
            // m_OK
            // 
            this.m_OK.Checked = false;
            this.m_OK.DockToRight = true;
            this.m_OK.Enabled = false;
            this.m_OK.Image = null;
            this.m_OK.ImageSelected = null;
            this.m_OK.Index = 1;
            this.m_OK.Pressed = false;
            this.m_OK.Text = "OK";
            this.m_OK.Width = 128;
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
            // l_ArcSystem
            // 
            this.l_ArcSystem.BorderStyle = System.Windows.Forms.BorderStyle.None;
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
            this.l_Task.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_Task.Location = new System.Drawing.Point(499, 0);
            this.l_Task.Multiline = true;
            this.l_Task.Size = new System.Drawing.Size(80, 24);
            this.l_Task.TabIndex = 5;
            this.l_Task.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_Task.Title = "----";
            // 
            // l_ProgramInfo
            // 
            this.l_ProgramInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.l_ProgramInfo.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10;
            this.l_ProgramInfo.Location = new System.Drawing.Point(37, 56);
            this.l_ProgramInfo.Multiline = true;
            this.l_ProgramInfo.Size = new System.Drawing.Size(600, 26);
            this.l_ProgramInfo.TabIndex = 6;
            this.l_ProgramInfo.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_ProgramInfo.Title = "Program: 9, MIGPulse, 1.6mm, M21 Ar+18%CO2 G3Si1";
            // 
            // gb_JobEditor_EditContainer
            // 
            this.gb_JobEditor_EditContainer.Controls.Add(this.gb_EditLimitsBox);
            this.gb_JobEditor_EditContainer.Controls.Add(this.b_EditOK);
            this.gb_JobEditor_EditContainer.Controls.Add(this.b_EditCancel);
            this.gb_JobEditor_EditContainer.Controls.Add(this.np_JobEditor_NumPad);
            this.gb_JobEditor_EditContainer.HorizontalAlign = ABB.Robotics.Tps.Windows.Forms.HorAlign.Left;
            this.gb_JobEditor_EditContainer.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.ThreeDSunken;
            this.gb_JobEditor_EditContainer.Location = new System.Drawing.Point(431, 58);
            this.gb_JobEditor_EditContainer.Name = "gb_JobEditor_EditContainer";
            this.gb_JobEditor_EditContainer.Size = new System.Drawing.Size(209, 332);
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
            this.gb_EditLimitsBox.LineStyle = ABB.Robotics.Tps.Windows.Forms.LineStyle.ThreeDSunken;
            this.gb_EditLimitsBox.Location = new System.Drawing.Point(9, 247);
            this.gb_EditLimitsBox.Name = "gb_EditLimitsBox";
            this.gb_EditLimitsBox.Size = new System.Drawing.Size(190, 76);
            this.gb_EditLimitsBox.Title = "Limits";
            this.gb_EditLimitsBox.VerticalAlign = ABB.Robotics.Tps.Windows.Forms.VerAlign.Top;
            // 
            // l_EditLimitUnit
            // 
            this.l_EditLimitUnit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.l_EditLimitUnit.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_EditLimitUnit.Location = new System.Drawing.Point(69, 11);
            this.l_EditLimitUnit.Multiline = true;
            this.l_EditLimitUnit.Size = new System.Drawing.Size(69, 24);
            this.l_EditLimitUnit.TabIndex = 3;
            this.l_EditLimitUnit.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            this.l_EditLimitUnit.Title = "Unit";
            this.l_EditLimitUnit.WordWrap = true;
            // 
            // l_EditLimitMax
            // 
            this.l_EditLimitMax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.l_EditLimitMax.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_EditLimitMax.Location = new System.Drawing.Point(69, 50);
            this.l_EditLimitMax.Multiline = true;
            this.l_EditLimitMax.Size = new System.Drawing.Size(69, 24);
            this.l_EditLimitMax.TabIndex = 2;
            this.l_EditLimitMax.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            this.l_EditLimitMax.Title = "0.2";
            // 
            // tb_EditMinMaxText
            // 
            this.tb_EditMinMaxText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_EditMinMaxText.CaretVisible = false;
            this.tb_EditMinMaxText.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.tb_EditMinMaxText.Location = new System.Drawing.Point(10, 30);
            this.tb_EditMinMaxText.Multiline = true;
            this.tb_EditMinMaxText.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_EditMinMaxText.SelectionLength = 0;
            this.tb_EditMinMaxText.SelectionStart = 0;
            this.tb_EditMinMaxText.SelectionVisible = false;
            this.tb_EditMinMaxText.Size = new System.Drawing.Size(58, 44);
            this.tb_EditMinMaxText.TabIndex = 1;
            this.tb_EditMinMaxText.Text = "Min: Max:";
            this.tb_EditMinMaxText.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tb_EditMinMaxText.WordWrap = true;
            // 
            // l_EditLimitMin
            // 
            this.l_EditLimitMin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.l_EditLimitMin.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_EditLimitMin.Location = new System.Drawing.Point(69, 30);
            this.l_EditLimitMin.Multiline = true;
            this.l_EditLimitMin.Size = new System.Drawing.Size(69, 24);
            this.l_EditLimitMin.TabIndex = 0;
            this.l_EditLimitMin.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            this.l_EditLimitMin.Title = "0.2";
            // 
            // b_EditOK
            // 
            this.b_EditOK.BackColor = System.Drawing.SystemColors.Control;
            this.b_EditOK.BackgroundImage = null;
            this.b_EditOK.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.b_EditOK.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.b_EditOK.Image = null;
            this.b_EditOK.Location = new System.Drawing.Point(14, 210);
            this.b_EditOK.Size = new System.Drawing.Size(80, 33);
            this.b_EditOK.TabIndex = 2;
            this.b_EditOK.Text = "OK";
            this.b_EditOK.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleCenter;
            // 
            // b_EditCancel
            // 
            this.b_EditCancel.BackColor = System.Drawing.SystemColors.Control;
            this.b_EditCancel.BackgroundImage = null;
            this.b_EditCancel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.b_EditCancel.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.b_EditCancel.Image = null;
            this.b_EditCancel.Location = new System.Drawing.Point(115, 210);
            this.b_EditCancel.Size = new System.Drawing.Size(80, 33);
            this.b_EditCancel.TabIndex = 1;
            this.b_EditCancel.Text = "Cancel";
            this.b_EditCancel.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleCenter;
            // 
            // np_JobEditor_NumPad
            // 
            this.np_JobEditor_NumPad.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.np_JobEditor_NumPad.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.np_JobEditor_NumPad.Location = new System.Drawing.Point(9, 9);
            this.np_JobEditor_NumPad.Size = new System.Drawing.Size(191, 191);
            this.np_JobEditor_NumPad.TabIndex = 0;
            this.np_JobEditor_NumPad.Target = null;
            // 
            // tb_EditBox
            // 
            this.tb_EditBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tb_EditBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_EditBox.CaretVisible = false;
            this.tb_EditBox.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.tb_EditBox.Location = new System.Drawing.Point(293, 113);
            this.tb_EditBox.Multiline = true;
            this.tb_EditBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tb_EditBox.SelectionLength = 0;
            this.tb_EditBox.SelectionStart = 0;
            this.tb_EditBox.SelectionVisible = false;
            this.tb_EditBox.Size = new System.Drawing.Size(85, 24);
            this.tb_EditBox.TabIndex = 8;
            this.tb_EditBox.Text = "EditBox";
            this.tb_EditBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_EditBox.Visible = false;
            this.tb_EditBox.WordWrap = true;
            // 
            // l_JobDescription
            // 
            this.l_JobDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.l_JobDescription.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font10;
            this.l_JobDescription.Location = new System.Drawing.Point(37, 27);
            this.l_JobDescription.Multiline = true;
            this.l_JobDescription.Size = new System.Drawing.Size(600, 26);
            this.l_JobDescription.TabIndex = 10;
            this.l_JobDescription.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_JobDescription.Title = "Description";
            // 
            // b_JobDescriptionEdit
            // 
            this.b_JobDescriptionEdit.BackColor = System.Drawing.SystemColors.Control;
            this.b_JobDescriptionEdit.BackgroundImage = null;
            this.b_JobDescriptionEdit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.b_JobDescriptionEdit.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.b_JobDescriptionEdit.Image = null;
            this.b_JobDescriptionEdit.Location = new System.Drawing.Point(2, 27);
            this.b_JobDescriptionEdit.Size = new System.Drawing.Size(30, 30);
            this.b_JobDescriptionEdit.TabIndex = 20;
            this.b_JobDescriptionEdit.Text = "...";
            this.b_JobDescriptionEdit.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleCenter;
            // 
            // ap_Edit
            // 
            this.ap_Edit.ControlBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ap_Edit.EnableStringSelectorMenuItem = true;
            this.ap_Edit.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.ap_Edit.FormAppearance = false;
            this.ap_Edit.Icon = null;
            this.ap_Edit.SelectedText = "";
            this.ap_Edit.Size = new System.Drawing.Size(639, 390);
            this.ap_Edit.TabIndex = 0;
            // 
            // JobEditorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.b_JobDescriptionEdit);
            this.Controls.Add(this.l_JobDescription);
            this.Controls.Add(this.tb_EditBox);
            this.Controls.Add(this.gb_JobEditor_EditContainer);
            this.Controls.Add(this.l_ProgramInfo);
            this.Controls.Add(this.l_Task);
            this.Controls.Add(this.l_ArcSystem);
            this.Controls.Add(this.cb_JobEditor);
            this.Controls.Add(this.lv_JobEditor_JobList);
            this.Size = new System.Drawing.Size(640, 390);
            this.Controls.SetChildIndex(this.lv_JobEditor_JobList, 0);
            this.Controls.SetChildIndex(this.cb_JobEditor, 0);
            this.Controls.SetChildIndex(this.l_ArcSystem, 0);
            this.Controls.SetChildIndex(this.l_Task, 0);
            this.Controls.SetChildIndex(this.l_ProgramInfo, 0);
            this.Controls.SetChildIndex(this.gb_JobEditor_EditContainer, 0);
            this.Controls.SetChildIndex(this.tb_EditBox, 0);
            this.Controls.SetChildIndex(this.l_JobDescription, 0);
            this.Controls.SetChildIndex(this.b_JobDescriptionEdit, 0);
            this.gb_JobEditor_EditContainer.ResumeLayout(false);
            this.gb_EditLimitsBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion






    }
}
