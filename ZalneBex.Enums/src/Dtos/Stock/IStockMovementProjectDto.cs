using ZalneBex.Enums.Stock;
using ZalneBex.ProjectManager;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A project that a stock movement is allotted to.
	/// </summary>
	public interface IStockMovementProjectDto : IDto
	{
		StockMovementProjectAllocationType AllocationType { get; set; }
		int Order { get; set; }
		IProjectDto Project { get; set; }
		int ProjectId { get; set; }
		int StockMovementId { get; set; }
		double? Weight { get; set; }
	}
}
