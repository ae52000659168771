/*
 * Draws a half spot symbol as one path of two arcs, adds it to the inherited Paths list and
 * returns base.Generate(a, b).
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class HalfSpotWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal HalfSpotWeldSymbolGenerator() : base(AssemblyWeldType.Spot) { }
        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path = new Path2D(true);
            // (0, 0), (50, 50) and (100, 0) are each 50 units from (50, 0); the two arcs meet at
            // (50, 50).
            path.Curves.Add(new Arc2D(new Point2D(50, 0), new Point2D(50, 50), new Point2D(0, 0), 0.01));
            path.Curves.Add(new Arc2D(new Point2D(50, 0), new Point2D(100, 0), new Point2D(50, 50), 0.01));
            path.UpdateCurves(true);
            Paths.Add(path);
            return base.Generate(a, b);
        }
    }
}
