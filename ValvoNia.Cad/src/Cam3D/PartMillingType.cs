namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Milling kind; Unknown is the zero default.
	/// </summary>
	public enum PartMillingType
	{
		Unknown = 0,
		Pocketing = 1,
		Milling = 2,
		// Type named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
		Line,
		// Other-version members the 4.1.3 drafter (042) names; own values (chosen).
		LABEL,
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		Buried,
		Circular,
		MultiPath,
		NonCircular,
		XYZ,
	}
}
