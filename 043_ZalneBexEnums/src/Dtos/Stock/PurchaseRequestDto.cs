namespace ZalneBex.Stock
{
	/// <summary>
	/// A purchase request (PurchaseRequestApiClient).
	/// </summary>
	public class PurchaseRequestDto : IPurchaseRequestDto
	{
	}
}
