namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The values match the low 16 bits of Usinage: Coupe 1 through Transformation 17.
    /// </summary>
    public enum Usinage_Maitre
    {
        Aucun = 0,
        Coupe = 1,
        Percage,
        Grugeage,
        Marquage,
        Pliage,
        Chanfrein,
        Contour,
        Cintrage,
        Scribing,
        Fraisage,
        /// <summary>
        /// Transformation is set to 17 here, matching Usinage.Transformation.
        /// </summary>
        Transformation = 17,
        Connexion = 7000000,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        DRAFT_MAITRE,
        D_MANUEL,
    }
}
