/*
 * Carries one job listing together with the database name, database version and power-source
 * software version it came from. The two-argument constructor copies those three values from a
 * Characteristics object, while the parameterless one leaves them empty. Jobs are kept in a
 * JobList, a typed wrapper over an ArrayList that only allows adding.
 */
using System;

namespace TpsViewTorvavelInterface.TorvavelHelpers
{
	/// <summary>
	/// Summary description for Jobs.
	/// </summary>
	public class Jobs
	{
		public bool complete = false;
		public string DataBaseName = "";
		public string DataBaseVersion = "";
		public string PowerSourceSoftwareVersion = "";
		public JobList List = new JobList();

		public Jobs(){}
		public Jobs(Characteristics characteristics){
			this.DataBaseName = characteristics.GetDatabaseName;
			this.DataBaseVersion = characteristics.GetDatabaseVersion;
			this.PowerSourceSoftwareVersion = characteristics.GetPowerSourceSoftwareVersion;
		}
		/// <summary>
		/// Scans in list order and returns the first job whose JobNumber matches, so later
		/// duplicates are never returned; returns null when none matches.
		/// </summary>
		public Job GetJob(int JobNumber){
			for(int i=0;i<List.Count;i++){
				if(List[i].JobNumber == JobNumber){
					return List[i]; 
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Reports itself as not synchronized, and SyncRoot is the list itself, so callers that share
	/// it must lock on it.
	/// </summary>
	public class JobList : System.Collections.ICollection{
		public int Count{
			get{
				return List.Count;
			}
		}

		public Job this[int index]{
			get{
				return (Job) List[index];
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

		public System.Collections.IEnumerator GetEnumerator(){
			return List.GetEnumerator();
		}

		public void Add(Job NewJob){
			List.Add(NewJob);
		}

		private System.Collections.ArrayList List = new System.Collections.ArrayList();
	}

}
