namespace ZalneBex.Stock
{
	/// <summary>
	/// A line of a purchase request (PurchaseRequestApiClient).
	/// </summary>
	public class PurchaseRequestDetailDto
	{
	}
}
