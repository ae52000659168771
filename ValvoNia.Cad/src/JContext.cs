/// <summary>
/// The piece that PartChamferView reads its hidden property names through. Like jm, it decodes
/// nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class JContext
{
  public static string GetDef(int id) => ResourceStrings.Get(id);
}
