/*
 * Draws a seam symbol as a half circle plus a full-width line at y = 10, each in its own path,
 * adds both to Paths and returns base.Generate(a, b).
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class HalfSeamWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal HalfSeamWeldSymbolGenerator() : base(AssemblyWeldType.Seam) { }

        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path = new Path2D(true);
            Path2D path2 = default;
            // (10, 0), (50, 40) and (90, 0) all lie 40 units from (50, 0); the two arcs meet at
            // (50, 40).
            path.Curves.Add(new Arc2D(new Point2D(50, 0), new Point2D(50, 40), new Point2D(10, 0), 0.01));
            path.Curves.Add(new Arc2D(new Point2D(50, 0), new Point2D(90, 0), new Point2D(50, 40), 0.01));
            path.UpdateCurves(true);
            Paths.Add(path);
            path2 = new Path2D(true);
            path2.Curves.Add(new Segment2D(new Point2D(0, 10), new Point2D(100, 10)));
            path2.UpdateCurves(true);
            Paths.Add(path2);

            return base.Generate(a, b);
        }
    }
}
