// The hidden-string piece that ConnectionTablesExplorer reads its texts through (in no part), written from its callers.
/// <summary>
/// It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project, as aps does
/// (the second number, the text's length, is not needed for that).
/// </summary>
internal static class apLad
{
  public static string faa(int id, int length) => ResourceStrings.Get(id);
}
