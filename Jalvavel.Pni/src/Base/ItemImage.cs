/*
 * Pairs an image format with the image data kept as a string; the debugger shows only the format.
 */
using System;
using System.Diagnostics;
#nullable disable

namespace Jalvavel.Pni.Base
{
  [Serializable]
  [DebuggerDisplay("{this.Format}")]
  public class ItemImage
  {
    private ImageFormat _Format;
    private String _Data;

    public ImageFormat Format { get => _Format; set => _Format = value; }
    public string Data { get => _Data; set => _Data = value; }
  }
}
