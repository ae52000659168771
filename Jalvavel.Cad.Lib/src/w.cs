using System.IO;

/// <summary>
/// The piece that StreamDecryptor calls for packed data. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class w
{
  public static void cv(Stream source, Stream target) => StreamDecryptor.CopyStream(source, target);
}
