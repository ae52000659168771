/// <summary>
/// The name another version's pieces read the hidden strings of this assembly through. It decodes
/// nothing: it hands the id on to the ResourceStrings runtime linked into this project, as lm does.
/// </summary>
internal static class MyModel
{
  public static string DataRowVirginField(int id) => ResourceStrings.Get(id);
}
