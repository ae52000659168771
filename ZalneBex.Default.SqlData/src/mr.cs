using System.IO;

/// <summary>
/// The piece that ResourceDecoder calls on its packed payload. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class mr
{
    public static void bcp(Stream source, Stream destination)
    {
        source.CopyTo(destination);
    }
}
