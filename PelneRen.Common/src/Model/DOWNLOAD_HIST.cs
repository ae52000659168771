/*
 * Records one download history entry as a data contract named dowloadHistory, with a date and
 * several version, system and user strings.
 */
namespace PelneRen.Common.Model
{
	using System;
	using System.Runtime.Serialization;

	[Serializable]
	[DataContract(Namespace = "FeedbackCloud", Name = "dowloadHistory")]
	public class DOWNLOAD_HIST
	{
		[DataMember]
		public int CL_TEN_ID { get; set; }
		/// <summary>
		/// A non-nullable DateTime, so when absent it holds DateTime.MinValue rather than null.
		/// </summary>
		[DataMember]
		public DateTime DLH_DATE { get; set; }
		[DataMember]
		public string DLH_OLD_VER { get; set; }	
		[DataMember]
		public string DLH_DLD_VER { get; set; }
		[DataMember]
		public string DLH_OS_VER { get; set; }
		[DataMember]
		public string DLH_SQL_VER { get; set; }
		[DataMember]
		public string DLH_CPT_GEO { get; set; }
		[DataMember]
		public string DLH_CPT_LNG { get; set; }
		[DataMember]
		public string DLH_USR_NAME { get; set; }
		[DataMember]
		public string DLH_CPT_ID { get; set; }
	}
}
