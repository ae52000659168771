namespace Jalvavel.Interfaces.Plm.Pcs.Import
{
    /// <summary>
    /// The PCS import's texts of another version (in no part; its name, from SR.Header), by name in the SR resource, whose
    /// .resx did not come with the commit: its name in words (chosen).
    /// </summary>
    internal static class SR
    {
        internal static class Header
        {
            internal static string Get_PcsToMach() => "PCS to machine import";
        }
    }
}
