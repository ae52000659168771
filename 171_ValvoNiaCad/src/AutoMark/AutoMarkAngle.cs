using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.AutoMark {
    /// <summary>
    /// Horizontal is 0, so it is the default mark orientation.
    /// </summary>
    public enum AutoMarkAngle {

        [TradKeyWord("Horizontal")]
        Horizontal,

        [TradKeyWord("Vertical")]
        Vertical
    }
}
