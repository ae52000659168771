namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Represents a profile type.
	/// </summary>
	public enum ProfileType
	{ 
		/// <summary>
		/// <para>
		/// Unknown type.
		/// </para>
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// <para>
		/// Beam type.
		/// </para>
		/// </summary>
		Beam = 1,
		/// <summary>
		/// <para>
		/// Plate type.
		/// </para>
		/// </summary>
		Plate = 2,
		// Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
		BentStrip = 3,
		// Other-version member that ValvoNia.Services.Cad (055, LeadcutsHelper) names; a value of its own.
		Arc = 4,
		// Other-version member that ValvoNia.Services.Cad (055, PartBenchWithMagnetsExtensions) names; a value of its own.
		Linear = 5,
	}
}
