/*
 * Draws the inclined weld symbol as two parallel slanted strokes, each its own path, and adds them
 * to the inherited Paths before calling the base Generate.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class InclinedWeldSymbolGenerator : WeldSymbolGenerator
    {

        internal InclinedWeldSymbolGenerator() : base(AssemblyWeldType.Inclined) { }

        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path0 = new Path2D(true);
            path0.Curves.Add(new Segment2D(new Point2D(60, 100), new Point2D(0, 0)));
            path0.UpdateCurves(true);
            Paths.Add(path0);

            Path2D path1 = new Path2D(true);
            // Same slope as the first stroke (rise 100 over run 60), shifted 40 to the right.
            path1.Curves.Add(new Segment2D(new Point2D(100, 100), new Point2D(40, 0)));
            path1.UpdateCurves(true);
            Paths.Add(path1);


            return base.Generate(a, b);
        }
   

    }
}
