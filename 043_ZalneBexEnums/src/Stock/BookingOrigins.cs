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
		Nesting
	}
}
