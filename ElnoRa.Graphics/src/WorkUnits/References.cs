/// <summary>
/// The piece that AssemblyPreviewWorkUnitSolid3D (.GenerateMillingSolids) reads its hidden strings through; no part holds a copy. It
/// decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class References
{
  public static string bsu(int id) => ResourceStrings.Get(id);
}
