using System;
using ZalneBex.Enums.Stock;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock booking to save.
	/// </summary>
	public interface IBookingSaveDto : IStockArticleToCreateDto
	{
		DateTime BookingDateTime { get; set; }
		string Comment1 { get; set; }
		string Comment2 { get; set; }
		string Comment3 { get; set; }
		int CompanyId { get; set; }
		int? ContractId { get; set; }
		int Id { get; set; }
		double Length { get; set; }
		int? LocationId { get; set; }
		int? NestingId { get; set; }
		double? OptionOriginalQuantity { get; set; }
		BookingOrigins Origin { get; set; }
		int? PlateOffcutId { get; set; }
		int? ProjectId { get; set; }
		double Quantity { get; set; }
		BookingStatus Status { get; set; }
		int? TrackingId { get; set; }
		double Width { get; set; }
	}
}
