using System.IO;

/// <summary>
/// The piece that ResourceStrings (linked from Jalvavel.Analysis.Services) calls on its packed resource. It decodes
/// nothing: it hands its input on unchanged.
/// </summary>
internal static class ao
{
  public static Stream lj(Stream source) => source;
}
