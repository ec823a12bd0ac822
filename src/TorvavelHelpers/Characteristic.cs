/*
 * Turns one semicolon-separated characteristic line into a record of program index, characteristic
 * line number, job type and the material, wire-size and gas-type indices, and answers lookups
 * against that record. The parsing constructor fills fields only when the line has exactly six
 * fields. Otherwise every field keeps its default and JobType stays Invalid. Mode converts the job
 * type to a power source mode. The two IsMatch overloads compare either the line number or the
 * four selection indices.
 */
using System;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
	public class Characteristic
	{
        #region Public Variables

        public int Index;
        public int CharacteristicLine;
        public TorvavelJobType JobType = TorvavelJobType.Invalid;
        public int MaterialIndex;
        public int WireSizeIndex;
        /// <summary>
        /// Not set by the parsing constructor; Characteristics.AddItem fills it from the wire-size
        /// option text after construction.
        /// </summary>
        public double WireSize;
        public int GasTypeIndex;
        public ProgramLimits WireFeedLimits;

        #endregion

        public Characteristic()
        {
        } // End of Characteristic

        public Characteristic(string InitLine)
        {
            string[] sublines = InitLine.Split(new char[] { ';' });
            // A line such as "12;305;P;0;2;1" gives Index 12, CharacteristicLine 305, MIGPulse,
            // material 0, wire size 2 and gas 1. Int32.Parse throws on a non-numeric field, so a
            // bad field aborts construction.
            if (sublines.Length == 6)
            {
                Index = Int32.Parse(sublines[0]);
                CharacteristicLine = Int32.Parse(sublines[1]);
                // The letter is trimmed before comparing, so padded fields still match, and any
                // other letter leaves the job type Invalid.
                if (sublines[2].Trim() == "S")
                    JobType = TorvavelJobType.MIGStandard;
                else if (sublines[2].Trim() == "P")
                    JobType = TorvavelJobType.MIGPulse;
                else if (sublines[2].Trim() == "M")
                    JobType = TorvavelJobType.MIGManual;
                else if (sublines[2].Trim() == "C")
                    JobType = TorvavelJobType.MIG_CMT;
                else
                    JobType = TorvavelJobType.Invalid;
                MaterialIndex = Int32.Parse(sublines[3]);
                WireSizeIndex = Int32.Parse(sublines[4]);
                GasTypeIndex = Int32.Parse(sublines[5]);
            }
        } // End of Characteristic

        public int ProgramNumber()
        {
            return Index;
        }
        public TorvavelPowerSourceMode Mode()
        {
            TorvavelPowerSourceMode mode;

            switch (this.JobType)
            {
                case TorvavelJobType.MIGManual:
                    mode = TorvavelPowerSourceMode.MIGManual;
                    break;
                case TorvavelJobType.MIGPulse:
                    mode = TorvavelPowerSourceMode.MIGPulse;
                    break;
                case TorvavelJobType.MIG_CMT:
                    mode = TorvavelPowerSourceMode.MIG_CMT;
                    break;
                // The default also catches Invalid, so an unparsed record reports MIGStandard.
                default:
                    mode = TorvavelPowerSourceMode.MIGStandard;
                    break;
            }

            return mode;
        }

        public bool IsMatch(int CharacteristicLine)
        {
            if (CharacteristicLine == this.CharacteristicLine)
                return true;

            return false;
        }


        public bool IsMatch( TorvavelJobType JobType, int MaterialIndex, int WireSizeIndex, int GasTypeIndex )
        {
            // All four values must be equal. An Invalid record has every index at 0 and so matches
            // only a request for Invalid with indices 0, 0, 0.
            if ( JobType == this.JobType && MaterialIndex == this.MaterialIndex &&
                WireSizeIndex == this.WireSizeIndex && GasTypeIndex == this.GasTypeIndex )
                return true;

            return false;
        }

        public void AddFeederLimits( double Min, double Max)
        {
            WireFeedLimits = new ProgramLimits( Min, Max);
        }

        public override string ToString()
        {
            // Gives the dash placeholder for the empty record that GetMatchingCharLines adds when
            // nothing matches.
            if ( JobType == TorvavelJobType.Invalid )
                return "-------------------";

            return "Program: " + ProgramNumber().ToString() + ", CharLine: " + CharacteristicLine.ToString();
        }

	} // End of Characteristic
}
