/// <summary>
/// The piece that the hidden strings of this assembly are read through (as 100's z and 026's c). It decodes nothing:
/// it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class c
{
    public static string ae(int id) => ResourceStrings.Get(id);
}
