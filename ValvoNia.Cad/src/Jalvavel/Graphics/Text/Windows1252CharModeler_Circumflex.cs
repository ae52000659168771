/*
 * Draws the circumflex as two joined strokes that meet in an upward point. GetSharpCurves builds
 * them into one path and adds it to the inherited Paths collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Drawing;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Circumflex
        : Windows1252CharModeler
    {
        public Windows1252CharModeler_Circumflex(IStringModeler stringModeler)
            : base('^', stringModeler)
        {
        }
        protected internal override void GetSharpCurves()
        {
            Path2D path = new Path2D(true);
            {
                // The next stroke starts at this one's end, the apex (50, 100), so the chevron is
                // unbroken between y = 70 and the top.
                path.Curves.Add(new Segment2D(new Point2D(30, 70), new Point2D(50, 100)));
                path.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(70, 70)));
                path.UpdateCurves(true);
                Paths.Add(path);
            }
        }
    }
}
