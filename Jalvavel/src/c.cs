/// <summary>
/// The piece that the hidden strings of this assembly are read through (SolrozoCamRemoting). It decodes
/// nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class c
{
    public static string bx(int id) => ResourceStrings.Get(id);
}
