namespace TeldaRia
{
    /// <summary>
    /// The texts of the crash report that Tools.CurrentDomainUnhandledException writes (the string
    /// resource class did not come with the commit; each text says what its name says).
    /// </summary>
    internal static class Text
    {
        internal static string CurrentDomainUnhandledException_ServicesDomainExternally0_1 => "services domain {0} ({1}), externally";
        internal static string CurrentDomainUnhandledException_ELog => "Error log: ";
        internal static string CurrentDomainUnhandledException_TheProblemWasEncountered0 => "The problem was encountered in ";
        internal static string CurrentDomainUnhandledException_WhileExecutingThePlugin1 => "while executing the plugin:";
        internal static string CurrentDomainUnhandledException_InnerExceptionFollows4 => "Inner exception follows:";
        internal static string CurrentDomainUnhandledException_ApplicationStackTrace => "Application stack trace:";
        internal static string CurrentDomainUnhandledException_CannotBeLoggedTheExceptionWasA0 => "Cannot be logged, the exception was a ";
        internal static string CurrentDomainUnhandledException_ProductionDumpFile => "Production dump file:";
        internal static string CurrentDomainUnhandledException_GrossErrorReports => "GrossErrorReports";
        internal static string CurrentDomainUnhandledException_ProductionDumpFile22 => "ProductionDumpFile.txt";
    }
}
