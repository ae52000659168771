using System.Collections.Generic;
using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock article (StockManagementApiClient).
	/// </summary>
	public class StockArticleDto : IStockArticleDto
	{
		public bool DeleteThresholdsNotInList { get; set; }
		public IProfileDto EqualityProfile { get; set; }
		public string ExtKey { get; set; }
		public ArticleType ArticleType { get; set; }
		public int Id { get; set; }
		public IMaterialDto Material { get; set; }
		public int? MaterialId { get; set; }
		public string Name { get; set; }
		public int? PaintingId { get; set; }
		public int? PceId { get; set; }
		public IProductDto Product { get; set; }
		public int? ProductId { get; set; }
		public IProfileDto Profile { get; set; }
		public int? ProfileId { get; set; }
		public IEnumerable<IStorageThresholdDto> StorageThresholds { get; set; }
		public TreatmentDto Treatment { get; set; }
		public int? TreatmentId { get; set; }
		public IUnitDto ValuationUnit { get; set; }
		public int? ValuationUnitId { get; set; }

		public bool ThresholdFlag { get; set; }
	}
}
