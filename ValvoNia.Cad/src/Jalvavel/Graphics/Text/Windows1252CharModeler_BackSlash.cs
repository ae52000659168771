/*
 * Draws the backslash glyph as a single straight stroke, which GetSharpCurves adds to the
 * inherited Paths collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Drawing;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_BackSlash
        : Windows1252CharModeler
    {
        public Windows1252CharModeler_BackSlash(IStringModeler stringModeler)
            : base('\\', stringModeler)
        {
        }
        protected internal override void GetSharpCurves()
        {
            Path2D path = new Path2D(true);
            {
                // Runs from top-left (30, 100) to bottom-right (70, 0), because y = 100 is the top
                // of the glyph cell.
                path.Curves.Add(new Segment2D(new Point2D(30, 100), new Point2D(70, 0)));
                path.UpdateCurves(true);
                Paths.Add(path);
            }
        }
    }
}
