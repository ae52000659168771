/*
 * Two compensation sides. Right is zero and the default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Robot {
    public enum Compensation {
        [TradKeyWord("Droite")]
        Right,
        [TradKeyWord("Gauche")]
        Left
    }
}
