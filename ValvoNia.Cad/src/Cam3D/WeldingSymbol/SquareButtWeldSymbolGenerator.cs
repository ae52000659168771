/*
 * Adds two separate vertical line paths, at x=40 and x=60, each spanning y from 0 to 100, to the
 * inherited Paths list, then returns the base Generate result for a and b.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SquareButtWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SquareButtWeldSymbolGenerator() : base(AssemblyWeldType.Square_Groove_Square_Butt) { }
        protected override internal List<Path2D> Generate(double a, double b)
        {
            Path2D bottomPath = null;
            Path2D topPath = new Path2D(true);

            topPath.Curves.Add(new Segment2D(new Point2D(40, 0), new Point2D(40, 100)));
            topPath.UpdateCurves(true);
            Paths.Add(topPath);
            bottomPath = new Path2D(true);
            // Each line is its own path, so the 20-unit gap between the two lines is not bridged
            // by any curve.
            bottomPath.Curves.Add(new Segment2D(new Point2D(60, 0), new Point2D(60, 100)));
            bottomPath.UpdateCurves(true);
            Paths.Add(bottomPath);
            return base.Generate(a, b);
        }
    }
}
