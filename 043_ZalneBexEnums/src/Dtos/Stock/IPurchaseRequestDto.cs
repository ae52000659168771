namespace ZalneBex.Stock
{
	/// <summary>
	/// A purchase request.
	/// </summary>
	public interface IPurchaseRequestDto
	{
	}
}
