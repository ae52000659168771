namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Only milling is defined for tool paths, and it is the zero value.
	/// </summary>
	public enum PartToolPathProcess
	{
		Milling = 0,
	}
}
