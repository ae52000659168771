namespace Jalvavel.GardaVan
{
    /// <summary>
    /// Texts of the message boxes of the options page.
    /// </summary>
    static class MSG
    {
        // Appended to the path that was not found.
        public const string NO_PATH = ": cartella non trovata.";
        public const string NO_CONN = "Database non trovato.";
        public const string CAP_RCONN = "Verifica database";
        public const string RCONN_NOK = "Connessione non riuscita.";
    }
}
