/*
 * Draws the percent sign as three paths: a 20 by 20 square at the upper left, a matching square at
 * the lower right and a diagonal slash. Each path is added to the inherited Paths collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Percent : Windows1252CharModeler
    {

        public Windows1252CharModeler_Percent( IStringModeler stringModeler ) : base( '%', stringModeler ) { }

        protected internal override void GetSharpCurves() {
            // The fourth segment of each square ends on its first point, so the square's own
            // segments close the outline.
            Path2D path4 = new Path2D( true );
            path4.Curves.Add( new Segment2D( new Point2D( 10.0, 90.0 ), new Point2D( 30.0, 90.0 ) ) );
            path4.Curves.Add( new Segment2D( new Point2D( 30.0, 90.0 ), new Point2D( 30.0, 70.0 ) ) );
            path4.Curves.Add( new Segment2D( new Point2D( 30.0, 70.0 ), new Point2D( 10.0, 70.0 ) ) );
            path4.Curves.Add( new Segment2D( new Point2D( 10.0, 70.0 ), new Point2D( 10.0, 90.0 ) ) );
            path4.UpdateCurves( true );
            Paths.Add( path4 );
            Path2D path = new Path2D( true );
            path.Curves.Add( new Segment2D( new Point2D( 90.0, 10.0 ), new Point2D( 70.0, 10.0 ) ) );
            path.Curves.Add( new Segment2D( new Point2D( 70.0, 10.0 ), new Point2D( 70.0, 30.0 ) ) );
            path.Curves.Add( new Segment2D( new Point2D( 70.0, 30.0 ), new Point2D( 90.0, 30.0 ) ) );
            path.Curves.Add( new Segment2D( new Point2D( 90.0, 30.0 ), new Point2D( 90.0, 10.0 ) ) );
            path.UpdateCurves( true );
            Paths.Add( path );
            // The slash follows x = 10 + 0.8y. At y = 80 it is at x = 74, and at y = 20 it is at x
            // = 26, so it passes between both squares without touching them.
            Path2D path1 = new Path2D( true );
            path1.Curves.Add( new Segment2D( new Point2D( 90.0, 100.0 ), new Point2D( 10.0, 0.0 ) ) );
            path1.UpdateCurves( true );
            Paths.Add( path1 );
        }
    }
}
