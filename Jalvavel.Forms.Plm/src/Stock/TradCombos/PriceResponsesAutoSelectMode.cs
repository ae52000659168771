/*
 * A combo-list entry type for the price-responses auto-select mode, adding no members.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Stock.TradCombos
{
	class PriceResponsesAutoSelectMode : TradComboListItem
	{

		public PriceResponsesAutoSelectMode() : base()
		{
		}
	}
}
