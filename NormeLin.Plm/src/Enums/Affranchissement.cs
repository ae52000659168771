/*
 * Three choices, Aucun 0, Cote 1, Longueur 2, each with a TradKeyWord text.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    public enum Affranchissement
    {
        [TradKeyWord("AUCUN")] Aucun = 0,
        [TradKeyWord("UN COTE")] Cote = 1,
        [TradKeyWord("COUPE DE LONGUEUR")] Longueur = 2,
    }
}
