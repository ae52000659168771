using System;
using System.ComponentModel;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// These flags combine, e.g. Pending|Finished = 5.
	/// </summary>
	[Flags]
	public enum PriceEnquiryStatusFilter
	{
		[Description("Aucun")]
		None,
		[Description("en cours")]
		Pending = 1,
		[Description("Valide_")]
		Validated = 2,
		[Description("Termine")]
		Finished = 4,
		/// <summary>Leaves archived enquiries out (IPriceEnquiryProvider.GetPriceEnquiries' default).</summary>
		NotArchivedOnly = 8,
		/// <summary>Every status, archived ones too: no filter (IPriceEnquiryService.GetPriceEnquiries' default).</summary>
		All = Pending | Validated | Finished,
		/// <summary>No status given, as None (062's PriceEnquiryRepository, another version's name).</summary>
		Undefined = None,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		CurrencyPriceEnquiry = 16,
		// Other-version members that 141's stock filter selectors (ElnoRa.Data.Alridex.Stock) offer; own values (chosen).
		Warning = 32,
		Open = 64,
		OldWarning = 128,
		Done = 256,
		Closed = 512
	}
}
