/*
 * Builds a characteristics database from text lines fed one at a time to AddItem, then serves
 * filtered choices for selection lists. AddItem decides what each line is from which fields are
 * still empty. The expected order is a name line starting with "DB", a database version, a
 * software version, quoted lists of materials, gases and wire sizes, and then semicolon lines that
 * become Characteristic entries. The query methods scan List by job type and indices. Apart from
 * GetProgramNumber and GetCharacteristic, each one adds a placeholder entry when nothing matches,
 * so its result is never empty.
 */
using System;
using System.Collections;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
	public class Characteristics
	{
        #region Public Variables

        public uint FileSize;
        public uint FileVersion;
        public string CheckSum = "";
        public string DataBaseName = "";
        public string DataBaseVersion = "";
        public string PowerSourceSoftwareVersion = "";

        public OptionList MaterialList;
        public OptionList GasTypeList;
        public OptionList WireSizeList;

        //These are the characteristic lines for the power source
        public CharacteristicList List = new CharacteristicList();

        /// <summary>
        /// Progress text that AddItem overwrites after each accepted line, so a caller can poll
        /// InitProgressInfo while loading.
        /// </summary>
        string _InitProgressInfo = "Reading checksum";

        #endregion

        public Characteristics()
        {
        }

        public string InitProgressInfo
        {
            get
            {
                return _InitProgressInfo;
            }
        } // End of InitProgressInfo

        public string GetDatabaseName
        {
            get
            {
                return DataBaseName;
            }
        } // End of GetDatabaseName

        public string GetDatabaseVersion
        {
            get
            {
                return DataBaseVersion;
            }
        } // End of GetDatabaseVersion

        public string GetPowerSourceSoftwareVersion
        {
            get
            {
                return PowerSourceSoftwareVersion;
            }
        } // End of GetPowerSourceSoftwareVersion

        //Based off the JobType and the wiresize it will return all matchings combos in material and gas
        public ArrayList GasTypesAndMaterials(TorvavelJobType jobType, int wireSize)
        {
            ArrayList returnList = new ArrayList();
      
            for (int i = 0; i < this.List.Count; i++)
            {
                if ((jobType == List[i].JobType) &&
                    (wireSize == List[i].WireSizeIndex))
                {
                    // Index takes the gas index and Index2 the material index. The text reads as
                    // the material name followed by " / Gas: " and the gas name, both looked up by
                    // position in the option lists.
                    DisplayItem item = new DisplayItem(List[i].GasTypeIndex, List[i].MaterialIndex, this.MaterialList[List[i].MaterialIndex].ToString() + " / Gas: " + this.GasTypeList[List[i].GasTypeIndex].ToString());
                    
                    //Check for duplicates
                    bool exists = false;
                    // Equality checks both indices and the text. Several characteristic lines that
                    // share one material and gas therefore yield a single entry.
                    foreach (DisplayItem checkItem in returnList)
                    {
                        if (item.Equals(checkItem))
                        {
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                        returnList.Add(item);
                }
            }

            // Both indices are -1, which marks the entry as "no combination" for the caller.
            if (returnList.Count == 0)
                returnList.Add(new DisplayItem(-1, -1, "----"));  //No material and gas combos available

            return returnList;
        } // End of GasTypesAndMaterials

        public ArrayList WireSizes(TorvavelJobType jobType)
        {
            ArrayList returnList = new ArrayList();
            
            // The outer loop runs over wire-size options, so results come out in WireSizeList
            // order. The break adds each size at most once. For example, if only indices 1 and 2
            // occur for the job type, the result holds items 1 and 2.
            for (int i = 0; i < this.WireSizeList.Count; i++)
            {
                for (int j = 0; j < this.List.Count; j++)
                {
                    if ((i == this.List[j].WireSizeIndex) &&
                        (jobType == this.List[j].JobType))
                    {
                        returnList.Add(new DisplayItem(i, this.WireSizeList[i]));
                        break;
                    }
                }
            }

            if (returnList.Count == 0)
                returnList.Add(new DisplayItem(-1, "----"));  //No wiresizes available

            return returnList;
        } // End of WireSizes

        //Based off jobtype, materialindex, wiresizeindex and gastypeindex return array of matching characteristicslines
        public ArrayList GetMatchingCharLines(TorvavelJobType JobType, int MaterialIndex, int WireSizeIndex, int GasTypeIndex)
        {
            ArrayList matchList = new ArrayList();
            
            for (int i = 0; i < this.List.Count; i++)
            {
                if ( List[i].IsMatch( JobType, MaterialIndex, WireSizeIndex, GasTypeIndex ) )
                    matchList.Add( this.List[i] );
            }

            // The placeholder has JobType Invalid, so it displays as dashes through
            // Characteristic.ToString.
            if (matchList.Count == 0)
                matchList.Add(new Characteristic()); //Add an empty one if we couldn't find any matches

            return matchList;
        } // End of GetMatchingCharLines

        public int GetProgramNumber(int CharacteristicLine)
        {
            // The first entry with that line number wins. -1 means no entry has it.
            for (int i = 0; i < this.List.Count; i++)
            {
                if (this.List[i].IsMatch(CharacteristicLine))
                {
                    return this.List[i].ProgramNumber();
                }
            }

            return -1;
        } // End of GetProgramNumber

        public Characteristic GetCharacteristic(int CharacteristicLine)
        {
            try
            {
                for (int i = 0; i < this.List.Count; i++)
                {
                    if ( this.List[i].IsMatch( CharacteristicLine ) )
                        return this.List[i];
                }
            }
            catch
            {
            }

            // Reached when no entry has the line number.
            return null;
        } // End of GetCharacteristic

        // This can be used if the file has been broken into lines.
        public void AddItem( string OneLine )
        {
            // Any exception inside is swallowed and the line is dropped. A characteristic line
            // that fails to parse, or comes before the wire sizes are loaded, is never added to
            // List.
            try
            {
                // The pattern is the three characters quote, comma, quote. After the outer quotes
                // are trimmed, "A","B","C" becomes A","B","C and splits into A, B and C.
                string lineSplit = "\",\"";
                System.Text.RegularExpressions.Regex quoteSplit = new System.Text.RegularExpressions.Regex(lineSplit);

                string workLine = OneLine.Trim();
                string outLine = workLine.Trim(new char[] { '"' });

                // The header branches apply only before MaterialList exists, and the database name
                // must be read first. After that, the next two lines are taken as the versions
                // whatever their content.
                if (MaterialList == null && outLine.StartsWith("DB") && DataBaseName.Length == 0)
                {
                    DataBaseName = workLine.Trim(new char[] { '"' });
                    _InitProgressInfo = "DB: " + DataBaseName + ". - Reading DB version";
                }
                else if (MaterialList == null && DataBaseName.Length > 0 && DataBaseVersion.Length == 0)
                {
                    DataBaseVersion = workLine.Trim(new char[] { '"' });
                    _InitProgressInfo = "DB: " + DataBaseName + " / " + DataBaseVersion + ". - Reading SW version";
                }
                else if (MaterialList == null && DataBaseName.Length > 0 && PowerSourceSoftwareVersion.Length == 0)
                {
                    PowerSourceSoftwareVersion = workLine.Trim(new char[] { '"' });
                    _InitProgressInfo = "SW version: " + PowerSourceSoftwareVersion + ". - Reading material";
                }
                else if (MaterialList == null && workLine.IndexOf('\"') == 0)
                {
                    string[] materialSubLines = quoteSplit.Split(outLine); //Split into material, gaz types, wire types
                    MaterialList = new OptionList();
                    for (int i = 0; i < materialSubLines.Length; i++)
                        MaterialList.Add(materialSubLines[i]);
                    _InitProgressInfo = "Reading gas types";
                }
                else if (GasTypeList == null && workLine.IndexOf('\"') == 0)
                {
                    string[] gaztypeSubLines = quoteSplit.Split(outLine); //Split into material, gaz types, wire types
                    GasTypeList = new OptionList();
                    for (int i = 0; i < gaztypeSubLines.Length; i++)
                        GasTypeList.Add(gaztypeSubLines[i]);
                    _InitProgressInfo = "Reading wire sizes";
                }
                else if (WireSizeList == null && workLine.IndexOf('\"') == 0)
                {
                    string[] wiresizeSubLines = quoteSplit.Split(outLine); //Split into material, gaz types, wire types
                    WireSizeList = new OptionList();
                    for (int i = 0; i < wiresizeSubLines.Length; i++)
                        WireSizeList.Add(wiresizeSubLines[i]);
                    _InitProgressInfo = "Reading characteristic lines";
                }
                else if (workLine.IndexOf(';') > 0)
                {
                    Characteristic item = new Characteristic(workLine);
                    // Letters 'm' are trimmed from both ends, so "1.2mm" becomes "1.2". That is
                    // parsed with the invariant culture, so the decimal point works in any locale.
                    string wiresizestring = WireSizeList[item.WireSizeIndex].Trim(new char[] { 'm' });
                    double wiresize = Double.Parse(wiresizestring, System.Globalization.CultureInfo.InvariantCulture);
                    item.WireSize = wiresize;
                    List.Add(item);
                    _InitProgressInfo = "Reading characteristic line: " + List.Count.ToString();
                }
            }
            catch
            {
            }
            
        } // End of AddItem


	}
}
