namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Macro kind; stored values must stay fixed, so new kinds go at the end, like OldCoping.
	/// </summary>
	public enum PartMacroType
	{
		Coping = 0,
		Notch = 1,
		Milling = 2,
		Jalvavel = 3,
		Fold = 4,
		OldCoping = 5,
		Sp = 6,
		Drilling = 7,
		Marking = 8,
		Hole = 9,
		Tapping = 10,
		Robot = 11,
		None = 12,
		Pocket = 13,
		Default = 14,
		Drill = 15,
		LongitudinalCut = 16,
		// Other-version names that NormeLin.Plm (030: Part_Row.UpdateFlatStdProfile.cs, Part_Row.ConvertDoubleCutsToSawMacro.cs, Part_Row.UpdateMacro.cs) reads; no part gives their values: chosen.
		Cut = 17,
		Macro = 18,
		Unattended = 19,
		// Other-version members that NormeLin.Plm (Nestdet_Row) names; own value (chosen).
		Cope = 20,
		// Kinds named by NormeLin.Plm's Part folders (PartTool_Factory, PartView, another version); own values (chosen).
		SAWING,
		Unknown,
		// Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
		Free = 23,
		Optimised = 24,
		Profile = 25,
		// Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
		Codificated = 26,
		/// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
		SimpleTemplate = 27,
		/// <summary>Other-version kind of the operation macros whose notches 082's NotchTool replaces by tool holes; own value (chosen).</summary>
		OPERATION = 28,
		/// <summary>Other-version kind of the scribing macros (CRC, CSJ, ENC, ENH) that 082's AnglesCheckingPartAction counts as notches on the flange; own value (chosen).</summary>
		Scribing = 29,
		/// <summary>Other-version kind of the saw macro that 053's double-cut conversion (and 082's ConvertDoubleCutsPartAction) converts to; own value (chosen).</summary>
		Saw1 = 30,
	}
}
