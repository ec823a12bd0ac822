using System;
using System.Collections;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
	/// <summary>
	/// Characteristic lines in the order they were read. Lookups that scan it return the first
	/// match.
	/// </summary>
	public class CharacteristicList : ICollection
	{
        ArrayList List = new ArrayList();

        public Characteristic this[int index]
        {
            get
            {
                return (Characteristic)List[index];
            }
        } // End of operator override default 

        public void CopyTo(Array a, int index)
        {
            List.CopyTo(a, index);
        } // End of CopyTo

        public int Count
        {
            get
            {
                return List.Count;
            }
        } // End of Count

        /// <summary>
        /// Locks on itself and is not synchronized, so shared use across threads needs outside
        /// locking.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return this;
            }
        } // End of SyncRoot

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        } // End of IsSynchronized

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        } // End of GetEnumerator

        public void Add(Characteristic NewCharacteristic)
        {
            List.Add(NewCharacteristic);
        } // End of Add

	} // End of CharacteristicList
}
