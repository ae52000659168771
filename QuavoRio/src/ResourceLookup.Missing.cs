/// <summary>
/// Written piece (no part holds this class): the hidden-string lookup by id that the About box
/// reads a label through. It decodes nothing and hands the id on to the linked hidden-string
/// runtime (ResourceStrings), as 038's cp does.
/// </summary>
internal static class ResourceLookup
{
    internal static string LookupValue(int id) => ResourceStrings.Get(id);
}
