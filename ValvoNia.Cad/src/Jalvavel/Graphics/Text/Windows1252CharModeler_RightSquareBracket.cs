/*
 * Draws the right square bracket as one path of three chained segments: a top arm, a full-height
 * vertical at x = 70 and a bottom arm. GetSharpCurves adds the path to the inherited Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Drawing;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_RightSquareBracket
        : Windows1252CharModeler
    {
        public Windows1252CharModeler_RightSquareBracket(IStringModeler stringModeler)
            : base(']', stringModeler)
        {
        }
        protected internal override void GetSharpCurves()
        {
            Path2D path = new Path2D(true);
            {
                path.Curves.Add(new Segment2D(new Point2D(30, 100), new Point2D(70, 100)));
                // The vertical at x = 70 mirrors the left bracket's x = 30 about the cell centre x
                // = 50 (100 − 30 = 70).
                path.Curves.Add(new Segment2D(new Point2D(70, 100), new Point2D(70, 0)));
                path.Curves.Add(new Segment2D(new Point2D(70, 0), new Point2D(30, 0)));
                path.UpdateCurves(true);
                Paths.Add(path);
            }
        }
    }
}
