using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// One stock dashboard indicator and its figures.
	/// </summary>
	public class SimpleIndicatorDto : ISimpleIndicatorDto
	{
		public StockIndicator Indicator { get; set; }
		public SimpleIndicatorValueDto Value { get; set; }
	}
}
