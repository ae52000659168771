/// <summary>
/// The piece that the Tallalor export's hidden strings are read through (I18n.Get). It decodes nothing: it hands the id
/// on to the ResourceStrings runtime linked into this project, as ih does.
/// </summary>
internal static class I18n
{
  public static string Get(int id) => ResourceStrings.Get(id);
}
