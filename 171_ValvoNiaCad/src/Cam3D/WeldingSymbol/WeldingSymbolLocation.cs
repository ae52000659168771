using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
	/// <summary>
	/// Which parts receive weld symbols; the default (0) favours secondary parts.
	/// </summary>
	public enum WeldingSymbolLocation
	{
		[TradKeyWord("Priorite Pieces Secondaires")]
		PriorityOnSecondaries = 0,
		[TradKeyWord("Priorite Piece Maitre")]
		PriorityOnMainPart = 1,
		[TradKeyWord("Piece Maitre Seulement")]
		MainPartOnly = 2
	}
}
