/*
 * A combo-list entry type for order statuses, adding nothing to its base.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock.TradCombos
{
	class OrderStatus : TradComboListItem
	{
		public OrderStatus() : base()
		{
		}
	}
}
