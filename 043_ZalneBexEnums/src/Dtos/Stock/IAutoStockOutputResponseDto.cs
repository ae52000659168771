using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The stock back-end's answer to an automatic stock output run (StockMovementApiClient.RunAutoStockOutput);
	/// its callers only pass it on and log it as JSON.
	/// </summary>
	public interface IAutoStockOutputResponseDto
	{
		List<AutoStockOutputResultDto> Results { get; set; }
	}
}
