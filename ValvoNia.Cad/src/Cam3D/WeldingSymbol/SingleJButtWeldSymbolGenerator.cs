/*
 * Adds a vertical line path and a second path made of an arc and a short vertical segment, both in
 * a 0–100 square, to the inherited Paths list before returning the base Generate result.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class SingleJButtWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal SingleJButtWeldSymbolGenerator() : base(AssemblyWeldType.J_Groove_J_Butt) { }
        protected override internal List<Path2D> Generate(double a, double b)
        {
            Path2D bottomPath = null;
            Path2D topPath = new Path2D(true);

            topPath.Curves.Add(new Segment2D(new Point2D(20, 100), new Point2D(20, 0)));
            topPath.UpdateCurves(true);
            Paths.Add(topPath);
            bottomPath = new Path2D(true);
            // The arc's first point (20,80) is 60 units from both (20,20) and (80,80), and the
            // next segment continues from (80,80) up to the top edge at y=100.
            bottomPath.Curves.Add(new Arc2D(new Point2D(20, 80), new Point2D(20, 20), new Point2D(80, 80), 0.01));
            bottomPath.Curves.Add(new Segment2D(new Point2D(80, 80), new Point2D(80, 100)));
            bottomPath.UpdateCurves(true);
            Paths.Add(bottomPath);
            return base.Generate(a, b);
        }
    }
}
