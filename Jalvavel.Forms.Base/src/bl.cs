/// <summary>
/// The piece that the hidden strings of this assembly are read through. It decodes nothing: it
/// hands the id on to the StringTable runtime linked into this project.
/// </summary>
internal static class bl
{
    public static string bfi(int id) => StringTable.Get(id);
}
