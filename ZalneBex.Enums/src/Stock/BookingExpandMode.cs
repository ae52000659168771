namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// Values combine as bits, with ProjectManagerStockArticle 9 = 1|8 and All 15.
	/// </summary>
	public enum BookingExpandMode
	{
		None = 0,
		ProjectManager = 1,
		Nesting = 2,
		Storage = 4,
		StockArticle = 8,
		ProjectManagerStockArticle = 9,
		All = 15,
		/// <summary>Expands the stock columns of a booking (NormeLin.Base Booking_Factory).</summary>
		Stock = 16,
		/// <summary>Expands the project columns of a booking (NormeLin.Base Booking_Factory).</summary>
		Projects = 32,
		/// <summary>Expands the product columns of a booking (NormeLin.Base Booking_Factory).</summary>
		Products = 64,
		/// <summary>Takes locked bookings in (NormeLin.Base Booking_Factory).</summary>
		Locked = 128,
		/// <summary>No expansion (IBookingProvider: "expansion is off").</summary>
		No = None,
		/// <summary>Expands the booking's contract, project and stock article (NormeLin.Base BookingMapper).</summary>
		Full = 256,
		/// <summary>Expands the booking's location, storage, tracking and plate offcut (NormeLin.Base BookingMapper).</summary>
		Nested = 512,
		/// <summary>Default expansion of NormeLin.Base BookingProvider.GetBookings.</summary>
		Packages = 1024,
		/// <summary>Expansion of the booking's location (NormeLin.Base BookingProvider).</summary>
		Location = 2048,
		/// <summary>Expanded results, IBookingProvider.GetBookings' default.</summary>
		Yes = 4096,
		/// <summary>Another version's names of None and All (062's IBookingRepository).</summary>
		NONE = None,
		ALL = All,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		/// <summary>Same as Products.</summary>
		Product = Products,
		Tracking = 4098,
		StockArticleExpand = 4099
	}
}
