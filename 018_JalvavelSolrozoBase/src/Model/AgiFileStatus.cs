namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Energumere la synchronicite Agi Fichier/Metafiles
    /// </summary>
    public enum AgiFileStatus
    {
        /// <summary>
        /// Le status dépend (probablement) du résultat de la methode readVers
        /// </summary>
        Undefined = -1,
        OK,
        Older,
        Newer
    }
}
