namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// The texts of this part read by their names from its Strings resource (whose .resx did not come with the commit: a
    /// read fails until it is there), as 051's and 130's Strings do. FormFoldingManager names its lock with one.
    /// </summary>
    internal static class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Forms.Plm.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Folding_Parameters => ResourceManager.GetString("Folding_Parameters", Culture);
    }
}
