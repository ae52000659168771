using System;
using ValvoNia.Base.Enums;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock booking.
	/// </summary>
	public interface IBookingDto : IDto
	{
		DateTime BookingDateTime { get; set; }
		string Comment1 { get; set; }
		string Comment2 { get; set; }
		string Comment3 { get; set; }
		int CompanyId { get; set; }
		IContractDto Contract { get; set; }
		int? ContractId { get; set; }
		string Description { get; set; }
		string FabJobName { get; set; }
		MefStatusFilter FabJobStatus { get; set; }
		int Id { get; set; }
		double Length { get; set; }
		ILocationDto Location { get; set; }
		int? NestingId { get; set; }
		int? NestingNumber { get; set; }
		double? OptionOriginalQuantity { get; set; }
		BookingOrigins Origin { get; set; }
		IPlateOffcutDto PlateOffcut { get; set; }
		IProjectDto Project { get; set; }
		int? ProjectId { get; set; }
		double Quantity { get; set; }
		BookingStatus Status { get; set; }
		StockArticleDto StockArticle { get; set; }
		int StockArticleId { get; set; }
		StorageDto Storage { get; set; }
		ITrackingDto Tracking { get; set; }
		double Width { get; set; }

		string TrackingNumber { get; set; }
	}
}
