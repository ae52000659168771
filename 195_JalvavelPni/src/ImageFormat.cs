using System;

namespace Jalvavel.Pni
{
    /// <summary>
    /// Serializable, so reordering members shifts stored values.
    /// </summary>
    [Serializable]
    public enum ImageFormat
    {
        Bmp,
        Emf,
        Jpg,
        Png
    }
}
