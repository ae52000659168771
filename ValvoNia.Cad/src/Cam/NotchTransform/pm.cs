/// <summary>
/// The piece that NotchTransform reads its hidden strings through (an id and a length). It decodes
/// nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class pm
{
  public static string fwd(int id, int length) => ResourceStrings.Get(id);
}
