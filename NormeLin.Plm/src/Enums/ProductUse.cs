using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Lieu de consommation de chaque produits de la liasse
    /// </summary>
    public enum ProductUse
    {
        /// <summary>
        /// Atelier is 0, so by default a product is treated as consumed in the workshop.
        /// </summary>
        [TradKeyWord("ATELIER")]
        Atelier = 0,
        [TradKeyWord("MONTAGE")]
        Montage = 1,
    }

}
