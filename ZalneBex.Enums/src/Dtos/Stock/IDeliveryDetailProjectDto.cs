using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IDeliveryDetailProjectDto : IDto
	{
		IContractDto Contract { get; set; }
		int? ContractId { get; set; }
		int DeliveryDetailId { get; set; }
		int? NestingId { get; set; }
		int? NestingNumber { get; set; }
		IProjectDto Project { get; set; }
		int? ProjectId { get; set; }
		double Quantity { get; set; }

		// the quantity still to deliver to the project (053's delivery view models book it and check the delivered quantity against it)
		double QuantityToDeliver { get; set; }
	}
}
