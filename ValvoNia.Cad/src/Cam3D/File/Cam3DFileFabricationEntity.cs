/*
 * Fabrication flags Job and Item; All is their OR, 0x3.
 */
using System;

namespace ValvoNia.Cad.Cam3D.File
{
	[Flags]
	public enum Cam3DFileFabricationEntity
	{
		All = 0x_0_0000_0003,
		None = 0x_0_0000_0000,
		Job = 0x_0_0000_0001,
		Item = 0x_0_0000_0002
	}
}
