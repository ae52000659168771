/*
 * Five analysis axes numbered 0 to 4, each tagged with a TradKeyWord text; Job at 0 is the default
 * value.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    public enum BalanceAnalysis
    {
        [TradKeyWord("Mise en fabrication")]
        Job = 0,
        [TradKeyWord("Type suivi")]
        FeedbackType = 1,
        [TradKeyWord("Imbrications")]
        Nestings = 2,
        [TradKeyWord("Operations")]
        Operations = 3,
        [TradKeyWord("Production")]
        Production = 4,
    }
}
