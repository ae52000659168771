/*
 * Adds a V-shaped path and a separate vertical stem to the inherited Paths list in a 0–100 square,
 * then returns the base Generate result for a and b.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SingleVButtWithBroadFaceWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SingleVButtWithBroadFaceWeldSymbolGenerator() : base(AssemblyWeldType.Single_V_Butt_With_Broad_Root_Face) { }
        protected override internal List<Path2D> Generate(double a, double b)
        {
            Path2D bottomPath = null;
            Path2D topPath = new Path2D(true);

            // The V's two segments meet at (50,50), halfway down, which leaves room below for the
            // stem.
            topPath.Curves.Add(new Segment2D(new Point2D(0, 100), new Point2D(50, 50)));
            topPath.Curves.Add(new Segment2D(new Point2D(50, 50), new Point2D(100, 100)));
            topPath.UpdateCurves(true);
            Paths.Add(topPath);
            bottomPath = new Path2D(true);
            // The stem begins at the V's apex (50,50) and runs to the bottom edge at y=0.
            bottomPath.Curves.Add(new Segment2D(new Point2D(50, 50), new Point2D(50, 0)));
            bottomPath.UpdateCurves(true);
            Paths.Add(bottomPath);
            return base.Generate(a, b);
        }
    }
}
