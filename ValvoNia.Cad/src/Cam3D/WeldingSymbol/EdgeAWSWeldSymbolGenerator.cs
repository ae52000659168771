/*
 * Builds the edge weld symbol from straight segments in a 0 to 100 square: a three-sided frame,
 * then a vertical divider. Both paths go into the inherited Paths before the base Generate is
 * called with a and b, and its result is returned.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class EdgeAWSWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal EdgeAWSWeldSymbolGenerator() : base(AssemblyWeldType.Edge) { }

        protected internal override List<Path2D> Generate(double a, double b)
        {
            // Runs up the left side, across the top and down the right side, so the frame stays
            // open along y = 0.
            Path2D path0 = new Path2D(true);
            path0.Curves.Add(new Segment2D(new Point2D(0, 0), new Point2D(0, 100)));
            path0.Curves.Add(new Segment2D(new Point2D(0, 100), new Point2D(100, 100)));
            path0.Curves.Add(new Segment2D(new Point2D(100, 100), new Point2D(100, 0)));
            path0.UpdateCurves(true);
            Paths.Add(path0);

            Path2D path1 = new Path2D(true);
            path1.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(50, 0)));
            path1.UpdateCurves(true);
            Paths.Add(path1);

            return base.Generate(a, b);
        }

    }
}
