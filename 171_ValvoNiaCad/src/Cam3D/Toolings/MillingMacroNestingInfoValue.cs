namespace ValvoNia.Cad.Cam3D.Toolings
{
	/// <summary>
	/// Nesting option for milling macros; 0 means no.
	/// </summary>
	public enum MillingMacroNestingInfoValue
	{
		No = 0,
		Yes = 1,
		PincherOppositeSide = 2
	}
}
