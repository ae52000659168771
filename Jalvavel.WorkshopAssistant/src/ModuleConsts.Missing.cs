namespace Jalvavel.WorkshopAssistant
{
    /// <summary>
    /// Written piece (no part holds it): the name of the workstation parameter (WSPARAM) that turns on the feedback
    /// screen's last-note column. The name did not come with the commit: its own name (chosen).
    /// </summary>
    internal static class ModuleConsts
    {
        internal const string WSPARAM_NOTE = nameof(WSPARAM_NOTE);
    }
}
