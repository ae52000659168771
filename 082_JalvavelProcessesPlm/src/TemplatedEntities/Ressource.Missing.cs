namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    /// <summary>
    /// The text TemplatedAssembliesUpdater throws with when the built assembly of a template is missing, read by its name
    /// from the Ressource resource (whose .resx did not come with the commit: a read fails until it is there), as TradEx.
    /// </summary>
    internal static class Ressource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Processes.Plm.TemplatedEntities.Ressource", typeof(Ressource).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string EX_NullAssembly => ResourceManager.GetString("EX_NullAssembly", Culture);
    }
}
