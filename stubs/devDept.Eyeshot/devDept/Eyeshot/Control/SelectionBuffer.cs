// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Drawing;

namespace devDept.Eyeshot.Control
{
    /// <summary>
    /// The back buffer that entities are drawn into for picking. The renderer is a plain stand-in that draws no
    /// entity, so no entity is found and every pixel is empty.
    /// </summary>
    internal sealed class SelectionBuffer
    {
        public int[] GetEntityIndicesFromBmp(Rectangle box, bool firstOnly, byte[] rgbValues, int bpp, int stride)
        {
            return new int[0];
        }

        public Color GetPixel(int x, int y)
        {
            return Color.Empty;
        }
    }
}
