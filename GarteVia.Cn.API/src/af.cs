/// <summary>
/// The piece that the hidden strings of this assembly are read through (DbParams, the scope factory, the OWIN logger). It
/// decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class af
{
  public static string fx(int id) => ResourceStrings.Get(id);
}
