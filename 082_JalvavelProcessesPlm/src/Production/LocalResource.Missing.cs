namespace Jalvavel.Processes.Plm.Production
{
    /// <summary>
    /// The production export's texts, read by their names from the LocalResource resource (whose .resx did not come
    /// with the commit: a read fails until it is there), as PartActionTraductions does.
    /// </summary>
    internal static class LocalResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Processes.Plm.Production.LocalResource", typeof(LocalResource).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string _006_NO_DATA_TO_BE_SENT_TO_THE_MACHINES => ResourceManager.GetString("_006_NO_DATA_TO_BE_SENT_TO_THE_MACHINES", Culture);

        internal static string _007_EXPORT_ENABLED => ResourceManager.GetString("_007_EXPORT_ENABLED", Culture);
    }
}
