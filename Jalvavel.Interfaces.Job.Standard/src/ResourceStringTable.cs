// The hidden-string lookup that the export's screen and the export call as global::ResourceStringTable; no part holds it
// under that name. It decodes nothing: it hands the id on to the part's linked copy of 198's StringLookup.
internal static class ResourceStringTable
{
    public static string GetString(int id)
    {
        return StringLookup.GetString(id);
    }
}
