namespace ZalneBex.Default.Entities.Common.Location;

/// <summary>
/// Written here: no part held it. Result shapes of the location queries.
/// </summary>
public class LocationResults
{
    /// <summary>
    /// A storage threshold with the name of its location.
    /// </summary>
    public sealed record ForStorageThreshold(int StorageThresholdId, string LocationName)
    {
        public ForStorageThreshold() : this(0, null!)
        {
        }
    }
}
