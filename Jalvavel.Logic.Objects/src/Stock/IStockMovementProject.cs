/*
 * Allocates a stock movement to one project, at a given position, with an allocation type and
 * optional weight and scrap weight.
 */
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IStockMovementProject : ILogicObject
    {
        int StockMovementId { get; set; }
        int Order { get; set; }
        int ProjectId { get; set; }
        IProject Project { get; set; }
        StockMovementProjectAllocationType AllocationType { get; set; }
        double? Weight { get; set; }
        double? ScrapWeight { get; set; }
    }
}
