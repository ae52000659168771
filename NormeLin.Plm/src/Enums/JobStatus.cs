/*
 * Statuses run 1 to 3, so default(JobStatus), which is 0, names no status.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Define status of Fabjob
    /// </summary>
    public enum JobStatus
    {
        [TradKeyWord("CREATION")]
        Creation = 1,
        [TradKeyWord("PRODUCTION")]
        Production = 2,
        [TradKeyWord("FUSION")]
        Merge = 3,

    }
}
