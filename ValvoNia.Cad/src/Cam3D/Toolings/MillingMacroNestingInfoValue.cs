namespace ValvoNia.Cad.Cam3D.Toolings
{
	/// <summary>
	/// Nesting option for milling macros; 0 means no.
	/// </summary>
	public enum MillingMacroNestingInfoValue
	{
		No = 0,
		Yes = 1,
		PincherOppositeSide = 2,
		// Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
		CompatibleDiabled = 3,
		Incompatible = 4,
		// Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
		Exclusive = 5,
	}
}
