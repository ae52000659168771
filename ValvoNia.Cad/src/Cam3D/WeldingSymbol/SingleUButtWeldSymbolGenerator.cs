/*
 * Adds a path of two straight ends joined by two arcs, plus a separate vertical stem, to the
 * inherited Paths list in a 0–100 square, then returns the base Generate result for a and b.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SingleUButtWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SingleUButtWeldSymbolGenerator() : base(AssemblyWeldType.U_Groove_Single_U_Butt) { }
        protected override internal List<Path2D> Generate(double a, double b)
        {
            Path2D bottomPath = null;
            Path2D topPath = new Path2D(true);

            topPath.Curves.Add(new Segment2D(new Point2D(0, 100), new Point2D(0, 80)));
            // Both arcs use (50,80) as their first point, which is 50 units from each of the other
            // two, and the arcs meet at (50,30).
            topPath.Curves.Add(new Arc2D(new Point2D(50, 80), new Point2D(0, 80), new Point2D(50, 30), 0.01));
            topPath.Curves.Add(new Arc2D(new Point2D(50, 80), new Point2D(50, 30), new Point2D(100, 80), 0.01));
            topPath.Curves.Add(new Segment2D(new Point2D(100, 80), new Point2D(100, 100)));
            topPath.UpdateCurves(true);
            Paths.Add(topPath);
            bottomPath = new Path2D(true);
            // The stem starts at (50,30), where the two arcs meet, and runs down to y=0.
            bottomPath.Curves.Add(new Segment2D(new Point2D(50, 30), new Point2D(50, 0)));
            bottomPath.UpdateCurves(true);
            Paths.Add(bottomPath);
            return base.Generate(a, b);
        }
    }
}
