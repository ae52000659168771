/*
 * Draws the number sign as four single-segment paths. Two parallel strokes each lean 20 units left
 * over the full height, and two horizontal bars sit at y = 60 and y = 40.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Sharp : Windows1252CharModeler
    {

        public Windows1252CharModeler_Sharp( IStringModeler stringModeler ) : base( '#', stringModeler ) { }

        protected internal override void GetSharpCurves() {
            Path2D path3 = new Path2D( true );
            path3.Curves.Add( new Segment2D( new Point2D( 50.0, 100.0 ), new Point2D( 30.0, 0.0 ) ) );
            path3.UpdateCurves( true );
            Paths.Add( path3 );
            Path2D path = new Path2D( true );
            path.Curves.Add( new Segment2D( new Point2D( 70.0, 100.0 ), new Point2D( 50.0, 0.0 ) ) );
            path.UpdateCurves( true );
            Paths.Add( path );
            // The bars span x = 10 to 90, wide enough to cross both strokes. At y = 60 the first
            // stroke is at x = 42 and the second at x = 62.
            Path2D path1 = new Path2D( true );
            path1.Curves.Add( new Segment2D( new Point2D( 10.0, 60.0 ), new Point2D( 90.0, 60.0 ) ) );
            path1.UpdateCurves( true );
            Paths.Add( path1 );
            Path2D path2 = new Path2D( true );
            path2.Curves.Add( new Segment2D( new Point2D( 10.0, 40.0 ), new Point2D( 90.0, 40.0 ) ) );
            path2.UpdateCurves( true );
            Paths.Add( path2 );
        }
    }
}
