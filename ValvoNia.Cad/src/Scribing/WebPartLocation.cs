using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Scribing
{
    /// <summary>
    /// Default is 0. The other two members move web marks onto a flange.
    /// </summary>
    public enum WebPartLocation
    {
        [TradKeyWord("Defaut")]
        Default,
        [TradKeyWord("Aile superieure")]
        TransferOnTopFlange,
        [TradKeyWord("Aile inferieure")]
        TransferOnBottomFlange,
        // Other-version name that ValvoNia.Services.Cad (055, ScribingComputationOptions) sets as its default; a value of its own.
        Out = 3,
        // Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
        None = 4,
        TopOfMainPart = 5,
        BottomOfMainPart = 6,
    }
}
