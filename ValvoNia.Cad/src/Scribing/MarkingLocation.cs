using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Scribing
{
    /// <summary>
    /// Values run from 0 to 2 and decrease in how much secondary parts are favoured.
    /// </summary>
    public enum MarkingLocation
    {
        [TradKeyWord("Priorite Pieces Secondaires")]
        PriorityOnSecondaries,
        [TradKeyWord("Priorite Piece Maitre")]
        PriorityOnMainPart,
        [TradKeyWord("Piece Maitre Seulement")]
        MainPartOnly,
        // Other-version name that ValvoNia.Services.Cad (055, ScribingComputationOptions) sets as its default; a value of its own.
        Webside = 3,
        // Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
        Both = 4,
    }
}
