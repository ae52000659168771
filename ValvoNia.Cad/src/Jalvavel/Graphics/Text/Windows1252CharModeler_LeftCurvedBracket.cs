/*
 * Draws the left curly brace as one polyline path. Eight chained segments run from the top arm at
 * x = 90, down a straight spine at x = 40, out to the point at (10, 50), and back along the spine
 * to the bottom arm. Each segment starts where the previous one ends. GetSharpCurves adds the
 * finished path to the inherited Paths collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Drawing;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_LeftCurvedBracket
        : Windows1252CharModeler
    {
        public Windows1252CharModeler_LeftCurvedBracket(IStringModeler stringModeler)
            : base('{', stringModeler)
        {
        }
        protected internal override void GetSharpCurves()
        {
            Path2D path = new Path2D(true);
            {
                path.Curves.Add(new Segment2D(new Point2D(90, 100), new Point2D(60, 100)));
                path.Curves.Add(new Segment2D(new Point2D(60, 100), new Point2D(40, 80)));
                path.Curves.Add(new Segment2D(new Point2D(40, 80), new Point2D(40, 60)));
                // The point (10, 50) sits halfway up the cell, and every lower point mirrors an
                // upper one about y = 50, for example 80 ↔ 20 and 60 ↔ 40.
                path.Curves.Add(new Segment2D(new Point2D(40, 60), new Point2D(10, 50)));
                path.Curves.Add(new Segment2D(new Point2D(10, 50), new Point2D(40, 40)));
                path.Curves.Add(new Segment2D(new Point2D(40, 40), new Point2D(40, 20)));
                path.Curves.Add(new Segment2D(new Point2D(40, 20), new Point2D(60, 0)));
                // The bottom arm ends at x = 90, matching where the top arm starts, so the shape
                // is symmetric.
                path.Curves.Add(new Segment2D(new Point2D(60, 0), new Point2D(90, 0)));
                path.UpdateCurves(true);
                Paths.Add(path);
            }
        }
    }
}
