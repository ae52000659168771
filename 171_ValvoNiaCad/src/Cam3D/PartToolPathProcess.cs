namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Milling is the zero value; Unknown marks a tool path whose process is not set.
	/// </summary>
	public enum PartToolPathProcess
	{
		Unknown = -1,
		Milling = 0,
	}
}
