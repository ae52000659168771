using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class DeliveryDetailProjectDto : IDeliveryDetailProjectDto
	{
		public IContractDto Contract { get; set; }
		public int? ContractId { get; set; }
		public int DeliveryDetailId { get; set; }
		public int? NestingId { get; set; }
		public int? NestingNumber { get; set; }
		public IProjectDto Project { get; set; }
		public int? ProjectId { get; set; }
		public double Quantity { get; set; }

		public double QuantityToDeliver { get; set; }
	}
}
