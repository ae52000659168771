namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    /// <summary>
    /// The text TemplatedAssembliesUpdater throws with when the built assembly of a template is missing, by its name in the
    /// Ressource resource (whose .resx did not come with the commit): its name in words (chosen).
    /// </summary>
    internal static class Ressource
    {
        internal static string EX_NullAssembly => "The assembly is null";
    }
}
