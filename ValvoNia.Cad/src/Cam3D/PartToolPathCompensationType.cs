namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Side to which a tool path is offset; None means no offset.
	/// </summary>
	public enum PartToolPathCompensationType
	{
		Unknown = -1,
		None = 0,
		Left = 1,
		Right = 2,
		// Type named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
		NoCompensation
	}
}
