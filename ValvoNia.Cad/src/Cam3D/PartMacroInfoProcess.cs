/*
 * Macro info processes starting at zero, each with a TradKeyWord keyword.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D
{
	public enum PartMacroInfoProcess
	{
		[TradKeyWord("Oxycoupage")]Oxycutting = 0,
		[TradKeyWord("Plasma")]Plasma = 1,
		[TradKeyWord("Fraisage")]Milling = 2,
	}
}
