/*
 * Builds the outline of the character '0' from straight segments inside a box from x 10 to 90 and
 * y 0 to 100, and stores it as one path in the inherited Paths collection when GetSharpCurves
 * runs.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_0 : Windows1252CharModeler
    {
        public Windows1252CharModeler_0(IStringModeler stringModeler) : base('0', stringModeler) { }

        protected internal override void GetSharpCurves()
        {
            var path1 = new Path2D(true);
            path1.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(90, 0)));
            path1.Curves.Add(new Segment2D(new Point2D(90, 0), new Point2D(90, 100)));
            path1.Curves.Add(new Segment2D(new Point2D(90, 100), new Point2D(10, 100)));
            path1.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(10, 0)));
            // After the four rectangle sides, a diagonal runs from the bottom-left corner (10, 0)
            // to the top-right corner (90, 100).
            path1.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(90, 100)));
            path1.UpdateCurves(true);
            Paths.Add(path1);
        }
    }
}
