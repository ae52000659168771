using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.CamDrilling
{
    /// <summary>
    /// Null is 0 and means no face filter; the other values must stay in step with the four hole
    /// lists of ITrusquinsDiameterPart.
    /// </summary>
    public enum CamDrillingFaceFilter
    {
        [TradKeyWord("")]
        Null = 0,
        [TradKeyWord("Ame")]
        Web = 1,
        [TradKeyWord("Aile superieure")]
        TopFlange = 2,
        [TradKeyWord("Aile inferieure")]
        BottomFlange = 3,
        [TradKeyWord("Ame arriere")]
        BackWeb = 4,
        // Other-version names that NormeLin.Plm (030: Part_Row.UpdateDrilling.cs) reads; no part gives their values: chosen.
        NoFilter = 5
    }
}
