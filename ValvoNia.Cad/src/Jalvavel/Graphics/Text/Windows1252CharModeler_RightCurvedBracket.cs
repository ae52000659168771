/*
 * Builds the right curly brace as one eight-segment polyline on the 0 to 100 grid, finalised with
 * UpdateCurves and appended to Paths.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_RightCurvedBracket : Windows1252CharModeler
    {
        public Windows1252CharModeler_RightCurvedBracket(IStringModeler stringModeler) 
            : base('}', stringModeler)
        {
            
        }

        protected internal sealed override void GetSharpCurves()
        {
            var main = new Path2D(true);
            // The outline runs from top to bottom: a hook from (10,100), a straight flank at x 60,
            // the point at (90,50), then a mirrored flank and hook ending at (10,0). The shape is
            // symmetric about y 50, so editing one half means editing its mirror too.
            main.Curves.Add(new Segment2D( new Point2D(10,100), new Point2D(40,100)));
            main.Curves.Add(new Segment2D( new Point2D(40,100), new Point2D(60,80)));
            main.Curves.Add(new Segment2D( new Point2D(60,80), new Point2D(60,60)));
            main.Curves.Add(new Segment2D( new Point2D(60,60), new Point2D(90,50)));
            main.Curves.Add(new Segment2D( new Point2D(90,50), new Point2D(60,40)));
            main.Curves.Add(new Segment2D( new Point2D(60,40), new Point2D(60,20)));
            main.Curves.Add(new Segment2D( new Point2D(60,20), new Point2D(40,0)));
            main.Curves.Add(new Segment2D( new Point2D(40,0), new Point2D(10,0)));
            main.UpdateCurves(true);
            Paths.Add(main);
        }
    }
}
