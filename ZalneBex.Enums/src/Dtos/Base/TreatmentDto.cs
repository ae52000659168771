using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A treatment (BaseInfosApiClient.GetTreatments).
	/// </summary>
	public class TreatmentDto : ITreatmentDto
	{
		public int Id { get; set; }

		public string Description { get; set; }

		public string Name { get; set; }

		public TreatmentScope Scope { get; set; }

		public ToolingPartType ToolingPartType { get; set; }

		public ToolingStatus ToolingStatus { get; set; }

		public List<ToolingDto> Toolings { get; set; }
	}
}
