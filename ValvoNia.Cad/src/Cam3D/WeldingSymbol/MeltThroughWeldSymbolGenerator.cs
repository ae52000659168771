/*
 * Draws one open path of two arcs that spans from (0, 0) to (100, 0) and peaks at (50, 50). It is
 * added to Paths before base.Generate runs with a and b unchanged.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class MeltThroughWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal MeltThroughWeldSymbolGenerator() : base(AssemblyWeldType.Melt_Through)
        {

        }


        protected internal override List<Path2D> Generate(Double a, Double b)
        {
            Path2D arc1 = new Path2D(isOpened: true);
            arc1.Curves.Add(new Arc2D(
                        new Point2D(50, 0),
                        new Point2D(0, 0),
                        new Point2D(50, 50),
                        0.01));
            // Both arcs take (50, 0) first, and every other point lies 50 units from it. This arc
            // starts at (50, 50), the first arc's last point, so the path stays continuous.
            arc1.Curves.Add(new Arc2D(
                        new Point2D(50, 0),
                        new Point2D(50, 50),
                        new Point2D(100, 0),
                        0.01));
            arc1.UpdateCurves(true);

            Paths.Add(arc1);


            return base.Generate(a, b);
        }
    }
}
