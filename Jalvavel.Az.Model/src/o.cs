using System.IO;

/// <summary>
/// The piece that ResourceStrings calls on its packed resource. It decodes nothing: it hands its input on unchanged.
/// </summary>
internal static class o
{
  public static MemoryStream oo(Stream source)
  {
    MemoryStream copy = new MemoryStream();
    source.CopyTo(copy);
    copy.Position = 0L;
    return copy;
  }
}
