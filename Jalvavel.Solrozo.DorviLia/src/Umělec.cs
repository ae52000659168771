/// <summary>
/// The piece that the hidden strings of this assembly are read through (the SolrozoCam Agi application). It decodes
/// nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class Umělec
{
    public static string Hodnota(int id) => ResourceStrings.Get(id);
}
