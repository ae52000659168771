namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Type d'acces aux barres de stock
    /// </summary>
    public enum NestDorrevikAuto_Type
    {
        /// <summary>
        /// Type ordinaire
        /// </summary>
        NestDorrevikRow = 0,
        /// <summary>
        /// Type virtuel pour acceder au barres commerciales enregistrées dans la base de données
        /// </summary>
        Longueur_Commerciale = 1,
        /// <summary>
        /// Type virtuel pour les entrees saisies par l'utilisateur
        /// </summary>
        Barre_Manuelle = 2,
        /// <summary>
        /// Type virtuel pour l'integration d'un bundle de barres utilisees
        /// </summary>
        Bundle_Stock = 3,
        // Other-version member that LinearNestingBarAutoCollection names; own value (chosen).
        Standard = 4
    }
}
