using System.IO;

/// <summary>
/// The piece that StringTable calls on its packed resource. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class ag
{
  public static Stream xx(Stream source) => source;
}
