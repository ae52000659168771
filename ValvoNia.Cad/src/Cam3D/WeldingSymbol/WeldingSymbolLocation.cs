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
		MainPartOnly = 2,
		// Other-version members that 082's ComputeWeldingSymbolProcess/AddWeldingSymbolsAssemblyAction name; own values (chosen).
		Default = 3,
		LeftRight = 4,
		Above = 5,
	}
}
