/*
 * Holds a company's integer ids, its name and its list of WS entries, serializable both as a data
 * contract and through fields.
 */
namespace PelneRen.Common.Model
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	[Serializable]
	[DataContract(Namespace = "FeedBackCloud")]
	public class COMPANY : ISummarizable
	{
		private int _CL_TEN_ID;

		private int _PLM_CPY_ID;

		private string _PLM_CPY_NAM;
	    private List<WS> _CL_WS;

		public COMPANY()
		{
			// Gives a new instance an empty CL_WS list; data contract deserialization does not run
			// this constructor, so CL_WS can still be null then.
			this.CL_WS = new List<WS>();
		}

		[DataMember]
		public int CL_TEN_ID
		{
			get { return this._CL_TEN_ID; }
			set { this._CL_TEN_ID = value; }
		}

		[DataMember]
		public int PLM_CPY_ID
		{
			get { return this._PLM_CPY_ID; }
			set { this._PLM_CPY_ID = value; }
		}

		[DataMember]
		public string PLM_CPY_NAM
		{
			get { return this._PLM_CPY_NAM; }
			set { this._PLM_CPY_NAM = value; }
		}

		[DataMember]
		public List<WS> CL_WS
		{
			get { return this._CL_WS; }
			set { this._CL_WS = value; }
		}
	}
}
