/// <summary>
/// The piece that this assembly's hidden strings (the company client's routes) are read through (no part holds it). It
/// decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class ef
{
    public static string bck(int id) => ResourceStrings.Get(id);
}
