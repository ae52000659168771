/*
 * Builds the character '2' as one chain of five segments, each starting where the previous one
 * ends, and adds it to Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_2 : Windows1252CharModeler
    {
        public Windows1252CharModeler_2(IStringModeler stringModeler) : base('2', stringModeler) { }

        protected internal override void GetSharpCurves()
        {
            var path1 = new Path2D(true);
            path1.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(60, 100)));
            path1.Curves.Add(new Segment2D(new Point2D(60, 100), new Point2D(90, 80)));
            path1.Curves.Add(new Segment2D(new Point2D(90, 80), new Point2D(90, 60)));
            // The diagonal runs from the right side at height 60 down to the bottom-left corner
            // (10, 0), where the base line starts.
            path1.Curves.Add(new Segment2D(new Point2D(90, 60), new Point2D(10, 0)));
            path1.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(90, 0)));
            path1.UpdateCurves(true);
            Paths.Add(path1);
        }
    }
}
