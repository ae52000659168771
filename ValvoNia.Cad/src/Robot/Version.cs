/*
 * Robot version choices, each with a TradKeyWord string. Automatic is zero and therefore the
 * default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Robot {
    public enum Version {
        [TradKeyWord("Automatique")]
        Automatic,
        [TradKeyWord("Fenlavan")]
        Fenlavan,
        [TradKeyWord("Robot FRC")]
        FRC,
        [TradKeyWord("Robot RAZ")]
        RAZ
    }
}
