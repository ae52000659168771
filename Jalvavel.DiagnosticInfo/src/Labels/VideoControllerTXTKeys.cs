namespace Jalvavel.DiagnosticInfo
{
    /// <summary>
    /// Labels (and keys) of the graphics card tab; texts chosen here, in the French of the form.
    /// </summary>
    public static class VideoControllerTXTKeys
    {
        public const string HEADER = "Informations sur la carte graphique";
        public const string NAME = "Nom";
        public const string NAME_CAPTION = "Description";
        public const string NAME_DRIVER_DATE = "Pilote";
        public const string DRIVER_DATE = "Date du pilote";
        public const string DRIVER_VERSION = "Version du pilote";
    }
}
