using System.Collections.Generic;

namespace ZalneBex.Base
{
	/// <summary>
	/// A treatment.
	/// </summary>
	public interface ITreatmentDto
	{
		int Id { get; set; }
		string Name { get; set; }

		List<ToolingDto> Toolings { get; set; }
	}
}
