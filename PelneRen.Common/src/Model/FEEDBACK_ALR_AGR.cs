/*
 * Holds tenant, company and WS ids plus ALR_DATE, ALR_TYPE, ALR_QTY, ALR_TIM and two further
 * timestamps; it has DataContract but no Serializable attribute.
 */
namespace PelneRen.Common.Model
{
	using System;
	using System.Runtime.Serialization;

	[DataContract(Namespace = "FeedbackCloud")]
	public class FEEDBACK_ALR_AGR
	{
		[DataMember]
		public int TEN_ID { get; set; }
		[DataMember]
		public int PLM_CPY_ID { get; set; }
		[DataMember]
		public int PLM_WS_ID { get; set; }
		[DataMember]
		public DateTime ALR_DATE { get; set; }
		[DataMember]
		public int ALR_TYPE { get; set; }
		[DataMember]
		public int ALR_QTY { get; set; }
		[DataMember]
		public int ALR_TIM { get; set; }
		[DataMember]
		public DateTime DATC { get; set; }
		[DataMember]
		public DateTime DATM { get; set; }
	}
}
