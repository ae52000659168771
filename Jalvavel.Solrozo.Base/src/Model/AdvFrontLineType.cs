namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Types de fermeture pour Avancé ou Front Line
    /// </summary>
    public enum AdvFrontLineType
    {
        /// <summary>
        /// Fermeture tangentiel
        /// </summary>
        ExtraCut = 1,

        /// <summary>
        /// Fermeture ponctuel
        /// </summary>
        FrontLineCut = 2
    }
}
