/*
 * Adds one V-shaped path of two segments spanning a 0–100 square to the inherited Paths list, then
 * returns the base Generate result for the untouched a and b.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SingleVButtWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SingleVButtWeldSymbolGenerator() : base(AssemblyWeldType.Bevel_Groove_Single_V_Butt) { }
        protected override internal List<Path2D> Generate(double a, double b)
        {
            Path2D topPath = new Path2D(true);

            // The two segments meet at (50,0), the midpoint of the bottom edge.
            topPath.Curves.Add(new Segment2D(new Point2D(0, 100), new Point2D(50, 0)));
            topPath.Curves.Add(new Segment2D(new Point2D(50, 0), new Point2D(100, 100)));
            topPath.UpdateCurves(true);
            Paths.Add(topPath);
            return base.Generate(a, b);
        }
    }
}
