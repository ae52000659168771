/*
 * Builds the glyph outline for 'X' from two separate one-segment paths, the diagonals (10, 100) to
 * (90, 0) and (10, 0) to (90, 100).
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_X :
        Windows1252CharModeler
    {
        public Windows1252CharModeler_X(IStringModeler stringModeler) : base('X', stringModeler)
        {
        }

        protected internal override void GetSharpCurves()
        {
            var path = new Path2D(true);

            path.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(90, 0)));
            path.UpdateCurves(true);
            Paths.Add(path);

            // The second diagonal gets its own path because its start (10, 0) does not join the
            // first one's end (90, 0); the two cross at (50, 50).
            var pathway = new Path2D(true);

            pathway.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(90, 100)));
            pathway.UpdateCurves(true);
            Paths.Add(pathway);
        }
    }
}
