namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Whether a macro is the initial or final one; 0 means undefined.
	/// </summary>
	public enum PartMacroPosition
	{
		Undefined = 0,
		Initial = 1,
		Final = 2,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		Left = 3,
		// Other-version members that NormeLin.Plm (Nestdet_Row) names; own values (chosen).
		Back = 4,
		Front = 5,
		None = 6,
		Right = 7,
		// Positions named by NormeLin.Plm's Part folders (PartTool_Factory, PartView, another version); own values (chosen).
		TOP,
		BOTTOM,
		Position1,
		Position2,
		// Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
		End = 12,
		LeftFront = 13,
		RightFront = 14,
		Start = 15,
		// Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
		Flange1 = 16,
		Web = 17,
		// Other-version members that 116's Meba records tell a macro's side by; own values.
		Bottom = 18, // chosen
		Top = 19, // chosen
	}
}
