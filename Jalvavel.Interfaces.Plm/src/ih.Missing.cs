/// <summary>
/// The piece that the hidden strings of this assembly are read through (ih.ffq). It decodes nothing: it
/// hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class ih
{
  public static string ffq(int id) => ResourceStrings.Get(id);
}
