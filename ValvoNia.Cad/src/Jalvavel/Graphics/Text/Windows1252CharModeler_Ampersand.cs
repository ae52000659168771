/*
 * Draws the ampersand as one open chain of straight segments, with y from 0 to 100 and x from 10
 * to 90. Each segment starts where the one before ends, and the finished path goes into the
 * inherited Paths collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Ampersand : Windows1252CharModeler
    {
        public Windows1252CharModeler_Ampersand( IStringModeler stringModeler ) : base( '&',
            stringModeler )
        {
        }

        /// <summary>
        /// The stroke climbs from the bottom right into the upper loop, then crosses down into the
        /// lower bowl. It stops at (90, 30), so it never rejoins its start at (90, 0).
        /// </summary>
        protected internal override void GetSharpCurves()
        {
            Path2D path = new Path2D(true);
            path.Curves.Add(new Segment2D(new Point2D(90.0, 0.0), new Point2D(20.0, 60.0)));
            path.Curves.Add(new Segment2D(new Point2D(20.0, 60.0), new Point2D(20.0, 80.0)));
            path.Curves.Add(new Segment2D(new Point2D(20.0, 80.0), new Point2D(40.0, 100.0)));
            path.Curves.Add(new Segment2D(new Point2D(40.0, 100.0), new Point2D(60.0, 100.0)));
            path.Curves.Add(new Segment2D(new Point2D(60.0, 100.0), new Point2D(80.0, 80.0)));
            path.Curves.Add(new Segment2D(new Point2D(80.0, 80.0), new Point2D(80.0, 60.0)));
            path.Curves.Add(new Segment2D(new Point2D(80.0, 60.0), new Point2D(10.0, 30.0)));
            path.Curves.Add(new Segment2D(new Point2D(10.0, 30.0), new Point2D(10.0, 10.0)));
            path.Curves.Add(new Segment2D(new Point2D(10.0, 10.0), new Point2D(20.0, 0.0)));
            path.Curves.Add(new Segment2D(new Point2D(20.0, 0.0), new Point2D(60.0, 0.0)));
            path.Curves.Add(new Segment2D(new Point2D(60.0, 0.0), new Point2D(90.0, 30.0)));
            path.UpdateCurves(true);
            Paths.Add(path);
        }
    }
}
