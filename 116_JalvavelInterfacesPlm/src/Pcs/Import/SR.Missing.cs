namespace Jalvavel.Interfaces.Plm.Pcs.Import
{
    /// <summary>
    /// The PCS import's texts of another version (in no part; its name, from SR.Header), read by name from the SR resource,
    /// whose .resx did not come with the commit: a read fails until it is there (as the FNC import's Fnc_Interfaces_Str).
    /// </summary>
    internal static class SR
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Plm.Pcs.Import.SR", typeof(SR).Assembly);
                return resourceMan;
            }
        }

        internal static class Header
        {
            internal static string Get_PcsToMach() => ResourceManager.GetString("Header_PcsToMach");
        }
    }
}
