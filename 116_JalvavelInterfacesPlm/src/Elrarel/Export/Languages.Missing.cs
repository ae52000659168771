namespace Jalvavel.Interfaces.Plm.Elrarel.Export
{
    /// <summary>
    /// The Elrarel export's texts (its name), read by name from the Languages resource, whose .resx did not come with the
    /// commit: a read fails until it is there (as the Tecnometal import's Language).
    /// </summary>
    internal static class Languages
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Plm.Elrarel.Export.Languages", typeof(Languages).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Export => ResourceManager.GetString("Export", Culture);
    }
}
