/*
 * Identifier levels: Undefined -1, then Project 0 through Job 3; default(FeedbackDataIdentifier)
 * is Project, not Undefined.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    public enum FeedbackDataIdentifier
    {
        [TradKeyWord("Indefini")]
        Undefined = -1,

        [TradKeyWord("Affaire")]
        Project = 0,

        [TradKeyWord("Plan")]
        Drawing = 1,

        [TradKeyWord("Phase")]
        Phase = 2,

        [TradKeyWord("Job")]
        Job = 3
    }
}
