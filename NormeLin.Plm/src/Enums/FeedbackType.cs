/*
 * Feedback kinds numbered -1 and 1 to 7, each with a TradKeyWord text; no member holds 0, so
 * default(FeedbackType) matches none, not Undefined.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    public enum FeedbackType
    {
        [TradKeyWord("Indefini")]
        Undefined = -1,
        [TradKeyWord("Envoye")]
        Sent = 1,
        [TradKeyWord("Usinage")]
        Tooling = 2,
        [TradKeyWord("Assemblage")]
        Assembly = 3,
        [TradKeyWord("Welding")]
        Welding = 4,
        [TradKeyWord("Treatment")]
        Treatment = 5,
        [TradKeyWord("Expedition")]
        Shipping = 6,
        [TradKeyWord("PRS")]
        PRS = 7,
    }
}
