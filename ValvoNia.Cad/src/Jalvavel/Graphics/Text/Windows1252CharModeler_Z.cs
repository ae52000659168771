/*
 * Draws the letter Z as one path of three chained segments: the top bar, a diagonal from top-right
 * to bottom-left, and the bottom bar. GetSharpCurves adds the path to the inherited Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Drawing;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Z
        : Windows1252CharModeler
    {
        public Windows1252CharModeler_Z(IStringModeler stringModeler)
            : base('Z', stringModeler)
        {
        }
        protected internal override void GetSharpCurves()
        {
            Path2D path = new Path2D(true);
            {
                path.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(90, 100)));
                // The diagonal joins the top bar's right end to the bottom bar's left end, which
                // keeps the path continuous.
                path.Curves.Add(new Segment2D(new Point2D(90, 100), new Point2D(10, 0)));
                path.Curves.Add(new Segment2D(new Point2D(10, 0), new Point2D(90, 0)));
                path.UpdateCurves(true);
                Paths.Add(path);
            }
        }
    }
}
