/// <summary>
/// The piece that the hidden strings of this assembly are read through. It decodes nothing: it
/// hands the id on to the StringTable runtime of this assembly.
/// </summary>
internal static class l
{
  public static string tk(int id) => StringTable.Get(id);
}
