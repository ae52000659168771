/*
 * Builds the glyph outline for 'R' as one path of seven straight segments, each starting at the
 * previous end point, within x 10 to 90 and y 0 to 100; GetSharpCurves adds that path to the
 * inherited Paths collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_R :
        Windows1252CharModeler
    {
        public Windows1252CharModeler_R(IStringModeler stringModeler) : base('R', stringModeler)
        {
        }

        protected internal override void GetSharpCurves()
        {
            var path = new Path2D(true);

            path.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(10, 100)));
            path.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(60, 100)));
            path.Curves.Add(new Segment2D(new Point2D(60, 100), new Point2D(90, 90)));
            path.Curves.Add(new Segment2D(new Point2D(90, 90), new Point2D(90, 60)));
            path.Curves.Add(new Segment2D(new Point2D(90, 60), new Point2D(60, 50)));
            path.Curves.Add(new Segment2D(new Point2D(60, 50), new Point2D(10, 50)));
            // The leg starts at the bowl's end point (10, 50), so the whole glyph stays one
            // unbroken chain.
            path.Curves.Add(new Segment2D(new Point2D(10, 50), new Point2D(90, 0)));
            path.UpdateCurves(true);
            Paths.Add(path);
        }
    }
}
