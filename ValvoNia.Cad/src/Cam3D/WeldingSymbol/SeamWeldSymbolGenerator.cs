/*
 * Draws the seam symbol as a circle and two horizontal lines, each in its own path, adds them to
 * Paths and returns base.Generate(a, b).
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SeamWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SeamWeldSymbolGenerator() : base(AssemblyWeldType.Seam) { }

        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path = new Path2D(true);
            Path2D path2 = new Path2D(true);
            Path2D path3 = new Path2D(true);
            // The circle is added first, so Paths runs circle, y = 50 line, y = 30 line; the
            // circle spans y 0 to 80, so both lines cross it.
            path3.Curves.Add(new Circle2D(new Point2D(50, 40), 40));
            path3.UpdateCurves(true);
            Paths.Add(path3);
            path.Curves.Add(new Segment2D(new Point2D(0, 50), new Point2D(100, 50)));
            path.UpdateCurves(true);
            Paths.Add(path);
            path2.Curves.Add(new Segment2D(new Point2D(0, 30), new Point2D(100, 30)));
            path2.UpdateCurves(true);
            Paths.Add(path2);

            return base.Generate(a, b);
        }
    }
}
