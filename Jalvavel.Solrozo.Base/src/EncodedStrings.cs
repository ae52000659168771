/// <summary>
/// The hidden-string lookup that TechnologyRegDump reads its names through; no part holds a copy under this
/// name. It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class EncodedStrings
{
  public static string Get(int id) => ResourceStrings.Get(id);
}
