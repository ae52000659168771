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
		Plasma = 2
	}
}
