using System.IO;

/// <summary>
/// The piece that ResourceStrings calls for its packed table. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class ao
{
  public static Stream lj(Stream source) => source;
}
