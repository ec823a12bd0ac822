using System;
using TpsViewTorvavelInterface.ControllerHelpers;
using ABB.Robotics.Controllers;

namespace TpsViewTorvavelInterface.TorvavelHelpers {
	/// <summary>
	/// Summary description for TorvavelManager.
	/// </summary>
	public class TorvavelManager : IDisposable{
		private string TimerAction = string.Empty;
		public TorvavelIOCommunication FronIO;
		private TorvavelTags TorvavelTags;
		private int _minScheduleNumber=0;
		private int _maxScheduleNumber=99;
		public Jobs _AllJobs;
		private string[] TorvavelPowerSourceModeString = new string[(int) TorvavelPowerSourceMode.enumSize + 1];
		
		
			//class constructor
		public TorvavelManager(Controller Controller, TorvavelTags TorvavelTags, IntegratedPowerSourceConfig powerSourceConfig){
			// All three arguments are required; any null throws before IO is created.
			if(Controller!=null && TorvavelTags!=null && powerSourceConfig!=null){
				this.TorvavelTags = TorvavelTags;
				this.FronIO = new TorvavelIOCommunication(Controller, powerSourceConfig);
				InitPowerSourceModeStrings();
			}else{
				throw new Exception(string.Format("The argument Controller | TorvavelTags | powerSourceConfig == null"));
			}
		}
		
		// Class destructor
		~TorvavelManager(){
			// Call Dispose( false ).  Passing false tells the Dispose function 
			// not to bother cleaning up managed resources and that it is being executed in the finalizer.
			Dispose(false);
		}

		/// <summary>
		/// Standard procedure for proper clean-up of a class
		/// </summary>
		public void Dispose(){
			// Call Dispose( true ).  Passing true tells the Dispose function 
			// to clean up both managed and unmanaged resources 
			// and that it is not being executed from the finalizer.
			Dispose( true );

			// Now that we're disposed (and cleaned up), we no longer need to have 
			// the garbage collector bother calling our finalizer.

			// GC.SuppressFinalize prevents the garbage collector from running 
			// the finalizer for the specified object.
			GC.SuppressFinalize( this );
		}

		// Dispose( bool disposing ) executes in two distinct scenarios.
		// If disposing equals true, the method has been called directly
		// or indirectly by a user's code. Managed and unmanaged resources
		// can be disposed.
		// If disposing equals false, the method has been called by the 
		// runtime from inside the finalizer and you should not reference 
		// other objects. Only unmanaged resources can be disposed.
		protected virtual void Dispose( bool disposing ){
			// Errors while disposing the IO object are ignored so the finalizer never throws.
			try{
				if(this.FronIO!=null){
					this.FronIO.Dispose();
					this.FronIO = null;
				}
			}catch{}
		}

		/// <summary>
		/// Gets the Minimum Schedule Number in the Torvavel PowerSource
		/// </summary>
		public int MinScheduleNumber{
			get{
				return _minScheduleNumber;
			}
		}
		/// <summary>
		/// Gets the Maximum Schedule Number in the Torvavel PowerSource
		/// </summary>
		public int MaxScheduleNumber{
			get{
				return _maxScheduleNumber;
			}
		}

		/// <summary>
		/// Try to open the IO unit
		/// </summary>
		/// <param name="ioUnitName"></param>
		/// <returns></returns>
		public IOState Open(string ioUnitName){
			try{
				return FronIO.Open(ioUnitName);
			}catch(Exception){
				return IOState.Unknown;
			}
		}

		/// <summary>
		/// tells the Powersource that a new schedulenumber is written
		/// </summary>
		public bool LoadJob(int jobNo){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMAND_JOBNUMBER");
			try{
				// The job number and the load command are written as two consecutive registers in
				// one call.
				if(FronIO.Write((uint) Tag.Address, (uint) jobNo, (uint) USTCommand.LoadParameterObject)){
					// A load counts as successful only if the power source then reports a valid
					// job type.
					if(GetJobType() != TorvavelJobType.Invalid){
						return true;
					}
					return false;
				}
				return false;
			}catch(Exception){}
			return false;
		}
		
		public TorvavelPowerSourceMode ConvertToPowerSourceMode(TorvavelJobType jobType){
			switch(jobType){
				case TorvavelJobType.CC_CV:
					return TorvavelPowerSourceMode.CC_CV;
				case TorvavelJobType.Job:
					return TorvavelPowerSourceMode.Job;
				case TorvavelJobType.MIG_CMT:
					return TorvavelPowerSourceMode.MIG_CMT;
				case TorvavelJobType.MIGManual:
					return TorvavelPowerSourceMode.MIGManual;
				case TorvavelJobType.MIGPulse:
					return TorvavelPowerSourceMode.MIGPulse;
				case TorvavelJobType.MIGStandard:
					return TorvavelPowerSourceMode.MIGStandard;
				case TorvavelJobType.Stick:
					// Stick jobs are shown as Internal mode.
					return TorvavelPowerSourceMode.Internal;
				case TorvavelJobType.TIG:
					return TorvavelPowerSourceMode.TIG;
				default:
					return TorvavelPowerSourceMode.MIGStandard;
			}
		}
		
		public string GetPowerSourceModeString(TorvavelPowerSourceMode mode){
			// Modes at or above enumSize map to the "Unknown" entry at index enumSize.
			return this.TorvavelPowerSourceModeString[mode < TorvavelPowerSourceMode.enumSize ? (int)mode : (int)TorvavelPowerSourceMode.enumSize];
		}
		
		/// <summary>
		/// tells the Powersource that a new schedulenbr is written
		/// </summary>
		public TorvavelJobType LoadJobGetJobType(int JobNo, out string ScheduleName){
			ScheduleName = string.Empty;
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMAND_JOBNUMBER");
			try{
				if(FronIO.Write((uint) Tag.Address, (uint) JobNo, (uint) USTCommand.LoadParameterObject)){
					return this.GetJobType(JobNo, out ScheduleName);
				}
				return TorvavelJobType.Invalid;
			}catch{}
			return TorvavelJobType.Invalid;
		}

		/// <summary>
		/// Returns the <b>TorvavelJobType</b> for the current selected Job/SchedlueNumber
		/// </summary>
		/// <returns></returns>
		public TorvavelJobType GetJobType(){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMON_PSMODE");
			try{
				uint[] Value;
				if(FronIO.Read((uint) Tag.Address, 1, out Value)){
					return (TorvavelJobType) Value[0];
				}
			}catch(Exception){}
			return TorvavelJobType.Invalid;
		}
		/// <summary>
		/// Returns the <b>TorvavelJobType</b> and the Job-/SchedulenameStr for the current selected Job
		/// </summary>
		/// <returns></returns>
		public TorvavelJobType GetJobType(int JobNumber, out string description){
			TorvavelJobType jobType=TorvavelJobType.Invalid;
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMON_PSMODE");
			System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
			description = string.Empty;
			try{
				uint[] Value;
				// The mode word is followed by three text words; the name continues in four more
				// words at the TEXT_P4 tag.
				if(FronIO.Read((uint) Tag.Address, 4, out Value)){
					jobType = (TorvavelJobType) Value[0];
					switch(jobType){
						case TorvavelJobType.NotProgrammed:
						case TorvavelJobType.Invalid:
							description = "Job_" + JobNumber.ToString();
							return jobType;
						default:
							for(int i=1;i<4;i++){
								if(Value[i]!=0){
									// Each word holds two ASCII characters, low byte first; zero
									// words are skipped.
									sBuilder.Append(System.Text.Encoding.ASCII.GetChars(new Byte[]{(Byte) (Value[i] & 0xFF)}));
									sBuilder.Append(System.Text.Encoding.ASCII.GetChars(new Byte[]{(Byte) ((Value[i]>>8)& 0xFF)}));
								}
							}
							Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMON_TEXT_P4");
							if(FronIO.Read((uint) Tag.Address, 4, out Value)){
								for(int i=0;i<4;i++){
									if(Value[i]!=0){
										sBuilder.Append(System.Text.Encoding.ASCII.GetChars(new Byte[]{(Byte) (Value[i] & 0xFF)}));
										sBuilder.Append(System.Text.Encoding.ASCII.GetChars(new Byte[]{(Byte) ((Value[i]>>8)& 0xFF)}));
									}
								}
								// A name of odd length ends in a zero high byte, which is dropped.
								description = sBuilder.ToString().TrimEnd((char) 0).Trim();
								// A blank name falls back to "Job_" plus the number, as for
								// unprogrammed jobs.
								if(description.Length==0){
									description = "Job_" + JobNumber.ToString();
								}
								return jobType;
							}
							// If the second part of the name cannot be read the whole result is
							// reported as Invalid.
							jobType = TorvavelJobType.Invalid;	
							break;
					}
				}
			}catch{}
			return jobType;
		}

		/// <summary>
		/// Creates an Job in the Powersource according to the settings in ScratchPad (CommandTags are used)
		/// </summary>
		/// <returns></returns>
		private bool CreateJob(){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMAND_CREATEJOB");
			try{
				return FronIO.Write((uint) Tag.Address, (uint) USTCommand.CreateJob);
			}catch(Exception){}
			return false;
		}

		/// <summary>
		/// Creates an Job in the Powersource according to the settings in ScratchPad (CommandTags are used)
		/// </summary>
		/// <returns></returns>
		public bool CreateJob(int jobNo){
			try{
				if(SetJobNumber(jobNo)){
					return CreateAndStoreJob();
				}
			}catch(Exception){}
			return false;
		}

		/// <summary>
		/// Creates an Job (Only in the Powersource, not in PLC) according to the settings in ScratchPad (CommandTags are used)
		/// </summary>
		/// <returns></returns>
		public bool CreateJobNew(int jobNo){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMAND_CREATEJOB");
			try{
				return FronIO.Write((uint) Tag.Address, (uint) jobNo, (uint) USTCommand.CreateJob);
			}catch(Exception){}
			return false;
		}
		
		
		/// <summary>
		/// Copy an Job according and load it to the Powersource 
		/// [normally used to create a TightArc-Job from NonTightArc-Job]
		/// </summary>
		/// <returns></returns>
		public bool CopyJobAndLoad(int jobNo, int toJobNo){
			// Steps run in order and stop at the first failure. The target slot is deleted first,
			// because deleting loads it; the source job is then loaded, and the target is
			// recreated from it.
			try{
				if(this.DeleteJob(toJobNo)){
					if(this.LoadJob(jobNo)){
						if(this.CreateJobNew(toJobNo)){
							return this.LoadJob(toJobNo);		
						}
					}
				}
			}catch(Exception){}
			return false;
		}
		
		/// <summary>
		/// Deletes a Job in the Powersource according to the settings in ScratchPad (CommandTags are used)
		/// </summary>
		/// <returns></returns>
		public bool DeleteJob(int jobNo){
			try{
				// The job is loaded first so the delete command acts on that job number.
				if(this.LoadJob(jobNo)){
					return this.DeleteJob();
				}
			}catch(Exception){}
			return false;
		}

		/// <summary>
		/// Returns an populated Job based on the jobNo
		/// </summary>
		/// <param name="JobNumber"></param>
		/// <param name="JobType"></param>
		/// <param name="ScheduleName"></param>
		/// <returns></returns>
		public Job GetJob(int JobNumber, TorvavelJobType JobType, string ScheduleName){
			// Each range adds its items to the job only if the read succeeds, so a failed read
			// leaves a shorter item list rather than an error.
			Job job = new Job(JobNumber, JobType, ScheduleName);
			try{
				TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_MIG_VDCOMMAND");
				ReadJobRange(Tag, 4, ref job);
				
				Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_MIG_BURNBACKCORR");
				ReadJobRange(Tag, 4, ref job);
				
				Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_MIG_IPMM");
				ReadJobRange(Tag, 4, ref job);

				Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_MIG_CHARACTERISTIC_HIGH");
				ReadJobRange(Tag, 4, ref job);
				
				Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_MIG_GASFACTOR");
				ReadJobRange(Tag, 4, ref job);

				Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_MIG_TSTART");
				ReadJobRange(Tag, 4, ref job);

				Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_MIG_JOBARCLENGTHCORRECTION");
				ReadJobRange(Tag, 4, ref job);
				
				Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_MIG_SYNCHROPULS_POWEROFFSET");
				// Only two values are read in this last range.
				ReadJobRange(Tag, 2, ref job);		
			}catch(Exception){}
			return job;
		}

		/// <summary>
		/// Updates the name of the schedulenumber.
		/// Based on the scratchpad.
		/// (note: Write to ScratchPad, than New Job and Store)
		/// </summary>
		/// <param name="NewName">New Schedule name</param>
		/// <returns>returns true if operation successfull</returns>
		public bool ApplyJobNewName(string NewName){
			try{
				uint[] Data = new uint[7];
				int DataNo = 0;
				bool FirstChar = false;
				TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMON_TEXT_P1");
				try{
					// Two characters are packed per word, low byte first, e.g. "AB" gives 0x4241;
					// at most 14 characters fit in the 7 words and the rest are dropped.
					for(int i=0;i<NewName.Length;i++){
						if(DataNo<Data.Length){
							if(FirstChar){
								// Convert.ToByte throws for characters above 255, which makes the
								// method return false.
								Data[DataNo] += (uint) (Convert.ToByte(NewName[i]) * 256);
								DataNo++;
							}else{
								Data[DataNo] = Convert.ToByte(NewName[i]);
							}
						}
						FirstChar = !FirstChar;
					}

					return FronIO.Write((uint) Tag.Address, Data); 
				}catch{}
			}catch{}
			return false;
		}

		/// <summary>
		/// Applies the modified values in Job. Only the updated values (values which has been
		/// modified since last itme ApplyJobUpdates was run for the following job) are applied.
		/// 
		/// At least one value has to be updated to force TagPacketLength numbers of values to be transferred 
		/// to USF in one packed, It will be done to avoid Tearing between updated variables.  
		/// </summary>
		/// <param name="Job">The Job containing the values and the new values to be used</param>
		/// <param name="UpdateScheduleName">update ScheduleNumber Name</param>
		/// <param name="ForceUpdate">To force all values to be updated (not only the values being modified)</param>
		/// <returns>returns true if operation successfull</returns>
		public bool ApplyJobUpdates(ref Job Job, bool UpdateScheduleName, bool ForceUpdate){
			// The name is written first; if that fails no parameter values are sent.
			if(UpdateScheduleName){
				if(!ApplyJobNewName(Job.ScheduleName)){
					return false;
				}
			}

			int PacketCounter = 0;
			bool AtLeastOneItemUpdated = false;
			int LatestTaggroupStartIndex = 0;

			for(int i=0;i<Job.List.Count;i++){
				JobItem JobItem = Job.List[i];
				if(JobItem.IsUpdated()){
					AtLeastOneItemUpdated = true;
					JobItem.UpdateValue();
				}

				//Max 8 values are transferred in one packed from PLC --> ScratchPad
				//and must be transferred so therefore > 8 seperate the transfers 
				PacketCounter++;
				// Groups are cut every 8 items so each group goes out as one write; a group is
				// sent only if one of its items changed or ForceUpdate is set, which avoids
				// partially applied parameter sets.
				if(PacketCounter == 8){
					if(AtLeastOneItemUpdated || ForceUpdate){
						if(!UpdateScratchPad(ref Job, LatestTaggroupStartIndex)){
							return false;
						}
					}
					AtLeastOneItemUpdated=false;
					PacketCounter = 0;
					// The next group starts right after the item that closed this one.
					LatestTaggroupStartIndex = (i+1);
				}
			}

			//Remaining packets are transferred
			//if any item is modified or the forceupdate is true
			if(PacketCounter>0 && (AtLeastOneItemUpdated || ForceUpdate)){
				if(!UpdateScratchPad(ref Job, LatestTaggroupStartIndex)){
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Transfers one packet of updated values to USF 
		/// </summary>
		/// <param name="Job"></param>
		/// <param name="StartIndex">Index in Job.List where to start transfer throug function WriteDataToIO</param>
		/// <returns>returns true if operation successfull</returns>
		private bool UpdateScratchPad(ref Job Job, int StartIndex){
			// At most 8 values are sent per write, starting at the first item of the current group
			// of 8.
			int NumberOfValuesToBeTransferred = Job.List.Count - StartIndex; //Update every since latest updated value
			if(NumberOfValuesToBeTransferred>8){NumberOfValuesToBeTransferred = 8;}
			uint[] USTValues = new uint[NumberOfValuesToBeTransferred];
			uint USTStartValueAddress = 0;
			for(int j=0;j<USTValues.Length;j++){
				// Items are assumed to sit in the same order as their tags, so the start address
				// of the first item covers the whole contiguous block.
				JobItem JobItem = Job.List[j+StartIndex];
				TorvavelTag USTTorvavelTag = TorvavelTags.List.FindTag(JobItem.ConstantName);
				if(USTStartValueAddress==0){
					USTStartValueAddress = (uint) USTTorvavelTag.Address;
				}
				double Factor = Math.Round(USTTorvavelTag.Factor,3);
				// The value is divided by the tag factor and rounded to an integer register count,
				// e.g. 12.5 with factor 0.1 gives 125.
				int NewScaledValue = (int) Math.Round(JobItem.Value / Factor, 0);
				//If NewScaleValue < 0, then recalc it
				if(NewScaledValue < 0){
					NewScaledValue+=0x10000;
				}
				USTValues[j] = (uint) NewScaledValue;
			}
			return FronIO.Write(USTStartValueAddress, USTValues);
		}
		
		
		/// <summary>
		/// updates the values in Job.FeederMinMax
		/// </summary>
		/// <param name="Job"></param>
		public void UpdateFeederMinMax(ref Job Job){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_FEEDERMIN");
			uint[] Values;
			if(Tag!=null && FronIO.Read((uint) Tag.Address, 2, out Values)){
				double[] ScaledValues = new double[2];
				for(int i=0;i<2;i++){
					// Min and max tags must be adjacent in the tag list, as ListIndex + i is used.
					TorvavelTag UstValue = TorvavelTags.List[Tag.ListIndex + i];
					double FactorValue = Math.Round(UstValue.Factor,3);
					// Raw values above 0x7FFF are treated as signed 16-bit, e.g. 0xFFFB becomes -5
					// before scaling.
					if(Values[i] > 0x7FFF){
						ScaledValues[i] = (Convert.ToDouble(Values[i])-0x10000) * FactorValue;		
					}else{
						ScaledValues[i] = Values[i] * FactorValue;
					}
				}
				JobItemLimits Limits = new JobItemLimits(ScaledValues[0], ScaledValues[1]);
				Job.SetItemLimits("HOST_TAG_JOB_MIG_VDCOMMAND", Limits);
			}
		}


		/// <summary>
		/// Gets the feeder min and max values
		/// </summary>
		/// <param name="Min"></param>
		/// <param name="Max"></param>
		public void GetFeederMinMax(out double Min, out double Max){
			Min = 0d;
			Max = 0d;
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_FEEDERMIN");
			uint[] Values;
			if(Tag!=null && FronIO.Read((uint) Tag.Address, 2, out Values)){
				double[] ScaledValues = new double[2];
				for(int i=0;i<2;i++){
					TorvavelTag UstValue = TorvavelTags.List[Tag.ListIndex + i];
					double FactorValue = Math.Round(UstValue.Factor,3);
					if(Values[i] > 0x7FFF){
						ScaledValues[i] = (Convert.ToDouble(Values[i])-0x10000) * FactorValue;		
					}else{
						ScaledValues[i] = Values[i] * FactorValue;
					}
				}
				Min = Math.Round(ScaledValues[0],3);
				Max = Math.Round(ScaledValues[1],3);
			}
		}
		
		public TorvavelPanelType GetPanelType(){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_FRONTPANELTYPE");
			try{
				uint[] Value;
				if(FronIO.Read((uint) Tag.Address, 1, out Value)){
					return (TorvavelPanelType) Value[0];
				}
			}catch(Exception){}
			return TorvavelPanelType.Other;
		}		
		
		/// <summary>
		/// Calculate UPMM and IPMM based on Job.Toggcode.VD
		/// The UpMm and IPmm parameters will be updated in the specified job
		/// </summary>
		/// <param name="Job"></param>
		public void Update_UPMM_IPMM(ref Job Job){
			try{
				// Order matters: calculation is disabled, inputs written, calculation enabled,
				// then the results read back.
				this.FronIO.SetWelderMode(TorvavelPowerSourceMode.Internal);
				//First force USF to wait
				TorvavelTag TagSyncAlc = TorvavelTags.List.FindTag("HOST_TAG_ENABLE_SYNCALC");
				// Writing zero to the enable tag holds the calculation while inputs are changed.
				this.FronIO.Write((uint) TagSyncAlc.Address, new uint[1]);
				
				//Then write values to USF
				Job.ValidateItemValue("HOST_TAG_JOB_MIG_VDCOMMAND");
				uint ScaledVDValue = GetScaledValue(ref Job, "HOST_TAG_JOB_MIG_VDCOMMAND");
				uint ScaledACValue = GetScaledValue(ref Job, "HOST_TAG_JOB_MIG_ARCLENGTHCORR");
				uint ScaledDPValue=GetScaledValue(ref Job, "HOST_TAG_JOB_MIG_DYNPULSCORR");
				TorvavelTag TagData = TorvavelTags.List.FindTag("HOST_TAG_MIG_VDCOMMAND");
				// Eight words are written starting at the VD command tag; the unused tail is
				// zeroed.
				uint[] TorvavelData = new uint[]{ScaledVDValue, ScaledACValue, ScaledDPValue, 0,0,0,0,0};
				if(this.FronIO.Write((uint) TagData.Address, TorvavelData)){
					//Then start synckalc
					this.FronIO.Write((uint) TagSyncAlc.Address, 1);
					
					//Then read calc values, and put them in Job values
					TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_MIG_UPMM");
					uint[] Values;
					if(FronIO.Read((uint) Tag.Address, 2, out Values)){
						double[] ScaledValues = new double[2];
						for(int i=0;i<2;i++){
							TorvavelTag UstValue = TorvavelTags.List[Tag.ListIndex + i];
							double FactorValue = Math.Round(UstValue.Factor,3);
							if(Values[i] > 0x7FFF){
								ScaledValues[i] = Math.Round((Convert.ToDouble(Values[i])-0x10000) * FactorValue,3);		
							}else{
								ScaledValues[i] = Math.Round(Values[i] * FactorValue,3);
							}
						}
						// The two values read start at UPMM, so index 1 is IPMM.
						Job.SetItemNewValue("HOST_TAG_JOB_MIG_IPMM", ScaledValues[1]);
						Job.SetItemNewValue("HOST_TAG_JOB_MIG_UPMM", ScaledValues[0]);
					}
				}
			}catch{
			}
		}
		
		
		private uint GetScaledValue(ref Job Job, string ConstantName){
			try{
				double DblValue = Job.GetItemNewValue(ConstantName);
				TorvavelTag USTTorvavelTag = TorvavelTags.List.FindTag(ConstantName);
				double Factor = Math.Round(USTTorvavelTag.Factor,3);
				int NewScaledValue = (int) Math.Round(DblValue / Factor, 0);
				//If NewScaleValue < 0, then recalc it
				if(NewScaledValue < 0){
					NewScaledValue+=0x10000;
				}
				return (uint) NewScaledValue;
			}catch{
			}
			// Any failure, such as an unknown tag name, yields a scaled value of 0.
			return 0;
		}

		/// <summary>
		/// Initialize variables for MaterialListValues read
		/// </summary>
		/// <param name="MaterialListSize"></param>
		/// <param name="CheckSum"></param>
		/// <param name="NextByteIndex">SHOULD be 0 (Zero) to be able to read 
		/// the complete MaterialList in USF</param>
		/// <returns></returns>
		public bool MaterialListInit(out uint MaterialListSize, out string CheckSum, out uint NextByteIndex){
			bool ReturnStatus=false;
			MaterialListSize = 0;
			CheckSum = string.Empty;
			NextByteIndex = 0;

			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_MATLIST_PTR");
			try{
				// The pointer is reset to zero so reading starts at the beginning of the list.
				if(FronIO.Write((uint) Tag.Address, NextByteIndex)){
					TorvavelTag FTag = TorvavelTags.List.FindTag("HOST_TAG_MATLIST_SIZE");
					uint[] Values;
					for(int i=0;i<5;i++) {
						if(FronIO.Read((uint) FTag.Address, 2, out Values)) {
							// The second word set to 1 means the size is valid; up to five
							// attempts are made.
							if(Values[1] == 1) {
								MaterialListSize = Values[0];
								for(int k=0;k<3;k++) { //Try to read checksum value, max. 3 tries
									string Line = ReadOneLineFromMaterialList(MaterialListSize, ref NextByteIndex);
									// The checksum line is recognised by its "0x" prefix; up to
									// three lines are tried.
									if(Line.StartsWith("0x")) {
										CheckSum = Line.Trim(); 
										ReturnStatus = true;
										break;  //EXIT if for loop
									}
								}
								break; //exit loops
							}
						}
					}
				}
			}catch{}
			return ReturnStatus;
		}


		/// <summary>
		/// Read One line from torvavel USF Material list file
		/// </summary>
		/// <param name="MaterialListSize">Byte size of total material list</param>
		/// <param name="NextByteIndex">Byte index to read from, updated to the next byte to read</param>
		/// <returns></returns>
		public string ReadOneLineFromMaterialList(uint MaterialListSize, ref uint NextByteIndex){
			try{
				System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
					
				TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_MATLIST_PTR");
				// Each call repositions the read pointer, so lines can be read independently given
				// the returned index.
				if(!FronIO.Write((uint) Tag.Address, NextByteIndex)) {
					return string.Empty;
				}

				TorvavelTag FTag = TorvavelTags.List.FindTag("HOST_TAG_MATLIST_DATA0");
				uint[] Values;
				bool ExitLoop = false;
				// A failed read ends the line as an empty one, so the caller keeps control.
				while(ExitLoop==false){
					if(FronIO.Read((uint) FTag.Address, 4, out Values)){
						for(int i=0;i<4;i++) {
							if(NextByteIndex >= MaterialListSize){
								break;
							}
							// A zero word advances by only one byte.
							if(Values[i] != 0){
								byte b1 = (byte) (Values[i] & 0xFF);
								byte b2 = (byte) ((Values[i]>>8)& 0xFF);
								
								if(b1 != 10 && b2 != 10){ //10 = [LF] (linefeed) ascii character
									sBuilder.Append(System.Text.Encoding.ASCII.GetChars(new byte[]{b1, b2}));
									NextByteIndex+=2;
								}else{
									// A line feed in the low byte ends the line and the index
									// moves past it alone.
									if(b1 == 10){ //10 = [LF] (linefeed) ascii character
										ExitLoop=true;
										NextByteIndex+=1;
										break;
									}else{
										// A line feed in the high byte keeps the low character and
										// moves past both bytes.
										if(b2 == 10){ //10 = [LF] (linefeed) ascii character
											ExitLoop=true;
											sBuilder.Append(System.Text.Encoding.ASCII.GetChars(new byte[]{b1}));
											NextByteIndex+=2;
											break;
										}
									}
								}
							}else{
								NextByteIndex+=1;
							}
						}
						// The pointer is rewritten before the next read of four words; reading
						// stops at the list size.
						if(NextByteIndex < MaterialListSize){
							if(ExitLoop == false) {
								FronIO.Write((uint) Tag.Address, NextByteIndex);
							}
						}else{
							ExitLoop = true;
						}
					}else{
						return string.Empty;
					}
				}
				return sBuilder.ToString();
			}catch{
				return "";
			}
		}


		/// <summary>
		/// Init PowerSource WelderModeStrings
		/// </summary>
		private void InitPowerSourceModeStrings(){
			TorvavelPowerSourceModeString[(uint) TorvavelPowerSourceMode.MIGStandard] = "MIG/MAG Standard";
 			TorvavelPowerSourceModeString[(uint) TorvavelPowerSourceMode.MIGPulse] = "MIG/MAG Pulse";
			TorvavelPowerSourceModeString[(uint) TorvavelPowerSourceMode.Job] = "Job";
			TorvavelPowerSourceModeString[(uint) TorvavelPowerSourceMode.Internal] = "Internal";
			TorvavelPowerSourceModeString[(uint) TorvavelPowerSourceMode.MIGManual] = "MIG/MAG Manual";
			TorvavelPowerSourceModeString[(uint) TorvavelPowerSourceMode.CC_CV] = "CC/CV";
			TorvavelPowerSourceModeString[(uint) TorvavelPowerSourceMode.TIG] = "TIG";
			TorvavelPowerSourceModeString[(uint) TorvavelPowerSourceMode.MIG_CMT] = "MIG/MAG CMT";
			TorvavelPowerSourceModeString[(uint) TorvavelPowerSourceMode.enumSize] = "Unknown";
		}
		

		private void ReadJobRange(TorvavelTag FirstTag, int Length, ref Job job){
			uint[] Values;
			if(FronIO.Read((uint) FirstTag.Address, Length, out Values)){
				for(int i=0;i<Length;i++){
					double DblValue = 0;
					TorvavelTag UstTag = TorvavelTags.List[FirstTag.ListIndex + i];
					double Factor = Math.Round(UstTag.Factor,3);
					// The same signed 16-bit conversion as for the feeder limits.
					if(Values[i] > 0x7FFF){
						DblValue = (Convert.ToDouble(Values[i])-0x10000) * Factor;		
					}else{
						DblValue = Values[i] * Factor;
					}
					job.List.Add(new JobItem(UstTag.ConstantName, DblValue));
				}
			}
		}	
		
		private double ApplyScaleFactor(TorvavelTag ustTag, int TagOffset, uint Value){
			TorvavelTag UstTag = ustTag;
			if(TagOffset>0){
				// The offset is applied to Index, not ListIndex, and looked up by that value.
				UstTag = TorvavelTags.List.FindTag(ustTag.Index + TagOffset);
			}
			double Factor = Math.Round(UstTag.Factor,3);
			if(Value > 0x7FFF){
				return (Convert.ToDouble(Value)-0x10000) * Factor;		
			}
			return Value * Factor;
		}
		
		/// <summary>
		/// Stores the Job according to the settings in ScratchPad (CommandTags are used)
		/// STORE command is normally used to store UPMM and IPMM calculated values to a job
		/// </summary>
		/// <returns></returns>
		public bool StoreJob(){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMAND_STOREJOB");
			try{
				return FronIO.Write((uint) Tag.Address, (uint) USTCommand.StoreJob);
			}catch(Exception){}
			return false;
		}

		/// <summary>
		/// Stores the Job according to the settings in ScratchPad (CommandTags are used)
		/// STORE command is normally used to store UPMM and IPMM calculated values to a job
		/// </summary>
		/// <returns></returns>
		public bool StoreJob(int jobNo){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMAND_STOREJOB");
			try{
				// The job number is set before the store command so it targets that job.
				if(SetJobNumber(jobNo)){
					return FronIO.Write((uint) Tag.Address, (uint) USTCommand.StoreJob);
				}
			}catch{}
			return false;
		}

		/// <summary>
		/// Set the JobNumber in the Powersource
		/// </summary>
		/// <returns></returns>
		private bool SetJobNumber(int jobNo){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMAND_JOBNUMBER");
			try{
				return FronIO.Write((uint) Tag.Address, (uint) jobNo);
			}catch(Exception){}
			return false;
		}

		/// <summary>
		/// Creates an Job in the Powersource according to the settings in ScratchPad (CommandTags are used)
		/// </summary>
		/// <returns></returns>
		private bool CreateAndStoreJob(){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMAND_CREATEJOB");
			try{
				// Create and store are written as two consecutive registers in one call.
				return FronIO.Write((uint) Tag.Address, new uint[]{(uint) USTCommand.CreateJob, (uint) USTCommand.StoreJob});
			}catch(Exception){}
			return false;
		}
		/// <summary>
		/// Deletes an Job in the Powersource according to the settings in ScratchPad (CommandTags are used)
		/// </summary>
		/// <returns></returns>
		private bool DeleteJob(){
			TorvavelTag Tag = TorvavelTags.List.FindTag("HOST_TAG_JOB_COMMAND_DELETEJOB");
			try{
				return FronIO.Write((uint) Tag.Address, (uint) USTCommand.DeleteJob);
			}catch(Exception){}
			return false;
		}
	}
}
