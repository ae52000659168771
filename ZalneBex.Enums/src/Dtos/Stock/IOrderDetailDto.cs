using System.Collections.Generic;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IOrderDetailDto : IDto
	{
		double? AdditionalCost { get; set; }
		double? Amount { get; set; }
		ContractDto Contract { get; set; }
		int? ContractId { get; set; }
		double DeliveredQuantity { get; set; }
		int Id { get; set; }
		double Length { get; set; }
		int OrderDetailId { get; set; }
		int OrderDetailNumber { get; set; }
		OrderDetailProjectDtoList OrderDetailProjects { get; set; }
		int OrderId { get; set; }
		string OrderNumber { get; set; }
		OrderStatusValue OrderStatus { get; set; }
		double? Price { get; set; }
		OrderDetailProductionChange ProductionChange { get; set; }
		ProjectDto Project { get; set; }
		int? ProjectId { get; set; }
		PurchaseRequestDto PurchaseRequest { get; set; }
		PurchaseRequestDetailDto PurchaseRequestDetail { get; set; }
		int? PurchaseRequestDetailId { get; set; }
		double Quantity { get; set; }
		OrderDetailStatus Status { get; set; }
		StockArticleDto StockArticle { get; set; }
		int? StockArticleId { get; set; }
		string Text { get; set; }
		List<TrackingDto> Trackings { get; set; }
		IUnitDto Unit { get; set; }
		int? UnitId { get; set; }
		string UnitName { get; set; }
		double? Weight { get; set; }
		double Width { get; set; }
	}
}
