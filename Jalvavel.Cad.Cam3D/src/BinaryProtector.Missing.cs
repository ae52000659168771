/// <summary>
/// The piece that this assembly's hidden strings (the round bar's and the standard channel's and I-beam's dimension keys) are
/// read through as BinaryProtector.pv (no part holds it). It decodes nothing: it hands the id on to the ResourceStrings runtime
/// linked into this project.
/// </summary>
internal static class BinaryProtector
{
    public static string pv(int id) => ResourceStrings.Get(id);
}
