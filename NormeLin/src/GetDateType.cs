namespace NormeLin
{
    /// <summary>
    /// Type de date à obtenir
    /// </summary>
    public enum GetDateType
    {
        /// <summary>
        /// Date de création
        /// </summary>
        Creation = 1,
        /// <summary>
        /// Date de modification
        /// </summary>
        Modification = 2,
        // Version date that NormeLin.Plm's PartView (another version) compares; own value (chosen).
        VER
    }
}
