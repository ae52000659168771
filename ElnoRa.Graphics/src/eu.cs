/// <summary>
/// The piece that the hidden strings of this assembly are read through. It decodes nothing: it
/// hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class eu
{
  public static string bst(int id) => ResourceStrings.Get(id);

  public static string tcs(int id) => ResourceStrings.Get(id);
}
