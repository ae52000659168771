/*
 * Draws the letter Y as two paths. The first runs from the upper-left arm tip through the fork at
 * (50, 50) to the foot of the stem. The second is the right arm. GetSharpCurves adds both paths to
 * the inherited Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Drawing;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Y
        : Windows1252CharModeler
    {
        public Windows1252CharModeler_Y(IStringModeler stringModeler)
            : base('Y', stringModeler)
        {
        }
        protected internal override void GetSharpCurves()
        {
            Path2D path = new Path2D(true);
            Path2D path2;
            {
                path.Curves.Add(new Segment2D(new Point2D(10, 100), new Point2D(50, 50)));
                path.Curves.Add(new Segment2D(new Point2D(50, 50), new Point2D(50, 0)));
                path.UpdateCurves(true);
                Paths.Add(path);
                // A second path is needed because the right arm branches from (50, 50), the middle
                // of the first chain, not from its end point (50, 0).
                path2 = new Path2D(true);
                path2.Curves.Add(new Segment2D(new Point2D(50, 50), new Point2D(90, 100)));
                path2.UpdateCurves(true);
                Paths.Add(path2);
            }
        }
    }
}
