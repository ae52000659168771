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
        // Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
        ModernDark = 2,
        Managua = 3,
        Pasadena = 4,
        VisualStudio2012Dark = 5,
        // Named by ElnoRa StyleButtonItem (another version); own value.
        Dean = 6,
        // Named by ElnoRa.Graphics ViewportAutocad2D (another version); own values (chosen).
        Default = 7,
        Custom = 8,
        // Named by QuavoRio's settings (017, another version) as their default; own value (chosen).
        PSSteel = 9,
        // Named by 011's path selector (another version) for its wait colour; own value (chosen).
        Dark = 10,
    }
}
