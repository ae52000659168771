using System;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockToTermRequestDto
	{
		int CompanyId { get; set; }
		DateTime DateEnd { get; set; }
		DateTime DateStart { get; set; }
		double Length { get; set; }
		int? MaterialId { get; set; }
		bool OnlyProducts { get; set; }
		bool OnlyProfiles { get; set; }
		int? ProductId { get; set; }
		int? ProfileId { get; set; }
		int? StockArticleId { get; set; }
		int? TreatmentId { get; set; }
		double Width { get; set; }
		bool WithEquivalentProfile { get; set; }
		bool WithWeight { get; set; }
	}
}
