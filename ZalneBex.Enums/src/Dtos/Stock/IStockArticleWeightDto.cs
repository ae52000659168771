namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IStockArticleWeightDto
	{
		bool ExactPlateWeight { get; set; }
		double? Length { get; set; }
		int? MaterialId { get; set; }
		int PartId { get; set; }
		double PartWeight { get; set; }
		int? ProductId { get; set; }
		int? ProfileId { get; set; }
		double UnitaryWeight { get; set; }
		double? Width { get; set; }
	}
}
