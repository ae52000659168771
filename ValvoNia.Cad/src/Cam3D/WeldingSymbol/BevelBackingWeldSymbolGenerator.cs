/*
 * Adds one path of two arcs in a 0–100 coordinate square to the inherited Paths list, then returns
 * the base Generate result for the untouched a and b.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class BevelBackingWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal BevelBackingWeldSymbolGenerator() : base(AssemblyWeldType.Bevel_Backing) { }
        protected override internal List<Path2D> Generate(double a, double b)
        {
            Path2D topPath = new Path2D(true);

            // Both arcs share the point (50,50), and in each arc the first point lies 50 units
            // from the other two.
            topPath.Curves.Add(new Arc2D(new Point2D(50, 0), new Point2D(50, 50), new Point2D(0, 0), 0.01));
            topPath.Curves.Add(new Arc2D(new Point2D(50, 0), new Point2D(100, 0), new Point2D(50, 50), 0.01));
            topPath.UpdateCurves(true);
            Paths.Add(topPath);
            return base.Generate(a, b);
        }
    }
}
