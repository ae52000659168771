/*
 * Draws a V of two slants mirrored about x = 50, one from (0, 100) to (40, 5) and one from (100,
 * 100) to (60, 5), over a horizontal line at y = 5. Paths receives the left slant, the base and
 * the right slant in that order, and then base.Generate runs with a and b unchanged.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class FlankedVButtWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal FlankedVButtWeldSymbolGenerator() : base(AssemblyWeldType.Flanked_Bevel_Groove_Single_V_Butt)
        {

        }

        protected internal override List<Path2D> Generate(Double a, Double b)
        {
            Path2D line1 = new Path2D(isOpened: true);
            line1.Curves.Add(new Segment2D(
                        new Point2D(0, 100),
                        new Point2D(40, 5)));
            line1.UpdateCurves(true);

            // Spans x = 20 to 80, reaching 20 units past each slant foot at 40 and 60.
            Path2D line3 = new Path2D(isOpened: true);
            line3.Curves.Add(new Segment2D(
                        new Point2D(20, 5),
                        new Point2D(80, 5)));
            line3.UpdateCurves(true);

            Path2D line2 = new Path2D(isOpened: true);
            line2.Curves.Add(new Segment2D(
                        new Point2D(100, 100),
                        new Point2D(60, 5)));
            line2.UpdateCurves(true);


            Paths.Add(line1);
            Paths.Add(line3);
            Paths.Add(line2);

            return base.Generate(a, b);
        }
    }
}
