/*
 * Optimization modes. None is zero, so an unset field means no optimization.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Robot {
    public enum Optimization {
        [TradKeyWord("Aucun")]
        None,
        [TradKeyWord("Manuel")]
        Manual,
        [TradKeyWord("Automatique")]
        Automatic
    }
}
