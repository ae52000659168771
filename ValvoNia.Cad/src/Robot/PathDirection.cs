/*
 * Four directions for a path, each with a French TradKeyWord string. FromBottomToTop is zero and
 * therefore the default.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Robot {
    public enum PathDirection {
        [TradKeyWord("De Bas en Haut")]
        FromBottomToTop,
        [TradKeyWord("De Haut en Bas")]
        FromTopToBottom,
        [TradKeyWord("Vers les bords")]
        ToEdges,
        [TradKeyWord("Depuis les bords")]
        FromEdges
    }
}
