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
        Mixed,
        // Majoration kinds of another version that NormeLin.Plm's shipping rows switch on; own values (chosen).
        None = 3,
        Percent = 4,
        Unity = 5,
        Accurate_percentage = 6,
        Ceiling_rounding = 7,
        Standard_rounding = 8,
        AllSuccessiveTypes = 9,
        AllSuccessiveTypesRounded = 10,
        // Types that NormeLin.Plm's PartView (another version) starts its tables with; own values (chosen).
        Product,
        ComNbRev,
        // The markup type that Jalvavel.Forms.Plm's part-product manager (053, another version) starts with; own value (chosen).
        CatalogMajoration = 13
    }
}
