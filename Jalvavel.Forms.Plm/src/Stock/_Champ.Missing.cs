/// <summary>
/// The hidden-string table that the order creation dialog reads its texts through (no part holds it).
/// It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class _Champ
{
    public static string aicm(int id) => ResourceStrings.Get(id);
}
