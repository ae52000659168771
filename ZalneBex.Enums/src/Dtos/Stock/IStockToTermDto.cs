using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockToTermDto
	{
		double CurrentQuantity { get; set; }
		string CurrentQuantityThresholdMessage { get; set; }
		double? CurrentWeight { get; set; }
		double Length { get; set; }
		double Width { get; set; }

		StockArticleDto StockArticle { get; set; }

		Dictionary<int, StockToTermWeekDto> Weeks { get; set; }
	}
}
