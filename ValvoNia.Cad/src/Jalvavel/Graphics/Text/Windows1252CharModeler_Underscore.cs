/*
 * Draws the underscore as a single horizontal stroke on the bottom edge, y = 0, from x = 20 to 80.
 * GetSharpCurves adds it to the inherited Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Drawing;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Underscore
        : Windows1252CharModeler
    {
        public Windows1252CharModeler_Underscore(IStringModeler stringModeler)
            : base('_', stringModeler)
        {
        }
        protected internal override void GetSharpCurves()
        {
            Path2D path = new Path2D(true);
            {
                path.Curves.Add(new Segment2D(new Point2D(20, 0), new Point2D(80, 0)));
                path.UpdateCurves(true);
                Paths.Add(path);
            }
        }
    }
}
