namespace SX
{
  /// <summary>
  /// The piece that DocumentService reads its hidden strings through (DT.GetText(id)); no part holds a copy. It
  /// decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
  /// </summary>
  internal static class DynamicText
  {
    public static string GetText(int id) => ResourceStrings.Get(id);
  }
}
