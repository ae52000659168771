/*
 * Names two font styles; Smooth is 0, the default value.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public enum FontStyle
    {
        Smooth = 0,
        Sharp = 1
    }
}
