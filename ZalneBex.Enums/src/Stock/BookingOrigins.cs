using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// The attribute holds the stored origin keyword.
	/// </summary>
	public enum BookingOrigins
	{
		[TradKeyWordAttribute("MANUEL")]
		Manuel,
		[TradKeyWordAttribute("RECEPTION")]
		Delivery,
		[TradKeyWordAttribute("NESTING")]
		Nesting,
		/// <summary>Origin read from a row that holds no known origin (NormeLin.Base BookingMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
		Undefined = 3,
		/// <summary>Same as Manuel (the name Jalvavel.Logic's stock services use).</summary>
		Manual = Manuel,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		PackingList = 4,
		ManualStockOutput = 5,
		// A booking made by a stock movement (Jalvavel.Logic's BookingMapper, another version); own value (chosen).
		StockMovement = 6
	}
}
