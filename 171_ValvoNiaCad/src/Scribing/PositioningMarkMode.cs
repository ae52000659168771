using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Scribing
{
    /// <summary>
    /// Length is 0 and is the default mode.
    /// </summary>
    public enum PositioningMarkMode
    {
        [TradKeyWord("Longueur")]
        Length,
        [TradKeyWord("Percages")]
        DrillingHoles
    }
}
