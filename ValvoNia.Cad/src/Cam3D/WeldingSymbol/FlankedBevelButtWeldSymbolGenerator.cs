/*
 * Draws three open strokes: a vertical line at x = 40 from y = 100 to 5, a horizontal base at y =
 * 5 from x = 40 to 80, and a slant from (100, 100) down to (60, 5). They are stored in Paths in
 * that order before base.Generate runs with a and b unchanged.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class FlankedBevelButtWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal FlankedBevelButtWeldSymbolGenerator() : base(AssemblyWeldType.Flanked_Bevel_Groove_Single_Bevel_Butt)
        {

        }

        protected internal override List<Path2D> Generate(Double a, Double b)
        {
            Path2D vl = new Path2D(isOpened: true);
            vl.Curves.Add(new Segment2D(
                        new Point2D(40, 100),
                        new Point2D(40, 5)));
            vl.UpdateCurves(true);

            // Starts at (40, 5), the foot of vl, but is a separate path, so the two touch without
            // being joined.
            Path2D nl = new Path2D(isOpened: true);
            nl.Curves.Add(new Segment2D(
                        new Point2D(40, 5),
                        new Point2D(80, 5)));
            nl.UpdateCurves(true);

            // Its foot (60, 5) falls inside the base line's span from x = 40 to 80.
            Path2D vlh = new Path2D(isOpened: true);
            vlh.Curves.Add(new Segment2D(
                        new Point2D(100, 100),
                        new Point2D(60, 5)));
            vlh.UpdateCurves(true);


            Paths.Add(vl);
            Paths.Add(nl);
            Paths.Add(vlh);

            return base.Generate(a, b);
        }
    }
}
