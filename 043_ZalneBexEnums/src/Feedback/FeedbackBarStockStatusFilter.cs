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
		ToBeChecked = 8
	}
}
