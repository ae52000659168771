namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Purpose of a scribing line; PartEdge is 10, the last value.
	/// </summary>
	public enum PartScribingType
	{
		Undefined = 0,
		Manual = 1,
		Assembly = 2,
		Cut = 3,
		Marking = 4,
		Welding = 5,
		Bending = 6,
		Drilling = 7,
		Chamfer = 8,
		ErectionMark = 9,
		PartEdge = 10
	};
}
