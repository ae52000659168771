using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The stock back-end's answer to an automatic stock output run (StockMovementApiClient.RunAutoStockOutput).
	/// </summary>
	public class AutoStockOutputResponseDto : IAutoStockOutputResponseDto
	{
		public List<AutoStockOutputResultDto> Results { get; set; }

		public ZalneBex.Enums.ErrorCode ErrorCode { get; set; } = ZalneBex.Enums.ErrorCode.None;
	}
}
