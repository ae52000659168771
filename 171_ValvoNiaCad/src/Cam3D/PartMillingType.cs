namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Milling kind; Unknown is the zero default.
	/// </summary>
	public enum PartMillingType
	{
		Unknown = 0,
		Pocketing = 1,
		Milling = 2
	}
}
