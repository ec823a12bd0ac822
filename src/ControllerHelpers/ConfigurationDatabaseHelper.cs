using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.ConfigurationDomain;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Controllers.RapidDomain;
using ABB.Robotics.Tps.Windows.Forms;
using TpsViewTorvavelInterface.TorvavelHelpers;


namespace TpsViewTorvavelInterface.ControllerHelpers
{
    /// <summary>
    /// Reads and writes controller configuration parameters by building slash-separated paths. Most
    /// read methods swallow errors and return a fallback value instead of throwing.
    /// </summary>
    public class ConfigurationDatabaseHelper : IDisposable
    {
        #region Enumerations

        /// <summary>
        /// Defines the equipment class signals parmaeter types names.
        /// </summary>
        public enum EquipmentClassSignalTypes
        {
            /// <summary>
            /// Gets the name of the DoWeldOn parameter type.
            /// </summary>
            DoWeldOn
        };

        /// <summary>
        /// Defines the EIO configuration parameter type names.
        /// </summary>
        public enum EioTypeName
        {
            /// <summary>
            /// Gets the name of the EioUnit parameter type.
            /// </summary>
            EioUnit,
            /// <summary>
            /// Gets the name of the EioUnitType parameter type.
            /// </summary>
            EioUnitType,
            /// <summary>
            /// Gets the name of the EioSignal parameter type.
            /// </summary>
            EioSignal,
            /// <summary>
            /// Gets the name of the CabTask parameter type.
            /// </summary>
            SysCabTasks,
            /// <summary>
            /// Gets the name of the MechanicalUnitGroup parameter type.
            /// </summary>
            SysMechUnitGroup
        };
        #endregion

        #region Static Parameters

        static private string EioUnitPropertyUrlFormat = "EIO/ETHERNETIP_DEVICE/{0}/{1}";
        static private string EioUnitTypePropertyUrlFormat = "EIO/DEVICENET_PREDEFINED_TYPE/{0}/{1}";
        static private string EioSignalPropertyUrlFormat = "EIO/EIO_SIGNAL/{0}/{1}";

        static private string SysCabTaskPropertyUrlFormat = "SYS/CAB_TASKS/{0}/{1}";
        static private string SysMechUnitGroupPropertyUrlFormat = "SYS/MECHANICAL_UNIT_GROUP/{0}/{1}";

        /// <summary>
        /// Argument {0} is the arc system number and {1} is the robot task number. Callers must
        /// pass system first: system 2 on robot 1 gives "ARC2_EQUIP_T_ROB1".
        /// </summary>
        static private string EquipPropUrlFormat = "PROC/ARC_EQUIP_CLASS/ARC{0}_EQUIP_T_ROB{1}/use_arc_equip_prop";
        static private string EquipWelderTypeUrlFormat = "PROC/ARC_EQUIP_CLASS/ARC{0}_EQUIP_T_ROB{1}/welder_type";

        static private string ArcSystemArcSysPropUrlFormat = "PROC/ARC_SYSTEM/ARC{0}/use_arc_sys_prop";
        static private string ArcSystemIndRobPropUrlFormat = "PROC/ARC_SYSTEM/ARC{0}/ind_rob_prop_on";
        static private string ArcSystemPropUnitsUrlFormat = "PROC/ARC_SYSTEM_PROP/{0}/units";
        static private string ArcRobPropUnitsUrlFormat = "PROC/ARC_ROB_PROP/ARC{0}_T_ROB{1}/units";

        static private string FronEquipIoUrlFormat = "PROC/TORVAVEL_EQUIP_PROP/{0}/use_torvavel_equip_io";
        static private string FronEquipIoArcEstUrlFormat = "PROC/TORVAVEL_EQUIP_IO/{0}/{1}";

        static private String FronWeldScheduleUrl = "PROC/TORVAVEL_EIP_WELD_SCHEDULES";
        /// <summary>
        /// The arguments are deliberately out of order. {0} is the robot, zero-padded to 2 digits;
        /// {1} is the system; {3} is the schedule, zero-padded to 3 digits; {2} is the mode name.
        /// Robot 1, system 2, schedule 5 gives "T_ROB01_2_005_&lt;mode&gt;".
        /// </summary>
        static private String FronWeldScheduleFormat = "T_ROB{0:00}_{1}_{3:000}_{2}";
        #endregion


        private ConfigurationDatabase _config = null;
        private IOSystem _ioSystem = null;
        private bool _isDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationDatabaseHelper"/> class.
        /// </summary>
        /// <param name="Controller">The Controller.</param>
        public ConfigurationDatabaseHelper(Controller Controller)
        {
            if (Controller != null)
            {
                _ioSystem = Controller.IOSystem;
                _config = Controller.Configuration;
            }
            else
            {
                throw new Exception(string.Format("The argument Controller == null"));
            }
        }
        ~ConfigurationDatabaseHelper()
        {
            _ioSystem = null;
            _config = null;

            this.Dispose(false);
        }

        /// <summary>
        /// Read the configuration parameter based on parameter type, name, and property name.
        /// </summary>
        /// <param name="eioTypeName">Name of the type.</param>
        /// <param name="name">The name.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>Value of property read from configuration parameter</returns>
        public string ReadProperty(EioTypeName eioTypeName, string name, string propertyName)
        {
            try
            {
                string urlFormat;
                switch (eioTypeName)
                {
                    case EioTypeName.EioUnit:
                        urlFormat = EioUnitPropertyUrlFormat;
                        break;
                    case EioTypeName.EioUnitType:
                        urlFormat = EioUnitTypePropertyUrlFormat;
                        break;
                    case EioTypeName.EioSignal:
                        urlFormat = EioSignalPropertyUrlFormat;
                        break;
                    case EioTypeName.SysCabTasks:
                        urlFormat = SysCabTaskPropertyUrlFormat;
                        break;
                    case EioTypeName.SysMechUnitGroup:
                        urlFormat = SysMechUnitGroupPropertyUrlFormat;
                        break;
                    // The default branch is reached only by values outside the declared enum, and
                    // it reads from the mechanical unit group path.
                    default:
                        urlFormat = SysMechUnitGroupPropertyUrlFormat;
                        break;
                }

                return _config.Read(string.Format(urlFormat, name, propertyName).Split(new char[] { '/' }));
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Gets list of IO signal names for the argument specified IO device.
        /// </summary>
        /// <param name="signalType">Type of the signal.</param>
        /// <param name="ioUnitName">Name of the io unit.</param>
        /// <param name="unitMaps">The unit maps.</param>
        /// <returns>List of the signal names</returns>
        public List<string> GetSignalNames(IOFilterTypes signalType, string ioUnitName, params string[] unitMaps)
        {
            try
            {
                List<string> signalNames = new List<string>();

                //List of unit map's that are requested, i.e. anaInAct1, anaInAct2, etc.
                List<string> uMaps = new List<string>(unitMaps);

                SignalCollection signals = _ioSystem.GetSignals(signalType);

                //Initialize the found signal name list for the requested count(i.e. 15 anaInAct signals X 2 Robot Arc Sevice Routine Calcs = 30 anaInAct signals)
                for (int i = 0; i < unitMaps.Length; ++i)
                {
                    // The list is pre-filled so that indexes line up with unitMaps. Any map with
                    // no matching signal stays an empty string.
                    signalNames.Add(string.Empty);
                }

                foreach (Signal signal in signals)
                {
                    try
                    {
                        // Find the signal name for the requested io device name.
                        if (ReadProperty(EioTypeName.EioSignal, signal.Name, "Device") == ioUnitName)
                        {
                            //Populate the requested signal name internal data
                            int uindex = uMaps.IndexOf(ReadProperty(EioTypeName.EioSignal, signal.Name, "DeviceMap"));
                            // IndexOf returns the first match. If a map name appears twice in
                            // unitMaps, only its first slot is ever filled.
                            if (uindex >= 0)
                            {
                                signalNames[uindex] = signal.Name;
                            }
                        }
                    }
                    finally
                    {
                        // Every enumerated signal is disposed, whether or not it matched.
                        if (signal != null)
                            signal.Dispose();
                    }
                }

                return signalNames;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Process /CONFIG/PROC/ARC_SYSTEM URI for a parameter value of ind_rob_prop_on based on the parameter value of use_arc_sys_prop
        /// </summary>
        /// <param name="systemIndex"></param>
        /// <returns>True when At_SYSTEM_PROP is used</returns>
        public bool Get_ARC_SYSTEM_ind_rob_prop_on(int systemIndex)
        {
            try
            {

                string uri = string.Format(ArcSystemIndRobPropUrlFormat, systemIndex);

                //Read ind_rob_prop_on from /CONFIG/PROC/ARC_SYSTEM/ARC{systemIndex}/ind_rob_prop_on
                string ind_rob_prop_on = _config.Read(uri.Split(new char[] { '/' }));

                //Return ind_rob_prop_on is true, then at robot level else at system level
                return System.Convert.ToBoolean(ind_rob_prop_on);
            }
            catch
            { }
            return false;
        }

        ///<summary>Process /CONFIG/PROC/ARC_SYSTEM URI for the value of the parameter, ARC_SYSTEM_PROP.
        ///ARC_SYSTEM_PROP is used to process /CONFIG/PROC/ARC_SYSTEM_PROP URI for the value of the  parameter units.
        ///If The parameter ARC_SYSTEM_PROP.use_arc_sys_prop == true then do not use ARC_ROB_PROP
        /// </summary>
        /// <remarks>
        /// Note:  Requries knowledge  if ARC_SYSTEM_PROP.use_arc_sys_prop == true
        ///        If ARC_SYSTEM_PROP.use_arc_sys_prop == false then ARC_ROB_PROP.units is used.
        ///        That is, do not use ARC_SYSTEM_PROP
        /// </remarks>
        /// <param name="systemIndex">The Robot Arc Sytem index  number</param>
        /// <returns>string; The unit of measure for the referenced weld system or an empty string if not found</returns>
        public string Get_ARC_SYSTEM_PROP_units(int systemIndex)
        {
            try
            {
                string uri = string.Format(ArcSystemArcSysPropUrlFormat, systemIndex);

                //Read ARC_SYSTEM_PROP.use_arc_sys_prop == true from /CONFIG/PROC/ARC_SYSTEM/ARC{0}/use_arc_sys_prop
                string use_arc_sys_prop = _config.Read(uri.Split(new char[] { '/' }));

                //Read ARC_SYSTEM_PROP.Units from CONFIG/PROC/ARC_SYSTEM_PROP/{use_arc_sys_prop}/units
                string arcSysPropUri = string.Format(ArcSystemPropUnitsUrlFormat, use_arc_sys_prop);
                return _config.Read(arcSysPropUri.Split(new char[] { '/' }));
            }
            catch
            { }
            return string.Empty;
        }

        /// <summary>
        /// Process /CONFIG/PROC/ARC_ROB_PROP URI for the value of the parameter ARC_ROB_PROP.Units for the robot and an arc system number
        /// </summary>
        /// <param name="robotIndex"> Robot Arc Sevice Routine number</param>
        /// <param name="systemIndex">The Robot Arc Sytem index  number</param>
        /// <returns>string; The unit of measure for the referenced weld system or an empty string if not found</returns>
        public string Get_ARC_ROB_PROP_units(int robotIndex, int systemIndex)
        {
            try
            {
                string uri = string.Format(ArcRobPropUnitsUrlFormat, systemIndex, robotIndex);
                return _config.Read(uri.Split(new char[] { '/' }));
            }
            catch
            { }
            return string.Empty;
        }
        /// <summary>
        /// This reads one schedule item. An empty value is turned into "x", while a read failure
        /// returns an empty string, so callers can tell the two cases apart.
        /// </summary>
        public string Get_TORVAVEL_WELD_SCHEDULES(int robotIndex, int systemIndex, TorvavelPowerSourceMode Mode, int SchedNumber, string ItemName)
        {
            string result = string.Empty;
            try
            {
                string uri;
                uri = FronWeldScheduleUrl + "/" + string.Format(FronWeldScheduleFormat + "/{4}", robotIndex, systemIndex, Mode, SchedNumber, ItemName);

                //Read weld settings
                result = _config.Read(uri);

                if (result == string.Empty)
                    result = "x";

                return result;
            }
            catch
            { }
            return result;
        }

        /// <summary>
        /// Parses a comma-separated value with invariant culture, so "1.5,2" becomes {1.5, 2.0}. An
        /// empty value gives an empty array.
        /// </summary>
        public double[] Get_TORVAVEL_WELD_SCHEDULES_Settings(int robotIndex, int systemIndex, TorvavelPowerSourceMode Mode, int SchedNumber, string ItemName)
        {
            string result = string.Empty;
            double[] ReturnSettings = new double[0];        // Empty array if no settings are found.
            try
            {
                // Create URL to item to be found.
                string uri;
                uri = FronWeldScheduleUrl + "/" + string.Format(FronWeldScheduleFormat + "/{4}", robotIndex, systemIndex, Mode, SchedNumber, ItemName);

                //Read weld settings
                result = _config.Read(uri.Split(new char[] { '/' }));

                // Convert the settings to a array of doubles.
                if (result.Length > 0)
                {
                    string[] Settings = result.Split(new char[] { ',' });       // Settings are comma seperated
                    ReturnSettings = new double[Settings.Length];
                    for (int counter = 0; counter < Settings.Length; counter++)
                    {       // Convert to double and move to array to return
                        // If an item fails to parse, the array already allocated is returned.
                        // Earlier items are filled and the rest stay 0.
                        ReturnSettings[counter] = System.Double.Parse(Settings[counter], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                return ReturnSettings;
            }

            catch (System.Exception)
            { }
            return ReturnSettings;
        }

        /// <summary>
        /// Returns true only when the write call completed without throwing.
        /// </summary>
        public bool Write_TORVAVEL_WELD_SCHEDULES(int robotIndex, int systemIndex, TorvavelPowerSourceMode Mode, int SchedNumber, string ItemName, string Value)
        {
            bool result = false;
            try
            {
                string uri;
                uri = FronWeldScheduleUrl + "/" + string.Format(FronWeldScheduleFormat + "/{4}", robotIndex, systemIndex, Mode, SchedNumber, ItemName);
                // Write new weld settings
                _config.Write(Value, new string[] { uri });
                result = true;
            }
            catch (System.Exception)
            { }
            return result;
        }

        /// <summary>
        /// Creates a new schedule instance and names it from the same format used by the readers.
        /// The value is then written under that name. The rename must come first, because the value
        /// write addresses the instance by nameString.
        /// </summary>
        public bool Write_TORVAVEL_WELD_SCHEDULES_CreateNew(int robotIndex, int systemIndex, TorvavelPowerSourceMode Mode, int SchedNumber, string ItemName, string Value)
        {
            bool result = false;

            try
            {
                string newInstanceUrl = string.Empty;
                string nameString = string.Format(FronWeldScheduleFormat, robotIndex, systemIndex, Mode, SchedNumber);
                using (ABB.Robotics.Dcl.Cfg.Cfg config = new ABB.Robotics.Dcl.Cfg.Cfg())
                {
                    string parentUri = ABB.Robotics.Dcl.DclBase.ControllerUrl + "/CONFIG/" + FronWeldScheduleUrl;
                    config.CreateInstance(parentUri, out newInstanceUrl);
                }
                // The last segment of the new instance URL is the name the instance was created
                // with. It is used to address the instance for the rename.
                string[] list = newInstanceUrl.Split('/');

                _config.Write(nameString, new string[] {FronWeldScheduleUrl, list[list.Length-1], "Name" });
                // Write new weld settings
                _config.Write(Value, new string[] { FronWeldScheduleUrl, nameString, ItemName });

                result = true;
            }
            catch (System.Exception ex)
            {
                // Unlike the other methods, a failure here shows a message box on the pendant and
                // then returns false.
                GTPUMessageBox.Show(null, null, "Write_TORVAVEL_WELD_SCHEDULES_CreateNew error" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Process CONFIG/PROC/USE_ARC_EQUIP_PROP URI for the arc equipment that does not exist for a given robot index and system index
        /// Equipment numbering is not contiguous as we allow equipment to be only de-activated (or de-coupled from a robot and arc system index)
        /// </summary>
        /// <param name="robotIndex">Robot Arc Sevice Routine number</param>
        /// <param name="systemIndex">The Robot Arc Sytem index  number</param>
        /// <returns>welder type or empty string if not used</returns>
        public string Get_ARC_EQUIP_CLASS_welder_type(int robotIndex, int systemIndex)
        {
            try
            {
                string uri = string.Format(EquipWelderTypeUrlFormat, systemIndex, robotIndex);
                return _config.Read(uri.Split(new char[] { '/' }));
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Get the name of the IO unit connected with the arc estabilsh signal
        /// </summary>
        /// <param name="ItemName">Attribute name of the IO signal in the equipment IO configuration</param>
        public string Get_TORVAVEL_EQUIP_IO_Name(int robotIndex, int systemIndex, string ItemName)
        {
            try
            {
                // Find use_torvavel_equip_io for this task/equipment
                string uri = string.Format(EquipPropUrlFormat, systemIndex, robotIndex);
                string TorvavelEquipIO = _config.Read(uri.Split(new char[] { '/' }));

                if (TorvavelEquipIO != string.Empty)
                {
                    // Find io_signal name for arc system named in use_torvavel_equip_io
                    uri = string.Format(FronEquipIoUrlFormat, TorvavelEquipIO);
                    string IoSignal = _config.Read(uri.Split(new char[] { '/' }));

                    if (IoSignal != string.Empty)
                    {
                        // Find specific IO Configuration Name
                        uri = string.Format(FronEquipIoArcEstUrlFormat, IoSignal, ItemName);
                        return _config.Read(uri.Split(new char[] { '/' }));
                    }
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only drops references. The controller objects themselves are owned and disposed by the
        /// caller.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this._isDisposed)
            {
                if (_config != null)
                {
                    _config = null;
                }
                if (_ioSystem != null)
                {
                    _ioSystem = null;
                }
            }

            this._isDisposed = true;
        }
    }

    public class ArcSystemUnits
    {
        public const String Us = "US_UNITS";
        public const String Si = "SI_UNITS";
        public const String Weld = "WELD_UNITS";
    }

    /// <summary>
    /// Describes the basic characteristics of a weld system.
    /// </summary>
    public struct WeldSystemDefinition : IComparable<WeldSystemDefinition>
    {
        public string MechUnit;
        public string TaskName;
        public int OrdinalNumber;
        public int SystemNo;
        public string SystemName;
        public string IoUnitName;
        public string VendorId;
        public string ProductCode;
        public string Units;


        /// <summary>
        /// Every null string is replaced with an empty string, so CompareTo and the lookups never
        /// see a null field on instances built here.
        /// </summary>
        internal WeldSystemDefinition(string mechUnit, string taskName, int ordinalNumber, int systemId, string systemName, string unitName, string vendorId, string productCode, string units)
        {
            MechUnit = mechUnit != null ? mechUnit : string.Empty;
            TaskName = taskName != null ? taskName : string.Empty;
            OrdinalNumber = ordinalNumber;
            SystemNo = systemId;
            SystemName = systemName != null ? systemName : string.Empty;
            IoUnitName = unitName != null ? unitName : string.Empty;
            VendorId = vendorId != null ? vendorId : string.Empty;
            ProductCode = productCode != null ? productCode : string.Empty;
            Units = units != null ? units : string.Empty;
        }

        #region IComparable<WeldSystemDefinition> Members

        public int CompareTo(WeldSystemDefinition other)
        {
            int rc = MechUnit.CompareTo(other.MechUnit);
            if (rc == 0)
            {
                rc = SystemNo.CompareTo(other.SystemNo);
                if (rc == 0)
                {
                    rc = SystemName.CompareTo(other.SystemName);
                    if (rc == 0)
                    {
                        rc = IoUnitName.CompareTo(other.IoUnitName);
                    }
                }
            }
            return rc;
        }

        #endregion
    }

    /// <summary>
    /// The weld unit map is static and shared by all instances. It is built by the first instance,
    /// reused by later ones, and cleared when the reference count reaches 0. The next construction
    /// then rebuilds it.
    /// </summary>
    public class IntegratedPowerSourceConfig : IDisposable
    {
        private const int _MaxRobotTasks = 4;
        private const int _MaxArcSystems = 3;
        private static int _RefCount;
        // Counts as disposed until the constructor has raised the count, so the finalizer of an
        // instance whose constructor threw does not lower it.
        private bool _isDisposed = true;

        private static WeldUnitMap _WeldUnitMap;

        public WeldUnitMap WeldUnitMap { get { return _WeldUnitMap; } }
        public int MaxRobotTasks { get { return _MaxRobotTasks; } }
        public int MaxArcSystems { get { return _MaxArcSystems; } }



        /// <summary>
        /// Initializes a new instance of the <see cref="IntegratedPowerSourceConfig"/> class.
        /// </summary>
        /// <param name="Controller">The Controller.</param>
        public IntegratedPowerSourceConfig(Controller Controller)
        {
            {
                if (Controller != null)
                {
                    if (_WeldUnitMap == null)
                    {
                        CreateUnitMap(Controller);
                    }

                    _isDisposed = false;
                    // The count is raised only after a successful start. Each instance lowers it
                    // once, whether through Dispose or the finalizer (another thread), so both
                    // change it atomically.
                    System.Threading.Interlocked.Increment(ref _RefCount);
                }
                else
                {
                    throw new Exception(string.Format("The argument Controller == null"));
                }
            }

        }
        #region Private Methods

        ~IntegratedPowerSourceConfig()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Create the Unit Map
        /// </summary>
        /// <param name="controller">Target robot Controller</param>
        private void CreateUnitMap(Controller controller)
        {
            WeldUnitMap unitMap = new WeldUnitMap();
            int uniqueOrdinalNumber = 0;

            using (ConfigurationDatabaseHelper cdh = new ConfigurationDatabaseHelper(controller))
            {
                for (int taskloop = 1; taskloop <= _MaxRobotTasks; ++taskloop)
                {
                    Task task = controller.Rapid.GetTask("T_ROB" + taskloop.ToString());
                    if (task != null)
                    {
                        for (int systemLoop = 1; systemLoop <= _MaxArcSystems; ++systemLoop)
                        {
                            String eqClassPropertyName = cdh.Get_ARC_EQUIP_CLASS_welder_type(taskloop, systemLoop);
                            if (eqClassPropertyName == "FronTPSInt")
                            {
                                String arcEstSignalName = cdh.Get_TORVAVEL_EQUIP_IO_Name(taskloop, systemLoop, "ArcEst");
                                String units = GetUnitsFromProc(cdh, taskloop, systemLoop);

                                string deviceNetUnitName = "";
                                string deviceNetVendorId = "";
                                string deviceNetProductCode = "";

                                // Without an ArcEst signal, the device, vendor and product stay
                                // empty strings. A null from ReadProperty becomes empty in the
                                // constructor.
                                if (arcEstSignalName != null && arcEstSignalName != "")
                                {
                                    deviceNetUnitName = cdh.ReadProperty(ConfigurationDatabaseHelper.EioTypeName.EioSignal, arcEstSignalName, "Device");
                                    deviceNetVendorId = cdh.ReadProperty(ConfigurationDatabaseHelper.EioTypeName.EioUnit, deviceNetUnitName, "VendorId");
                                    deviceNetProductCode = cdh.ReadProperty(ConfigurationDatabaseHelper.EioTypeName.EioUnit, deviceNetUnitName, "ProductCode");
                                }

                                // The base ordinal is task × 100 + system, so T_ROB2 with ARC3
                                // gives 203. Systems that share an IO device reuse the first one's
                                // ordinal, so one device maps to one ordinal.
                                uniqueOrdinalNumber = taskloop * 100 + systemLoop;

                                // Make OrdinalNumber unique across all systems regardless of robot
                                foreach (WeldSystemDefinition wsg in unitMap)
                                {
                                    if (wsg.IoUnitName.CompareTo(deviceNetUnitName) == 0)
                                    {
                                        uniqueOrdinalNumber = wsg.OrdinalNumber;
                                        break;
                                    }
                                }

                                WeldSystemDefinition wsd = new WeldSystemDefinition("T_ROB" + taskloop.ToString(), task.Name, uniqueOrdinalNumber, systemLoop, "ARC" + systemLoop.ToString(),
                                        deviceNetUnitName, deviceNetVendorId, deviceNetProductCode, units);
                                // Add also inserts into a dictionary keyed on "T_ROB{n}" +
                                // "ARC{m}". Each task and system pair occurs once in this loop, so
                                // no key repeats.
                                unitMap.Add(wsd);
                            }
                        }
                    }
                }
            }
            _WeldUnitMap = unitMap;
        }

        /// <summary>
        /// Process /CONFIG/PROC/ARC_SYSTEM URI for a parameter value of ind_rob_prop_on based on the parameter value of use_arc_sys_prop
        /// </summary>
        /// <param name="systemIndex">System Index</param>
        /// <returns>Unit type for task and system index</returns>
        private string GetUnitsFromProc(ConfigurationDatabaseHelper configHelper, int robotIndex, int systemIndex)
        {
            //Read ind_rob_prop_on from /CONFIG/PROC/ARC_SYSTEM/ARC{systemIndex}/ind_rob_prop_on
            bool ind_rob_prop_on = configHelper.Get_ARC_SYSTEM_ind_rob_prop_on(systemIndex);

            //Return ind_rob_prop_on is true, then at robot level else at system level
            if (ind_rob_prop_on == true)
                return configHelper.Get_ARC_ROB_PROP_units(robotIndex, systemIndex);

            return configHelper.Get_ARC_SYSTEM_PROP_units(systemIndex);
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (_isDisposed == false)
            {
                // Only the last instance to dispose clears the shared map.
                if (System.Threading.Interlocked.Decrement(ref _RefCount) <= 0)
                {
                    if (_WeldUnitMap != null)
                    {
                        _WeldUnitMap = null;
                    }
                }

                _isDisposed = true;
            }
        }

        #endregion
    }

    public class WeldUnitMap
    {
        public static WeldSystemDefinition EmptyWeldSystem;
        private List<WeldSystemDefinition> _weldSystems = new List<WeldSystemDefinition>();
        private Dictionary<string, WeldSystemDefinition> _weldSystemDictionary = new Dictionary<string, WeldSystemDefinition>();

        static WeldUnitMap()
        {
            EmptyWeldSystem = new WeldSystemDefinition("", "", -1, -1, "", "", "", "", "");
        }

        #region Methods

        /// <summary>
        /// Returns a string value that is the combination of the argument mechanical unit and system names.
        /// </summary>
        /// <param name="mechanicalUnit">The mechanical unit Name.</param>
        /// <param name="arcSystemName">The arc system Name.</param>
        /// <returns>string value which is a hash key to look for weld system object to obtain weld system unit name.</returns>
        private string GetWSUHashKey(string mechanicalUnit, string arcSystemName)
        {
            return (mechanicalUnit + arcSystemName);
        }

        /// <summary>
        /// Returns weld system for the argument mechanical unit and arc system names.
        /// </summary>
        /// <param name="mechanicalUnit">The mechanical unit Name.</param>
        /// <param name="arcSystemName">The arc system Name.</param>
        /// <returns>weld system for specified mechanical unit and arc system</returns>
        public WeldSystemDefinition GetWeldSystem(string mechanicalUnit, string arcSystemName)
        {
            string key = GetWSUHashKey(mechanicalUnit, arcSystemName);
            if (_weldSystemDictionary.ContainsKey(key))
                return _weldSystemDictionary[key];

            return EmptyWeldSystem;
        }

        /// <summary>
        /// Returns the first weld system for the argument IO unit name.
        /// </summary>
        /// <param name="ioUnitName">The IO unit Name.</param>
        /// <returns>weld system for specified IO unit</returns>
        public WeldSystemDefinition GetWeldSystem(string ioUnitName)
        {
            // The comparison ignores case. When nothing matches, Find returns
            // default(WeldSystemDefinition), whose strings are null. This differs from
            // EmptyWeldSystem.
            return _weldSystems.Find(wsd => wsd.IoUnitName.Equals(ioUnitName, StringComparison.InvariantCultureIgnoreCase));
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>IEnumerator object that can be used to iterate through the collection.</returns>
        public IEnumerator<WeldSystemDefinition> GetEnumerator()
        {
            return _weldSystems.GetEnumerator();
        }

        /// <summary>
        /// Add the argument weld system object to the internal collection to be used to retrieve data as needed for
        /// each instance of weld equipmenty for a specific robot and weld system.
        /// </summary>
        /// <param name="item">WeldSystemDefinition to be added</param>
        internal void Add(WeldSystemDefinition item)
        {
            // Order makes IoUnitName subset regardless of number of robots in system, required by a 
            // different program module which calls GetWeldSystem with just the IoUnitName.
            _weldSystems.Add(item);
            // The list is re-sorted after every add, so indexes into this map can shift as items
            // are added. A key that is already present makes the dictionary Add throw after the
            // item has already gone into the list.
            _weldSystems.Sort();

            _weldSystemDictionary.Add(GetWSUHashKey(item.MechUnit, item.SystemName), item);
        }

        /// <summary>
        /// Gets the weld system count.
        /// </summary>
        public int Count
        {
            get { return _weldSystems.Count; }
        }

        /// <summary>
        /// Gets the weld system definition object for the specified index
        /// </summary>
        /// <param name="index">index of weld system in the collection</param>
        /// <returns>weld system definition</returns>
        public WeldSystemDefinition this[int index]
        {
            get { return _weldSystems[index]; }
        }
        #endregion
    }
}
