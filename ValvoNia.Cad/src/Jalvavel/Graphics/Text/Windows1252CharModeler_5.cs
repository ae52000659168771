/*
 * Builds the character '5' as a single chain of seven straight segments, from the top-right corner
 * round to the bottom-left, and adds it to Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_5 : Windows1252CharModeler
    {
        public Windows1252CharModeler_5(IStringModeler stringModeler) : base('5', stringModeler) { }

        protected internal override void GetSharpCurves()
        {
            var path1 = new Path2D(true);
            path1.Curves.Add(new Segment2D(new Point2D(90, 100), new Point2D(10, 100)));
            path1.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(10, 60)));
            path1.Curves.Add(new Segment2D(new Point2D(10, 60), new Point2D(60, 60)));
            // These three segments form the right-hand bowl: out to x 90 at height 40, down to
            // height 20, then back to (60, 0) on the baseline.
            path1.Curves.Add(new Segment2D(new Point2D(60, 60), new Point2D(90, 40)));
            path1.Curves.Add(new Segment2D(new Point2D(90, 40), new Point2D(90, 20)));
            path1.Curves.Add(new Segment2D(new Point2D(90, 20), new Point2D(60, 0)));
            path1.Curves.Add(new Segment2D(new Point2D(60, 0), new Point2D(10, 0)));
            path1.UpdateCurves(true);
            Paths.Add(path1);
        }
    }
}
