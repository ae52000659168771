/*
 * Tooling entity flags: thirteen part bits, then two assembly bits, combinable in one value.
 */
using System;

namespace ValvoNia.Cad.Cam3D.File
{
	[Flags]
	public enum Cam3DFileToolingsEntity
	{
		/// <summary>
		/// OR of all fifteen bits, 0x0001 through 0x4000.
		/// </summary>
		All = 0x_0_0000_7FFF,
		None = 0x_0_0000_0000,
		PartTooling = 0x_0_0000_0001,
		PartContour = 0x_0_0000_0002,
		PartHole = 0x_0_0000_0004,
		PartScribing = 0x_0_0000_0008,
		PartMarking = 0x_0_0000_0010,
		PartLeadcut = 0x_0_0000_0020,
		PartMilling = 0x_0_0000_0040,
		PartBreak = 0x_0_0000_0080,
		PartChamfer = 0x_0_0000_0100,
		PartDraft = 0x_0_0000_0200,
		PartMacro = 0x_0_0000_0400,
		PartFold = 0x_0_0000_0800,
		PartToolpath = 0x_0_0000_1000,
		AssemblyTooling = 0x_0_0000_2000,
		AssemblyWeld = 0x_0_0000_4000
	}
}
