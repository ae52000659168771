namespace NormeLin
{
    /// <summary>
    /// The texts of this assembly, read by their names from its Strings resource (which did not
    /// come with the commit: a read fails until it is there).
    /// </summary>
    internal static class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("NormeLin.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AcV => ResourceManager.GetString("AcV", Culture);
        internal static string AcW => ResourceManager.GetString("AcW", Culture);
        internal static string AcZ => ResourceManager.GetString("AcZ", Culture);
        internal static string YD => ResourceManager.GetString("YD", Culture);
        internal static string oP => ResourceManager.GetString("oP", Culture);
        internal static string ZM => ResourceManager.GetString("ZM", Culture);
    }
}
