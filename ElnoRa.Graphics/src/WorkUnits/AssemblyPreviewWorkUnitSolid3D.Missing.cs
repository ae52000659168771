using System;

namespace ElnoRa.Graphics.WorkUnits
{
	// RunEndPartialModeling (.RunStartPartialModeling) calls ten steps ls..mb by their obfuscated names; the pieces hold nine of them
	// (.CreateInlineSolid to .ToolpathsSolidCall3D, named in declaration order as the steps in .InitFolds3D are). The one missing sits where the hole data inlineCutSolids
	// (read by nothing) sits among the fields each step reads, and its body did not come with the commit.
	public sealed partial class AssemblyPreviewWorkUnitSolid3D
	{
		private void lx()
		{
			throw new NotSupportedException("AssemblyPreviewWorkUnitSolid3D.lx: its body did not come with the commit");
		}
	}
}
