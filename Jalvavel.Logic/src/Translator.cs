/// <summary>
/// The piece that InventoryService reads a hidden string through (Translator.GetString(id)); no part holds a copy.
/// Like ok.clk it decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class Translator
{
  public static string GetString(int id) => ResourceStrings.Get(id);
}
