using System.IO;

/// <summary>
/// The piece that da calls on its packed resource. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class dp
{
  public static Stream aex(Stream source) => source;
}
