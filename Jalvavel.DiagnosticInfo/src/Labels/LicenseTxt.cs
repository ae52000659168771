namespace Jalvavel.DiagnosticInfo
{
    /// <summary>
    /// Labels of the licence file rows of the integrity tab; texts chosen here, in the French of
    /// the form.
    /// </summary>
    public static class LicenseTxt
    {
        public const string SERVER_KEY_FILE = "Fichier de clé serveur";
        public const string KEY_STILL_USED_BY_PLM_SERVICE = "Le fichier est encore utilisé par le service PLM.";
    }
}
