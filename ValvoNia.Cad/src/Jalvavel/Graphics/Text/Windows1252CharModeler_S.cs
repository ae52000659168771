/*
 * Builds the glyph outline for 'S' as a single chain of ten straight segments from (90, 80) to
 * (10, 20), each starting where the previous one ends; GetSharpCurves adds the finished path to
 * the inherited Paths collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_S :
        Windows1252CharModeler
    {
        public Windows1252CharModeler_S(IStringModeler stringModeler) : base('S', stringModeler)
        {
        }

        protected internal override void GetSharpCurves()
        {
            var path = new Path2D(true);

            path.Curves.Add(new Segment2D(new Point2D(90, 80), new Point2D(60, 100)));
            path.Curves.Add(new Segment2D(new Point2D(60, 100), new Point2D(40, 100)));
            path.Curves.Add(new Segment2D(new Point2D(40, 100), new Point2D(10, 80)));
            path.Curves.Add(new Segment2D(new Point2D(10, 80), new Point2D(10, 60)));
            // The middle stroke crosses from x 10 to x 90 between y 60 and y 40, with a flat run
            // from (40, 50) to (60, 50) at its centre.
            path.Curves.Add(new Segment2D(new Point2D(10, 60), new Point2D(40, 50)));
            path.Curves.Add(new Segment2D(new Point2D(40, 50), new Point2D(60, 50)));
            path.Curves.Add(new Segment2D(new Point2D(60, 50), new Point2D(90, 40)));
            path.Curves.Add(new Segment2D(new Point2D(90, 40), new Point2D(90, 20)));
            path.Curves.Add(new Segment2D(new Point2D(90, 20), new Point2D(60, 0)));
            path.Curves.Add(new Segment2D(new Point2D(60, 0), new Point2D(40, 0)));
            path.Curves.Add(new Segment2D(new Point2D(40, 0), new Point2D(10, 20)));
            path.UpdateCurves(true);
            Paths.Add(path);
        }
    }
}
