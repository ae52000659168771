/*
 * Transformation flags of six single bits; Default has no bit set.
 */
using System;

namespace ValvoNia.Cad.Cam3D
{
	[Flags]
	public enum TransformationType
	{
		/// <summary>
		/// OR of all six bits.
		/// </summary>
		All = 0b_0_0000_0011_1111,
		Default = 0b_0,
		Symmetry = 0b_0_0000_0001,
		Rotation = 0b_0_0000_0010,
		Quadrant = 0b_0_0000_0100,
		Origin = 0b_0_0000_1000,
		Offset = 0b_0_0001_0000,
		Flip = 0b_0_0010_0000,
	}
}
