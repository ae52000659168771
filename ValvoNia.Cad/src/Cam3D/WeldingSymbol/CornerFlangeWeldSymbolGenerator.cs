/*
 * Draws a fixed two-stroke symbol in a 0 to 100 frame: a vertical line at x = 40, and a line at x
 * = 60 that drops to y = 40 and bends into an arc ending at (100, 0). Both paths are added to the
 * inherited Paths before base.Generate runs with a and b unchanged.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class CornerFlangeWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal CornerFlangeWeldSymbolGenerator() : base(AssemblyWeldType.Corner_Flange)
        {

        }


        protected internal override List<Path2D> Generate(Double a, Double b)
        {
            Path2D line1 = new Path2D(isOpened: true);
            line1.Curves.Add(new Segment2D(
                        new Point2D(40, 100),
                        new Point2D(40, 0)));
            line1.UpdateCurves(true);

            Path2D line2 = new Path2D(isOpened: true);
            line2.Curves.Add(new Segment2D(
                        new Point2D(60, 100),
                        new Point2D(60, 40)));
            // The point (60, 40) repeats the segment's end point so the stroke has no gap, and it
            // and (100, 0) both lie 40 units from (100, 40).
            line2.Curves.Add(new Arc2D(
                        new Point2D(100, 40),
                        new Point2D(60, 40),
                        new Point2D(100, 0),
                        0.01));
            line2.UpdateCurves(true);


            Paths.Add(line1);
            Paths.Add(line2);

            return base.Generate(a, b);
        }
    }
}
