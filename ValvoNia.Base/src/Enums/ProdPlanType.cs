namespace ValvoNia.Base.Enums
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// The TradKeyWord strings are translation keys, not display text, so they must match entries
    /// in the translation set.
    /// </summary>
    public enum ProdPlanType
    {
        [TradKeyWord("Aucun")]
        NotAny = 0,
        [TradKeyWord("Mise en fabrication")]
        FabJob = 1,
        [TradKeyWord("Imbrication")]
        Nesting = 2,
        // Other-version (mixed) plan type that 053's send-to-production screen switches on; own value (chosen).
        mixte = 3
    }
}
