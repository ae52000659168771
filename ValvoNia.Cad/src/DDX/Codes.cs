namespace ValvoNia.Cad.DDX
{
    /// <summary>
    /// Keys of the metadata the EWX export puts on Cam3D items.
    /// </summary>
    internal static class Codes
    {
        /// <summary>
        /// The plane a macro copy is exported to (a PartPlane).
        /// </summary>
        internal const string K_PlaToEx = "K_PlaToEx";
    }
}
