using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A treatment to save (BaseInfosApiClient.SaveTreatments).
	/// </summary>
	public class TreatmentSaveDto : ITreatmentSaveDto
	{
		public string Description { get; set; }

		public int Id { get; set; }

		public string Name { get; set; }

		public TreatmentScope Scope { get; set; }

		public ToolingPartType ToolingPartType { get; set; }

		public ToolingStatus ToolingStatus { get; set; }

		public int CompanyIdForToolings { get; set; }

		public List<int> ToolingIdList { get; set; }
	}
}
