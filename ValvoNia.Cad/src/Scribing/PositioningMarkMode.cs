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
        DrillingHoles,
        // Other-version name that ValvoNia.Services.Cad (055, ScribingComputationOptions) sets as its default; a value of its own.
        Line = 2,
        // Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
        Division = 3,
        FromPart = 4,
    }
}
