/// <summary>
/// The piece that AssemblyPreviewWorkUnitSolid3D reads its hidden strings through (AllStrings.ih(bg.bu(id))); no
/// part holds a copy. It decodes nothing: it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class bg
{
  public static string bu(int id) => ResourceStrings.Get(id);
}
