/*
 * Builds two regions from one point set: a closed fourteen-corner outline on the front web and a
 * single segment on the bottom flange. Six of the outline's corners lie on a line tilted ALFA
 * degrees from vertical. The sign of ALFA picks which end of that line touches x = 0, and at ALFA
 * = 0 both branches yield the same points. Both regions are appended to regions, web first.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler( RobotName = "G1F132" )]
    internal sealed class G1F132 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // The flange region receives the web region itself as its third argument, so it has to
            // be constructed after it.
            MacroRegion MacroRegion = new MacroRegion( PartPlane.FrontWeb, OriginType.BottomLeft );

            MacroRegion MacroRegion1 = new MacroRegion( PartPlane.BottomFlange, OriginType.BottomLeft, MacroRegion );

            // Every point starts as null and is assigned in both branches below, so none is null
            // by the time the drawing calls run.
            Point2D Point0 = null;

            Point2D Point1 = null;

            Point2D Point2 = null;

            Point2D Point3 = null;

            Point2D Point4 = null;

            Point2D Point5 = null;

            Point2D Point6 = null;

            Point2D Point7 = null;

            Point2D Point8 = null;

            Point2D Point9 = null;

            Point2D Point10 = null;

            Point2D Point11 = null;

            Point2D Point12 = null;

            Point2D Point13 = null;

            // Positive ALFA: a corner at height y on the tilted line gets x = (Height - y) *
            // tan(ALFA), so the line meets x = 0 at the top and leans outward toward the bottom.
            // For example, ALFA = 45, Height = 300 and BottomFlangeThickness = 10 put Point2 near
            // (290, 10) and Point9 near (10, 290).
            if( ALFA > 0 )
            {
                Point0 = new Point2D( 0, 0 );

                Point2 = new Point2D( ( Height - BottomFlangeThickness ) * Math.Tan( ( ALFA * Math.PI ) / 180 ), BottomFlangeThickness );

                Point3 = new Point2D( ( Height - BottomFlangeThickness + C ) * Math.Tan( ( ALFA * Math.PI ) / 180 ), BottomFlangeThickness - C );

                Point4 = new Point2D( ( BottomFlangeThickness - E ) * Math.Tan( ( ALFA * Math.PI ) / 180 ), Height - BottomFlangeThickness + E );

                Point5 = new Point2D( BottomFlangeThickness * Math.Tan( ( ALFA * Math.PI ) / 180 ) + this.A - R, Height - BottomFlangeThickness );

                Point6 = new Point2D( ( Height - BottomFlangeThickness - 2 * R ) * Math.Tan( ( ALFA * Math.PI ) / 180 ), BottomFlangeThickness + 2 * R );

                Point9 = new Point2D( BottomFlangeThickness * Math.Tan( ( ALFA * Math.PI ) / 180 ), Height - BottomFlangeThickness );

                // Point7 lies on the bottom edge, at the tilted line's offset for y = 0 plus
                // (BottomFlangeThickness - C) times Math.Tan of B converted from degrees.
                Point7 = new Point2D( Height * Math.Tan( ( ALFA * Math.PI ) / 180 ) + ( BottomFlangeThickness - C ) * Math.Tan( ( B * Math.PI ) / 180 ), 0 );

                // Point8, Point11, Point13 and Point5 are tilted-line positions moved right by A -
                // R, so each of the pairs Point8-Point11 and Point13-Point5 spans 2R vertically.
                Point8 = new Point2D( Point2.X + this.A - R, Point2.Y );

                Point11 = new Point2D( ( Height - BottomFlangeThickness - 2 * R ) * Math.Tan( ( ALFA * Math.PI ) / 180 ) + this.A - R, BottomFlangeThickness + 2 * R );

                Point10 = new Point2D( ( BottomFlangeThickness + 2 * R ) * Math.Tan( ( ALFA * Math.PI ) / 180 ), Height - BottomFlangeThickness - 2 * R );

                Point13 = new Point2D( ( BottomFlangeThickness + 2 * R ) * Math.Tan( ( ALFA * Math.PI ) / 180 ) + this.A - R, Height - BottomFlangeThickness - 2 * R );

                Point12 = new Point2D( ( BottomFlangeThickness - E ) * Math.Tan( ( D * Math.PI ) / 180 ), Height );

                Point1 = new Point2D( 0, Height );
            }
            else
            {
                // ALFA zero or negative: the offset becomes y * tan(-ALFA), so the tilted line
                // touches x = 0 at the bottom instead. With ALFA = 0, Height = 300,
                // BottomFlangeThickness = 10, A = 40 and R = 5, Point8 is (35, 10), Point11 is
                // (35, 20), Point13 is (35, 280) and Point5 is (35, 290).
                Point0 = new Point2D( 0, 0 );

                Point2 = new Point2D( BottomFlangeThickness * Math.Tan( -( ALFA * Math.PI ) / 180 ), BottomFlangeThickness );

                Point3 = new Point2D( ( BottomFlangeThickness - C ) * Math.Tan( -( ALFA * Math.PI ) / 180 ), BottomFlangeThickness - C );

                Point4 = new Point2D( ( Height - BottomFlangeThickness + E ) * Math.Tan( -( ALFA * Math.PI ) / 180 ), Height - BottomFlangeThickness + E );

                Point5 = new Point2D( ( Height - BottomFlangeThickness ) * Math.Tan( -( ALFA * Math.PI ) / 180 ) + this.A - R, Height - BottomFlangeThickness );

                Point6 = new Point2D( ( BottomFlangeThickness + 2 * R ) * Math.Tan( -( ALFA * Math.PI ) / 180 ), BottomFlangeThickness + 2 * R );

                Point9 = new Point2D( ( Height - BottomFlangeThickness ) * Math.Tan( -( ALFA * Math.PI ) / 180 ), Height - BottomFlangeThickness );

                Point7 = new Point2D( ( BottomFlangeThickness - C ) * Math.Tan( ( B * Math.PI ) / 180 ), 0 );

                Point8 = new Point2D( Point2.X + this.A - R, Point2.Y );

                Point11 = new Point2D( ( BottomFlangeThickness + 2 * R ) * Math.Tan( -( ALFA * Math.PI ) / 180 ) + this.A - R, BottomFlangeThickness + 2 * R );

                Point10 = new Point2D( ( Height - BottomFlangeThickness - 2 * R ) * Math.Tan( -( ALFA * Math.PI ) / 180 ), Height - BottomFlangeThickness - 2 * R );

                Point13 = new Point2D( ( Height - BottomFlangeThickness - 2 * R ) * Math.Tan( -( ALFA * Math.PI ) / 180 ) + this.A - R, Height - BottomFlangeThickness - 2 * R );

                Point12 = new Point2D( Height * Math.Tan( -( ALFA * Math.PI ) / 180 ) + ( BottomFlangeThickness - E ) * Math.Tan( ( D * Math.PI ) / 180 ), Height );

                Point1 = new Point2D( 0, Height );
            }

            // The outline is walked as one loop in which each segment starts where the previous
            // one ended, ending back at Point0.
            MacroRegion.DrawLine( Point0, Point7 );

            MacroRegion.DrawLine( Point7, Point3 );

            MacroRegion.DrawLine( Point3, Point2 );

            MacroRegion.DrawLine( Point2, Point8 );

            // A zero R replaces each of the two arcs with a straight segment between the same
            // points.
            if( R != 0 )
                MacroRegion.DrawArc( Point8, Point11, R );
            else
                MacroRegion.DrawLine( Point8, Point11 );

            MacroRegion.DrawLine( Point11, Point6 );

            MacroRegion.DrawLine( Point6, Point10 );

            MacroRegion.DrawLine( Point10, Point13 );

            if( R != 0 )
                MacroRegion.DrawArc( Point13, Point5, R );
            else
                MacroRegion.DrawLine( Point13, Point5 );

            MacroRegion.DrawLine( Point5, Point9 );

            MacroRegion.DrawLine( Point9, Point4 );

            MacroRegion.DrawLine( Point4, Point12 );

            MacroRegion.DrawLine( Point12, Point1 );

            MacroRegion.DrawLine( Point1, Point0 );

            regions.Add( MacroRegion );

            // The single flange segment runs from y = 0 to BottomFlangeWidth at x = Point7.X, so
            // its position follows ALFA, B and C through Point7.
            MacroRegion1.DrawLine( Point7.X, 0, Point7.X, BottomFlangeWidth );

            regions.Add( MacroRegion1 );
        }
    }
}
