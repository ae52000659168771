using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The figures of a stock dashboard indicator: a main and a secondary value, and the stock
	/// levels behind them where the indicator lists some.
	/// </summary>
	public class SimpleIndicatorValueDto
	{
		public double Main { get; set; }
		public double Secondary { get; set; }
		public IEnumerable<IStockLevelDto> Data { get; set; }
	}
}
