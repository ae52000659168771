using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// One stock dashboard indicator and its figures.
	/// </summary>
	public interface ISimpleIndicatorDto
	{
		StockIndicator Indicator { get; set; }
		SimpleIndicatorValueDto Value { get; set; }
	}
}
