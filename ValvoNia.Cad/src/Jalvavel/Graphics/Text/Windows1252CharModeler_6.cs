/*
 * Builds the character '6' as one chain of five segments and adds it to Paths, starting at the
 * middle bar rather than at an end of the stroke.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_6 : Windows1252CharModeler
    {
        public Windows1252CharModeler_6(IStringModeler stringModeler) : base('6', stringModeler) { }

        protected internal override void GetSharpCurves()
        {
            var path1 = new Path2D(true);
            path1.Curves.Add(new Segment2D(new Point2D(10, 50), new Point2D(90, 50)));
            path1.Curves.Add(new Segment2D(new Point2D(90, 50), new Point2D(90, 0)));
            path1.Curves.Add(new Segment2D(new Point2D(90, 0), new Point2D(10, 0)));
            // The left side runs the full height from (10, 0) to (10, 100), so it closes the left
            // edge of the lower loop and continues up to the top bar.
            path1.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(10, 100)));
            path1.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(90, 100)));
            path1.UpdateCurves(true);
            Paths.Add(path1);
        }
    }
}
