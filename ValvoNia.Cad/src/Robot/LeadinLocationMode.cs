/*
 * Picks the lead-in place by shortest or longest length. LowestLength is the default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Robot {
    public enum LeadinLocationMode {
        [TradKeyWord("Plus petite longueur")]
        LowestLength,
        [TradKeyWord("Plus grande longueur")]
        GreatestLength
    }
}
