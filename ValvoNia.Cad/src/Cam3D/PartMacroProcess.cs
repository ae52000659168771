using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Macro process; 0 is Unknown, and the HD variants sit apart from their base processes as 3
	/// and 4.
	/// </summary>
	public enum PartMacroProcess
	{
		[TradKeyWord("Indefini")]
		Unknown = 0,
		[TradKeyWord("Oxycoupage")]
		Oxycutting = 1,
		[TradKeyWord("Plasma")]
		Plasma = 2,
		[TradKeyWord("Oxycoupage HD")]
		OxycuttingHD = 3,
		[TradKeyWord("Plasma HD")]
		PlasmaHD = 4,
		[TradKeyWord("Fraisage")]
		Milling = 5,
		/// <summary>Named by Jalvavel.Fnc (FncConverter macro conversion, another version); own values.</summary>
		None = 6,
		Triangle = 7,
		Cone = 8,
		Saw = 9,
		AngleableSaw = 10,
		// Other-version processes that NormeLin.Plm (030, MacroHelper) reads, with values of their own.
		Punch = 11,
		CutTool = 12,
		// Other-version names that NormeLin.Plm (030: Part_Row.ConvertDoubleCutsToSawMacro.cs, Part_Row.UpdateMacro.cs) reads; no part gives their values: chosen.
		Bending = 13,
		Laser2D = 14,
		Nothing = 15,
		// Other-version process (equipment code 3) that 082's MacroFileReference reads macros of; own value (chosen).
		GeneralCutting = 16
	}
}
