/*
 * Criteria for listing stock movements: optional company, date range, tracking name, storage and
 * location, with separate switches for input, output and inventory movements and for origin
 * details.
 */
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IStockMovementFilter : ILogicObject
    {
        int? CompanyId { get; set; }
        DateTime? StartDate { get; set; }
        DateTime? EndDate { get; set; }
        string TrackingName { get; set; }
        int? StorageId { get; set; }
        int? LocationId { get; set; }
        bool WithInputMovements { get; set; }
        bool WithOutputMovements { get; set; }
        bool WithInventoryMovements { get; set; }
        bool WithOriginDetails { get; set; }
    }
}
