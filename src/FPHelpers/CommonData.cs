/*
 * Sets up the data shared by the Torvavel panel. The constructor opens a controller connection and
 * builds an IntegratedPowerSourceConfig; the first such config reads the weld unit map from the
 * controller configuration, and later ones reuse that shared map. It then derives temp, backup,
 * material-list and VC paths from controller environment variables, loads the tag list from an XML
 * file, and passes the controller, tags and config to a new TorvavelManager. Setting
 * SelectedWeldSystem renames the per-unit backup and material-list files, and Dispose releases the
 * controller, config and manager in that order.
 */
using System;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.RapidDomain;
using TpsViewTorvavelInterface.ControllerHelpers;
using TpsViewTorvavelInterface.TorvavelHelpers;
using System.Windows.Forms;

namespace TpsViewTorvavelInterface.FPHelpers
{
    class SynergicLinesNotLoaded : System.Exception
    {
        public SynergicLinesNotLoaded(string message)
            : base(message)
        { }
    }
    public class CommonData
    {
        private const string _ApplicationName = "Torvavel TPS Integrated";
        private string _LocalTempDir;
        private string _LocalMatListFile;
        private string _LocalRestoreFile;
        private Controller _Controller;
        private string _TorvavelDataDir;
        private string _ReleaseDir;
        private string _HOMEArcDir;
        private string _INTERNALDir;
        private string _MatListFile;
        private string _VCDataDir;
        private string _VCMatListFile;
        private string _VCJobFile;
        private const string _MatListNamePrefix = "MatList";
        private string _BackupFilePath;
        private TimerProcessForm _TimerProcess;

        private int _RobotIndex = -1;
        private int _ArcSystemIndex = -1;

        private TorvavelTags _TorvavelTags;
        private IntegratedPowerSourceConfig _PowerSourceConfig;
        private TorvavelManager _TorvavelManager;

        private const string _TagListName = "TorvavelTags.xml";
        /// <summary>
        /// Starts as a generic name; the SelectedWeldSystem setter replaces it with "Backup_" plus
        /// the IO unit name.
        /// </summary>
        private string _BackupFileName = "JobsBackup.xml";
        /// <summary>
        /// Empty until a weld system is selected, so Path.Combine at construction gives
        /// _LocalMatListFile as just the temp directory, and _MatListFile ends in "Torvavel_EIP/".
        /// </summary>
        private string _MatListName = "";

        private WeldSystemDefinition _SelectedWeldSystem;
        private TorvavelPanelType _TorvavelPanelType = TorvavelPanelType.Other;

        private int _MaxRobotTasks;
        private int _MaxArcSystems;
        /// <summary>
        /// Width each task or arc system name is padded to; with 4 tasks AvailableTasks is 40
        /// characters, "T_ROB1    T_ROB2    T_ROB3    T_ROB4    ".
        /// </summary>
        private int _NameLength = 10;
        private string _AvailableTasks = "";
        private string _AvailableArcSystems = "";


        public CommonData()
        {
            _Controller = new Controller();
            // The config constructor throws on a null controller and raises a shared count that
            // its Dispose lowers; MaxRobotTasks and MaxArcSystems come from its constants (4 and
            // 3).
            _PowerSourceConfig = new IntegratedPowerSourceConfig(_Controller);
            _MaxRobotTasks = _PowerSourceConfig.MaxRobotTasks;
            _MaxArcSystems = _PowerSourceConfig.MaxArcSystems;

            // Local Temporary directory;
            if (_Controller.IsVirtual)
            {
                //VC Temp directory
                _LocalTempDir = _Controller.FileSystem.GetEnvironmentVariableValue("TEMP");
            }
            else
                _LocalTempDir = "/Temp";    //R/C Temp directory


            //Parent Directories on controller
            _ReleaseDir = _Controller.FileSystem.GetEnvironmentVariableValue("RELEASE");
            // The trailing slash in "Arc/" matters, because _MatListFile and the
            // SelectedWeldSystem setter append to _HOMEArcDir by plain concatenation.
            _HOMEArcDir = System.IO.Path.Combine(_Controller.FileSystem.GetEnvironmentVariableValue("HOME"), @"Arc/");
            _INTERNALDir = _Controller.FileSystem.GetEnvironmentVariableValue("INTERNAL");

            _BackupFilePath = System.IO.Path.Combine(_HOMEArcDir, @"Torvavel_EIP/");

            //Data directories on controller
            _TorvavelDataDir = System.IO.Path.Combine(_INTERNALDir, @"Torvavel_EIP/Info");
            _LocalMatListFile = System.IO.Path.Combine(_LocalTempDir, _MatListName);
            _LocalRestoreFile = System.IO.Path.Combine(_LocalTempDir, _BackupFileName);
            _MatListFile = _HOMEArcDir + @"Torvavel_EIP/" + _MatListName;

            _VCDataDir = System.IO.Path.Combine(_INTERNALDir, @"Torvavel_EIP/VC");
            _VCMatListFile = System.IO.Path.Combine(_VCDataDir, "VCMatlist.xml");
            _VCJobFile = System.IO.Path.Combine(_VCDataDir, "VCJobData.xml");


            //Load torvavel tags from controller (if changes in IO driver code).
            _TorvavelTags = pvLoadTorvavelTagList();

            // _TorvavelTags is null if the tag file could not be fetched or parsed, and it is
            // passed on as null.
            _TorvavelManager = new TorvavelManager(_Controller, _TorvavelTags, _PowerSourceConfig);

            // Indices start at 1, matching the T_ROB1 and ARC1 numbering used when the unit map is
            // built.
            _RobotIndex = 1;
            _ArcSystemIndex = 1;

            for (int i = 1; i <= _MaxRobotTasks; ++i)
                _AvailableTasks += ("T_ROB" + i.ToString()).PadRight(_NameLength);
            for (int i = 1; i <= _MaxArcSystems; ++i)
                _AvailableArcSystems += ("ARC" + i.ToString()).PadRight(_NameLength);
        }

        public int NameLength { get { return _NameLength; } }
        public Controller ControllerData { get { return _Controller; } }
        public TorvavelManager TorvavelManagerData { get { return _TorvavelManager; } }
        public TorvavelTags TorvavelTagsData { get { return _TorvavelTags; } }
        public string DataDirectoryName { get { return _TorvavelDataDir; } }
        public string HOMEArcDirectoryName { get { return _HOMEArcDir; } }

        public string LocalTempDir { get { return _LocalTempDir; } }
        public string MatListFile { get { return _MatListFile; } }
        public string LocalMatListFile { get { return _LocalMatListFile; } }
        public string BackupFilePath { get { return _BackupFilePath; } set { _BackupFilePath = value; } }
        public string BackupFileName { get { return _BackupFileName; } set { _BackupFileName = value; } }
        public string LocalRestoreFile { get { return _LocalRestoreFile; } }
        public string VCMatListFile { get { return _VCMatListFile; } }
        public string VCDataDir { get { return _VCDataDir; } }
        public string VCJobFile { get { return _VCJobFile; } }

        public string ApplicationName { get { return _ApplicationName; } }
        public IntegratedPowerSourceConfig Config { get { return _PowerSourceConfig; } }

        public int TaskNumber
        {
            get { return _RobotIndex; }
            set { _RobotIndex = value; }
        }

        public TorvavelPanelType TorvavelPanelType
        {
            get { return _TorvavelPanelType; }
            set { _TorvavelPanelType = value; }
        }

        public TimerProcessForm TimerProcess
        {
            get { return _TimerProcess; }
            set { _TimerProcess = value; }
        }

        public int ArcSystemNumber
        {
            get { return _ArcSystemIndex; }
            set { _ArcSystemIndex = value; }
        }
        public WeldSystemDefinition SelectedWeldSystem
        {
            get { return _SelectedWeldSystem; }
            set
            {
                _SelectedWeldSystem = value;
                // For an IO unit named "PS1" this gives "Backup_PS1.xml" and "MatList_PS1.xml"; an
                // empty IoUnitName gives "Backup_.xml". BackupFilePath is not changed here.
                _BackupFileName = "Backup_" + value.IoUnitName + ".xml";
                _LocalRestoreFile = System.IO.Path.Combine(_LocalTempDir, _BackupFileName);
                _MatListName = "MatList_" + _SelectedWeldSystem.IoUnitName + ".xml";
                _MatListFile = _HOMEArcDir + @"Torvavel_EIP/" + _MatListName;
                _LocalMatListFile = System.IO.Path.Combine(_LocalTempDir, _MatListName);
            }
        }

        public string AvailableTasks { get { return _AvailableTasks; } }
        public string AvailableArcSystems { get { return _AvailableArcSystems; } }

        private TorvavelTags pvLoadTorvavelTagList()
        {
            System.IO.FileStream fStream = null;

            try
            {
                String lclFile = System.IO.Path.Combine(_LocalTempDir, _TagListName);
                // The tag file is fetched from the controller only when no local copy exists, so
                // an existing file in the temp directory is reused as it is.
                if (!System.IO.File.Exists(lclFile))
                {
                    _Controller.FileSystem.GetFile(System.IO.Path.Combine(_TorvavelDataDir, _TagListName), lclFile);
                }

                fStream = new System.IO.FileStream(lclFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(fStream);
                // With no resolver, the reader does not load external resources referenced by the
                // XML.
                reader.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(typeof(TorvavelTags));
                TorvavelTags result = (TorvavelTags)mySerializer.Deserialize(reader);
                fStream.Close();
                return result;
            }
            catch
            {
                if (fStream != null) fStream.Close();
                return null;
            }
        }
        /// <summary>
        /// Each field is set to null after disposal, so a second call skips it; disposing the power
        /// source config lowers the shared count, and the shared weld unit map is cleared once the
        /// count reaches zero.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_Controller != null)
                    _Controller.Dispose();
                _Controller = null;

                if (_PowerSourceConfig != null)
                    _PowerSourceConfig.Dispose();
                _PowerSourceConfig = null;

                if (_TorvavelManager != null)
                    _TorvavelManager.Dispose();
                _TorvavelManager = null;
            }
            catch
            { }
        }
    }
}
