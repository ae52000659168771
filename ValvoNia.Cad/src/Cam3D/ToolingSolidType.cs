namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Represents a Tooling solid type that may vary depending on protection usage.
	/// </summary>
	public enum ToolingSolidType
	{
		/// <summary>
		/// <para>
		/// No toolings shall be visible
		/// </para>
		/// </summary>
		None = 0,
		/// <summary>
		/// <para>
		/// All toolings shall be visible
		/// </para>
		/// </summary>
		All = 1,
		/// <summary>
		/// <para>
		/// Only surface toolings shall be visible
		/// </para>
		/// </summary>
		SurfaceTooling = 2,
		/// <summary>
		/// <para>
		/// Only through toolings shall be visible
		/// </para>
		/// </summary>
		ThroughTooling = 3,
		/// <summary>
		/// <para>
		/// Only toolings in flange or web thickness shall be visible
		/// </para>
		/// </summary>
		FaceThicknessTooling = 4,
		// Other-version members that 082's part check (CheckPartProcess .cs, .CheckToolings, .AddExtraToolingSolid, .GetOffsetScribingSolid, .ApplicationProcess) sorts tooling solids by; no part gives their values: chosen.
		Undefined = 5,
		Positive = 6,
		Negative = 7,
		Tap = 8,
		Milling = 9,
		Scribing = 10,
		StandardCut = 11,
		StandardRecut = 12,
		Generic = 13
	}
}
