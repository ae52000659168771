/*
 * Draws one open path shaped like a right triangle without its base: up the y axis from (0, 0) to
 * (0, 100), then diagonally down to (100, 0). It goes into Paths before base.Generate runs with a
 * and b unchanged.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SingleBevelButtPlusFilletWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SingleBevelButtPlusFilletWeldSymbolGenerator() : base(AssemblyWeldType.Partial_Penetration_Single_Bevel_Butt_Plus_Fillet)
        {

        }

        protected internal override List<Path2D> Generate(Double a, Double b)
        {
            Path2D line1 = new Path2D(isOpened: true);
            line1.Curves.Add(new Segment2D(
                        new Point2D(0, 0),
                        new Point2D(0, 100)));
            // Starts at (0, 100), the first segment's end, so the path has no break.
            line1.Curves.Add(new Segment2D(
                        new Point2D(0, 100),
                        new Point2D(100, 0)));
            line1.UpdateCurves(true);

            Paths.Add(line1);

            return base.Generate(a, b);
        }
    }
}
