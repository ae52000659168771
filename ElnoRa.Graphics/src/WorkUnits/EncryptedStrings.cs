/// <summary>
/// The piece that BenchPreviewWorkUnitSolid3D reads its hidden strings through; no part holds a copy. It decodes
/// nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class EncryptedStrings
{
  public static string Get(int id) => ResourceStrings.Get(id);
}
