using System.IO;

/// <summary>
/// The piece that StringLookup calls on its packed resource. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class q
{
  public static Stream ep(Stream source) => source;
}
