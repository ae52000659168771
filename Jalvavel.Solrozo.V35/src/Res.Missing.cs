namespace Jalvavel.Solrozo.V35
{
    /// <summary>
    /// The part's text resources, of which no .resx came. Each text says what its name says.
    /// </summary>
    internal static class Res
    {
        // The number format of a merged plate's index in its name: two digits, as the search for a free name gives up
        // at index 100.
        internal static string Platte => "00";

        internal static string AGIRIN_DISPOSE => "Closing the nesting file failed";

        internal static string VERSION_NOT_SUPPORTED => "Not supported by version {0}";
    }
}
