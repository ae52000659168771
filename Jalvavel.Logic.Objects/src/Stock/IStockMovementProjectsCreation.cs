/*
 * Input for creating project allocations on one output movement: its id, a scrap weight and
 * per-project weights.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IStockMovementProjectsCreation : ILogicObject
    {
        int OutputStockMovementId { get; set; }
        double ScrapWeight { get; set; }
        List<IStockMovementProjectCreation> Projects { get; set; }
    }
}
