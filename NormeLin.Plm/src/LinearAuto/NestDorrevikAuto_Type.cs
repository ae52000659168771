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
        Standard = 4,
        // Other-version member that 053's manual bar choice (FormSelectManualBarManager) compares a stock entry's type with (a bar
        // whose stock is the input of an earlier bar, its items counted once); nothing of this version gives it; own value (chosen).
        DORREVIK_INPUT_PART = 5
    }
}
