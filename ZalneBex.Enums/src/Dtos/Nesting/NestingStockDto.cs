namespace ZalneBex.Nesting
{
	/// <summary>
	/// A nesting stock line as the back-end answers it (NestingStockDtoList).
	/// </summary>
	public class NestingStockDto
	{
	}
}
