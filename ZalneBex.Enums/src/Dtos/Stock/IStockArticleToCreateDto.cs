namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockArticleToCreateDto
	{
		int? MaterialId { get; set; }
		string NewStockArticleExternalKey { get; set; }
		int NewStockArticleValuationUnitId { get; set; }
		int? ProductId { get; set; }
		int? ProfileId { get; set; }
		int StockArticleId { get; set; }
		int? TreatmentId { get; set; }
	}
}
