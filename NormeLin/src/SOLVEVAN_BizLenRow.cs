namespace NormeLin
{
    /// <summary>
    /// Interface d'une ligne portant une longueur de débit
    /// </summary>
    public interface SOLVEVAN_BizLenRow
    {
        /// <summary>
        /// Catégorie du profil
        /// </summary>
        string PrfCat { get; }

        /// <summary>
        /// Préfixe du profil
        /// </summary>
        string PrfPrefix { get; }

        /// <summary>
        /// Longueur de débit
        /// </summary>
        double BizLen { get; }
    }
}
