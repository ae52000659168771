/*
 * Draws the ISO edge-flange weld symbol as two paths in a 100-unit square that mirror each other
 * about x = 50. Each path runs along y = 5 from an outer edge, turns through a quarter arc of
 * radius 10, and rises to y = 100. Both paths go into the inherited Paths list before the base
 * Generate scales them.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class EdgeFlangeISOWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal EdgeFlangeISOWeldSymbolGenerator() : base(AssemblyWeldType.Edge_Flange)
        {
        }

        protected internal override List<Path2D> Generate(double width, double height)
        {
            Path2D c1 = null;
            Path2D c2 = new Path2D(true);

            {
                // Left horizontal line
                c2.Curves.Add(new Segment2D(new Point2D(0, 5), new Point2D(30, 5)));

                // The first point is 10 units from both of the others, so this is a quarter arc
                // joining the end of the horizontal line at (30, 5) to the start of the vertical
                // line at (40, 15).
                c2.Curves.Add(new Arc2D(
                    new Point2D(30, 15), new Point2D(30, 5), new Point2D(40, 15), 0.01));
                // Left vertical line
                c2.Curves.Add(new Segment2D(new Point2D(40, 15), new Point2D(40, 100)));
                c2.UpdateCurves(true);
            }
            Paths.Add(c2);

            {
                c1 = new Path2D(true);
                // Right horizontal line
                c1.Curves.Add(new Segment2D(new Point2D(100, 5), new Point2D(70, 5)));

                // This mirrors the left arc: (70, 15) is 10 units from both (60, 15) and (70, 5),
                // joining the right horizontal line to the right vertical line.
                c1.Curves.Add(
                    new Arc2D(new Point2D(70, 15), new Point2D(60, 15), new Point2D(70, 5), 0.01));
                // Right vertical line
                c1.Curves.Add(new Segment2D(new Point2D(60, 15), new Point2D(60, 100)));
                c1.UpdateCurves(true);
            }
            Paths.Add(c1);

            return base.Generate(width, height);
        }
    }
}
