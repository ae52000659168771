using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IOrderDetailProjectDto : IDto
	{
		ContractDto Contract { get; set; }
		int? ContractId { get; set; }
		int Id { get; set; }
		int? NestingId { get; set; }
		int? NestingNumber { get; set; }
		int OrderDetailId { get; set; }
		OrderDetailProjectProductionChange ProductionChange { get; set; }
		ProjectDto Project { get; set; }
		int? ProjectId { get; set; }
		double Quantity { get; set; }

		int NestingStockId { get; set; }
		int? OrderId { get; set; }
		int Paid { get; set; }

		// Other-version member that Jalvavel.Logic's DeliveryService (.CreateDelivery) reads; no provider or mapper of this version fills it.
		string MachineCode { get; set; }
	}
}
