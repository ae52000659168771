/*
 * Ways of picking price responses automatically: None (0), then the cheapest supplier for the
 * whole enquiry, for each detail or for some details, and further modes from 4 to 6; the display
 * keys are translation keys.
 */
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	public enum PriceResponsesAutoSelectMode
	{
		[TradKeyWordAttribute("Aucune")]
		None,
		[TradKeyWordAttribute("DmdPrixSelectAuto Fournisseur Pour Demande")]
		CheapestSupplierForAllEnquiry = 1,
		[TradKeyWordAttribute("DmdPrixSelectAuto Fournisseur Par Tous Detail")]
		CheapestSupplierByEnquiryDetail = 2,
		[TradKeyWordAttribute("DmdPrixSelectAuto Fournisseur Par Certain Detail")]
		CheapestSupplierBySomeEnquiryDetail = 3,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		ForAll = 4,
		SelectLowestPrice = 5,
		SelectHighestOccurrenceOfSupplierCommonOnAll = 6
	}
}
