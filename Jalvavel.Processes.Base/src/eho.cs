/// <summary>
/// A piece that the price enquiry client of this assembly reads its hidden strings through. It decodes
/// nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class eho
{
  public static string gjzy(int id) => ResourceStrings.Get(id);
}
