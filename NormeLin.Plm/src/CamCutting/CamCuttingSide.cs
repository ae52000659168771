using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.CamCutting
{
    /// <summary>
    /// Element d'une piece sur lequel appuyer un outillage
    /// </summary>
    public enum CamCuttingSide
    {
        /// <summary>
        /// Null is 0, so an uninitialised side means no side.
        /// </summary>
        [TradKeyWord("")]
        Null = 0,
        [TradKeyWord("Devant")]
        Front = 1,
        [TradKeyWord("Arriere")]
        Back = 2,
    }
}
