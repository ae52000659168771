/*
 * Builds combo lists of order statuses with one entry each for Pending, Validated and Cleared,
 * keyed by the enum's integer value and labelled from Trad texts. GetAll and the parameterless
 * GetForOrder differ only in wording, while the overload filters by the current status.
 */
using ValvoNia.Base;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Forms.Plm.Stock.TradCombos
{
	class OrderStatusCollection : TradComboList<OrderStatus>
	{
		/// <summary>
		/// Uses general wording, with the Cleared entry shown by the shared Canceled text; each
		/// call returns a new list.
		/// </summary>
		public static OrderStatusCollection GetAll()
		{
			var collection = new OrderStatusCollection();

			collection.AddNewItem((int)OrderStatusValue.Pending, Trad.TradPurchaseOrder.NotOrder);
			collection.AddNewItem((int)OrderStatusValue.Validated, Trad.TradPurchaseOrder.OrderResponse);
			collection.AddNewItem((int)OrderStatusValue.Cleared, Trad.CommonWord.Canceled);

			return collection;
		}

		/// <summary>
		/// Same three values in the same order but with order-specific labels. These match the
		/// labels used by the filtering overload, so a full list and a filtered one show the same
		/// text.
		/// </summary>
		public static OrderStatusCollection GetForOrder()
		{
			var collection = new OrderStatusCollection();

			collection.AddNewItem((int)OrderStatusValue.Pending, Trad.TradPurchaseOrder.ToResponse);
			collection.AddNewItem((int)OrderStatusValue.Validated, Trad.TradPurchaseOrder.Ordered);
			collection.AddNewItem((int)OrderStatusValue.Cleared, Trad.TradPurchaseOrder.WithoutResponse);

			return collection;
		}

		/// <summary>
		/// Only the current status and the ones after it are offered, so a status never moves
		/// backwards: Pending offers three entries, Validated two, Cleared one. Any other
		/// value gives an empty list.
		/// </summary>
		public static OrderStatusCollection GetForOrder(OrderStatusValue status)
		{
			var collection = new OrderStatusCollection();

			// Entries keep the Pending, Validated, Cleared order, so in a non-empty list the first
			// entry is the current status.
			switch (status)
			{
				case OrderStatusValue.Pending:
					collection.AddNewItem((int)OrderStatusValue.Pending, Trad.TradPurchaseOrder.ToResponse);
					collection.AddNewItem((int)OrderStatusValue.Validated, Trad.TradPurchaseOrder.Ordered);
					collection.AddNewItem((int)OrderStatusValue.Cleared, Trad.TradPurchaseOrder.WithoutResponse);
					break;
				case OrderStatusValue.Validated:
					collection.AddNewItem((int)OrderStatusValue.Validated, Trad.TradPurchaseOrder.Ordered);
					collection.AddNewItem((int)OrderStatusValue.Cleared, Trad.TradPurchaseOrder.WithoutResponse);
					break;
				case OrderStatusValue.Cleared:
					collection.AddNewItem((int)OrderStatusValue.Cleared, Trad.TradPurchaseOrder.WithoutResponse);
					break;
			}

			return collection;
		}
	}
}
