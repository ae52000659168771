namespace Jalvavel.Processes.Plm.Com
{
    /// <summary>
    /// The texts of the PLM processes, by their names in the Message resource (whose .resx did not come with the commit):
    /// each its own name in words (chosen).
    /// </summary>
    internal static class Message
    {
        internal static string AddAdditionalQtyProcessText => "Adding the additional quantities";

        internal static string AutoclosingWindow => "Done: the window closes by itself";
    }
}
