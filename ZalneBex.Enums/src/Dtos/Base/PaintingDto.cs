using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A painting.
	/// </summary>
	public class PaintingDto : IPaintingDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public bool SymmetryX { get; set; }

		public bool SymmetryXY { get; set; }

		public bool SymmetryY { get; set; }

		public double Thickness { get; set; }

		public ToolingStatus ToolingStatus { get; set; }

		public bool UnitaryBundle { get; set; }

		public List<ToolingDto> Toolings { get; set; }

		public ToolingPartType ToolingPartType { get; set; }
	}
}
