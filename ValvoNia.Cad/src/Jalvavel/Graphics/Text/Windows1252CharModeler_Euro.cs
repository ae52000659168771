/*
 * Builds the euro sign from three straight-line paths on a grid running from 0 to 100 on both
 * axes, and appends them to the inherited Paths collection. The first path is a C-shaped polyline
 * and the other two are single slanted bars. Each path gets all its segments first, then
 * UpdateCurves, and only then is added.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Euro : Windows1252CharModeler
    {
        public Windows1252CharModeler_Euro(IStringModeler stringModeler) 
            : base('€', stringModeler)
        {
            
        }

        protected internal sealed override void GetSharpCurves()
        {
            var main = new Path2D(true);
            // Seven chained segments run from (90,100) left and down to the flat side at x 20 and
            // back out to (90,0), each starting where the previous one ended.
            main.Curves.Add(new Segment2D( new Point2D(90,100), new Point2D(60,100)));
            main.Curves.Add(new Segment2D( new Point2D(60,100), new Point2D(40,80)));
            main.Curves.Add(new Segment2D( new Point2D(40,80), new Point2D(20,60)));
            main.Curves.Add(new Segment2D( new Point2D(20,60), new Point2D(20,40)));
            main.Curves.Add(new Segment2D( new Point2D(20,40), new Point2D(40,20)));
            main.Curves.Add(new Segment2D( new Point2D(40,20), new Point2D(60,0)));
            main.Curves.Add(new Segment2D( new Point2D(60,0), new Point2D(90,0)));
            main.UpdateCurves(true);

            Paths.Add(main);            
            
            var second = new Path2D(true);
            // The upper bar climbs 20 units from left to right, and the next bar is the same line
            // shifted 20 units down.
            second.Curves.Add(new Segment2D( new Point2D(10,60), new Point2D(90,80)));
            second.UpdateCurves(true);
            Paths.Add(second);
            
            var third = new Path2D(true);
            third.Curves.Add(new Segment2D( new Point2D(10,40), new Point2D(90,60)));
            third.UpdateCurves(true);
            Paths.Add(third);
        }
    }
}
