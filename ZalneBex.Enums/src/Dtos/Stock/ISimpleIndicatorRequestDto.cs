using System.Collections.Generic;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The stock dashboard indicators asked for.
	/// </summary>
	public interface ISimpleIndicatorRequestDto
	{
		List<StockIndicator> Indicators { get; set; }
	}
}
