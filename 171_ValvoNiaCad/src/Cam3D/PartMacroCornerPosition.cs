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
		BottomRight = 4
	}
}
