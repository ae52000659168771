namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class StockArticleWeightDto : IStockArticleWeightDto
	{
		public StockArticleWeightDto()
		{
		}

		/// <summary>
		/// The weight key of an article made of a profile and a material, at a length and width.
		/// </summary>
		public StockArticleWeightDto(int profileId, int materialId, double length, double width, bool exactPlateWeight)
		{
			ProfileId = profileId;
			MaterialId = materialId;
			Length = length;
			Width = width;
			ExactPlateWeight = exactPlateWeight;
		}

		/// <summary>
		/// The weight key of an article made of a product.
		/// </summary>
		public StockArticleWeightDto(int productId)
		{
			ProductId = productId;
		}

		public bool ExactPlateWeight { get; set; }
		public double? Length { get; set; }
		public int? MaterialId { get; set; }
		public int PartId { get; set; }
		public double PartWeight { get; set; }
		public int? ProductId { get; set; }
		public int? ProfileId { get; set; }
		public double UnitaryWeight { get; set; }
		public double? Width { get; set; }
	}
}
