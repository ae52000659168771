using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A painting.
	/// </summary>
	public interface IPaintingDto
	{
		int Id { get; set; }

		string Name { get; set; }

		List<ToolingDto> Toolings { get; set; }

		ToolingPartType ToolingPartType { get; set; }
	}
}
