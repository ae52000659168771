/*
 * Draws the grave accent as one path of two joined strokes: a short vertical tick that bends down
 * and to the right. GetSharpCurves adds the path to the inherited Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Drawing;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_GraveAccent
        : Windows1252CharModeler
    {
        public Windows1252CharModeler_GraveAccent(IStringModeler stringModeler)
            : base('`', stringModeler)
        {
        }
        protected internal override void GetSharpCurves()
        {
            Path2D path = new Path2D(true);
            {
                // Both strokes share the point (50, 80), so the accent stays one continuous line
                // that ends 40 units below the top.
                path.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(50, 80)));
                path.Curves.Add(new Segment2D(new Point2D(50, 80), new Point2D(60, 60)));
                path.UpdateCurves(true);
                Paths.Add(path);
            }
        }
    }
}
