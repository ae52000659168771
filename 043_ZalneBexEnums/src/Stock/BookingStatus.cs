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
		Option,
		/// <summary>Every status: the no-filter value -1 that NormeLin.Base Booking_Factory reads.</summary>
		All = None,
		/// <summary>State read from a row that holds no known status (NormeLin.Base BookingMapper).</summary>
		Undefined = 2
	}
}
