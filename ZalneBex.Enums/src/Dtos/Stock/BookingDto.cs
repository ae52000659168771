using System;
using ValvoNia.Base.Enums;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock booking (BookingApiClient).
	/// </summary>
	public partial class BookingDto : IBookingDto
	{
		public DateTime BookingDateTime { get; set; }
		public string Comment1 { get; set; }
		public string Comment2 { get; set; }
		public string Comment3 { get; set; }
		public int CompanyId { get; set; }
		public IContractDto Contract { get; set; }
		public int? ContractId { get; set; }
		public string Description { get; set; }
		public string FabJobName { get; set; }
		public MefStatusFilter FabJobStatus { get; set; }
		public int Id { get; set; }
		public double Length { get; set; }
		public ILocationDto Location { get; set; }
		public int? NestingId { get; set; }
		public int? NestingNumber { get; set; }
		public double? OptionOriginalQuantity { get; set; }
		public BookingOrigins Origin { get; set; }
		public IPlateOffcutDto PlateOffcut { get; set; }
		public IProjectDto Project { get; set; }
		public int? ProjectId { get; set; }
		public double Quantity { get; set; }
		public BookingStatus Status { get; set; }
		public StockArticleDto StockArticle { get; set; }
		public int StockArticleId { get; set; }
		public StorageDto Storage { get; set; }
		public ITrackingDto Tracking { get; set; }
		public double Width { get; set; }

		public string TrackingNumber { get; set; }
	}
}
