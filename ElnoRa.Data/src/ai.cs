/// <summary>
/// The piece that the hidden strings of this assembly are read through (as 038's cp). It decodes nothing: it hands the
/// id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class ai
{
    public static string cfe(int id) => ResourceStrings.Get(id);
}
