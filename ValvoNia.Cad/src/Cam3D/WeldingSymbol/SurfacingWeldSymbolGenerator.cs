/*
 * Builds the surfacing weld symbol as two semicircular bumps of radius 25 along y = 0, each a path
 * of two quarter arcs. Both are added to the inherited Paths before the base Generate runs.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SurfacingWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SurfacingWeldSymbolGenerator() : base(AssemblyWeldType.Iso_Surfacing) { }

        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path0 = new Path2D(true);
            // Both endpoints of each arc lie 25 from (25, 0), so these two arcs rise from (0, 0)
            // through (25, 25) and come down at (50, 0).
            path0.Curves.Add(new Arc2D(new Point2D(25, 0), new Point2D(0, 0), new Point2D(25, 25), 0.01));
            path0.Curves.Add(new Arc2D(new Point2D(25, 0), new Point2D(25, 25), new Point2D(50, 0), 0.01));
            path0.UpdateCurves(true);
            Paths.Add(path0);

            Path2D path1 = new Path2D(true);
            // Starts at (50, 0), where the first bump ends, and repeats it around (75, 0) out to
            // (100, 0).
            path1.Curves.Add(new Arc2D(new Point2D(75, 0), new Point2D(50, 0), new Point2D(75, 25), 0.01));
            path1.Curves.Add(new Arc2D(new Point2D(75, 0), new Point2D(75, 25), new Point2D(100, 0), 0.01));
            path1.UpdateCurves(true);
            Paths.Add(path1);

            return base.Generate(a, b);
        }

        
    }
}
