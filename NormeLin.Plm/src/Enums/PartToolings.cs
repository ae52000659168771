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
        [TradKeyWord("Sous-traitance")] SubContract = 2,
        // Other-version member that 112's treatment screen (FormTreatmentManager) leaves out of its tooling list.
        Ghost = 3 // chosen
    }
}
