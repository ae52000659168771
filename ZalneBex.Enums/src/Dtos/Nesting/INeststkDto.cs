using ValvoNia.Base.Enums;
using ZalneBex.Enums.Nesting;
using ZalneBex.Stock;

namespace ZalneBex.Nesting
{
	/// <summary>
	/// A nesting stock row (a part of a nesting taken from stock or to buy).
	/// </summary>
	public interface INeststkDto
	{
		int? ContractId { get; set; }

		NestingStockImportOrigin ImportFlag { get; set; }

		double? Length { get; set; }

		int? LocationId { get; set; }

		int? MaterialId { get; set; }

		int NestingId { get; set; }

		int? OriginId { get; set; }

		int? PlateOffcutId { get; set; }

		int ProfileId { get; set; }

		int? ProjectId { get; set; }

		int? Quantity { get; set; }

		StockType? StockType { get; set; }

		int? StorageId { get; set; }

		string TrackingNumber { get; set; }

		int? TreatmentId { get; set; }

		double? Width { get; set; }

		int Id { get; set; }

		int PurchaseRequestDetailNumber { get; set; }

		IStockArticleDto StockArticle { get; set; }

		int? StockArticleId { get; set; }

		int? TrackingId { get; set; }
	}
}
