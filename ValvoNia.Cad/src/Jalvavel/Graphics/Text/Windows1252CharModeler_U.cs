/*
 * Builds the glyph outline for 'U' as one path of five segments running from (10, 100) down to y
 * 0, across and back up to (90, 100).
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_U :
        Windows1252CharModeler
    {
        public Windows1252CharModeler_U(IStringModeler stringModeler) : base('U', stringModeler)
        {
        }

        protected internal override void GetSharpCurves()
        {
            var path = new Path2D(true);

            path.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(10, 30)));
            // The corners are cut by 30-unit diagonals, so the flat base spans only x 40 to x 60.
            path.Curves.Add(new Segment2D(new Point2D(10, 30), new Point2D(40, 0)));
            path.Curves.Add(new Segment2D(new Point2D(40, 0), new Point2D(60, 0)));
            path.Curves.Add(new Segment2D(new Point2D(60, 0), new Point2D(90, 30)));
            path.Curves.Add(new Segment2D(new Point2D(90, 30), new Point2D(90, 100)));
            path.UpdateCurves(true);
            Paths.Add(path);
        }
    }
}
