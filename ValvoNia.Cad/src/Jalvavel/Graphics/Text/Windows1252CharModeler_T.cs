/*
 * Builds the glyph outline for 'T' from two separate one-segment paths, a bar along y 100 and a
 * stem along x 50.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_T :
        Windows1252CharModeler
    {
        public Windows1252CharModeler_T(IStringModeler stringModeler) : base('T', stringModeler)
        {
        }

        protected internal override void GetSharpCurves()
        {
            var path = new Path2D(true);

            path.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(90, 100)));
            path.UpdateCurves(true);
            Paths.Add(path);

            // The stem is a second path because it starts at (50, 100), not at the bar's end point
            // (90, 100).
            var stem = new Path2D(true);

            stem.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(50, 0)));
            stem.UpdateCurves(true);
            Paths.Add(stem);
        }
    }
}
