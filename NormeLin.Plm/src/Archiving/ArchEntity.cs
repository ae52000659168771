/*
 * Entity kinds for archive entries, numbered 0 to 7 with a TradKeyWord text each; None at 0 is
 * what default(ArchEntity) yields.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Archiving
{
    public enum ArchEntity
    {
        [TradKeyWord("")] None = 0,
        [TradKeyWord("affaire")] Project = 1,
        [TradKeyWord("MEF")] Fabjob = 2,
        [TradKeyWord("expedition")] Shipping = 3,
        [TradKeyWord("planification previsionnelle")] ProvPlanning = 4,
        [TradKeyWord("planification de production")] ProdPlanning = 5,
        [TradKeyWord("remonte de production")] FeedbackFbk = 6,
        [TradKeyWord("remonte de point")] FeedbackPnt = 7,
    }
}
