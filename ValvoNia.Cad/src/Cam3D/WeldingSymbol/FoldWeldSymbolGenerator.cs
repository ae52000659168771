/*
 * Builds the fold weld symbol as two hook-shaped paths. Each hook is a line, a half circle of
 * radius 25 split into two quarter arcs, and a return line. Both are added to the inherited Paths
 * before the base Generate runs with a and b.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class FoldWeldSymbolGenerator : WeldSymbolGenerator
    {

        internal FoldWeldSymbolGenerator() : base(AssemblyWeldType.Fold) { }

        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path0 = new Path2D(true);
            path0.Curves.Add(new Segment2D(new Point2D(0, 95), new Point2D(70, 95)));
            path0.Curves.Add(new Arc2D(new Point2D(70, 70), new Point2D(70, 95), new Point2D(95, 70), 0.01));
            path0.Curves.Add(new Arc2D(new Point2D(70, 70), new Point2D(95, 70), new Point2D(70, 45), 0.01));
            path0.Curves.Add(new Segment2D(new Point2D(70, 45), new Point2D(30, 45)));
            path0.UpdateCurves(true);
            Paths.Add(path0);

            // This hook is the first turned 180 degrees about (50, 50): (0, 95) maps to (100, 5)
            // and (70, 70) maps to (30, 30). Their return lines, at y = 45 and y = 55, overlap, so
            // the hooks interlock.
            Path2D path1 = new Path2D(true);
            path1.Curves.Add(new Segment2D(new Point2D(100, 5), new Point2D(30, 5)));
            path1.Curves.Add(new Arc2D(new Point2D(30, 30), new Point2D(30, 5), new Point2D(5, 30), 0.01));
            path1.Curves.Add(new Arc2D(new Point2D(30, 30), new Point2D(5, 30), new Point2D(30, 55), 0.01));
            path1.Curves.Add(new Segment2D(new Point2D(30, 55), new Point2D(70, 55)));
            path1.UpdateCurves(true);
            Paths.Add(path1);


            return base.Generate(a, b);
        }
        
    }
}
