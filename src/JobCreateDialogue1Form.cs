/*
 * Runs the first page of a two-step job-creation dialogue, where the operator picks a free job
 * number, a name, a description, a process type, a wire size, a material and one of the matching
 * characteristic programs. The constructor fills the lists top to bottom and only then sets
 * _InterfaceUpdated, so the cascading SelectedIndexChanged handlers stay idle during setup.
 * Afterwards a process type change reloads the wire sizes, a wire size change reloads the
 * materials, and a material change reloads the program list. Choosing a program sends welder group
 * signals and updates the Next button. Next loads the job on the controller, builds NewJob and
 * raises NextDialog, while Cancel raises CancelDialog.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using ABB.Robotics.Tps.Windows.Forms;
using TpsViewTorvavelInterface.FPHelpers;
using TpsViewTorvavelInterface.TorvavelHelpers;
using TpsViewTorvavelInterface.ControllerHelpers;

namespace TpsViewTorvavelInterface
{
    public class JobCreateDialogue1Form : TpsForm
    {
        /// <summary>
        /// Backing delegate for NextDialog, kept as a field so OnNextDialog can check it for null
        /// before invoking.
        /// </summary>
        private System.EventHandler NextDialogEvent;
        public event System.EventHandler NextDialog
        {
            add { NextDialogEvent += value; }
            remove { NextDialogEvent -= value; }
        }
        /// <summary>
        /// Raises NextDialog with this form as sender, and only when at least one handler is
        /// attached.
        /// </summary>
        private void OnNextDialog()
        {
            if (NextDialogEvent != null) NextDialogEvent(this, EventArgs.Empty);
        }

        private EventHandler CancelDialogEvent;
        public event EventHandler CancelDialog
        {
            add { CancelDialogEvent += value; }
            remove { CancelDialogEvent -= value; }
        }
        /// <summary>
        /// Raises CancelDialog the same way OnNextDialog raises NextDialog.
        /// </summary>
        private void OnCancel()
        {
            if (CancelDialogEvent != null) CancelDialogEvent(this, EventArgs.Empty);
        }


        private ComboBox cb_JobNo;
        private TpsLabel l_JobName;
        private TpsLabel l_Description;
        private CommandBar cb_CreateJob;
        private MenuItem m_Cancel;
        private MenuItem m_Next;
        private ComboBox cb_ProcessType;
        private ComboBox cb_WireSize;
        private ComboBox cb_Material;
        private TpsLabel l_ProcessType;
        private TpsLabel l_Program;
        private TpsLabel l_Material;
        private TpsLabel l_WireSize;
        private TpsLabel l_JobNo;
        private TpsLabel l_DescriptionTitle;
        private TpsLabel l_JobNameTitle;

        private CommonData _CommonData;
        private TorvavelManager _TorvavelManager;
        private TorvavelTags _TorvavelTags;
        private Characteristics _Characteristics;
        /// <summary>
        /// Gate for the combo box change handlers. It stays false until the constructor has filled
        /// every list, so programmatic selections during setup do not trigger reloads or overwrite
        /// the job name.
        /// </summary>
        private bool _InterfaceUpdated = false;
        private ArrayList _SelectedCharacteristicsArray; // This is all the charcteristics matching the mat' etc. selected by the opperator.
        private Characteristic _SelectedCharacteristic;
        /// <summary>
        /// Set by SetWelderSignals; together with _JobNumberOk it decides whether Next is enabled.
        /// </summary>
        private bool _ProgramValid = false;
        /// <summary>
        /// False only when every schedule number from 1 to MaxScheduleNumber is already used,
        /// leaving the job number list empty.
        /// </summary>
        private bool _JobNumberOk = true;

        /// <summary>
        /// Parsed from cb_JobNo and used as the number of the Job built in m_Next_Click.
        /// </summary>
        private int _JobNumber;

        private Job _NewJob;
        /// <summary>
        /// Null until Next succeeds; NextDialog subscribers read it inside their handler.
        /// </summary>
        public Job NewJob
        {
            get
            {
                return _NewJob;
            }
        }

        private TpsLabel l_Task;
        private TpsLabel l_ArcSystem;
        private string _activeTask;
        private string _activeArcSystem;
        private int _RobotIndex;
        private int _ArcSystemIndex;
        private WeldSystemDefinition _WeldSystemDefinition;

        private Button b_JobNameEdit;
        private Button b_DescriptionEdit;
        private AlphaPad ap_Edit;
        private ComboBox cb_MatchingProgram;
        private enum AlphaPadEditTarget { Description, JobName };
        /// <summary>
        /// Records which label the shared AlphaPad is editing, so ap_Edit_Closed knows where to
        /// copy the text.
        /// </summary>
        private AlphaPadEditTarget _EditTarget;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Throws if any argument is null; otherwise builds the controls and fills every list in
        /// dependency order.
        /// </summary>
        public JobCreateDialogue1Form( CommonData _commonData, Characteristics _characteristics, Hashtable UsedJobNumbers )
        {

            if(_commonData != null &&  _characteristics != null && UsedJobNumbers != null  )
            {
                
                InitializeComponent();

                #region Event registration
                // Next stays disabled until a valid program is chosen and a free job number exists
                // (see UpdateNextButton).
                m_Next.Enabled = false;

                m_Cancel.Click +=new EventHandler(m_Cancel_Click);
                m_Next.Click +=new EventHandler(m_Next_Click);
                b_JobNameEdit.Click +=new EventHandler(b_JobNameEdit_Click);
                b_DescriptionEdit.Click +=new EventHandler(b_DescriptionEdit_Click);
                ap_Edit.Closed +=new EventHandler(ap_Edit_Closed);
                #endregion

                _CommonData = _commonData;
                _RobotIndex = _CommonData.TaskNumber;
                _ArcSystemIndex = _CommonData.ArcSystemNumber;
                this.Text = _CommonData.ApplicationName + " - Job Manager";

                _WeldSystemDefinition = _CommonData.SelectedWeldSystem;
                _activeTask = _WeldSystemDefinition.TaskName;
                _activeArcSystem = _WeldSystemDefinition.SystemName;

                l_Task.Text = _activeTask;
                l_ArcSystem.Text = _activeArcSystem;

                _TorvavelManager = _CommonData.TorvavelManagerData;
                _TorvavelTags = _CommonData.TorvavelTagsData;
                _Characteristics = _characteristics;

                this.Text = string.Format( "{0} - Create Job [1(2)]", _CommonData.ApplicationName );
                

                // Offers only unused numbers, checked against UsedJobNumbers as boxed ints. For
                // example, with MaxScheduleNumber 5 and used numbers {1,3}, the list becomes 2, 4,
                // 5.
                for( int i = 1; i <= _TorvavelManager.MaxScheduleNumber; i++ )
                {
                    if( UsedJobNumbers.Contains( i ) == false )
                    {
                        cb_JobNo.Items.Add( i.ToString() );
                    }
                    
                }

                // The change handler is still gated here, so the first free number and its default
                // name "Job_N" are set directly.
                if( cb_JobNo.Items.Count > 0)
                {
                    cb_JobNo.SelectedIndex = 0;
                    _JobNumber = int.Parse( cb_JobNo.Text );
                    l_JobName.Text = "Job_" + _JobNumber.ToString();
                    _JobNumberOk = true;
                }
                else
                {
                    _JobNumberOk = false;
                }
                

                // The order of these three entries must match the index mapping in GetJobType (0
                // standard, 1 pulse, 2 CMT).
                cb_ProcessType.Items.Add( _TorvavelManager.GetPowerSourceModeString( _TorvavelManager.ConvertToPowerSourceMode( TorvavelJobType.MIGStandard  ) ) );
                cb_ProcessType.Items.Add( _TorvavelManager.GetPowerSourceModeString( _TorvavelManager.ConvertToPowerSourceMode( TorvavelJobType.MIGPulse ) ) );
                cb_ProcessType.Items.Add( _TorvavelManager.GetPowerSourceModeString( _TorvavelManager.ConvertToPowerSourceMode( TorvavelJobType.MIG_CMT ) ) );
                cb_ProcessType.SelectedIndex = 0;

                // Wire sizes depend on the process type and materials depend on the wire size, so
                // these calls must run in this order.
                cb_WireSize.SelectedIndex = UpdateWireSizes();
                cb_Material.SelectedIndex = UpdateGasTypesAndMaterial();


                // Selecting the first program raises cb_MatchingProgram_Changed, which is not
                // gated, so welder signals and _ProgramValid are already set before
                // UpdateNextButton runs.
                UpdateProgramsList();
                UpdateNextButton();

                _InterfaceUpdated = true;          

            }
            else
            {
                throw new System.Exception(string.Format( "The argument _commonData | _characteristics | UsedJobNumbers == null" ) );
            }

        }


        /// <summary>
        /// Copies the AlphaPad result into whichever label _EditTarget names. Any edit to the job
        /// name is later replaced if the job number changes.
        /// </summary>
        private void ap_Edit_Closed(object sender, EventArgs e)
        {
            if( _EditTarget == AlphaPadEditTarget.JobName )
            {

                l_JobName.Text = ap_Edit.SelectedText;
            }
            else if( _EditTarget == AlphaPadEditTarget.Description)
            {
                l_Description.Text = ap_Edit.SelectedText;
            }
            
        }


        /// <summary>
        /// Preloads the AlphaPad with the current description so the operator edits rather than
        /// retypes it.
        /// </summary>
        private void b_DescriptionEdit_Click(object sender, EventArgs e)
        {
            ap_Edit.Text = "Edit Job Description";
            ap_Edit.SelectedText = l_Description.Text;
            _EditTarget = AlphaPadEditTarget.Description;
            ap_Edit.ShowMe( this );
        }


        /// <summary>
        /// Same as the description edit, but targets the job name label.
        /// </summary>
        private void b_JobNameEdit_Click(object sender, EventArgs e)
        {
            ap_Edit.Text = "Edit Job Name";
            ap_Edit.SelectedText = l_JobName.Text;
            _EditTarget = AlphaPadEditTarget.JobName;
            ap_Edit.ShowMe( this );
        }
        private void m_Next_Click(object sender, EventArgs e)
        {

            // The number for LoadJob comes from the combo text, while the Job itself uses
            // _JobNumber. These match because both follow the selected number.
            uint jobNumUint = Convert.ToUInt32( cb_JobNo.Text );
            int jobNumInt = (int)jobNumUint;


            // The job is built only when LoadJob succeeds. Otherwise the failure is shown and
            // NextDialog is not raised, so subscribers always get a fresh job.
            if( _TorvavelManager.LoadJob( jobNumInt ) == true )
            {
                
                _NewJob = new Job( _JobNumber, _SelectedCharacteristic.JobType, l_JobName.Text );
                _NewJob.Description = l_Description.Text;

            }
            else
            {
                GTPUMessageBox.Show( null, null, "Failed to load job: " + jobNumInt.ToString() );
                return;
            }


            
            
            // Reached only after LoadJob succeeds and NewJob is set.
            OnNextDialog();
            
        }

        private void m_Cancel_Click(object sender, System.EventArgs e)
        {
            OnCancel();
        }


        /// <summary>
        /// Maps the process type combo index to a job type, using the order in which the
        /// constructor added the items. Any index outside 0 to 2, including -1 for no selection,
        /// gives Invalid.
        /// </summary>
        private TorvavelJobType GetJobType( int selectionIndex )
        {
            TorvavelJobType jobType = TorvavelJobType.Invalid;

            switch( cb_ProcessType.SelectedIndex )
            {
                case 0:             jobType = TorvavelJobType.MIGStandard;
                    break;
                case 1:             jobType = TorvavelJobType.MIGPulse;
                    break;
                case 2:             jobType = TorvavelJobType.MIG_CMT;
                    break;
                default:            jobType = TorvavelJobType.Invalid;
                    break;
            }

            return jobType;
        }



        /// <summary>
        /// Queries characteristic lines that match the selected process type, wire size and
        /// gas/material item, then fills the program combo with them. The list positions of
        /// cb_MatchingProgram and _SelectedCharacteristicsArray line up, which SetWelderSignals
        /// relies on.
        /// </summary>
        private void UpdateProgramsList()
        {

            DisplayItem wireSize = ( DisplayItem ) cb_WireSize.SelectedItem;
            DisplayItem gasType  = ( DisplayItem ) cb_Material.SelectedItem;

            // The material item carries two indexes, Index2 and Index, passed in separate argument
            // positions around the wire size index.
            _SelectedCharacteristicsArray = _Characteristics.GetMatchingCharLines( GetJobType( cb_ProcessType.SelectedIndex ), gasType.Index2, wireSize.Index, gasType.Index );


            cb_MatchingProgram.Items.Clear();
            foreach( Characteristic selectedChar in _SelectedCharacteristicsArray )
            {
                cb_MatchingProgram.Items.Add(selectedChar.ToString()); 
            }

            // Selecting index 0 raises cb_MatchingProgram_Changed, so the first matching program
            // is applied immediately.
            cb_MatchingProgram.SelectedIndex = 0;

        }

        /// <summary>
        /// Enables Next only when both a free job number and a valid program are present.
        /// </summary>
        private void UpdateNextButton()
        {
            if( (_JobNumberOk == true) && (_ProgramValid == true ) )
            {
                m_Next.Enabled = true;
            }
            else
            {
                m_Next.Enabled = false;
            }
        }



        /// <summary>
        /// Changing the number resets the job name to the default "Job_N", replacing any edited
        /// name.
        /// </summary>
        private void cb_JobNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if( _InterfaceUpdated == true )
            {
                _JobNumber = int.Parse( cb_JobNo.Text );
                l_JobName.Text = "Job_" + _JobNumber.ToString();
            }
        }

        /// <summary>
        /// Reloads the wire sizes for the current process type and returns the index to select.
        /// This is the position of the previously selected size if it is still offered, or 0
        /// otherwise. For example, if "1.2" was selected and the new list is ["1.0","1.2"], it
        /// returns 1.
        /// </summary>
        private int UpdateWireSizes()
        {
            int newIndex = 0;
            string selectedWireSize = null;

            ArrayList wireSizes = _Characteristics.WireSizes( GetJobType( cb_ProcessType.SelectedIndex ) );

            // The old selection is captured before Clear, because clearing drops SelectedItem.
            if( cb_WireSize.SelectedItem != null )
            {
                selectedWireSize = cb_WireSize.SelectedItem.ToString();
            }


            cb_WireSize.Items.Clear();
            for( int i = 0; i < wireSizes.Count ;i++ )
            {

                cb_WireSize.Items.Add( wireSizes[i] );
                
                if( selectedWireSize != null && selectedWireSize == wireSizes[i].ToString() )
                {
                    newIndex = i;
                }

            }



            return newIndex;

        }


        /// <summary>
        /// Works like UpdateWireSizes, but lists gas and material combinations for the current
        /// process type and selected wire size.
        /// </summary>
        private int UpdateGasTypesAndMaterial()
        {
            int newIndex = 0;
            string selectedMatAndGas = null;

            DisplayItem wireSizeItem = ( DisplayItem ) cb_WireSize.SelectedItem;

            ArrayList materials = _Characteristics.GasTypesAndMaterials( GetJobType( cb_ProcessType.SelectedIndex ), wireSizeItem.Index ); 

            if( cb_Material.SelectedItem != null )
            {
                selectedMatAndGas = cb_Material.SelectedItem.ToString();
            }


            cb_Material.Items.Clear();
            
            for( int i = 0; i < materials.Count; i++ )
            {

                cb_Material.Items.Add( materials[i] );

                if( selectedMatAndGas != null && selectedMatAndGas == materials[i].ToString() )
                {
                    newIndex = i;
                }


                
            }

            return newIndex;
        }


        /// <summary>
        /// Reloads wire sizes. Setting their selected index can then cascade down to materials and
        /// programs.
        /// </summary>
        private void cb_ProcessType__SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if( _InterfaceUpdated == true )
            {

                cb_WireSize.SelectedIndex = UpdateWireSizes();

            }
        }


        /// <summary>
        /// Reloads the gas and material list for the new wire size.
        /// </summary>
        private void cb_WireSize__SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if( _InterfaceUpdated == true )
            {

                cb_Material.SelectedIndex = UpdateGasTypesAndMaterial();
            
            }
        }


        /// <summary>
        /// Recomputes the matching programs, which in turn reapplies the welder signals.
        /// </summary>
        private void cb_Material__SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if( _InterfaceUpdated == true )
            {
                UpdateProgramsList();
            }
        }

        /// <summary>
        /// Not gated by _InterfaceUpdated, so it also runs while the constructor fills the program
        /// list.
        /// </summary>
        private void cb_MatchingProgram_Changed(object sender, EventArgs e)
        {
            SetWelderSignals();
        }

        private void SetWelderSignals()
        {
            // Uses the combo index directly as the array index, relying on UpdateProgramsList
            // having filled both in the same order.
            _SelectedCharacteristic = ( Characteristic ) _SelectedCharacteristicsArray[cb_MatchingProgram.SelectedIndex];

            if( _SelectedCharacteristic.JobType != TorvavelJobType.Invalid)
            {
                _ProgramValid = true;

                TorvavelPowerSourceMode psm;

                // Converts the characteristic's job type to the matching power source mode. Any
                // unexpected type falls back to standard MIG.
                switch( _SelectedCharacteristic.JobType )
                {
                case TorvavelJobType.MIGPulse:
                    psm = TorvavelPowerSourceMode.MIGPulse;
                    break;
                case TorvavelJobType.MIGStandard:
                    psm = TorvavelPowerSourceMode.MIGStandard;
                    break;
                case TorvavelJobType.MIG_CMT:
                    psm = TorvavelPowerSourceMode.MIG_CMT;
                    break;
                default:
                    psm = TorvavelPowerSourceMode.MIGStandard; // If we get here - something is broken!
                    break;

                }

                // Sends the mode and program number to the power source I/O, so the welder follows
                // the operator's choice before the job is loaded.
                _TorvavelManager.FronIO.SetWelderGroupSignals( psm, _SelectedCharacteristic.ProgramNumber() );

            }
            else
            {
                _ProgramValid = false;
            }
            // Runs in both branches so Next always reflects the latest program validity.
            UpdateNextButton();
        }


        #region Declarations & construction


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Skips cleanup on a second call, so repeated Dispose calls do not dispose the
            // components twice.
            if( !base.IsDisposed )
            {
                try
                {
                    if( disposing )
                    {
                        if( components != null )
                            components.Dispose();
                    }
                }
                finally
                {
                    // In finally so the base form is disposed even if disposing the components
                    // throws.
                    base.Dispose( disposing );
                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_JobNo = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
            this.l_JobName = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_Description = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.cb_CreateJob = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
            this.m_Cancel = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.m_Next = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.cb_ProcessType = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
            this.cb_WireSize = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
            this.cb_Material = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
            this.l_ProcessType = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_Program = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_Material = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_WireSize = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_JobNo = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_DescriptionTitle = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_JobNameTitle = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_Task = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.l_ArcSystem = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.b_JobNameEdit = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.b_DescriptionEdit = new ABB.Robotics.Tps.Windows.Forms.Button();
            this.ap_Edit = new ABB.Robotics.Tps.Windows.Forms.AlphaPad();
            this.cb_MatchingProgram = new ABB.Robotics.Tps.Windows.Forms.ComboBox();
            this.SuspendLayout();
            //
            // cb_JobNo
            //
            this.cb_JobNo.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_JobNo.Location = new System.Drawing.Point( 156, 43 );
            this.cb_JobNo.Size = new System.Drawing.Size( 107, 30 );
            this.cb_JobNo.TabIndex = 2;
            this.cb_JobNo.Text = "x";
            this.cb_JobNo.SelectedIndexChanged += new System.EventHandler( this.cb_JobNo_SelectedIndexChanged );
            //
            // l_JobName
            //
            this.l_JobName.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_JobName.Location = new System.Drawing.Point( 156, 83 );
            this.l_JobName.Size = new System.Drawing.Size( 229, 30 );
            this.l_JobName.TabIndex = 3;
            this.l_JobName.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_JobName.Title = "job name";
            //
            // l_Description
            //
            this.l_Description.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_Description.Location = new System.Drawing.Point( 156, 123 );
            this.l_Description.Size = new System.Drawing.Size( 452, 30 );
            this.l_Description.TabIndex = 4;
            this.l_Description.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_Description.Title = "Description";
            //
            // cb_CreateJob
            //
            this.cb_CreateJob.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_CreateJob.Location = new System.Drawing.Point( 0, 347 );
            this.cb_CreateJob.MenuItems.Add( this.m_Cancel );
            this.cb_CreateJob.MenuItems.Add( this.m_Next );
            this.cb_CreateJob.Size = new System.Drawing.Size( 640, 43 );
            this.cb_CreateJob.TabIndex = 5;
            //
            // m_Cancel
            //
            this.m_Cancel.Checked = false;
            this.m_Cancel.DockToRight = true;
            this.m_Cancel.Enabled = true;
            this.m_Cancel.Image = null;
            this.m_Cancel.ImageSelected = null;
            this.m_Cancel.Index = 0;
            this.m_Cancel.Pressed = false;
            this.m_Cancel.Text = "Cancel";
            this.m_Cancel.Width = 128;
            //
            // m_Next
            //
            this.m_Next.Checked = false;
            this.m_Next.DockToRight = false;
            this.m_Next.Enabled = false;
            this.m_Next.Image = null;
            this.m_Next.ImageSelected = null;
            this.m_Next.Index = 1;
            this.m_Next.Pressed = false;
            this.m_Next.Text = "Next";
            this.m_Next.Width = 128;
            //
            // cb_ProcessType
            //
            this.cb_ProcessType.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_ProcessType.Location = new System.Drawing.Point( 156, 163 );
            this.cb_ProcessType.Size = new System.Drawing.Size( 242, 30 );
            this.cb_ProcessType.TabIndex = 6;
            this.cb_ProcessType.Text = "comboBox1";
            this.cb_ProcessType.SelectedIndexChanged += new System.EventHandler( this.cb_ProcessType__SelectedIndexChanged );
            //
            // cb_WireSize
            //
            this.cb_WireSize.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_WireSize.Location = new System.Drawing.Point( 156, 203 );
            this.cb_WireSize.Size = new System.Drawing.Size( 107, 30 );
            this.cb_WireSize.TabIndex = 7;
            this.cb_WireSize.Text = "comboBox1";
            this.cb_WireSize.SelectedIndexChanged += new System.EventHandler( this.cb_WireSize__SelectedIndexChanged );
            //
            // cb_Material
            //
            this.cb_Material.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_Material.Location = new System.Drawing.Point( 156, 243 );
            this.cb_Material.Size = new System.Drawing.Size( 452, 30 );
            this.cb_Material.TabIndex = 8;
            this.cb_Material.Text = "comboBox1";
            this.cb_Material.SelectedIndexChanged += new System.EventHandler( this.cb_Material__SelectedIndexChanged );
            //
            // l_ProcessType
            //
            this.l_ProcessType.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_ProcessType.Location = new System.Drawing.Point( 17, 163 );
            this.l_ProcessType.Size = new System.Drawing.Size( 135, 30 );
            this.l_ProcessType.TabIndex = 10;
            this.l_ProcessType.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_ProcessType.Title = "Process Type:";
            //
            // l_Program
            //
            this.l_Program.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_Program.Location = new System.Drawing.Point( 17, 283 );
            this.l_Program.Size = new System.Drawing.Size( 135, 30 );
            this.l_Program.TabIndex = 11;
            this.l_Program.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_Program.Title = "Program:";
            //
            // l_Material
            //
            this.l_Material.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_Material.Location = new System.Drawing.Point( 17, 243 );
            this.l_Material.Size = new System.Drawing.Size( 135, 30 );
            this.l_Material.TabIndex = 12;
            this.l_Material.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_Material.Title = "Material:";
            //
            // l_WireSize
            //
            this.l_WireSize.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_WireSize.Location = new System.Drawing.Point( 17, 203 );
            this.l_WireSize.Size = new System.Drawing.Size( 135, 30 );
            this.l_WireSize.TabIndex = 13;
            this.l_WireSize.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_WireSize.Title = "Wire Size:";
            //
            // l_JobNo
            //
            this.l_JobNo.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_JobNo.Location = new System.Drawing.Point( 17, 43 );
            this.l_JobNo.Size = new System.Drawing.Size( 135, 30 );
            this.l_JobNo.TabIndex = 14;
            this.l_JobNo.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_JobNo.Title = "Job No:";
            //
            // l_DescriptionTitle
            //
            this.l_DescriptionTitle.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_DescriptionTitle.Location = new System.Drawing.Point( 17, 123 );
            this.l_DescriptionTitle.Size = new System.Drawing.Size( 135, 30 );
            this.l_DescriptionTitle.TabIndex = 15;
            this.l_DescriptionTitle.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_DescriptionTitle.Title = "Description:";
            //
            // l_JobNameTitle
            //
            this.l_JobNameTitle.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_JobNameTitle.Location = new System.Drawing.Point( 17, 83 );
            this.l_JobNameTitle.Size = new System.Drawing.Size( 135, 30 );
            this.l_JobNameTitle.TabIndex = 16;
            this.l_JobNameTitle.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_JobNameTitle.Title = "Job Name:";
            //
            // l_Task
            //
            this.l_Task.Enabled = false;
            this.l_Task.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_Task.Location = new System.Drawing.Point( 499, 0 );
            this.l_Task.Size = new System.Drawing.Size( 80, 24 );
            this.l_Task.TabIndex = 18;
            this.l_Task.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_Task.Title = "----";
            //
            // l_ArcSystem
            //
            this.l_ArcSystem.Enabled = false;
            this.l_ArcSystem.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font11b;
            this.l_ArcSystem.Location = new System.Drawing.Point( 579, 0 );
            this.l_ArcSystem.Size = new System.Drawing.Size( 60, 24 );
            this.l_ArcSystem.TabIndex = 17;
            this.l_ArcSystem.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_ArcSystem.Title = "----";
            //
            // b_JobNameEdit
            //
            this.b_JobNameEdit.BackColor = System.Drawing.SystemColors.Control;
            this.b_JobNameEdit.BackgroundImage = null;
            this.b_JobNameEdit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.b_JobNameEdit.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.b_JobNameEdit.Image = null;
            this.b_JobNameEdit.Location = new System.Drawing.Point( 122, 83 );
            this.b_JobNameEdit.Size = new System.Drawing.Size( 30, 30 );
            this.b_JobNameEdit.TabIndex = 19;
            this.b_JobNameEdit.Text = "...";
            this.b_JobNameEdit.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleCenter;
            //
            // b_DescriptionEdit
            //
            this.b_DescriptionEdit.BackColor = System.Drawing.SystemColors.Control;
            this.b_DescriptionEdit.BackgroundImage = null;
            this.b_DescriptionEdit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.b_DescriptionEdit.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.b_DescriptionEdit.Image = null;
            this.b_DescriptionEdit.Location = new System.Drawing.Point( 122, 123 );
            this.b_DescriptionEdit.Size = new System.Drawing.Size( 30, 30 );
            this.b_DescriptionEdit.TabIndex = 20;
            this.b_DescriptionEdit.Text = "...";
            this.b_DescriptionEdit.TextAlign = ABB.Robotics.Tps.Windows.Forms.ContentAlignmentABB.MiddleCenter;
            //
            // ap_Edit
            //
            this.ap_Edit.ControlBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ap_Edit.EnableStringSelectorMenuItem = true;
            this.ap_Edit.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.ap_Edit.FormAppearance = false;
            this.ap_Edit.Icon = null;
            this.ap_Edit.SelectedText = "";
            this.ap_Edit.Size = new System.Drawing.Size( 639, 390 );
            this.ap_Edit.TabIndex = 0;
            //
            // cb_MatchingProgram
            //
            this.cb_MatchingProgram.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_MatchingProgram.Location = new System.Drawing.Point( 156, 283 );
            this.cb_MatchingProgram.Size = new System.Drawing.Size( 452, 30 );
            this.cb_MatchingProgram.TabIndex = 22;
            this.cb_MatchingProgram.Text = "cb_MatchingProgram";
            this.cb_MatchingProgram.SelectedIndexChanged += new System.EventHandler( this.cb_MatchingProgram_Changed );
            //
            // JobCreateDialogue1Form
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add( this.cb_MatchingProgram );
            this.Controls.Add( this.b_DescriptionEdit );
            this.Controls.Add( this.b_JobNameEdit );
            this.Controls.Add( this.l_Task );
            this.Controls.Add( this.l_ArcSystem );
            this.Controls.Add( this.l_JobNameTitle );
            this.Controls.Add( this.l_DescriptionTitle );
            this.Controls.Add( this.l_JobNo );
            this.Controls.Add( this.l_WireSize );
            this.Controls.Add( this.l_Material );
            this.Controls.Add( this.l_Program );
            this.Controls.Add( this.l_ProcessType );
            this.Controls.Add( this.cb_Material );
            this.Controls.Add( this.cb_WireSize );
            this.Controls.Add( this.cb_ProcessType );
            this.Controls.Add( this.cb_CreateJob );
            this.Controls.Add( this.l_Description );
            this.Controls.Add( this.l_JobName );
            this.Controls.Add( this.cb_JobNo );
            this.Size = new System.Drawing.Size( 640, 390 );
            this.Controls.SetChildIndex( this.cb_JobNo, 0 );
            this.Controls.SetChildIndex( this.l_JobName, 0 );
            this.Controls.SetChildIndex( this.l_Description, 0 );
            this.Controls.SetChildIndex( this.cb_CreateJob, 0 );
            this.Controls.SetChildIndex( this.cb_ProcessType, 0 );
            this.Controls.SetChildIndex( this.cb_WireSize, 0 );
            this.Controls.SetChildIndex( this.cb_Material, 0 );
            this.Controls.SetChildIndex( this.l_ProcessType, 0 );
            this.Controls.SetChildIndex( this.l_Program, 0 );
            this.Controls.SetChildIndex( this.l_Material, 0 );
            this.Controls.SetChildIndex( this.l_WireSize, 0 );
            this.Controls.SetChildIndex( this.l_JobNo, 0 );
            this.Controls.SetChildIndex( this.l_DescriptionTitle, 0 );
            this.Controls.SetChildIndex( this.l_JobNameTitle, 0 );
            this.Controls.SetChildIndex( this.l_ArcSystem, 0 );
            this.Controls.SetChildIndex( this.l_Task, 0 );
            this.Controls.SetChildIndex( this.b_JobNameEdit, 0 );
            this.Controls.SetChildIndex( this.b_DescriptionEdit, 0 );
            this.Controls.SetChildIndex( this.cb_MatchingProgram, 0 );
            this.ResumeLayout( false );

        }
        #endregion
        #endregion
    }
}
