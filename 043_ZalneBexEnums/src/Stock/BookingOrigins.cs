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
		Undefined = 3
	}
}
