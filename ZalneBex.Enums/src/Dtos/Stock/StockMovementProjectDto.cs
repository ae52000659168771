using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A project that a stock movement is allotted to (StockMovementApiClient.GetStockMovementProjects).
	/// </summary>
	public class StockMovementProjectDto : IStockMovementProjectDto
	{
		public StockMovementProjectAllocationType AllocationType { get; set; }
		public int Order { get; set; }
		public IProjectDto Project { get; set; }
		public int ProjectId { get; set; }
		public int StockMovementId { get; set; }
		public double? Weight { get; set; }
	}
}
