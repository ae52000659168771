/*
 * Draws the dollar sign as two paths of straight segments in a 0 to 100 box: an S curve and a
 * vertical bar. UpdateCurves is called on each path before it goes into the inherited Paths
 * collection.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_Dollar : Windows1252CharModeler
    {

        public Windows1252CharModeler_Dollar( IStringModeler stringModeler ) : base( '$', stringModeler ) { }

        protected internal override void GetSharpCurves()
        {
            // The S is point-symmetric about (50, 50): the start (90, 80) mirrors the end (10,
            // 20), and (10, 60) mirrors (90, 40). The middle run goes down through (40, 50) and
            // (60, 50).
            Path2D path3 = new Path2D( true );
            path3.Curves.Add( new Segment2D( new Point2D( 90.0, 80.0 ), new Point2D( 60.0, 100.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 60.0, 100.0 ), new Point2D( 40.0, 100.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 40.0, 100.0 ), new Point2D( 10.0, 80.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 10.0, 80.0 ), new Point2D( 10.0, 60.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 10.0, 60.0 ), new Point2D( 40.0, 50.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 40.0, 50.0 ), new Point2D( 60.0, 50.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 60.0, 50.0 ), new Point2D( 90.0, 40.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 90.0, 40.0 ), new Point2D( 90.0, 20.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 90.0, 20.0 ), new Point2D( 60.0, 0.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 60.0, 0.0 ), new Point2D( 40.0, 0.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 40.0, 0.0 ), new Point2D( 10.0, 20.0 ) ) );
            path3.UpdateCurves( true );
            Paths.Add( path3 );
            // The bar is its own path, so it is not joined to the S. It spans the full height at x
            // = 50 and crosses the S's middle at (50, 50).
            Path2D path4 = new Path2D( true );
            path4.Curves.Add( new Segment2D( new Point2D( 50.0, 100.0 ), new Point2D( 50.0, 0.0 ) ) );
            path4.UpdateCurves( true );
            Paths.Add( path4 );
        }
    }
}
