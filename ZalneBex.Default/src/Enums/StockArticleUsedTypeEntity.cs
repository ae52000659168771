namespace ZalneBex.Default.Enums;

/// <summary>
/// Members are implicit from 0, so Unknown = 0 and NotUsed = 1.
/// </summary>
public enum StockArticleUsedTypeEntity
{
    /// <summary>
    /// Not used in Db, only for objects
    /// </summary>
    Unknown,

    NotUsed,

    HasMovementWithPrice,

    Used,
}
