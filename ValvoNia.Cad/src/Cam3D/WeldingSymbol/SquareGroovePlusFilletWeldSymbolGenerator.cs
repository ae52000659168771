/*
 * Builds a single open path of two joined segments, rising from (0, 0) to (0, 100) and then
 * falling diagonally to (100, 0). It is placed in Paths before base.Generate runs with a and b
 * unchanged.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SquareGroovePlusFilletWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SquareGroovePlusFilletWeldSymbolGenerator() : base(AssemblyWeldType.Partial_Penetration_Square_Groove_Plus_Fillet)
        {

        }

        protected internal override List<Path2D> Generate(Double a, Double b)
        {
            Path2D line1 = new Path2D(isOpened: true);
            line1.Curves.Add(new Segment2D(
                        new Point2D(0, 0),
                        new Point2D(0, 100)));
            // Begins where the vertical segment ends, at (0, 100), so the two segments form one
            // unbroken stroke.
            line1.Curves.Add(new Segment2D(
                        new Point2D(0, 100),
                        new Point2D(100, 0)));
            line1.UpdateCurves(true);

            Paths.Add(line1);

            return base.Generate(a, b);
        }
    }
}
