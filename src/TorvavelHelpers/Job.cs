/*
 * Holds one numbered welding job as a list of named items, each with a committed Value, a pending
 * NewValue and optional limits. Callers edit NewValue, clamp it with the Validate methods, and
 * commit it with JobItem.UpdateValue. UpdateJobProcWeldSchedule reads only the committed Values
 * and packs them into two comma-separated strings. UpdateProcCFG then writes those strings, with
 * the schedule name, description and wire size, into the controller's weld schedule row keyed by
 * JobNumber. Every lookup by constant name uses ordinal, case-sensitive string equality and acts
 * on the first match only.
 */
using System;
using System.Collections;
using System.Globalization;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
	/// <summary>
	/// Summary description for Job.
	/// </summary>
	public class Job
    {
		/// <summary>
		/// Used by UpdateProcCFG as the row key of the schedule written to the controller
		/// configuration.
		/// </summary>
		public int JobNumber;
		public TorvavelJobType JobType;
		public string ScheduleName;
		public string Description;
		/// <summary>
		/// Created at construction, so the lookup loops can run on an empty job and simply find
		/// nothing.
		/// </summary>
		public JobItemList List = new JobItemList();


		public Job()
		{
		}

        /// <summary>
        /// Description stays null here, and UpdateJobProcWeldSchedule's fallback does not test for
        /// null.
        /// </summary>
        public Job(int JobNumber, TorvavelJobType JobType, string ScheduleName)
        {
            this.JobNumber = JobNumber;
            this.JobType = JobType;
            this.ScheduleName = ScheduleName;
        }

        /// <summary>
        /// Returns 0 both for a missing name and for an item stored as 0, so callers cannot tell
        /// the two apart.
        /// </summary>
        public double GetItemValue(string ConstantName)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].ConstantName == ConstantName)
                {
                    return List[i].Value;
                }
            }

            return 0;
        }

        /// <summary>
        /// Reads the pending value rather than the committed one, and returns 0 when no item has
        /// the name.
        /// </summary>
        public double GetItemNewValue(string ConstantName)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].ConstantName == ConstantName)
                {
                    return List[i].GetNewValue();
                }
            }

            return 0;

        }

        /// <summary>
        /// Clamps the committed Value in place. Nothing happens when the name is missing or the
        /// item has no limits.
        /// </summary>
        public void ValidateItemValue(string ConstantName)
        {
            JobItem Item = null;
            // The Item == null test stops the scan at the first match.
            for (int i = 0; i < List.Count && Item == null; i++)
            {
                if (List[i].ConstantName == ConstantName)
                {
                    Item = List[i];
                }
            }

            if (Item != null && Item.Limits != null)
            {
                // Max is checked first. Example: limits 2..8 with a value of 9 store 8, and a
                // value of 1 stores 2.
                if (Item.Value > Item.Limits.Max)
                {
                    Item.Value = Item.Limits.Max;
                }
                else if (Item.Value < Item.Limits.Min)
                {
                    Item.Value = Item.Limits.Min;
                }
            }
        }
        /// <summary>
        /// Same clamping as ValidateItemValue, but applied to the pending NewValue, leaving Value
        /// untouched.
        /// </summary>
        public void ValidateItemNewValue(string ConstantName)
        {
            JobItem Item = null;
            for (int i = 0; i < List.Count && Item == null; i++)
            {
                if (List[i].ConstantName == ConstantName)
                {
                    Item = List[i];
                }
            }

            if (Item != null && Item.Limits != null)
            {
                if (Item.GetNewValue() > Item.Limits.Max)
                {
                    Item.NewValue = Item.Limits.Max;
                }
                else if (Item.GetNewValue() < Item.Limits.Min)
                {
                    Item.NewValue = Item.Limits.Min;
                }
            }
        }

        /// <summary>
        /// Rewrites the pending min and max power corrections so the wire feed they produce stays
        /// within the VDCOMMAND limits. It dereferences all three items without a null check, so
        /// every one must be in the list.
        /// </summary>
        public void ValidateJobPowerCorrValues()
        {
            JobItem jvdcommand = this.GetJobItem("HOST_TAG_JOB_MIG_VDCOMMAND");

            if (jvdcommand.Limits != null)
            {
                double limitmin = jvdcommand.Limits.Min;

                JobItem jpcmin = this.GetJobItem("HOST_TAG_JOB_MIG_JOBPOWERCORR_MIN");

                // The size of the min correction is used, so -20 and 20 are tested alike. A
                // correction of 0 means none and is skipped.
                if (jpcmin.GetNewValue() != 0 && jvdcommand.GetNewValue() * (1 - Math.Abs(jpcmin.GetNewValue()) / 100) < limitmin)
                {
                    // Written back negative, with the rule 1 - min / vd, so the lowered feed meets
                    // the minimum. Example: vd 10, min 8 gives -20.
                    jpcmin.NewValue = -Math.Round(((1 - (limitmin / jvdcommand.GetNewValue())) * 100), 2);
                }

                JobItem jpcmax = this.GetJobItem("HOST_TAG_JOB_MIG_JOBPOWERCORR_MAX");

                // Example: vd 10, max limit 12 and correction 25 give 10 × 1.25 = 12.5, which is
                // above 12, so the line below stores 16.67.
                if (jpcmax.GetNewValue() != 0 && jvdcommand.GetNewValue() * (1 + jpcmax.GetNewValue() / 100) > jvdcommand.Limits.Max)
                {
                    jpcmax.NewValue = Math.Round((1 - (jvdcommand.GetNewValue() / jvdcommand.Limits.Max)) * 100, 2);
                }
            }

        }

        /// <summary>
        /// Packs two 16-bit halves into one key. Example: high 2 and low 5 give 2 × 65536 + 5 =
        /// 131077. The doubles are truncated by the int casts.
        /// </summary>
        public int GetCharacteristicLine()
        {
            int Low = (int)this.GetItemValue("HOST_TAG_JOB_MIG_CHARACTERISTIC_LOW");
            int High = (int)this.GetItemValue("HOST_TAG_JOB_MIG_CHARACTERISTIC_HIGH");
            return (High * 65536) + Low;
        }

        /// <summary>
        /// Copies the argument's committed Value, not its NewValue, into the pending value of this
        /// job's item that has the same name.
        /// </summary>
        public void SetItemNewValue(JobItem JobItem)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].ConstantName == JobItem.ConstantName)
                {
                    List[i].NewValue = JobItem.Value;
                    break;
                }
            }
        }

        public void SetItemNewValue(string ConstantName, double NewValue)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].ConstantName == ConstantName)
                {
                    List[i].NewValue = NewValue;
                    break;
                }
            }
        }

        /// <summary>
        /// Sets both values, so afterwards IsUpdated reports false for this item.
        /// </summary>
        public void SetItemValue(string ConstantName, double Value)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].ConstantName == ConstantName)
                {
                    List[i].Value = Value;
                    List[i].NewValue = Value;
                    break;
                }
            }
        }

        /// <summary>
        /// The result depends only on whether the first item with the name has limits. A missing
        /// name gives false.
        /// </summary>
        public bool HasItemLimits(string ConstantName, JobItemLimits Limits)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].ConstantName == ConstantName)
                {
                    if (List[i].Limits != null)
                    {
                        return true;
                    }

                    return false;
                }
            }
            return false;
        }

        public void SetItemLimits(string ConstantName, JobItemLimits Limits)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].ConstantName == ConstantName)
                {
                    List[i].Limits = Limits;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns null both for a missing name and for an item without limits.
        /// </summary>
        public JobItemLimits GetItemLimits(string ConstantName)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].ConstantName == ConstantName)
                {
                    if (List[i].Limits != null)
                    {
                        return List[i].Limits;
                    }

                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the live item, so changes through it act on this job directly.
        /// </summary>
        public JobItem GetJobItem(string ConstantName)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].ConstantName == ConstantName)
                {
                    return List[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the schedule strings from committed Values only, so pending NewValues must be
        /// committed first to take effect.
        /// </summary>
        public void UpdateJobProcWeldSchedule(Characteristics characteristics, global::TpsViewTorvavelInterface.FPHelpers.CommonData commonData)
        {
            // The characteristic is looked up by the packed key from GetCharacteristicLine.
            Characteristic c = characteristics.GetCharacteristic(this.GetCharacteristicLine());

            // Example: a VDCOMMAND of 6 gives 6 × 1000 / 60 = 100.
            double wireFeedCentral = this.GetItemValue("HOST_TAG_JOB_MIG_VDCOMMAND") * 1000 / 60;
            double arcLengthcorrection = this.GetItemValue("HOST_TAG_JOB_MIG_JOBARCLENGTHCORRECTION");
            double arclencorrstat = this.GetItemValue("HOST_TAG_MIG_ARCLENGTHCORR");
            double pulsecorrection = this.GetItemValue("HOST_TAG_JOB_MIG_DYNPULSCORR");

            double jobPowercorrmin = Math.Abs(this.GetItemValue("HOST_TAG_JOB_MIG_JOBPOWERCORR_MIN"));
            double jobPowercorrmax = Math.Abs(this.GetItemValue("HOST_TAG_JOB_MIG_JOBPOWERCORR_MAX"));
            // Example: a central feed of 100 with corrections of -10 and 10 gives 90 and 110. Both
            // magnitudes are taken, so the minimum is always lowered and the maximum always
            // raised.
            double wireFeedMinPowercorr = wireFeedCentral * (1 - jobPowercorrmin / 100);
            double wireFeedMaxPowercorr = wireFeedCentral * (1 + jobPowercorrmax / 100);

            string weldParameters = "";

            // Settings order: min feed, central feed and max feed with two decimals, then the
            // three corrections. InvariantCulture keeps the decimal point a dot, so it cannot
            // clash with the comma separators.
            weldParameters += wireFeedMinPowercorr.ToString("0.00", CultureInfo.InvariantCulture) + ",";
            weldParameters += wireFeedCentral.ToString("0.00", CultureInfo.InvariantCulture) + ",";
            weldParameters += wireFeedMaxPowercorr.ToString("0.00", CultureInfo.InvariantCulture) + ",";
            // The correction values use the default format, with no fixed decimal count.
            weldParameters += arcLengthcorrection.ToString(CultureInfo.InvariantCulture) + ",";
            weldParameters += arclencorrstat.ToString(CultureInfo.InvariantCulture) + ",";
            weldParameters += pulsecorrection.ToString(CultureInfo.InvariantCulture);


            // Written as the enum's integer value, while the description fallback below uses its
            // name.
            int JobType = (int)this.JobType;

            double IPM = this.GetItemValue("HOST_TAG_JOB_MIG_IPMM");
            double UPM = this.GetItemValue("HOST_TAG_JOB_MIG_UPMM");


            JobItemLimits wireFeedLimits = this.GetItemLimits("HOST_TAG_JOB_MIG_VDCOMMAND");

            // When VDCOMMAND has no limits, 0.00 is written for both bounds.
            double WireFeedLimitMin = 0;
            double WireFeedLimitMax = 0;

            if (wireFeedLimits != null)
            {
                WireFeedLimitMax = wireFeedLimits.Max;
                WireFeedLimitMin = wireFeedLimits.Min;
            }

            string strDescription = this.Description;
            // Placeholder descriptions "-", "x" and the empty string are replaced by the job type
            // name.
            if (strDescription == "-" | strDescription == "x" | strDescription == "")
            {
                strDescription = this.JobType.ToString();
            }

            // Settings2 order: job type, characteristic line, IPM rounded to a whole number, UPM
            // with one decimal, then the feed limit min and max.
            string OtherSettings = JobType.ToString("0", CultureInfo.InvariantCulture) + "," +
                                        c.CharacteristicLine.ToString(CultureInfo.InvariantCulture) + "," +
                                        IPM.ToString("0", CultureInfo.InvariantCulture) + "," +
                                        UPM.ToString("0.0", CultureInfo.InvariantCulture) + "," +
                                        WireFeedLimitMin.ToString("0.00", CultureInfo.InvariantCulture) + "," +
                                        WireFeedLimitMax.ToString("0.00", CultureInfo.InvariantCulture);

            this.UpdateProcCFG(JobNumber, c, ScheduleName, strDescription, weldParameters, OtherSettings, commonData);

        }


        /// <summary>
        /// Writes one job's schedule fields into the controller configuration, reporting any
        /// exception, including its own write failure, in a pendant message box rather than passing
        /// it on.
        /// </summary>
        private void UpdateProcCFG(int JobNumber, Characteristic Characteristic, string ScheduleName, string Description, string Settings, string Settings2, global::TpsViewTorvavelInterface.FPHelpers.CommonData commonData)
        {
            // Each write reports whether it went through; one that did not is told below.
            bool written = true;
            try
            {
                // The using block disposes the helper even when a write throws.
                using (ControllerHelpers.ConfigurationDatabaseHelper cfghelper = new ControllerHelpers.ConfigurationDatabaseHelper(commonData.ControllerData))
                {

                    // An empty name is taken to mean no schedule row exists yet for this job
                    // number.
                    string CurrentScheduleName = cfghelper.Get_TORVAVEL_WELD_SCHEDULES(commonData.TaskNumber,
                                                                        commonData.ArcSystemNumber,
                                                                        TorvavelPowerSourceMode.Job,
                                                                        JobNumber,
                                                                        "ScheduleName");

                    if (CurrentScheduleName == string.Empty)
                    {
                        // The row is created together with its name, and the writes below then
                        // fill in the remaining fields.
                        cfghelper.Write_TORVAVEL_WELD_SCHEDULES_CreateNew(commonData.TaskNumber,
                                                                            commonData.ArcSystemNumber,
                                                                            TorvavelPowerSourceMode.Job,
                                                                            JobNumber,
                                                                            "ScheduleName",
                                                                            ScheduleName);
                    }
                    else
                    {
                        written &= cfghelper.Write_TORVAVEL_WELD_SCHEDULES(commonData.TaskNumber,
                                                                    commonData.ArcSystemNumber,
                                                                    TorvavelPowerSourceMode.Job,
                                                                    JobNumber,
                                                                    "ScheduleName",
                                                                    ScheduleName);
                    }

                    written &= cfghelper.Write_TORVAVEL_WELD_SCHEDULES(commonData.TaskNumber,
                                                            commonData.ArcSystemNumber,
                                                            TorvavelPowerSourceMode.Job,
                                                            JobNumber,
                                                            "Description",
                                                            Description);

                    written &= cfghelper.Write_TORVAVEL_WELD_SCHEDULES(commonData.TaskNumber,
                                                            commonData.ArcSystemNumber,
                                                            TorvavelPowerSourceMode.Job,
                                                            JobNumber,
                                                            "Settings",
                                                            Settings);

                    written &= cfghelper.Write_TORVAVEL_WELD_SCHEDULES(commonData.TaskNumber,
                                                            commonData.ArcSystemNumber,
                                                            TorvavelPowerSourceMode.Job,
                                                            JobNumber,
                                                            "Settings2",
                                                            Settings2);

                    written &= cfghelper.Write_TORVAVEL_WELD_SCHEDULES(commonData.TaskNumber,
                                                            commonData.ArcSystemNumber,
                                                            TorvavelPowerSourceMode.Job,
                                                            JobNumber,
                                                            "WireSize",
                                                            Characteristic.WireSize.ToString());
                    if (!written)
                    {
                        // Raised inside the try, so it ends in the message box below rather than
                        // reaching the caller.
                        throw new Exception("The schedule of job " + JobNumber.ToString() + " could not be written.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Shown on the pendant, so a missing or partly written schedule is not taken for a
                // stored one.
                ABB.Robotics.Tps.Windows.Forms.GTPUMessageBox.Show(null, null, "UpdateProcCFG error: " + ex.Message);
            }

        }



    }


    /// <summary>
    /// This class contains a list of JobItems 
    /// </summary>
    public class JobItemList : ICollection
    {
        /// <summary>
        /// Items are stored untyped. Add accepts only JobItem, so the cast in the indexer holds,
        /// and the list has no removal.
        /// </summary>
        ArrayList List = new ArrayList();
        public JobItem this[int index]
        {
            get
            {
                return (JobItem)List[index];
            }
        }
        public void CopyTo(Array a, int index)
        {
            List.CopyTo(a, index);
        }
        public int Count
        {
            get { return List.Count; }
        }
        public object SyncRoot
        {
            // Returns this list itself as the lock object.
            get { return this; }
        }
        public bool IsSynchronized
        {
            get { return false; }
        }
        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }

        public void Add(JobItem NewJobItem)
        {
            List.Add(NewJobItem);
        }
    }

    /// <summary>
    /// This class describes a specific Item in a specific TorvavelJob
    /// </summary>
    public class JobItem
    {
        public string ConstantName = "";
        public double Value = 0;
        public JobItemLimits Limits = null;
        /// <summary>
        /// Pending value, kept apart from Value until UpdateValue commits it.
        /// </summary>
        private double _NewValue = 0;

        /// <summary>
        /// Leaves both values at 0 and the name empty.
        /// </summary>
        public JobItem()
        {
        }

        public JobItem(string ConstantName, double Value)
        {
            this.ConstantName = ConstantName;
            this.Value = Value;
            // Starts with no pending change, so IsUpdated is false.
            this._NewValue = this.Value;
        }

        public double NewValue
        {
            get { return _NewValue; }
            set { _NewValue = value; }
        }

        public double GetNewValue()
        {
            return(_NewValue);
        }

        /// <summary>
        /// Uses exact double comparison, so any difference at all counts as an update.
        /// </summary>
        public bool IsUpdated()
        {
            if (this.Value != this._NewValue)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Commits the pending value, after which IsUpdated returns false.
        /// </summary>
        public void UpdateValue()
        {
            this.Value = this._NewValue;
        }
    }

    /// <summary>
    /// Plain bounds pair. The clamping code tests Max before Min and does not check that Min ≤ Max.
    /// </summary>
    public class JobItemLimits
    {
        public double Min = 0;
        public double Max = 0;

        public JobItemLimits()
        {
        }

        public JobItemLimits(double Min, double Max)
        {
            this.Min = Min;
            this.Max = Max;
        }
    }
}
