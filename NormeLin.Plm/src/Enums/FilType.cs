/*
 * Three members numbered 0 to 2, each tagged with a TradKeyWord text.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    public enum FilType
    {
        [TradKeyWord("NORMAL")]
        Aucun = 0,
        [TradKeyWord("CORTEN")]
        Cote = 1,
        [TradKeyWord("WPS")]
        Longueur = 2,
    }

}
