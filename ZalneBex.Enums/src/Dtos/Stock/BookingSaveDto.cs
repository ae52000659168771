using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock booking to save (BookingApiClient.SaveBookings).
	/// </summary>
	public class BookingSaveDto : IBookingSaveDto
	{
		public DateTime BookingDateTime { get; set; }
		public string Comment1 { get; set; }
		public string Comment2 { get; set; }
		public string Comment3 { get; set; }
		public int CompanyId { get; set; }
		public int? ContractId { get; set; }
		public int Id { get; set; }
		public double Length { get; set; }
		public int? LocationId { get; set; }
		public int? NestingId { get; set; }
		public double? OptionOriginalQuantity { get; set; }
		public BookingOrigins Origin { get; set; }
		public int? PlateOffcutId { get; set; }
		public int? ProjectId { get; set; }
		public double Quantity { get; set; }
		public BookingStatus Status { get; set; }
		public int StockArticleId { get; set; }
		public int? TrackingId { get; set; }
		public double Width { get; set; }

		public int? MaterialId { get; set; }
		public string NewStockArticleExternalKey { get; set; }
		public int NewStockArticleValuationUnitId { get; set; }
		public int? ProductId { get; set; }
		public int? ProfileId { get; set; }
		public int? TreatmentId { get; set; }
	}
}
