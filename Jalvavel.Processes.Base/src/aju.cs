/// <summary>
/// The piece that the back-end clients of this assembly read their hidden strings through. It decodes
/// nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class aju
{
  public static string lbq(int id) => ResourceStrings.Get(id);
}
