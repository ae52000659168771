/*
 * Builds the glyph outline for 'V' as one path of two segments that meet at (50, 0), midway
 * between the end points at x 10 and x 90 on y 100.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_V :
        Windows1252CharModeler
    {
        public Windows1252CharModeler_V(IStringModeler stringModeler) : base('V', stringModeler)
        {
        }

        protected internal override void GetSharpCurves()
        {
            var path = new Path2D(true);

            path.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(50, 0)));
            path.Curves.Add(new Segment2D(new Point2D(50, 0), new Point2D(90, 100)));
            path.UpdateCurves(true);
            Paths.Add(path);
        }
    }
}
