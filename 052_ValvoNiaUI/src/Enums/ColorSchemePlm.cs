using ValvoNia.Base.Attributes;

namespace ValvoNia.UI.Enums
{
    /// <summary>
    /// Each attribute gives the translation key shown for that scheme.
    /// </summary>
    public enum ColorSchemePlm
    {
        /// <summary>
        /// Colors scheme Blue.
        /// </summary>
        [TradKeyWord("Bleu")]
        Blue,

        /// <summary>
        /// Colors scheme Plm Office Like 2016.
        /// </summary>
        [TradKeyWord("Noir")]
        Sp2025,
    }
}
