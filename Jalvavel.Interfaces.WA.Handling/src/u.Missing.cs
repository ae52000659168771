/// <summary>
/// The piece that this assembly's hidden strings (its resource name) are read through (no part holds it). It decodes nothing: it
/// hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class u
{
    public static string hr(int id) => ResourceStrings.Get(id);
}
