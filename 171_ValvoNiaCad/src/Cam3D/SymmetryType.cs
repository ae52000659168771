using System;

namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Mirror axes; SymmetryXY is 3, the bitwise OR of X (1) and Y (2).
	/// </summary>
	[Serializable]
	public enum SymmetryType
	{
		None = 0,
		SymmetryX = 1,
		SymmetryY = 2,
		SymmetryXY = 3,
		// Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
		All = 4,
		Horizontal = 5,
		Vertical = 6,
		// Other-version names that NormeLin.Plm (030: TrusquinsDiameterManager.cs) reads; no part gives their values: chosen.
		TrusquinsProcessRetournementGreen = 7,
		TrusquinsProcessRetournementOrange = 8,
		TrusquinsProcessRetournementRed = 9,
		// Other-version names that 121 (WA.DraneRa.Export) reads.
		X = SymmetryX,
		Y = SymmetryY,
		Both = SymmetryXY,
		// Other-version names that 116's PartUtils (SetTransformation) compares: chosen.
		noSymmetry = 10, // chosen
		mirrorX = 11, // chosen
		mirrorY = 12, // chosen
		mirrorXY = 13, // chosen
	}
}
