/*
 * Builds the character '1' as a single path of two connected segments, a short slant followed by a
 * vertical stroke, and adds it to Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_1 : Windows1252CharModeler
    {
        public Windows1252CharModeler_1(IStringModeler stringModeler) : base('1', stringModeler) { }

        protected internal override void GetSharpCurves()
        {
            var path1 = new Path2D(true);
            path1.Curves.Add(new Segment2D(new Point2D(10, 70), new Point2D(50, 100)));
            // The vertical stroke at x 50 spans the full height, from 100 down to 0.
            path1.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(50, 0)));
            path1.UpdateCurves(true);
            Paths.Add(path1);
        }
    }
}
