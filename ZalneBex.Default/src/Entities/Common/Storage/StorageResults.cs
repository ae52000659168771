namespace ZalneBex.Default.Entities.Common.Storage;

/// <summary>
/// Written here: no part held it. Result shapes of the storage queries.
/// </summary>
public class StorageResults
{
    /// <summary>
    /// A storage threshold with the name of its storage.
    /// </summary>
    public sealed record ForStorageThreshold(int StorageThresholdId, string StorageName)
    {
        public ForStorageThreshold() : this(0, null!)
        {
        }

        /// <summary>
        /// The column names of the fields, for mapping query results onto this shape.
        /// </summary>
        public static class Optional
        {
            public const string StorageThresholdId = nameof(StorageThresholdId);
            public const string StorageName = nameof(StorageName);
        }
    }
}
