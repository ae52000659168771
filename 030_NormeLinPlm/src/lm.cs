/// <summary>
/// The piece that the hidden strings of this assembly are read through. It decodes nothing: it
/// hands the id on to the ResourceStrings runtime linked into this project. Some tables pass the
/// text shown beside the id as a second argument; the lookup still goes by the id alone.
/// </summary>
internal static class lm
{
  public static string iwe(int id) => ResourceStrings.Get(id);

  public static string iwe(int id, string shown) => ResourceStrings.Get(id);
}
