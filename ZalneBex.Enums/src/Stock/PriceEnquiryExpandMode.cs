using System;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// There is no All member, so combinations are built by hand.
	/// </summary>
	[Flags]
	public enum PriceEnquiryExpandMode
	{
		None = 0,
		ProjectManager = 1,
		Users = 2,
		Details = 4,
		Suppliers = 8,
		HasDetails = 0x10,
		HasPriceResponse = 0x20,
		/// <summary>Adds the ids of the linked purchase requests (NormeLin.Base PriceEnquiry_Factory, another version); no part gives its value.</summary>
		IdPurchaseRequest = 0x40,
		/// <summary>Adds the ids of the linked subcontractings (NormeLin.Base PriceEnquiry_Factory, another version); no part gives its value.</summary>
		IdSubcontracting = 0x80,
		/// <summary>No expansion, as None (062's PriceEnquiryRepository, another version's name).</summary>
		WithoutExpand = None,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		PriceEnquirySuppliers = 256,
		Responses = 512,
		General = 1024,
		PENDs = 2048,
		/// <summary>Same as Details.</summary>
		detail = Details
	}
}
