/*
 * Cutting technology choices. Automatic is zero, so an unset field selects it.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Robot {
    public enum Technology {
        [TradKeyWord("Automatique")]
        Automatic,
        [TradKeyWord("Plasma")]
        Plasma,
        [TradKeyWord("Oxycoupage")]
        Oxycutting
    }
}
