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
        Png,
        // Other-version member: the format of the nesting image 082's Pni job export sends; own value (chosen).
        Tif = 4
    }
}
