/*
 * Holds one record of tenant, company and WS ids with start and end DateTimes, an integer
 * duration, date and time fields, and several codes; it is serializable both as a data contract
 * and through fields.
 */
namespace PelneRen.Common.Model
{
	using System;
	using System.Runtime.Serialization;

	[Serializable]
	[DataContract(Namespace = "FeedbackCloud")]
	public class FEEDBACK_ALR_CSL : ISummarizable
	{
		[DataMember]
		public int TEN_ID { get; set; }
		[DataMember]
		public int PLM_CPY_ID { get; set; }
		[DataMember]
		public int PLM_WS_ID { get; set; }
		[DataMember]
		public int PLM_FAC_ID { get; set; }
		[DataMember]
		public int PLM_FAC_I_TYP { get; set; }
		[DataMember]
		public DateTime PLM_FAC_DAT_DEB { get; set; }
		[DataMember]
		public DateTime PLM_FAC_DAT_FIN { get; set; }
		[DataMember]
		public int PLM_FAC_DURATION { get; set; }
		[DataMember]
		public int PLM_FAC_DAT { get; set; }
		[DataMember]
		public int PLM_FAC_TIM { get; set; }
		[DataMember]
		public string PLM_FAC_OPE { get; set; }
		[DataMember]
		public string PLM_FAC_TYP { get; set; }
		/// <summary>
		/// These five nullable integers may be absent and stay null, while the non-nullable members
		/// fall back to zero or DateTime.MinValue.
		/// </summary>
		[DataMember]
		public int? PLM_FAC_AL1 { get; set; }
		[DataMember]
		public int? PLM_FAC_AL2 { get; set; }
		[DataMember]
		public int? PLM_FAC_DATD { get; set; }
		[DataMember]
		public int? PLM_FAC_TIMD { get; set; }
		[DataMember]
		public int? PLM_FAC_RMT1 { get; set; }
		[DataMember]
		public string PLM_FAC_CNC { get; set; }
		/// <summary>
		/// A byte, so it only holds values from 0 to 255.
		/// </summary>
		[DataMember]
		public byte DATA_AGR { get; set; }
	}
}
