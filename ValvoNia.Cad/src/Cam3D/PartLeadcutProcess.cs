using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Cutting process for a lead cut; Undefined is the zero default.
	/// </summary>
	public enum PartLeadcutProcess
	{
		[TradKeyWord("Indefini")]
		Undefined = 0,
		[TradKeyWord("Oxycoupage")]
		Oxycutting = 1,
		[TradKeyWord("Plasma")]
		Plasma = 2,
		// Process named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
		None,
		// Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
		Cutting = 4,
	}
}
