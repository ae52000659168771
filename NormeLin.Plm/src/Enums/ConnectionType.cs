/*
 * Connection modes Manual 0, Automatic 1, Handling 2, each with a TradKeyWord text.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    public enum ConnectionType
    {
        [TradKeyWord("Manuelle")] Manual = 0,
        [TradKeyWord("Automatique")] Automatic = 1,
        [TradKeyWord("Handling")] Handling = 2,
    }
}
