namespace ValvoNia.Cad.Ifc
{
    /// <summary>
    /// Module tags and texts of the IFC import's log entries.
    /// </summary>
    internal static class Consts
    {
        internal static class Debug
        {
            internal static class Msg
            {
                /// <summary>Module tag of information entries.</summary>
                internal const string INFO = "INFO";

                /// <summary>Entry written when the geometry step after the import of the parts fails.</summary>
                internal const string AfterInImportParts = "Error after the import of the parts (geometry)";
            }
        }
    }
}
