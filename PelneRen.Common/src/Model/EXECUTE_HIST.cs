/*
 * Records one execution history entry as a data contract named executeHistory: a start date
 * followed by version, server and recurrence strings.
 */
namespace PelneRen.Common.Model
{
	using System;
	using System.Runtime.Serialization;

	[Serializable]
	[DataContract(Namespace = "FeedbackCloud", Name = "executeHistory")]
	public class EXECUTE_HIST
	{
		[DataMember]
		public int CL_TEN_ID { get; set; }
		/// <summary>
		/// Unlike the string members, this start date cannot be null and defaults to
		/// DateTime.MinValue.
		/// </summary>
		[DataMember]
		public DateTime EXH_DATE_START { get; set; }
		[DataMember]
		public string EXH_PLM_VER { get; set; }
		[DataMember]
		public string EXH_DLL_VER { get; set; }
		[DataMember]
		public string EXH_OS_VER { get; set; }
		[DataMember]
		public string EXH_SQL_VER { get; set; }
		[DataMember]
		public string EXH_SVR_GEO { get; set; }
		[DataMember]
		public string EXH_SVR_LNG { get; set; }
		[DataMember]
		public string EXH_SVR_ID { get; set; }
		[DataMember]
		public string EXH_RECUR { get; set; }
	}
}
