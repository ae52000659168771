/// <summary>
/// The piece that this part's hidden strings are fetched through. It decodes nothing: it hands the
/// id on to ResourceStrings (linked from Jalvavel.Az.Model), as cd.caa does in ValvoNia.Base.
/// </summary>
internal static class h
{
  public static string buk(int id) => ResourceStrings.Get(id);
}
