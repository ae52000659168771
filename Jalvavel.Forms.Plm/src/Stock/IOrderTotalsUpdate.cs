/*
 * Internal contract for pushing order weight and amount totals and refreshing from details.
 */
namespace Jalvavel.Forms.Plm.Stock
{
	interface IOrderTotalsUpdate
	{
		void UpdateTotalWeight(double totalWeight);
		void UpdateTotalAmount(double totalAmount);
		void RefreshOrderFromDetails();
	}
}
