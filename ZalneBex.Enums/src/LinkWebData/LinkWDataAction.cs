/*
 * Kinds of data exchange action; every value except Get carries a translation key naming the flow
 * for display.
 */
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.LinkWebData
{
	public enum LinkWDataAction
	{
		/// <summary>
		/// Value 0 and the default, although its display key reads All.
		/// </summary>
		[TradKeyWordAttribute("All")]
		Unknown,
		[TradKeyWordAttribute("Purchase request export")]
		PurReqEx,
		[TradKeyWordAttribute("Stock order")]
		Order,
		[TradKeyWordAttribute("Stock delivery")]
		Delivery,
		[TradKeyWordAttribute("Stock entry")]
		Receipt,
		[TradKeyWordAttribute("Stock exit")]
		Issue,
		[TradKeyWordAttribute("Stock Inventory")]
		Inventory,
		[TradKeyWordAttribute("Order import")]
		ImpOrder,
		[TradKeyWordAttribute("MultiCommand Interface")]
		MultiCommand,
		[TradKeyWordAttribute("PNI Interface")]
		PniInterface,
		[TradKeyWordAttribute("PSR Interface")]
		PsrInterface,
		[TradKeyWordAttribute("API 2.0")]
		Api20,
		/// <summary>
		/// Takes 12, so the explicit 13 of Get follows on without a gap.
		/// </summary>
		[TradKeyWordAttribute("Stock internal movement")]
		InternalMov,
		/// <summary>Default action of a new NormeLin.Base Link_Web_Data_Row (another version); no part gives its value.</summary>
		Get = 13
	}
}
