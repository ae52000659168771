namespace Jalvavel.Interfaces.Ixrevio.Import
{
    // The hidden-string lookup the options' header rows name; the part holds none, so each id is handed on to the linked
    // 133 ResourceStrings (a lookup fails at run time: expected).
    internal static class StringResources
    {
        internal static string LookupString(int id) => ResourceStrings.Get(id);
    }
}
