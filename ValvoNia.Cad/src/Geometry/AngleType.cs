namespace ValvoNia.Cad.Geometry
{
	/// <summary>
	/// <para>Represents the angle format.</para>
	/// </summary>
	public enum AngleType
	{
		/// <summary>
		/// <para>Angle expressed in degrees.</para>
		/// </summary>
		Degrees = 0,
		/// <summary>
		/// <para>Angle expressed in radians.</para>
		/// </summary>
		Radians = 1
	}
}
