using System.Collections.Generic;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The stock dashboard indicators asked for, as the indicators route of the back-end API (177's IndicatorsController) reads them from its body.
	/// </summary>
	public class SimpleIndicatorRequestDto : ISimpleIndicatorRequestDto
	{
		public List<StockIndicator> Indicators { get; set; }
	}
}
