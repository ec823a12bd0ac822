/*
 * Holds the tag table: a TorvavelTagList of TorvavelTag records, each with an address, scale
 * factor, access flags and optional edit limits and preset. Tags are found by ConstantName or by
 * Index, and each one records its position in the list when it is added. Because of that position,
 * TorvavelManager can take one tag and read its neighbours as List[tag.ListIndex + i], for blocks
 * of adjacent addresses. TagNumEdit and TagSpecialValueList hold a tag's Min and Max and its named
 * special values.
 */
using System;
using System.Collections;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
	/// <summary>
	/// Summary description for TorvavelTags.
	/// </summary>
	public class TorvavelTags
	{
		public TorvavelTagList List = new TorvavelTagList();
		public TorvavelTags(){}
	}

	public class TorvavelTagList:System.Collections.ICollection {
		public int Count{
			get{
				return List.Count;
			}
		}

		public TorvavelTag this[int index]{
			get{
				return (TorvavelTag) List[index];
			}
		}
			
		public object SyncRoot{
			get{
				return this;
			}
		}

		public bool IsSynchronized{
			get{
				return false;
			}
		}

		public void CopyTo(System.Array a,int index){
			List.CopyTo(a, index);
		}

		public IEnumerator GetEnumerator(){
			return List.GetEnumerator();
		}

		public void Add(TorvavelTag NewTorvavelTag){
			// ListIndex is set before the add, so it equals the tag's position; for example, the
			// third tag added gets ListIndex 2. The list has no remove, so these positions stay
			// valid.
			NewTorvavelTag.ListIndex = List.Count;
			List.Add(NewTorvavelTag);
		}

		/// <summary>
		/// Linear, case-sensitive search that returns the first tag with this ConstantName, or null
		/// when none matches.
		/// </summary>
		public TorvavelTag FindTag(string ConstantName){
			for(int i=0;i<List.Count;i++){
				if(this[i].ConstantName == ConstantName){
					return this[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Matches the tag's Index field, not its ListIndex position, and returns null when no tag
		/// matches.
		/// </summary>
		public TorvavelTag FindTag(int Index){
			for(int i=0;i<List.Count;i++){
				if(this[i].Index == Index){
					return this[i];
				}
			}
			return null;
		}

		private ArrayList List = new ArrayList();
	}


	public class TorvavelTag
	{
		public int ListIndex;
		public int Index;
		public int Address;
		public int GroupName;
		public int ValueName;
		public int GroupNo;
		public string ConstantName;
		public USTTagTypeNo TypeNo;
		/// <summary>
		/// TorvavelManager rounds this to three decimals; it divides by it when writing a value and
		/// multiplies the raw register value by it when reading.
		/// </summary>
		public float Factor;
		public string Unit;
		public string Description;
		public bool Writeable;
		public bool Readable;
		public bool UseInFunctionTable;
		public int MinRefresh;
		public bool RCURoute;
		public bool ShowAsInformation;
		public TagNumEdit NumEdit;
		public TagPreset Preset;

		public TorvavelTag(){}
	}

	public class TagPreset{
		public double Value;

		public TagPreset(){}

		public TagPreset(double Value){
			this.Value = Value;}
	}

	public class TagNumEdit{
		public double Min;
		public double Max;
		public TagSpecialValueList SpecialValues = new TagSpecialValueList();

		public TagNumEdit(){}

		public TagNumEdit(double Min, double Max){
			this.Min = Min;
			this.Max = Max;
		}

		/// <summary>
		/// The SpecialValues field is public and can be set to null, so the list is recreated
		/// before adding.
		/// </summary>
		public void AddSpecialValue(TagSpecialValue SpecialValue){
			if(SpecialValues==null){
				SpecialValues = new TagSpecialValueList();
			}
			SpecialValues.Add(SpecialValue);
		}
	}
	

	public class TagSpecialValueList:System.Collections.ICollection {
		public int Count{
			get{
				return List.Count;
			}
		}

		public TagSpecialValue this[int index]{
			get{
				return (TagSpecialValue) List[index];
			}
		}
			
		public object SyncRoot{
			get{
				return this;
			}
		}

		public bool IsSynchronized{
			get{
				return false;
			}
		}

		public void CopyTo(System.Array a,int index){
			List.CopyTo(a, index);
		}

		public IEnumerator GetEnumerator(){
			return List.GetEnumerator();
		}

		public void Add(TagSpecialValue NewTagSpecialValue){
			List.Add(NewTagSpecialValue);
		}

		private ArrayList List = new ArrayList();
	}

	public class TagSpecialValue{
		public double Value;
		public string ValueName = "";

		public TagSpecialValue(){}
		public TagSpecialValue(string ValueName, double Value){
			this.ValueName = ValueName;
			this.Value = Value;}
		/// <summary>
		/// Returns the name alone, so lists of special values show their names.
		/// </summary>
		public override string ToString(){
			return ValueName;
		}
	}
}
