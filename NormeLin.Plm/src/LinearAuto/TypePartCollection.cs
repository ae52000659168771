namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Type de magasin alimentant la procedure de nesting
    /// </summary>
    public enum TypePartCollection
    {
        /// <summary>
        /// Type ordinaire
        /// </summary>
        Standard = 0,
        /// <summary>
        /// Type d'alimentation virtuel
        /// </summary>
        Equivalence = 1,
        /// <summary>
        /// Type d'alimentation virtuel
        /// </summary>
        Catalog = 2
    }
}
