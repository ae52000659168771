using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A treatment to save.
	/// </summary>
	public interface ITreatmentSaveDto
	{
		string Description { get; set; }

		int Id { get; set; }

		string Name { get; set; }

		TreatmentScope Scope { get; set; }

		ToolingPartType ToolingPartType { get; set; }

		ToolingStatus ToolingStatus { get; set; }

		int CompanyIdForToolings { get; set; }

		List<int> ToolingIdList { get; set; }
	}
}
