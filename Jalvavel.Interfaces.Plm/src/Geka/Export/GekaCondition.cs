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
		DPS, ALFA, GT,
		// Other-version member that the export writes its GK header for; own value.
		GK = 3, // chosen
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

		Auto,
		// Other-version member: no cutting technique (neither shear nor saw); own value.
		None = 3, // chosen
	}
}
