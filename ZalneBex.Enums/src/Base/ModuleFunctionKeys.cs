/*
 * Fixed numeric keys of the stock module functions, all explicit except OrderDelivery and not in
 * numeric order.
 */
namespace ZalneBex.Enums.Base
{
	public enum ModuleFunctionKeys
	{
		Thresholds = 167,
		PurchaseRequests = 182,
		PriceEnquiries = 169,
		PriceResponse = 170,
		Orders = 171,
		/// <summary>
		/// Has no value of its own, so it takes 172, one past Orders.
		/// </summary>
		OrderDelivery,
		StockLevels = 173,
		StockToTerm = 174,
		Bookings = 175,
		Certificates = 176,
		StockInput = 177,
		StockOutput = 178,
		Inventory = 179,
		StockMovements = 180,
		AutoStockOutputs = 181
	}
}
