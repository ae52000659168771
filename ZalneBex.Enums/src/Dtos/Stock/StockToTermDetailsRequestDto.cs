using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class StockToTermDetailsRequestDto
	{
		public int CompanyId { get; set; }
		public DateTime DateEnd { get; set; }
		public DateTime DateStart { get; set; }
		public double Length { get; set; }
		public bool RefreshCurrent { get; set; }
		public int StockArticleId { get; set; }
		public double Width { get; set; }
		public bool WithWeight { get; set; }
	}
}
