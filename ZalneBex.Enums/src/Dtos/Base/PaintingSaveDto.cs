using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A painting to save (BaseInfosApiClient.SavePaintingInfosIfNewAsync; 177's BaseInfosController.SavePaintings).
	/// </summary>
	public class PaintingSaveDto : IPaintingSaveDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public bool SymmetryX { get; set; }

		public bool SymmetryXY { get; set; }

		public bool SymmetryY { get; set; }

		public double Thickness { get; set; }

		public ToolingPartType ToolingPartType { get; set; }

		public ToolingStatus ToolingStatus { get; set; }

		public bool UnitaryBundle { get; set; }

		public int CompanyIdForToolings { get; set; }

		public List<int> ToolingIdList { get; set; }
	}
}
