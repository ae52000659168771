using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public class OrderDetailProjectDto : IOrderDetailProjectDto
	{
		public ContractDto Contract { get; set; }
		public int? ContractId { get; set; }
		public int Id { get; set; }
		public int? NestingId { get; set; }
		public int? NestingNumber { get; set; }
		public int OrderDetailId { get; set; }
		public OrderDetailProjectProductionChange ProductionChange { get; set; }
		public ProjectDto Project { get; set; }
		public int? ProjectId { get; set; }
		public double Quantity { get; set; }

		public int NestingStockId { get; set; }
		public int? OrderId { get; set; }
		public int Paid { get; set; }

		// Other-version member that Jalvavel.Logic's DeliveryService (.CreateDelivery) reads; no provider or mapper of this version fills it.
		public string MachineCode { get; set; }

		// A copy that 053's order-line projects dialog edits (as StockLevelDto's).
		public object Clone() => MemberwiseClone();
	}
}
