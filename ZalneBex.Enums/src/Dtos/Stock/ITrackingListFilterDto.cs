using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface ITrackingListFilterDto
	{
		CertificateExpandMode CertificateExpandMode { get; set; }
		int CompanyId { get; set; }
		DateTime DateTime { get; set; }
		DeliveryExpandMode DeliveryExpandMode { get; set; }
		DimensionComparison DimensionComparison { get; set; }
		TrackingExpandMode ExpandMode { get; set; }
		double Length { get; set; }
		int LocationId { get; set; }
		int MaterialId { get; set; }
		int? PlateOffcutId { get; set; }
		int ProductId { get; set; }
		int ProfileId { get; set; }
		int StockArticleId { get; set; }
		int StorageId { get; set; }
		int TrackingId { get; set; }
		int TreatmentId { get; set; }
		double Width { get; set; }
		bool WithPlateOffcutDetail { get; set; }
	}
}
