/// <summary>
/// The piece that the hidden strings of this assembly are read through (ActcutManager, AgiApplication). It
/// decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class bw
{
  public static string bbk(int id) => ResourceStrings.Get(id);
}
