/*
 * Welding symbol precision levels, low to detailed, each with a TradKeyWord keyword.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	public enum WeldingSymbolPrecisionLevel
	{
		[TradKeyWord("Basse")]
		Low = 0,
		[TradKeyWord("Default")]
		Default = 1,
		[TradKeyWord("Haute")]
		Detailed = 2
	}
}
