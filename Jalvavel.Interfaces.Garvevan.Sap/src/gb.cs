using System.IO;

/// <summary>
/// The piece that StringTable calls on its packed resource (as 198's q). It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class gb
{
    public static Stream ast(Stream source) => source;
}
