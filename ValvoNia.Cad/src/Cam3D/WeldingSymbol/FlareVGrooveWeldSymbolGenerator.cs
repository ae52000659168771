/*
 * Draws two arcs mirrored about x = 50, each in its own open path, and adds them to Paths before
 * base.Generate runs with a and b unchanged.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class FlareVGrooveWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal FlareVGrooveWeldSymbolGenerator() : base(AssemblyWeldType.Flare_V_Groove)
        {

        }

        protected internal override List<Path2D> Generate(Double a, Double b)
        {
            Path2D arc1 = new Path2D(isOpened: true);
            // (40, 0) and (0, 40) both lie 40 units from (0, 0). arc2 mirrors these points around
            // (100, 0) but lists them in swapped order, which leaves a gap from x = 40 to 60.
            arc1.Curves.Add(new Arc2D(
                        new Point2D(0, 0),
                        new Point2D(40, 0),
                        new Point2D(0, 40),
                        0.01));
            arc1.UpdateCurves(true);

            Path2D arc2 = new Path2D(isOpened: true);
            arc2.Curves.Add(new Arc2D(
                        new Point2D(100, 0),
                        new Point2D(100, 40),
                        new Point2D(60, 0),
                        0.01));
            arc2.UpdateCurves(true);



            Paths.Add(arc1);
            Paths.Add(arc2);

            return base.Generate(a, b);
        }
    }
}
