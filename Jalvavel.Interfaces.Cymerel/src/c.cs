/// <summary>
/// The piece that the hidden strings of this assembly are read through (as 163's c and 100's z). It decodes nothing:
/// it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class c
{
    public static string cv(int id) => ResourceStrings.Get(id);
}
