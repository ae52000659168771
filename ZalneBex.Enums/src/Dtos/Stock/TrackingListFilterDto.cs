using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class TrackingListFilterDto : ITrackingListFilterDto
	{
		public CertificateExpandMode CertificateExpandMode { get; set; }
		public int CompanyId { get; set; }
		public DateTime DateTime { get; set; }
		public DeliveryExpandMode DeliveryExpandMode { get; set; }
		public DimensionComparison DimensionComparison { get; set; }
		public TrackingExpandMode ExpandMode { get; set; }
		public double Length { get; set; }
		public int LocationId { get; set; }
		public int MaterialId { get; set; }
		public int? PlateOffcutId { get; set; }
		public int ProductId { get; set; }
		public int ProfileId { get; set; }
		public int StockArticleId { get; set; }
		public int StorageId { get; set; }
		public int TrackingId { get; set; }
		public int TreatmentId { get; set; }
		public double Width { get; set; }
		public bool WithPlateOffcutDetail { get; set; }
	}
}
