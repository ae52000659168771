/*
 * Three modes Auto 0, Disable 1, Enable 2; Auto is the default.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    public enum TrimCutMode
    {
        [TradKeyWord("Automatique")] Auto = 0,
        [TradKeyWord("Desactive")] Disable = 1,
        [TradKeyWord("Activee")] Enable = 2
    }
}
