/*
 * Builds the combo list of price-response auto-select modes. The alias keeps the enum apart from
 * the entry class of the same name in this namespace.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using AutoSelectModeValue = ZalneBex.Enums.Stock.PriceResponsesAutoSelectMode;

namespace Jalvavel.Forms.Plm.Stock.TradCombos
{
	class PriceResponsesAutoSelectModeCollection : TradComboList<PriceResponsesAutoSelectMode>
	{
		/// <summary>
		/// Returns a new list on each call, ordered None, lowest price, then highest supplier
		/// occurrence, with each entry keyed by its integer value.
		/// </summary>
		public static PriceResponsesAutoSelectModeCollection GetAll()
		{
			var collection = new PriceResponsesAutoSelectModeCollection();

			collection.AddNewItem((int)AutoSelectModeValue.None, AutoSelectModeValue.None.GetTradEnumKeyWord());
			collection.AddNewItem((int)AutoSelectModeValue.SelectLowestPrice, AutoSelectModeValue.SelectLowestPrice.GetTradEnumKeyWord());
			collection.AddNewItem((int)AutoSelectModeValue.SelectHighestOccurrenceOfSupplierCommonOnAll, AutoSelectModeValue.SelectHighestOccurrenceOfSupplierCommonOnAll.GetTradEnumKeyWord());

			return collection;
		}
	}
}
