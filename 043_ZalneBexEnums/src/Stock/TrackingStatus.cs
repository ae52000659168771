namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// InProgress is zero, so new trackings default to in progress.
    /// </summary>
    public enum TrackingStatus
    {
        InProgress,

        Cleared,
    }
}
