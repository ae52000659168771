namespace Jalvavel.Pni
{
	/// <summary>
	/// Cam is 0, the default.
	/// </summary>
	public enum PniPartsImportMode
	{
		Cam,
		Cam3D
	}
}
