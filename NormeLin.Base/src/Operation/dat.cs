/// <summary>
/// The piece that the hidden strings of Operation_Row are read through (like ed). It decodes nothing: it
/// hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class dat
{
  public static string azm(int id) => ResourceStrings.Get(id);
}
