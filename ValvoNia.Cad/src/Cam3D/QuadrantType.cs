namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Values start at 1, so a zero value is not a named quadrant.
	/// </summary>
	public enum QuadrantType
	{
		Default = 1,
		BottomRight = 2,
		TopRight = 3,
		TopLeft = 4,
		// Other-version names that 121 (WA.DraneRa.Export) reads; no part gives their values: chosen.
		Horizontal = 5,
		FrontVertical = 6,
		FrontHorizontal = 7,
		Vertical = 8,
		Right = 9,
		// Other-version name that 116's PartUtils (Transformations' default quadrant) reads: chosen.
		rotate180 = 10, // chosen
		// Other-version members that 116's Velsato export options and tooling rows name (the fourth quadrant, quadrants 1-3); own values.
		Fourth = 11, // chosen
		Quadrant1 = 12, // chosen
		Quadrant2 = 13, // chosen
		Quadrant3 = 14, // chosen
		// Other-version members that 116's Valsaro and Meba export options and Meba's records name; own values.
		afibkpemcn = 15, // chosen
		LeftBottom = 16, // chosen
		LeftTop = 17, // chosen
		All = 18, // chosen
		First = 19, // chosen
		// Other-version member that 116's VelsatoABCM export options default to; own value.
		SENSTG = 15, // chosen
		// Other-version member that 116's Geka export options default to; own value.
		Q3 = 20, // chosen
		// Other-version member that 116's Danobat export options default to; own value.
		_90 = 21, // chosen
		// Other-version members that 116's Velsato AFPS export and its manual setup screen test (left/inner quadrants, top); own values.
		Left = 22, // chosen
		InnerLeft = 23, // chosen
		InnerRight = 24, // chosen
		Top = 25, // chosen
		// Other-version member that 116's Velsato TDK tooling rows (JalnoRa) tell a bar run reversed by, with Right; own value.
		Bottom = 26, // chosen
	}
}
