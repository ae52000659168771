namespace Jalvavel.DiagnosticInfo
{
    /// <summary>
    /// Labels (and keys) of the processor tab; texts chosen here, in the French of the form.
    /// </summary>
    public static class ProcessorTXTKeys
    {
        public const string HEADER_PROCESSOR = "Informations sur le processeur";
        public const string NAME = "Nom";
        public const string CAPTION = "Description";
        public const string PROCESSOR_IDENTITY = "Identifiant";
        public const string ARCHITECTURE = "Architecture";
        public const string PROCESSOR_MAX_CLOCK_SPEED = "Fréquence max (MHz)";
        public const string CORES = "Cœurs";
    }
}
