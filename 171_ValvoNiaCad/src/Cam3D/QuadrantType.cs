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
	}
}
