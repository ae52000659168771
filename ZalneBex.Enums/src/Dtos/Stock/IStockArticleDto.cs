using System.Collections.Generic;
using ZalneBex.Base;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock article.
	/// </summary>
	public interface IStockArticleDto : IDto
	{
		bool DeleteThresholdsNotInList { get; set; }
		IProfileDto EqualityProfile { get; set; }
		string ExtKey { get; set; }
		ArticleType ArticleType { get; set; }
		int Id { get; set; }
		IMaterialDto Material { get; set; }
		int? MaterialId { get; set; }
		string Name { get; set; }
		int? PaintingId { get; set; }
		int? PceId { get; set; }
		IProductDto Product { get; set; }
		int? ProductId { get; set; }
		IProfileDto Profile { get; set; }
		int? ProfileId { get; set; }
		IEnumerable<IStorageThresholdDto> StorageThresholds { get; set; }
		TreatmentDto Treatment { get; set; }
		int? TreatmentId { get; set; }
		IUnitDto ValuationUnit { get; set; }
		int? ValuationUnitId { get; set; }

		bool ThresholdFlag { get; set; }
	}
}
