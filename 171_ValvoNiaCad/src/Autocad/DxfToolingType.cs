using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Autocad {

    /// <summary>
    /// Undefined is 0; the TradKeyWord text is the label shown for each tooling kind. SloppedHole
    /// is labelled as an inclined hole.
    /// </summary>
    public enum DxfToolingType {

        [TradKeyWord("Indefini")]
        Undefined,

        [TradKeyWord("Contour")]
        Contour,

        [TradKeyWord("Marquage")]
        Marking,

        [TradKeyWord("Pliage")]
        Fold,

        [TradKeyWord("Scribing")]
        Scribing,

        [TradKeyWord("Fraisage")]
        Milling,

        [TradKeyWord("Ignore")]
        Ignore,

        [TradKeyWord("Leadcut")]
        Leadcut,

        [TradKeyWord("Percage")]
        Drilling,

        [TradKeyWord("Trou incline")]
        SloppedHole
    }
}
