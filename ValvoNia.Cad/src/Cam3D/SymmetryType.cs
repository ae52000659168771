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
		// Other-version member that 116's NordaVan export tests; own value.
		Duplex = 14, // chosen
		// Other-version members that 116's Zalmeto export tells a part's symmetry by; own values.
		NOSYMMETRY = 15, // chosen
		SYMMETRY_OX = 16, // chosen
		SYMMETRY_OY = 17, // chosen
		SYMMETRY_OX_OY = 18, // chosen
		// Other-version members that 116's Valsaro and Meba exports name; own values.
		WebOnly = 19, // chosen
		FlangeOnly = 20, // chosen
		Z = 21, // chosen
		// Other-version member that 116's Geka export names; own value.
		XY = 22, // chosen
		// Other-version names that 116's Danobat export reads.
		XAxisSymmetry = SymmetryX,
		YAxisSymmetry = SymmetryY,
		XYAxisSymmetry = SymmetryXY,
		// Other-version members by which 116's Telsazo export turns a nested part (system: across, half: across and along, full: along); own values.
		System = 23, // chosen
		Half = 24, // chosen
		Full = 25, // chosen
	}
}
