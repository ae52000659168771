/// <summary>
/// The piece that DxfPartGraphics reads its hidden messages through. Like jm, it decodes nothing:
/// it hands the id on to the ResourceStrings runtime linked into this project.
/// </summary>
internal static class Codex
{
  public static string DecompressEntity(int id) => ResourceStrings.Get(id);
}
