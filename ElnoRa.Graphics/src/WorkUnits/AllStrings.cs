/// <summary>
/// The outer piece of AssemblyPreviewWorkUnitSolid3D's hidden-string lookup (AllStrings.ih(bg.bu(id))); no part
/// holds a copy. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class AllStrings
{
  public static string ih(string text) => text;
}
