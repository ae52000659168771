using System;

namespace ElnoRa.Graphics.WorkUnits
{
	// RunEndPartialModeling (.4) calls ten steps ls..mb by their obfuscated names; the pieces hold nine of them
	// (.5 to .8, named in declaration order as the steps in .9 are). The one missing sits where the hole data kv
	// (read by nothing) sits among the fields each step reads, and its body did not come with the commit.
	public sealed partial class AssemblyPreviewWorkUnitSolid3D
	{
		private void lx()
		{
			throw new NotSupportedException("AssemblyPreviewWorkUnitSolid3D.lx: its body did not come with the commit");
		}
	}
}
