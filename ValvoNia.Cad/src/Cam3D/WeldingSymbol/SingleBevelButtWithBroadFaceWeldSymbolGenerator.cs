/*
 * Adds two separate paths, a vertical line and a sloped line, to the inherited Paths list in a
 * 0–100 square, then returns the base Generate result for a and b.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SingleBevelButtWithBroadFaceWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SingleBevelButtWithBroadFaceWeldSymbolGenerator() : base(AssemblyWeldType.Single_Bevel_Butt_With_Broad_Root_Face) { }
        protected override internal List<Path2D> Generate(double a, double b)
        {
            Path2D bottomPath = null;
            Path2D topPath = new Path2D(true);

            topPath.Curves.Add(new Segment2D(new Point2D(20, 100), new Point2D(20, 0)));
            topPath.UpdateCurves(true);
            Paths.Add(topPath);
            bottomPath = new Path2D(true);
            // The sloped line starts at (20,50), halfway up the vertical line at x=20, so the two
            // paths touch without being one path.
            bottomPath.Curves.Add(new Segment2D(new Point2D(20, 50), new Point2D(80, 100)));
            bottomPath.UpdateCurves(true);
            Paths.Add(bottomPath);
            return base.Generate(a, b);
        }
    }
}
