using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Feedback
{
	/// <summary>
	/// Values are powers of two so they can be combined, while None is 0 and matches nothing.
	/// </summary>
	public enum FeedbackBarStockStatusFilter
	{
		[TradKeyWordAttribute("Aucun")]
		None,
		[TradKeyWordAttribute("Non traite")]
		NotProcessed = 1,
		[TradKeyWordAttribute("Fait")]
		Done = 2,
		[TradKeyWordAttribute("Enerreur")]
		Error = 4,
		[TradKeyWordAttribute("A valider")]
		ToBeChecked = 8,
		// Other-version members that 141's stock filter selectors (ElnoRa.Data.Alridex.Stock) offer; own values (chosen).
		All = 16,
		Late = 32,
		NoLate = 64
	}
}
