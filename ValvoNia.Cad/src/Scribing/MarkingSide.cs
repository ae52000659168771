using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Scribing
{
    /// <summary>
    /// Automatic is 0. The other two set an explicit count of sides.
    /// </summary>
    public enum MarkingSide
    {
        [TradKeyWord("Automatique")]
        Automatic,
        [TradKeyWord("Deux cotes")]
        TwoEdges,
        [TradKeyWord("Quatre cotes")]
        FourEdges,
        // Other-version name that ValvoNia.Services.Cad (055, ScribingComputationOptions) sets as its default; a value of its own.
        Out = 3,
        // Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
        Both = 4,
        InSide = 5,
        OutSide = 6,
    }
}
