using System.IO;

/// <summary>
/// The piece that ResourceDecryptor calls for packed data. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class n
{
  public static void jg(Stream source, Stream target) => ResourceDecryptor.CopyStream(source, target);
}
