/*
 * A combo-list entry type for price-enquiry statuses, with no members of its own.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock.TradCombos
{
	class PriceEnquiryStatus : TradComboListItem
	{
		public PriceEnquiryStatus() : base()
		{
		}
	}
}
