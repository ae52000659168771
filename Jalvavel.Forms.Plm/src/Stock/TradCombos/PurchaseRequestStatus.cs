/*
 * A combo-list entry type for purchase-request statuses, with nothing added to its base.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock.TradCombos
{
	class PurchaseRequestStatus : TradComboListItem
	{
		public PurchaseRequestStatus() : base()
		{
		}
	}
}
