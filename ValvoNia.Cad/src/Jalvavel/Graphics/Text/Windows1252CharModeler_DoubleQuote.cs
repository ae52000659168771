/*
 * Draws the double quote as two tick marks, each a separate two-segment path, using only the top
 * 30 units of the height.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252CharModeler_DoubleQuote : Windows1252CharModeler
    {

        public Windows1252CharModeler_DoubleQuote( IStringModeler stringModeler ) : base( '"', stringModeler ) { }

        protected internal override void GetSharpCurves() {
            Path2D path3 = new Path2D( true );
            path3.Curves.Add( new Segment2D( new Point2D( 40.0, 100.0 ), new Point2D( 40.0, 80.0 ) ) );
            path3.Curves.Add( new Segment2D( new Point2D( 40.0, 80.0 ), new Point2D( 30.0, 70.0 ) ) );
            path3.UpdateCurves( true );
            Paths.Add( path3 );
            // The second mark is the first moved 20 units right. Each drops 20 units, then slants
            // 10 left and 10 down, ending at y = 70.
            Path2D path4 = new Path2D( true );
            path4.Curves.Add( new Segment2D( new Point2D( 60.0, 100.0 ), new Point2D( 60.0, 80.0 ) ) );
            path4.Curves.Add( new Segment2D( new Point2D( 60.0, 80.0 ), new Point2D( 50.0, 70.0 ) ) );
            path4.UpdateCurves( true );
            Paths.Add( path4 );
        }
    }
}
