/// <summary>
/// The piece that the STEP import's hidden strings are read through (Ih.ffq, as this assembly's ih.ffq). It decodes nothing:
/// it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class Ih
{
  public static string ffq(int id) => ResourceStrings.Get(id);
}
