/*
 * Holds one ACTION_REQUIRED record as a data contract named Action, with mostly string fields plus
 * integer ids and an optional execution time.
 */
namespace PelneRen.Common.Model
{
	using System;
	using System.Runtime.Serialization;

	[Serializable]
	[DataContract(Namespace = "FeedbackCloud", Name = "Action")]
    public class ACTION_REQUIRED
	{
		private int _CL_TEN_ID;

		/// <summary>
		/// Having no DataMember attribute, this property is skipped by data contract serialization;
		/// the Serializable attribute still lets field-based serializers include its backing field.
		/// </summary>
		public int CL_TEN_ID
		{
			get { return this._CL_TEN_ID; }
			set { this._CL_TEN_ID = value; }
		}

		[DataMember]
		public int CL_ACR_ID { get; set; }
		[DataMember]
		public int CL_ACR_STA { get; set; }
		[DataMember]
		public string CL_ACR_TYP { get; set; }
		[DataMember]
		public string CL_ACR_TTL { get; set; }
		[DataMember]
		public string CL_ACR_SRC { get; set; }
		[DataMember]
		public string CL_ACR_ATO_PRM { get; set; }
		[DataMember]
		public string CL_ACR_REF { get; set; }
		[DataMember]
		public string CL_ACR_CLS_NAM { get; set; }
		[DataMember]
		public string CL_ACR_MTH_NAM { get; set; }
		[DataMember]
		public string CL_ACR_ERRS { get; set; }
		[DataMember]
		public string CL_ACR_MESS { get; set; }
		[DataMember]
		public DateTime? CL_ACR_EXE_TIM { get; set; }
	}
}
