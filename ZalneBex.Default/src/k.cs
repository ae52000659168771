using System.IO;

/// <summary>
/// The piece that ResourceDecryptor calls on its packed payload. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class k
{
  public static void anx(Stream source, Stream destination)
  {
    source.CopyTo(destination);
  }
}
