/*
 * Draws a closed three-corner outline on the bottom-flange plane from its bottom-left origin and
 * appends it to regions: (0, B) to (A, BottomFlangeWidth), across to (0, BottomFlangeWidth), then
 * back down to (0, B).
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler( RobotName = "G1F131" )]
    internal sealed class G1F131 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion MacroRegion = new MacroRegion( PartPlane.BottomFlange, OriginType.BottomLeft, this.Height );

            Point2D Point0 = new Point2D( 0d, B );

            Point2D Point1 = new Point2D( A, BottomFlangeWidth );

            Point2D Point2 = new Point2D( 0d, BottomFlangeWidth );

            // With R at zero the first edge becomes a straight segment instead of an arc.
            if( R != 0 )
                MacroRegion.DrawArc( Point0, Point1, R );
            else
                MacroRegion.DrawLine( Point0, Point1 );

            MacroRegion.DrawLine( Point1, Point2 );

            MacroRegion.DrawLine( Point2, Point0 );

            regions.Add( MacroRegion );
        }
    }
}
