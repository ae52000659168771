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
		NotArchivedOnly = 8
	}
}
