using System;
using System.Collections;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
	/// <summary>
	/// Read-only indexed list of option names. Indexes are the positions at which the database file
	/// lists them.
	/// </summary>
	public class OptionList : ICollection
	{
        ArrayList List = new ArrayList();

        public string this[int index]
        {
            get
            {
                return (string)List[index];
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
        /// The list locks on itself and is never synchronized, so callers must guard any use across
        /// threads.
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

        public void Add(string NewOption)
        {
            List.Add(NewOption);
        } // End of Add

	} // End of OptionList
}
