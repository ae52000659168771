using ValvoNia.Base.Attributes;

namespace NormeLin.Plm
{
    /// <summary>
    /// None is -1, so a default-initialised field reads FlangeDown (0) rather than None.
    /// </summary>
    public enum UManagementAutorisation
    {
        None = -1,
        [TradKeyWord("Ailes en bas")]
        FlangeDown = 0,
        [TradKeyWord("Ailes en haut")]
        FlangeUp = 1,
        [TradKeyWord("Les deux")]
        Both = 2,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        WebUp = 3,
    }
}
