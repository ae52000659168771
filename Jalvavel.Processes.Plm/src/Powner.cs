/// <summary>
/// The piece that HanchAutoMarkManager reads its hidden strings through. It decodes nothing: it
/// hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class Powner
{
  public static string ezGetString(int id) => ResourceStrings.Get(id);
}
