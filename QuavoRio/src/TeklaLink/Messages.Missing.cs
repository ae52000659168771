namespace QuavoRio.TeklaLink
{
    /// <summary>
    /// Written piece (no file holds it): the messages the link shows when a selection or a filter finds
    /// nothing. Their texts did not come with the commit: each message is its translation key, its own
    /// name (chosen, as the Cam3D export's Strings).
    /// </summary>
    internal static class Messages
    {
        internal const string AssembliesNotFound = "AssembliesNotFound";
        internal const string NoAssembliesFiltered = "NoAssembliesFiltered";
        internal const string NoAssembliesSelected = "NoAssembliesSelected";
        internal const string NoModelsFiltered = "NoModelsFiltered";
        internal const string NoModelsSelected = "NoModelsSelected";
        internal const string NoPartsFiltered = "NoPartsFiltered";
        internal const string NoPartsSelected = "NoPartsSelected";
        internal const string NoPhasesFiltered = "NoPhasesFiltered";
        internal const string NoPhasesSelected = "NoPhasesSelected";
        internal const string NoStructureOpen = "NoStructureOpen";
        internal const string PartsNotFound = "PartsNotFound";
        internal const string PhasesError = "PhasesError";
        internal const string PhasesNotFound = "PhasesNotFound";
    }
}
