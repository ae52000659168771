namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Scribing process; Undefined is the zero default.
	/// </summary>
	public enum PartScribingProcess
	{
		Undefined = 0,
		Milling = 1,
		Plasma = 2,
		Inkjet = 3,
		DotMarking = 4,
	}
}
