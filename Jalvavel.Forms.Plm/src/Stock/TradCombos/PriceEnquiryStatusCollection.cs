/*
 * Builds combo lists of price-enquiry statuses, keyed by each enum value's integer and labelled
 * with its Trad keyword. One factory lists all three values, and the other lists only the current
 * status and the ones after it.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Forms.Plm.Stock.TradCombos
{
	class PriceEnquiryStatusCollection : TradComboList<PriceEnquiryStatus>
	{
		/// <summary>
		/// Lists Pending, Sent and Closed in that order, as a new list on each call.
		/// </summary>
		public static PriceEnquiryStatusCollection GetAll()
		{
			var collection = new PriceEnquiryStatusCollection();

			collection.AddNewItem((int)PriceEnquiryStatusValue.Pending, PriceEnquiryStatusValue.Pending.GetTradEnumKeyWord());
			collection.AddNewItem((int)PriceEnquiryStatusValue.Sent, PriceEnquiryStatusValue.Sent.GetTradEnumKeyWord());
			collection.AddNewItem((int)PriceEnquiryStatusValue.Closed, PriceEnquiryStatusValue.Closed.GetTradEnumKeyWord());

			return collection;
		}

		/// <summary>
		/// Pending gives three entries, Sent two and Closed one, so the status can stay or move
		/// forward but no earlier one is offered. Any other value returns an empty list instead of
		/// throwing.
		/// </summary>
		public static PriceEnquiryStatusCollection GetForPriceEnquiry(PriceEnquiryStatusValue status)
		{
			var collection = new PriceEnquiryStatusCollection();

			switch (status)
			{
				case PriceEnquiryStatusValue.Pending:
					collection.AddNewItem((int)PriceEnquiryStatusValue.Pending, PriceEnquiryStatusValue.Pending.GetTradEnumKeyWord());
					collection.AddNewItem((int)PriceEnquiryStatusValue.Sent, PriceEnquiryStatusValue.Sent.GetTradEnumKeyWord());
					collection.AddNewItem((int)PriceEnquiryStatusValue.Closed, PriceEnquiryStatusValue.Closed.GetTradEnumKeyWord());
					break;
				case PriceEnquiryStatusValue.Sent:
					collection.AddNewItem((int)PriceEnquiryStatusValue.Sent, PriceEnquiryStatusValue.Sent.GetTradEnumKeyWord());
					collection.AddNewItem((int)PriceEnquiryStatusValue.Closed, PriceEnquiryStatusValue.Closed.GetTradEnumKeyWord());
					break;
				case PriceEnquiryStatusValue.Closed:
					collection.AddNewItem((int)PriceEnquiryStatusValue.Closed, PriceEnquiryStatusValue.Closed.GetTradEnumKeyWord());
					break;
			}

			return collection;
		}
	}
}
