/*
 * Members are numbered 0 to 4 and named PCE_; only PCE_DES and PCE_APP carry a TradKeyWord text
 * other than their own name.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Commentaires auxquels un outillage peut s'appliquer
    /// </summary>
    public enum ShortCodeTooling
    {
        [TradKeyWord("Description")]
        PCE_DES = 0,
        [TradKeyWord("PCE_CMT1")]
        PCE_CMT1 = 1,
        [TradKeyWord("PCE_CMT2")]
        PCE_CMT2 = 2,
        [TradKeyWord("PCE_CMT3")]
        PCE_CMT3 = 3,
        [TradKeyWord("Commentaire 4")]
        PCE_APP = 4,
    }

}
