namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Scribing process; Undefined is the zero default.
	/// </summary>
	public enum PartScribingProcess
	{
		Undefined = 0,
		Milling = 1,
		Plasma = 2,
		Inkjet = 3,
		DotMarking = 4,
		// Process named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
		Scribing,
		// Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
		None = 6,
		// Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
		Autopuntteggiatura,
		Laser,
		Punching,
		VPunch,
	}
}
