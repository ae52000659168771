/*
 * Ways a text filter can match, each with a French TradKeyWord string.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Step
{
    /// <summary>
    /// Values start at 1, so an unset FilterType, which is 0, matches no member.
    /// </summary>
    public enum FilterType
    {
        [TradKeyWord("Egal a")]
        Equals = 1,
        [TradKeyWord("Commence par")]
        StartWith = 2,
        [TradKeyWord("Contient")]
        Contain = 3,
        [TradKeyWord("Fini par")]
        EndWith = 4
    }
}
