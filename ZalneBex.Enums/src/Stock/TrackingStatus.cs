namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// InProgress is zero, so new trackings default to in progress.
    /// </summary>
    public enum TrackingStatus
    {
        InProgress,

        Cleared,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        AvailableInStock = 2,
        Available = 3,
        Pending = 4
    }
}
