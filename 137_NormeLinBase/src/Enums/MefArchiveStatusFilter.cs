using ValvoNia.Base.Attributes;

namespace NormeLin.Base.Enums
{
    /// <summary>
    /// Null, at -1, means no status filter; TradKeyWord holds the translation key.
    /// </summary>
    public enum MefArchiveStatusFilter
    {
        [TradKeyWord("Aucun")]
        Null = -1,
        [TradKeyWord("En cours")]
        InProgress = 0,
        [TradKeyWord("Mef terminee")]
        Finished = 1,
        [TradKeyWord("Mef archivee")]
        Archived = 2
    }
}
