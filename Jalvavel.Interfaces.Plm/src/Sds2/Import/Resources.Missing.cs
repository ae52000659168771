namespace Jalvavel.Interfaces.Plm.Sds2.Import
{
    /// <summary>
    /// The SDS2 import's file filter, read by its name from the Resources resource, whose .resx did not come with the commit:
    /// a read fails until it is there (as the FNC import's Fnc_Interfaces_Str).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Plm.Sds2.Import.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string FILE_PLMSDSFILTER => ResourceManager.GetString("FILE_PLMSDSFILTER", Culture);
    }
}
