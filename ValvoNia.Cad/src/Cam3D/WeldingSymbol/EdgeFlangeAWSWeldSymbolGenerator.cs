/*
 * Draws the AWS edge-flange weld symbol in a 100-unit square as an open three-sided outline and a
 * vertical line at x = 50, appending both to the inherited Paths list.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal sealed class EdgeFlangeAWSWeldSymbolGenerator : WeldSymbolGenerator
    {
        internal EdgeFlangeAWSWeldSymbolGenerator() : base(AssemblyWeldType.Edge_Flange)
        {
        }

        protected internal override List<Path2D> Generate(double width, double height)
        {
            Path2D c1 = null;
            Path2D c2 = new Path2D(true);
            {
                c2.Curves.Add(new Segment2D(new Point2D(0, 0), new Point2D(0, 100)));
                c2.Curves.Add(new Segment2D(new Point2D(0, 100), new Point2D(100, 100)));
                c2.Curves.Add(new Segment2D(new Point2D(100, 100), new Point2D(100, 0)));
                c2.UpdateCurves(true);
            }
            Paths.Add(c2);

            {
                c1 = new Path2D(true);
                c1.Curves.Add(new Segment2D(new Point2D(50, 100), new Point2D(50, 0)));
                c1.UpdateCurves(true);
            }
            Paths.Add(c1);

            // The base call scales by width/100 and height/100, so a width of 20 moves the centre
            // line from x = 50 to x = 10.
            return base.Generate(width, height);
        }
    }
}
