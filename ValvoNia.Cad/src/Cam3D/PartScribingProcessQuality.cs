namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Scribing quality; Default is 0, so an unset value takes the default quality.
	/// </summary>
	public enum PartScribingProcessQuality
	{
		Default = 0,
		Low = 1,
		High = 2,
		// Quality named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
		Normal,
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		Bold,
		Coarse,
		Fine,
		None,
		Routing,
		Thin,
	}
}
