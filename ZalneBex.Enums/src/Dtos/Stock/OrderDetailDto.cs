using System.Collections.Generic;
using ZalneBex.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock back-end (Jalvavel.Processes.Base BackendApi clients).
	/// </summary>
	public class OrderDetailDto : IOrderDetailDto
	{
		public double? AdditionalCost { get; set; }
		public double? Amount { get; set; }
		public ContractDto Contract { get; set; }
		public int? ContractId { get; set; }
		public double DeliveredQuantity { get; set; }
		public int Id { get; set; }
		public double Length { get; set; }
		public int OrderDetailId { get; set; }
		public int OrderDetailNumber { get; set; }
		public OrderDetailProjectDtoList OrderDetailProjects { get; set; }
		public int OrderId { get; set; }
		public string OrderNumber { get; set; }
		public OrderStatusValue OrderStatus { get; set; }
		public double? Price { get; set; }
		public OrderDetailProductionChange ProductionChange { get; set; }
		public ProjectDto Project { get; set; }
		public int? ProjectId { get; set; }
		public PurchaseRequestDto PurchaseRequest { get; set; }
		public PurchaseRequestDetailDto PurchaseRequestDetail { get; set; }
		public int? PurchaseRequestDetailId { get; set; }
		public double Quantity { get; set; }
		public OrderDetailStatus Status { get; set; }
		public StockArticleDto StockArticle { get; set; }
		public int? StockArticleId { get; set; }
		public string Text { get; set; }
		public List<TrackingDto> Trackings { get; set; }
		public IUnitDto Unit { get; set; }
		public int? UnitId { get; set; }
		public string UnitName { get; set; }
		public double? Weight { get; set; }
		public double Width { get; set; }
	}
}
