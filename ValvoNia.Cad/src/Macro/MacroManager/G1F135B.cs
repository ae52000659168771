/*
 * Draws a closed outline on the front web from its bottom-left origin and a single segment on the
 * bottom flange at x = A, then appends both to regions. The outline hangs from the top edge.
 * Point2 and Point5 lie on the line from (A, Height) to (0, 0), where x = y * A / Height. Point3
 * sits R below Point2 and Point4 sits R to its right.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler( RobotName = "G1F135B" )]
    internal sealed class G1F135B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion MacroRegion = new MacroRegion( PartPlane.FrontWeb, OriginType.BottomLeft, this.Height );

            MacroRegion MacroRegion1 = new MacroRegion( PartPlane.BottomFlange, OriginType.BottomLeft, MacroRegion );

            Point2D Point0 = new Point2D( 0, Height );

            Point2D Point1 = new Point2D( A, Height );

            // With A = 60, Height = 300 and BottomFlangeThickness = 15, Point2 is (57, 285).
            Point2D Point2 = new Point2D( A - BottomFlangeThickness * ( A / Height ), this.Height - BottomFlangeThickness );

            Point2D Point3 = new Point2D( Point2.X, Point2.Y - R );

            Point2D Point4 = new Point2D( Point2.X + R, Point2.Y  );

            Point2D Point5 = new Point2D( ( Height - BottomFlangeThickness - R ) * ( A / Height ), Height - BottomFlangeThickness - R );

            // Point6, Point7 and Point8 are measured up from y = 0 by TopFlangeThickness, with
            // Point6 a further C higher.
            Point2D Point6 = new Point2D( B, TopFlangeThickness + C );

            Point2D Point7 = new Point2D( B, TopFlangeThickness );

            Point2D Point8 = new Point2D( 0, TopFlangeThickness );

            MacroRegion.DrawLine( Point0, Point1 );

            MacroRegion.DrawLine( Point1, Point2 );

            MacroRegion.DrawLine( Point2, Point4 );

            if( R != 0 )
                MacroRegion.DrawArc( Point3, Point4, R );
            else
                MacroRegion.DrawLine( Point4, Point3 );

            MacroRegion.DrawLine( Point3, Point5 );

            MacroRegion.DrawLine( Point5, Point6 );

            MacroRegion.DrawLine( Point6, Point7 );

            MacroRegion.DrawLine( Point7, Point8 );

            MacroRegion.DrawLine( Point8, Point0 );

            regions.Add( MacroRegion );

            MacroRegion1.DrawLine( Point1.X, 0, Point1.X, this.BottomFlangeWidth );

            regions.Add( MacroRegion1 );
        }
    }
}
