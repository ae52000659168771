using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Determine le flux de l'element
    /// </summary>
    public enum KeyassPartType
    {
        /// <summary>
        /// Type fabrique
        /// </summary>
        [TradKeyWord("Standard")]
        Standard = 0,
        /// <summary>
        /// Type aucune operation sur la piece
        /// </summary>
        [TradKeyWord("Sous-traitance")]
        SubContract = 1,
        /// <summary>
        /// Type achete
        /// </summary>
        [TradKeyWord("Stock")]
        InStock = 2,
        /// <summary>
        /// Type nomenclature
        /// </summary>
        [TradKeyWord("Nomenclature seule")]
        NomenclatureOnly = 3,
        /// <summary>
        /// SupplyOnly has no summary, unlike the other types. Values 0 to 4 must stay stable
        /// because they may be persisted.
        /// </summary>
        [TradKeyWord("Approvisionnement seul")]
        SupplyOnly = 4,
        // Other-version members that 053's part screen (FormPartManager) compares the part's kind with; own values.
        Model = 5, // chosen
        BuyForFabrication = 6 // chosen
    }
}
