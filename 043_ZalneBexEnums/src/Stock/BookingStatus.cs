using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// None is -1, which leaves Booking at 0.
	/// </summary>
	public enum BookingStatus
	{
		[TradKeyWordAttribute("Aucun")]
		None = -1,
		[TradKeyWordAttribute("Reservation")]
		Booking,
		[TradKeyWordAttribute("Option")]
		Option
	}
}
