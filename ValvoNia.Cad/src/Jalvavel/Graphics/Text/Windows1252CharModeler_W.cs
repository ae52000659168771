/*
 * Builds the glyph outline for 'W' as one path of four segments: verticals at x 10 and x 90 joined
 * by two inner strokes that meet at (50, 50).
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_W :
        Windows1252CharModeler
    {
        public Windows1252CharModeler_W(IStringModeler stringModeler) : base('W', stringModeler)
        {
        }

        protected internal override void GetSharpCurves()
        {
            var path = new Path2D(true);

            path.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(10, 0)));
            // The inner strokes climb only halfway, so the middle vertex sits at y 50 instead of y
            // 100.
            path.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(50, 50)));
            path.Curves.Add(new Segment2D(new Point2D(50, 50), new Point2D(90, 0)));
            path.Curves.Add(new Segment2D(new Point2D(90, 0), new Point2D(90, 100)));
            path.UpdateCurves(true);
            Paths.Add(path);
        }
    }
}
