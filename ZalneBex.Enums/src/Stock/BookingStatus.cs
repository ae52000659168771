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
		Undefined = 2,
		/// <summary>Another version's name of None, the no-filter value (062's IBookingRepository).</summary>
		NONE = None,
		/// <summary>Same as Booking (the name Jalvavel.Logic's stock services use).</summary>
		Booked = Booking,
		/// <summary>Same as Option (the name Jalvavel.Logic's stock services use).</summary>
		NotBooked = Option,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		UnbookedStock = 3,
		Created = 4,
		// A booking to check (Jalvavel.Logic's BookingMapper, another version); own value (chosen).
		ToCheck = 3
	}
}
