namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Macro group number from 1 to 4; 0 means no group.
	/// </summary>
	public enum PartMacroGroup
	{
		Undefined = 0,
		Group1 = 1,
		Group2 = 2,
		Group3 = 3,
		Group4 = 4,
		/// <summary>Named by Jalvavel.Fnc (FncConverter macro conversion, another version); own values.</summary>
		Head = 5,
		CopeAngleable = 6,
		MillSpecial = 7,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		Corner = 8,
		Manufacturing = 9,
		// Other-version names that NormeLin.Plm (030: Part_Row.UpdateDrilling.cs) reads; no part gives their values: chosen.
		Drilling = 10,
		// Groups named by NormeLin.Plm's PartView (another version); own values (chosen).
		Bouttons,
		Marquage,
		// Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
		Connection = 13,
		MarkingSign = 14,
		// Other-version groups (codes 1-4) that 082's MacroFileReference reads macros into; own values (chosen).
		Line = 15,
		Bevel = 16,
		Caliper = 17,
		Hole = 18,
		// Other-version groups that 082 MacroAndCutChecker tells flange and web macros by; own values (chosen).
		Flange = 19,
		Web = 20,
		// Other-version groups that 082's CamProjectImportManager.ImportDstvCam (CopingMacroData: copings 1 and 2, notch 155) names; own values (chosen).
		COPING = 21,
		NOTCH = 22
	}
}
