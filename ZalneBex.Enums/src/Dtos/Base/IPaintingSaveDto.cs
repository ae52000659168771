using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A painting to save.
	/// </summary>
	public interface IPaintingSaveDto
	{
		int Id { get; set; }

		string Name { get; set; }

		bool SymmetryX { get; set; }

		bool SymmetryXY { get; set; }

		bool SymmetryY { get; set; }

		double Thickness { get; set; }

		ToolingPartType ToolingPartType { get; set; }

		ToolingStatus ToolingStatus { get; set; }

		bool UnitaryBundle { get; set; }

		int CompanyIdForToolings { get; set; }

		List<int> ToolingIdList { get; set; }
	}
}
