using ZalneBex.Enums.Base;
using System.Collections.Generic;

namespace ZalneBex.Base
{
	/// <summary>
	/// A treatment.
	/// </summary>
	public interface ITreatmentDto : IDto
	{
		int Id { get; set; }
		string Name { get; set; }

		List<ToolingDto> Toolings { get; set; }

		// held by TreatmentDto (the one implementation); 053's stock view models read it through this interface
		string Description { get; set; }
	}
}
