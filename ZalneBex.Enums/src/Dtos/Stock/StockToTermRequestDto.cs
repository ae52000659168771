using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class StockToTermRequestDto : IStockToTermRequestDto
	{
		public int CompanyId { get; set; }
		public DateTime DateEnd { get; set; }
		public DateTime DateStart { get; set; }
		public double Length { get; set; }
		public int? MaterialId { get; set; }
		public bool OnlyProducts { get; set; }
		public bool OnlyProfiles { get; set; }
		public int? ProductId { get; set; }
		public int? ProfileId { get; set; }
		public int? StockArticleId { get; set; }
		public int? TreatmentId { get; set; }
		public double Width { get; set; }
		public bool WithEquivalentProfile { get; set; }
		public bool WithWeight { get; set; }
	}
}
