namespace Jalvavel.Interfaces.Plm.Valsaro.Export
{
	/// <summary>
	/// Pointing position
	/// </summary>
	[System.Serializable]
	public enum PointingPosition
	{
		/// <summary>
		/// Serializable; Left = 0, Middle = 1, Right = 2 by position.
		/// </summary>
		Left, Middle, Right
	}

	/// <summary>
	/// Unit standard
	/// </summary>
	[System.Serializable]
	public enum Unit
	{
		Milimeter,
		Inch
	}
}
