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
        Archived = 2,
        /// <summary>Filter of another version (NormeLin.Plm): no archive filter given (Fabjob_Factory and FabjobFilter_Factory filter only when the value differs from it); no part gives its value, chosen.</summary>
        Undefined = 3,
        /// <summary>Filter of another version (NormeLin.Plm): all fabrication jobs, whatever their archive state (Fabjob_Factory); no part gives its value, chosen.</summary>
        All = 4,
        /// <summary>Filter of another version (NormeLin.Plm): all projects, whatever their archive state (ProjectFilter_Factory filters only when the value differs from it); no part gives its value, chosen.</summary>
        ShowAll = 5,
        /// <summary>Filter of another version (NormeLin.Plm): the default filter of the fabrication-job list for nesting (Fabjob_Factory); no part gives its value, chosen.</summary>
        SmartNestingFilter = 6,
        /// <summary>Filters of another version that 141's MefStateFilterSelector offers (active fabrication jobs; those not archived); own values (chosen).</summary>
        None = 7,
        NotArchived = 8
    }
}
