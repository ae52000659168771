/*
 * Draw2D computes a seven-point outline on the front web and a second region, filletRadius1, on a
 * flange. It picks the formulas by the sign of ALFA, by whether macro.GetPosition() is
 * PartMacroPosition.Initial, and by the sign of BETA. Both angles are read in degrees and
 * converted to radians before Math.Tan. Every path assigns all seven SHAPE_POINT values, draws
 * filletRadius1 and adds it to regions. The shared code after the branches then traces release
 * through the seven points, closes it and adds it last.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F97")]
    internal sealed class G1F97 : MacroManagerBase
    {
        protected override void Draw2D( )
        {
            var release = new MacroRegion( PartPlane.FrontWeb, OriginType.BottomLeft );
            MacroRegion filletRadius1 = null;
            // These stay null until a branch sets them, and every path through the branches below
            // assigns all seven, which the DrawLine calls at the end depend on.
            Point2D SHAPE_POINT_1 = null, SHAPE_POINT_2 = null, SHAPE_POINT_3 = null, SHAPE_POINT_4 = null, SHAPE_POINT_5 = null, SHAPE_POINT_6 = null, SHAPE_POINT_7 = null;
            // The branches are ALFA > 0, ALFA < 0 and exactly zero; the first two build
            // filletRadius1 with release as its third argument, the zero case with Height.
            if ( ALFA > 0 )
            {
                filletRadius1 = new MacroRegion( PartPlane.BottomFlange, OriginType.BottomLeft, release );
                if ( macro.GetPosition( ) == PartMacroPosition.Initial )
                {
                    SHAPE_POINT_1 = new Point2D( 0, 0 );
                    // With ALFA > 0, Height * tan(ALFA) is the bottom run of the slanted edge;
                    // e.g. Height = 200 and ALFA = 45 give SHAPE_POINT_2 = (200, 0), and
                    // SHAPE_POINT_3 and SHAPE_POINT_6 follow x = (Height - y) * tan(ALFA) at y = A
                    // and y = A + C.
                    SHAPE_POINT_2 = new Point2D( Height * Math.Tan( ALFA * Math.PI / 180 ), 0 );
                    SHAPE_POINT_3 = new Point2D( (Height - A) * Math.Tan( ALFA * Math.PI / 180 ), A );
                    SHAPE_POINT_4 = new Point2D( B + (Height - A) * Math.Tan( ALFA * Math.PI / 180 ), D );
                    SHAPE_POINT_5 = new Point2D( B + (Height - A) * Math.Tan( ALFA * Math.PI / 180 ) - C * Math.Tan( ALFA * Math.PI / 180) , D + C );
                    SHAPE_POINT_6 = new Point2D( (Height - A - C) * Math.Tan( ALFA * Math.PI / 180 ), A + C );
                    SHAPE_POINT_7 = new Point2D( 0, Height );

                    // For BETA > 0 the flange line starts at SHAPE_POINT_2.X and ends
                    // BottomFlangeWidth * tan(BETA) further along x; the else form moves the
                    // offset to the start, which is positive for negative BETA (BETA = -45,
                    // BottomFlangeWidth = 100 give a start x of SHAPE_POINT_2.X + 100), and BETA
                    // == 0 gives tan(0) = 0, so both ends sit at SHAPE_POINT_2.X.
                    if ( BETA > 0 )
                    {
                        filletRadius1.DrawLine( SHAPE_POINT_2.X, BottomFlangeWidth, SHAPE_POINT_2.X + BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), 0, 0, 0, 0, 0 );
                    }
                    else
                    {
                        filletRadius1.DrawLine( SHAPE_POINT_2.X - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), BottomFlangeWidth, SHAPE_POINT_2.X, 0, 0, 0, 0, 0 );
                    }
                }
                else
                {
                    // -Height * tan(-ALFA) equals Height * tan(ALFA) because tangent is odd, so
                    // these x values stay positive while the outline now starts at (0, Height) and
                    // ends at (0, 0).
                    SHAPE_POINT_1 = new Point2D( 0, Height );
                    SHAPE_POINT_2 = new Point2D( -Height * Math.Tan( -ALFA * Math.PI / 180 ), Height );
                    SHAPE_POINT_3 = new Point2D( -(A + C) * Math.Tan( -ALFA * Math.PI / 180 ), A + C );
                    SHAPE_POINT_4 = new Point2D( B - (Height - A) * Math.Tan( -ALFA * Math.PI / 180 ), D + C );
                    SHAPE_POINT_5 = new Point2D( B - (Height - A) * Math.Tan( -ALFA * Math.PI / 180 ) - C * Math.Tan( -ALFA * Math.PI / 180), D );
                    SHAPE_POINT_6 = new Point2D( -A * Math.Tan( -ALFA * Math.PI / 180 ), A );
                    SHAPE_POINT_7 = new Point2D( 0,0 );

                    // This replaces the BottomFlange region created above, so on this path only a
                    // TopFlange region is drawn and added.
                    filletRadius1 = new MacroRegion( PartPlane.TopFlange, OriginType.BottomLeft, release );
                    if ( BETA > 0 )
                    {
                        filletRadius1.DrawLine( SHAPE_POINT_2.X, BottomFlangeWidth, SHAPE_POINT_2.X + BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), 0, 0, 0, 0, 0 );
                    }
                    else
                    {
                        filletRadius1.DrawLine( SHAPE_POINT_2.X - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), BottomFlangeWidth, SHAPE_POINT_2.X, 0, 0, 0, 0, 0 );
                    }

                }
                regions.Add( filletRadius1 );
            }
            else if ( ALFA < 0 )
            {
                // With ALFA < 0, tan(-ALFA) and -tan(ALFA) are positive, so the x values below
                // grow away from 0 as in the positive case.
                filletRadius1 = new MacroRegion( PartPlane.BottomFlange, OriginType.BottomLeft, release );

                if ( macro.GetPosition( ) == PartMacroPosition.Initial )
                {
                    // With BETA < 0, -BottomFlangeWidth * tan(BETA) is positive and is added to
                    // every x, shifting the whole outline right; e.g. BottomFlangeWidth = 100 and
                    // BETA = -45 shift it by 100, which is also where the flange line starts
                    // before running to x = 0.
                    if ( BETA < 0 )
                    {
                        SHAPE_POINT_1 = new Point2D( -BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), Height );
                        SHAPE_POINT_2 = new Point2D( Height * Math.Tan( -ALFA * Math.PI / 180 ) - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), Height );
                        SHAPE_POINT_3 = new Point2D( (A + C) * Math.Tan( -ALFA * Math.PI / 180 ) - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), A + C );
                        SHAPE_POINT_4 = new Point2D( B + (Height - A) * Math.Tan( -ALFA * Math.PI / 180 ) - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), D + C );
                        SHAPE_POINT_5 = new Point2D( B + (Height - A) * Math.Tan( -ALFA * Math.PI / 180 ) + C * Math.Tan( -ALFA * Math.PI / 180 ) - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), D );
                        SHAPE_POINT_6 = new Point2D( A * Math.Tan( -ALFA * Math.PI / 180 ) - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), A );
                        SHAPE_POINT_7 = new Point2D( -BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), 0 );
                        filletRadius1.DrawLine( -BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), BottomFlangeWidth, 0, 0, 0, 0, 0, 0 );
                    }
                    else
                    {
                        // This covers BETA >= 0, with no shift and a flange line that starts at
                        // SHAPE_POINT_2.X.
                        SHAPE_POINT_1 = new Point2D( 0, Height );
                        SHAPE_POINT_2 = new Point2D( Height * Math.Tan( -ALFA * Math.PI / 180 ), Height );
                        SHAPE_POINT_3 = new Point2D( (A + C) * Math.Tan( -ALFA * Math.PI / 180 ), A + C );
                        SHAPE_POINT_4 = new Point2D( B + (Height - A) * Math.Tan( -ALFA * Math.PI / 180 ), D + C );
                        SHAPE_POINT_5 = new Point2D( B + (Height - A) * Math.Tan( -ALFA * Math.PI / 180 ) + C * Math.Tan( -ALFA * Math.PI / 180), D );
                        SHAPE_POINT_6 = new Point2D( A * Math.Tan( -ALFA * Math.PI / 180 ), A );
                        SHAPE_POINT_7 = new Point2D( 0, 0 );

                        filletRadius1.DrawLine( SHAPE_POINT_2.X, BottomFlangeWidth, SHAPE_POINT_2.X + BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), 0, 0, 0, 0, 0 );
                    }
                }
                else
                {
                    // The BETA split matches the Initial case, but here the outline starts at y =
                    // 0 and ends at y = Height.
                    if ( BETA < 0 )
                    {
                        SHAPE_POINT_1 = new Point2D( -BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), 0 );
                        SHAPE_POINT_2 = new Point2D( -Height * Math.Tan( ALFA * Math.PI / 180 ) - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), 0 );
                        SHAPE_POINT_3 = new Point2D( -(Height - A) * Math.Tan( ALFA * Math.PI / 180 ) - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), A );
                        SHAPE_POINT_4 = new Point2D( B - (Height - A) * Math.Tan( ALFA * Math.PI / 180 ) - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), D );
                        SHAPE_POINT_5 = new Point2D( B - (Height - A) * Math.Tan( ALFA * Math.PI / 180 ) + C * Math.Tan( ALFA * Math.PI / 180 ) - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), D + C );
                        SHAPE_POINT_6 = new Point2D( -(Height - A - C) * Math.Tan( ALFA * Math.PI / 180 ) - BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), A + C );
                        SHAPE_POINT_7 = new Point2D( -BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), Height );

                        // Here and at the matching line in the else branch, the BottomFlange
                        // region created above is replaced by a TopFlange one.
                        filletRadius1 = new MacroRegion( PartPlane.TopFlange, OriginType.BottomLeft, release );
                        filletRadius1.DrawLine( -BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), BottomFlangeWidth, 0, 0, 0, 0, 0, 0 );
                    }
                    else
                    {
                        SHAPE_POINT_1 = new Point2D( 0, 0 );
                        SHAPE_POINT_2 = new Point2D( -Height * Math.Tan( ALFA * Math.PI / 180 ), 0 );
                        SHAPE_POINT_3 = new Point2D( -(Height - A) * Math.Tan( ALFA * Math.PI / 180 ), A );
                        SHAPE_POINT_4 = new Point2D( B - (Height - A) * Math.Tan( ALFA * Math.PI / 180 ), D );
                        SHAPE_POINT_5 = new Point2D( B - (Height - A) * Math.Tan( ALFA * Math.PI / 180 ) + C * Math.Tan( ALFA * Math.PI / 180 ), D + C );
                        SHAPE_POINT_6 = new Point2D( -(Height - A - C) * Math.Tan( ALFA * Math.PI / 180 ), A + C );
                        SHAPE_POINT_7 = new Point2D( 0, Height );

                        filletRadius1 = new MacroRegion( PartPlane.TopFlange, OriginType.BottomLeft, release );
                        filletRadius1.DrawLine( SHAPE_POINT_2.X, BottomFlangeWidth, SHAPE_POINT_2.X + BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), 0, 0, 0, 0, 0 );
                    }
                }
                regions.Add( filletRadius1 );
            }
            else
            {
                // With ALFA == 0, filletRadius1 is drawn as a closed triangle whose shape depends
                // on BETA and on the position.
                filletRadius1 = new MacroRegion( PartPlane.BottomFlange, OriginType.BottomLeft, Height );

                if ( macro.GetPosition( ) == PartMacroPosition.Initial )
                {
                    if ( BETA > 0 )
                    {
                        // The three calls chain end to start, (0, 0) to (BottomFlangeWidth *
                        // tan(BETA), 0) to (0, BottomFlangeWidth) and back, so the triangle's base
                        // lies on y = 0.
                        filletRadius1.DrawLine( 0, 0, BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), 0, 0, 0, 0, 0 );
                        filletRadius1.DrawLine( BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), 0, 0, BottomFlangeWidth, 0, 0, 0, 0 );
                        filletRadius1.DrawLine( 0, BottomFlangeWidth, 0, 0, 0, 0, 0, 0 );
                    }
                    else
                    {
                        // radBeta is -BETA, still in degrees and positive when BETA < 0, so the
                        // base moves to y = BottomFlangeWidth; at BETA == 0 its tangent is 0 and
                        // the triangle collapses onto x = 0.
                        double radBeta = -BETA;
                        filletRadius1.DrawLine( 0, 0, BottomFlangeWidth * Math.Tan( radBeta * Math.PI / 180 ), BottomFlangeWidth, 0, 0, 0, 0 );
                        filletRadius1.DrawLine( BottomFlangeWidth * Math.Tan( radBeta * Math.PI / 180 ), BottomFlangeWidth, 0, BottomFlangeWidth, 0, 0, 0, 0 );
                        filletRadius1.DrawLine( 0, BottomFlangeWidth, 0, 0, 0, 0, 0, 0 );
                    }
                }
                else
                {
                    // The non-Initial position swaps the two shapes: positive BETA puts the base
                    // on y = BottomFlangeWidth and negative BETA puts it on y = 0.
                    if ( BETA > 0 )
                    {
                        filletRadius1.DrawLine( 0, 0, BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), BottomFlangeWidth, 0, 0, 0, 0 );
                        filletRadius1.DrawLine( BottomFlangeWidth * Math.Tan( BETA * Math.PI / 180 ), BottomFlangeWidth, 0, BottomFlangeWidth, 0, 0, 0, 0 );
                        filletRadius1.DrawLine( 0, BottomFlangeWidth, 0, 0, 0, 0, 0, 0 );
                    }
                    else
                    {
                        double radBeta = -BETA;
                        filletRadius1.DrawLine( 0, 0, BottomFlangeWidth * Math.Tan( radBeta * Math.PI / 180 ), 0, 0, 0, 0, 0 );
                        filletRadius1.DrawLine( BottomFlangeWidth * Math.Tan( radBeta * Math.PI / 180 ), 0, 0, BottomFlangeWidth, 0, 0, 0, 0 );
                        filletRadius1.DrawLine( 0, BottomFlangeWidth, 0, 0, 0, 0, 0, 0 );
                    }
                    
                }
                
                // ALFA is 0 here, so every tan(ALFA) term vanishes and SHAPE_POINT_2 to
                // SHAPE_POINT_6 shift right by (BottomFlangeWidth / 2 - WebThickness / 2) *
                // tan(|BETA|), while SHAPE_POINT_1 and SHAPE_POINT_7 stay at x = 0; e.g.
                // BottomFlangeWidth = 100, WebThickness = 10 and BETA = ±45 give SHAPE_POINT_2 =
                // (45, 0) and SHAPE_POINT_4 = (B + 45, D).
                SHAPE_POINT_1 = new Point2D( 0, 0 );
                SHAPE_POINT_2 = new Point2D( Height * Math.Tan( ALFA * Math.PI / 180 ) + (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan( Math.Abs( BETA ) * Math.PI / 180 ), 0 );
                SHAPE_POINT_3 = new Point2D( (Height - A) * Math.Tan( ALFA * Math.PI / 180 ) + (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan( Math.Abs(BETA) * Math.PI / 180 ), A );
                SHAPE_POINT_4 = new Point2D( B + (Height - A) * Math.Tan( ALFA * Math.PI / 180 ) + (BottomFlangeWidth / 2 - WebThickness / 2) * Math.Tan(  Math.Abs(BETA) * Math.PI / 180 ), D );
                SHAPE_POINT_5 = new Point2D( B + (Height - A) * Math.Tan( ALFA * Math.PI / 180 ) - C * Math.Tan( ALFA * Math.PI / 180 ) + (BottomFlangeWidth/2 - WebThickness / 2) * Math.Tan( Math.Abs( BETA ) * Math.PI / 180 ), D + C );
                SHAPE_POINT_6 = new Point2D( (Height - A - C) * Math.Tan( ALFA * Math.PI / 180 ) + (BottomFlangeWidth/2 - WebThickness / 2) * Math.Tan( Math.Abs( BETA ) * Math.PI / 180 ), A + C );
                SHAPE_POINT_7 = new Point2D( 0, Height );
                
                regions.Add( filletRadius1 );
            }
            // This is shared by all paths: it links the seven points in order, closes back to
            // SHAPE_POINT_1 and adds release after filletRadius1.
            release.DrawLine( SHAPE_POINT_1, SHAPE_POINT_2, 0, 0, 0, 0 );
            release.DrawLine( SHAPE_POINT_2, SHAPE_POINT_3, 0, 0, 0, 0 );
            release.DrawLine( SHAPE_POINT_3, SHAPE_POINT_4, 0, 0, 0, 0 );
            release.DrawLine( SHAPE_POINT_4, SHAPE_POINT_5, 0, 0, 0, 0 );
            release.DrawLine( SHAPE_POINT_5, SHAPE_POINT_6, 0, 0, 0, 0 );
            release.DrawLine( SHAPE_POINT_6, SHAPE_POINT_7, 0, 0, 0, 0 );
            release.DrawLine( SHAPE_POINT_7, SHAPE_POINT_1, 0, 0, 0, 0 );
            regions.Add( release );
        }
    }
}
