namespace Jalvavel.Interfaces.Plm.Elrarel.Export
{
    /// <summary>
    /// The Elrarel export's texts (its name), by name in the Languages resource, whose .resx did not come with the
    /// commit: its name in words (chosen).
    /// </summary>
    internal static class Languages
    {
        internal static string Export => "Elrarel export";
    }
}
