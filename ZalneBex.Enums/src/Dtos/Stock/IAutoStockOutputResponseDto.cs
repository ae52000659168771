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

		/// <summary>Why a run gave no results (the back-end API's auto stock output route answers it); None when nothing failed.</summary>
		ZalneBex.Enums.ErrorCode ErrorCode { get; set; }
	}
}
