namespace Jalvavel.Interfaces.Plm.Geka.Export
{
	/// <summary>
	/// Mach
	/// </summary>
	[System.Serializable]
	public enum Mach
	{
		/// <summary>
		/// Geka Mach and Unit share these names with other namespaces; qualify them when both are
		/// imported.
		/// </summary>
		DPS, ALFA, GT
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

	/// <summary>
	/// Cutting
	/// </summary>
	[System.Serializable]
	public enum Cutting
	{
		/// <summary>
		/// Serializable with implicit values: Shear is 0, Saw is 1, Auto is 2.
		/// </summary>
		Shear,

		Saw,

		Auto
	}
}
