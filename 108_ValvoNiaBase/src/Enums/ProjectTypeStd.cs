namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// Default is zero, so it is what a value that was never set reads as.
    /// </summary>
    public enum ProjectTypeStd
    {
        [TradKeyWord("Defaut")]
        Default = 0,
        [TradKeyWord("Standard")]
        Standard = 1,
        [TradKeyWord("Catalogue")]
        Catalog = 2,
        [TradKeyWord("Sous-traitance")]
        SubContracting = 3
    }
}
