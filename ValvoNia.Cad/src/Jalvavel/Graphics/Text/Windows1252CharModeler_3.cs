/*
 * Builds the character '3' from two separate paths that share the point (90, 50): an upper part
 * that ends in a middle bar, and a lower part, each added to Paths in turn.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_3 : Windows1252CharModeler
    {
        public Windows1252CharModeler_3(IStringModeler stringModeler) : base('3', stringModeler) { }

        protected internal override void GetSharpCurves()
        {
            var path1 = new Path2D(true);
            path1.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(90, 100)));
            path1.Curves.Add(new Segment2D(new Point2D(90, 100), new Point2D(90, 50)));
            path1.Curves.Add(new Segment2D(new Point2D(90, 50), new Point2D(30, 50)));
            path1.UpdateCurves(true);
            Paths.Add(path1);

            // A second path is needed because the middle bar ends at (30, 50), away from (90, 50)
            // where the lower half begins.
            var path2 = new Path2D(true);
            path2.Curves.Add(new Segment2D(new Point2D(90, 50), new Point2D(90, 0)));
            path2.Curves.Add(new Segment2D(new Point2D(90, 0), new Point2D(10, 0)));
            path2.UpdateCurves(true);
            Paths.Add(path2);
        }
    }
}
