namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Marking origin; the two automatic kinds match PartMarkingAuto's location split.
	/// </summary>
	public enum PartMarkingType
	{
		Undefined = 0,
		Manual = 1,
		AutomaticWithoutLocation = 2,
		AutomaticWithLocation = 3,
		Assembly = 4,
		ErectionMark = 5
	}
}
