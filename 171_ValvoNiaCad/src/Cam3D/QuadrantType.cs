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
	}
}
