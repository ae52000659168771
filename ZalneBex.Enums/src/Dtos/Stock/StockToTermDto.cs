using System.Collections.Generic;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class StockToTermDto : IStockToTermDto
	{
		public double CurrentQuantity { get; set; }
		public string CurrentQuantityThresholdMessage { get; set; }
		public double? CurrentWeight { get; set; }
		public double Length { get; set; }
		public double Width { get; set; }

		public StockArticleDto StockArticle { get; set; }

		public Dictionary<int, StockToTermWeekDto> Weeks { get; set; }
	}
}
