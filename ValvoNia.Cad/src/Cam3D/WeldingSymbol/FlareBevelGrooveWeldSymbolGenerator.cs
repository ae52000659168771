/*
 * Draws the flare-bevel-groove symbol as a straight leg and an arc in separate paths, adds both to
 * the inherited Paths list, then returns base.Generate(a, b).
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Flare Welding Gen
    /// </summary>
    internal sealed class FlareBevelGrooveWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal FlareBevelGrooveWeldSymbolGenerator() : base(AssemblyWeldType.Flare_Bevel_Groove) { }

        protected internal override List<Path2D> Generate(double a, double b)
        {
            Path2D path = new Path2D(true);
            Path2D path2 = default;
            path.Curves.Add(new Segment2D(new Point2D(40, 0), new Point2D(40, 40)));
            path.UpdateCurves(true);
            Paths.Add(path);
            path2 = new Path2D(true);
            // (60, 0) and (100, 40) both lie 40 units from (100, 0), so the arc ends on the
            // baseline and at height 40.
            path2.Curves.Add(new Arc2D(new Point2D(100, 0), new Point2D(60, 0), new Point2D(100, 40), 0.01));
            path2.UpdateCurves(true);
            Paths.Add(path2);

            return base.Generate(a, b);
        }
    }
}
