/// <summary>
/// The piece that the hidden strings of this assembly are read through (no part holds it). It decodes nothing: it
/// hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class StringResources
{
    public static string GetString(int id) => ResourceStrings.Get(id);
}
