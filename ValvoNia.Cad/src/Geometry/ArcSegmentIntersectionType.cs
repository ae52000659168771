namespace ValvoNia.Cad.Geometry
{
	/// <summary>
	/// <para>Represents the intersection type between Arc and Segment.</para>
	/// </summary>
	public enum ArcSegmentIntersectionType
	{
		/// <summary>
		/// <para>No intersecion between arc and segment</para>
		/// </summary>
		Disjoint = 0,
		/// <summary>
		/// <para>One intersection between arc and segment</para>
		/// </summary>
		OnePoint = 1,
		/// <summary>
		/// <para>Two intersections between arc and segment</para>
		/// </summary>
		TwoPoints = 2
	}
}
