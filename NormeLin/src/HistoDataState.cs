namespace NormeLin
{
    /// <summary>
    /// Etat des données d'une Row.
    /// </summary>
    public enum HistoDataState
    {
        /// <summary>
        /// Etat par defaut.
        /// </summary>
        Default
    }
}
