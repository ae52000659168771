namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Milling is the zero value; Unknown marks a tool path whose process is not set.
	/// </summary>
	public enum PartToolPathProcess
	{
		Unknown = -1,
		Milling = 0,
		// Process named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
		ResetProcess
	}
}
