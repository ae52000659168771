/*
 * Draws three parallel vertical lines at x = 40, 50 and 60, each running from y = 100 down to 0 in
 * its own open path. They are added to the inherited Paths, and then base.Generate runs with a and
 * b unchanged.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class EdgeISOWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal EdgeISOWeldSymbolGenerator() : base(AssemblyWeldType.Edge)
        {

        }

        protected internal override List<Path2D> Generate(Double a, Double b)
        {
            Path2D line1 = new Path2D(isOpened: true);
            line1.Curves.Add(new Segment2D(
                        new Point2D(40, 100),
                        new Point2D(40, 0)));
            line1.UpdateCurves(true);

            Path2D line3 = new Path2D(isOpened: true){
                Curves = { new Segment2D(
                        new Point2D(60, 100),
                        new Point2D(60, 0))}
            };
            line3.UpdateCurves(true);

            Path2D line2 = new Path2D(isOpened: true);
            line2.Curves.Add(new Segment2D(
                        new Point2D(50, 100),
                        new Point2D(50, 0)));
            line2.UpdateCurves(true);

            // line3 is built before line2 but added after it, so Paths holds the lines left to
            // right: 40, 50, 60.
            Paths.Add(line1);
            Paths.Add(line2);
            Paths.Add(line3);

            return base.Generate(a, b);
        }
    }
}
