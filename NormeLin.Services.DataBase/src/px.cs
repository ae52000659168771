using System.IO;

/// <summary>
/// The piece that ResourceStreamDecoder calls on its packed payload. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class px
{
  public static void ddp(Stream source, Stream destination) => source.CopyTo(destination);
}
