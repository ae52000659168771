/// <summary>
/// The piece that the hidden strings of the graphics managers are read through. It decodes nothing: it
/// hands the id on to the ResourceStrings runtime linked into this project, as jm does.
/// </summary>
internal static class cds
{
  public static string fwd(int id) => ResourceStrings.Get(id);
}
