using ValvoNia.Base.Attributes;

namespace NormeLin.Base.Enums
{
    /// <summary>
    /// Implicit values 0 to 2; TradKeyWord holds the translation key.
    /// </summary>
    public enum ProjectProductsMajorationType
    {
        [TradKeyWord("Par exces")]
        Excess,
        [TradKeyWord("Par defaut")]
        Default,
        [TradKeyWord("Mixte")]
        Mixed
    }
}
