namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    /// <summary>
    /// The texts the templated-entity updaters log, read by their names from the TradEx resource (whose .resx did not come
    /// with the commit: a read fails until it is there), as PartActionTraductions does.
    /// </summary>
    internal static class TradEx
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Processes.Plm.TemplatedEntities.TradEx", typeof(TradEx).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Updating => ResourceManager.GetString("Updating", Culture);

        internal static string ExceptionOccur => ResourceManager.GetString("ExceptionOccur", Culture);
    }
}
