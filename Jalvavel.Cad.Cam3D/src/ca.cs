using System.IO;

/// <summary>
/// The piece that MetadataRemover calls for packed data. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class ca
{
  public static void rq(Stream source, Stream target) => MetadataRemover.CopyStream(source, target);
}
