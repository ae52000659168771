using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// Documents is 16 and skips 8. All is 31, and AllExceptDocuments is 7.
	/// </summary>
	[Flags]
	public enum DeliveryExpandMode
	{
		None = 0,
		Order = 1,
		Employee = 2,
		Details = 4,
		Documents = 0x10,
		All = 0x1F,
		AllExceptDocuments = 7,
		/// <summary>Expands the trackings of the delivery lines (NormeLin.Base DeliveryProvider).</summary>
		Tracking = 0x20,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		DonTExpand = None,
		/// <summary>Same as None (the spelling Jalvavel.Logic's stock services use).</summary>
		NONE = None,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Basic = 64,
		ExpandOrder = 128,
		ExpandEmployee = 256,
		ExpandDeliveryDetails = 512,
		ExpandDocuments = 1024,
		DeliveryDetail = 2048,
		Delivery = 4096,
		OrderModifiedBy = 8192,
		// Other-version members that GarteVia.API's DeliveryController names in its route defaults; own values (chosen).
		Active = 16384,
		Archive = 32768,
		History = 65536
	}
}
