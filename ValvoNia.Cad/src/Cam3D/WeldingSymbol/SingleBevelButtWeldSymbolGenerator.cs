/*
 * Adds one two-segment path in a 0–100 coordinate square to the inherited Paths list, then returns
 * the base Generate result for the untouched a and b.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SingleBevelButtWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SingleBevelButtWeldSymbolGenerator() : base(AssemblyWeldType.Bevel_Groove_Single_Bevel_Butt) { }
        protected override internal List<Path2D> Generate(double a, double b)
        {
            Path2D topPath = new Path2D(true);

            // A vertical edge at x=20 meets a sloped edge at (20,0), and the sloped edge rises 100
            // over a run of 60.
            topPath.Curves.Add(new Segment2D(new Point2D(20, 100), new Point2D(20, 0)));
            topPath.Curves.Add(new Segment2D(new Point2D(20, 0), new Point2D(80, 100)));
            topPath.UpdateCurves(true);
            Paths.Add(topPath);
            return base.Generate(a, b);
        }
    }
}
