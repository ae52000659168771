/*
 * Flags for base data entity kinds, one bit each, combinable in one value.
 */
using System;

namespace ValvoNia.Cad.Cam3D.File
{
	[Flags]
	public enum Cam3DFileBaseDataEntity
	{
		/// <summary>
		/// OR of all eleven bits, 0x001 through 0x400.
		/// </summary>
		All = 0x_0_0000_07FF,
		None = 0x_0_0000_0000,
		Profile = 0x_0_0000_0001,
		Material = 0x_0_0000_0002,
		Treatment = 0x_0_0000_0004,
		Painting = 0x_0_0000_0008,
		Country = 0x_0_0000_0010,
		Customer = 0x_0_0000_0020,
		Address = 0x_0_0000_0040,
		MaterialType = 0x_0_0000_0080,
		ProfileGroup = 0x_0_0000_0100,
		Product = 0x_0_0000_0200,
		ProductFamily = 0x_0_0000_0400
	}
}
