using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// ToProcess is 0 and is the default.
    /// </summary>
    public enum PartToolings
    {
        [TradKeyWord("Usiner")] ToProcess = 0,
        [TradKeyWord("Ne pas usiner")] DoNotProcess = 1,
        [TradKeyWord("Sous-traitance")] SubContract = 2
    }
}
