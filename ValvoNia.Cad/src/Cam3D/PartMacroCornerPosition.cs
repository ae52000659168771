namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Corner a macro applies to; Undefined is the zero default.
	/// </summary>
	public enum PartMacroCornerPosition
	{
		Undefined = 0,
		TopLeft = 1,
		BottomLeft = 2,
		TopRight = 3,
		BottomRight = 4,
		// Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
		North_Est = 5,
		North_West = 6,
		South_Est = 7,
		South_West = 8
	}
}
