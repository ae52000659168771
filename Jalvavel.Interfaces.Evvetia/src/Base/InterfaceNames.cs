namespace Jalvavel.Interfaces.Evvetia.Base
{
    /// <summary>
    /// Noms de l'interface
    /// </summary>
    static class InterfaceNames
    {
        private const string Namespace = "Jalvavel.Interfaces.Evvetia";

        /// <summary>
        /// Built from the namespace, giving "Jalvavel.Interfaces.Evvetia.ProjectImport"; renaming
        /// the namespace constant changes both identifiers.
        /// </summary>
        public const string ProjectImport = Namespace + "." + "ProjectImport";
        public const string FeedbackExport = Namespace + "." + "FeedbackExport";
    }
}
