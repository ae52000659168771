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
		FaceThicknessTooling = 4
	}
}
