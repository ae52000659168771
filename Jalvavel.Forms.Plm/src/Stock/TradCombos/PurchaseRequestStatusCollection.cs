/*
 * Builds combo lists of purchase-request statuses for Pending, Validated and Cleared, keyed by the
 * enum's integer value and labelled from Trad texts. GetAll and the parameterless
 * GetForPurchaseRequest differ only in their labels, while the overload narrows the list by the
 * current status.
 */
using ValvoNia.Base;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Forms.Plm.Stock.TradCombos
{
	class PurchaseRequestStatusCollection : TradComboList<PurchaseRequestStatus>
	{
		/// <summary>
		/// Uses general wording, with Cleared shown by the shared Canceled text.
		/// </summary>
		public static PurchaseRequestStatusCollection GetAll()
		{
			var collection = new PurchaseRequestStatusCollection();

			collection.AddNewItem((int)PurchaseRequestStatusValue.Pending, Trad.TradPurchaseRequest.NotTreat);
			collection.AddNewItem((int)PurchaseRequestStatusValue.Validated, Trad.TradPurchaseRequest.Treated);
			collection.AddNewItem((int)PurchaseRequestStatusValue.Cleared, Trad.CommonWord.Canceled);

			return collection;
		}

		/// <summary>
		/// Uses the same request-specific labels as the overload below, so a full list and a
		/// filtered one show matching text.
		/// </summary>
		public static PurchaseRequestStatusCollection GetForPurchaseRequest()
		{
			var collection = new PurchaseRequestStatusCollection();

			collection.AddNewItem((int)PurchaseRequestStatusValue.Pending, Trad.TradPurchaseRequest.ToTreat);
			collection.AddNewItem((int)PurchaseRequestStatusValue.Validated, Trad.TradPurchaseRequest.IsTreated);
			collection.AddNewItem((int)PurchaseRequestStatusValue.Cleared, Trad.TradPurchaseRequest.WithoutResponse);

			return collection;
		}

		/// <summary>
		/// Offers only the current status and the ones after it: Pending gives three entries,
		/// Validated two and Cleared one. Any other value leaves the list empty, so callers get no
		/// choice rather than an exception.
		/// </summary>
		public static PurchaseRequestStatusCollection GetForPurchaseRequest(PurchaseRequestStatusValue status)
		{
			var collection = new PurchaseRequestStatusCollection();

			switch (status)
			{
				case PurchaseRequestStatusValue.Pending:
					collection.AddNewItem((int)PurchaseRequestStatusValue.Pending, Trad.TradPurchaseRequest.ToTreat);
					collection.AddNewItem((int)PurchaseRequestStatusValue.Validated, Trad.TradPurchaseRequest.IsTreated);
					collection.AddNewItem((int)PurchaseRequestStatusValue.Cleared, Trad.TradPurchaseRequest.WithoutResponse);
					break;
				case PurchaseRequestStatusValue.Validated:
					collection.AddNewItem((int)PurchaseRequestStatusValue.Validated, Trad.TradPurchaseRequest.IsTreated);
					collection.AddNewItem((int)PurchaseRequestStatusValue.Cleared, Trad.TradPurchaseRequest.WithoutResponse);
					break;
				case PurchaseRequestStatusValue.Cleared:
					collection.AddNewItem((int)PurchaseRequestStatusValue.Cleared, Trad.TradPurchaseRequest.WithoutResponse);
					break;
			}

			return collection;
		}
	}
}
