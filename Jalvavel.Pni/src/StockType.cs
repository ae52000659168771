using System;

namespace Jalvavel.Pni
{
    /// <summary>
    /// Purchase is 0 and the default. Serialized by value, so add new kinds only at the end.
    /// </summary>
    [Serializable]
    public enum StockType
    {
        Purchase,
        Order,
        Stock,
        Remnant,
        ProjectOrder,
        BookedProjectOrder,
        ProjectRemnant,
        LinearNestingStock,
        UnmanagedStock,
        OptionalRemnant,
        DrawingOrder,
        DrawingBooked,
        DrawingRemnant,
        PurchaseNotManaged,
        // Other-version member: the stock of a laser plate nesting, whose bar 082's Pni nestings import builds from its contours; own value (chosen).
        PlateLaser
    }
}
