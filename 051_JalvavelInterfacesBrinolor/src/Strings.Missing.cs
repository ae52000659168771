namespace Jalvavel.Interfaces.Brinolor
{
    /// <summary>
    /// The texts of this plug-in, read by their names from its Strings resource (whose .resx did not come with the
    /// commit: a read fails until it is there), as 130's Strings does.
    /// </summary>
    internal static class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Brinolor.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string NotFound => ResourceManager.GetString("NotFound", Culture);
    }
}
