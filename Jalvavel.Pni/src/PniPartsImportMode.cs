namespace Jalvavel.Pni
{
	/// <summary>
	/// Cam is 0, the default.
	/// </summary>
	public enum PniPartsImportMode
	{
		Cam,
		Cam3D,
		// Other-version modes that 082's Pni parts import runs by (parts, assemblies, update without overwriting, protocol V4); own values (chosen).
		Default = 2,
		Assembly = 3,
		UpdateAndDontOverwritePart = 4,
		ProtocoleV4 = 5
	}
}
