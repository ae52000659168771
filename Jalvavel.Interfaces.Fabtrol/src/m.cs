/// <summary>
/// The piece that the hidden strings of this assembly are read through (as 100's z). It decodes nothing: it hands the
/// id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class m
{
    public static string jw(int id) => ResourceStrings.Get(id);
}
