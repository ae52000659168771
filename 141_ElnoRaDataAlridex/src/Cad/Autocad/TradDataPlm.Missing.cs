namespace ValvoNia.Base.Traductions
{
    /// <summary>
    /// The PLM data texts, read by their names from the TradDataPlm resource (whose .resx did not come
    /// with the commit: a read fails until it is there), as 082's PartActionTraductions does. No part
    /// holds it; only this part reads it, so it stays internal here.
    /// </summary>
    internal static class TradDataPlm
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("ValvoNia.Base.Traductions.TradDataPlm", typeof(TradDataPlm).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string All_Color => ResourceManager.GetString("All_Color", Culture);

        internal static string DRAWEXPORT_CLIPPED_CORNER_METHODE => ResourceManager.GetString("DRAWEXPORT_CLIPPED_CORNER_METHODE", Culture);
    }
}
