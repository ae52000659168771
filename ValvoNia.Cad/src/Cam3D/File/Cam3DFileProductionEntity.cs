/*
 * A single production flag; All and ProductionFeedback share bit 0x1.
 */
using System;

namespace ValvoNia.Cad.Cam3D.File
{
	[Flags]
	public enum Cam3DFileProductionEntity
	{
		All = 0x_0_0000_0001,
		None = 0x_0_0000_0000,
		ProductionFeedback = 0x_0_0000_0001
	}
}
