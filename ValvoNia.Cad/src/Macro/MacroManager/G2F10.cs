/*
 * Builds the macro's 2D cut geometry as MacroRegion outlines on the front web and top flange,
 * picking one of three layouts from the section type of the part's profile: U, BF, or any other
 * type. Each branch works out its corner points from the part dimensions and the macro's
 * parameters. It then draws closed outlines of lines and arcs into front-web regions and straight
 * lines into top-flange regions, and adds every region to regions. ALFA and BETA are read in
 * degrees and turned into radians before Math.Tan.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F10", MillName = "SCAI05", DDXName = "SCAI05", BreakTranslation =true)]
    internal sealed class G2F10 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                // front and back get a third constructor argument (TopFlangeWidth, and
                // WebThickness + WebRadius) that web does not, while top is built on web.
                MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, TopFlangeWidth);
                MacroRegion web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion top = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, web);
                MacroRegion back = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + WebRadius);

                // front's triangle has a vertical leg from P4 down to P6 of BottomFlangeThickness
                // − A − C and a horizontal leg to P5 of that length times tan(ALFA), so ALFA is
                // the slant from vertical; BottomFlangeThickness 20, A 5, C 5 and ALFA 45 give
                // legs of 10 and 10.
                var P4 = new Point2D(0, Height);
                var P6 = new Point2D(0, Height - BottomFlangeThickness + A + C);
                var P5 = new Point2D((BottomFlangeThickness - A - C) * Math.Tan(ALFA * Math.PI / 180), Height);
                // web's triangle rises C above P9, leaving a gap of A on x = 0 between P7 and P6;
                // its horizontal leg is C·tan(BETA), so C 4 and BETA 45 put P8 at x 4.
                var P7 = new Point2D(0, Height - BottomFlangeThickness + C);
                var P9 = new Point2D(0, Height - BottomFlangeThickness);
                var P8 = new Point2D(C * Math.Tan(BETA * Math.PI / 180), Height - BottomFlangeThickness);
                // arcStart lies R below P9 and centerLast lies R to its right, so back is a corner
                // piece with two legs of length R closed by the arc.
                var arcStart = new Point2D(0, (Height - (BottomFlangeThickness) - R));
                var centerLast = new Point2D(R, Height - (BottomFlangeThickness));

                front.DrawLine(P4, P6, 0, 0, 0, 0);
                front.DrawLine(P6, P5, 0, 0, 0, 0);
                front.DrawLine(P5, P4, 0, 0, 0, 0);

                web.DrawLine(P7, P9, 0, 0, 0, 0);
                web.DrawLine(P9, P8, 0, 0, 0, 0);
                web.DrawLine(P8, P7, 0, 0, 0, 0);

                back.DrawLine(P9, arcStart, 0, 0, 0, 0);
                // With R zero a straight line takes the arc's place, since arcStart and centerLast
                // then both sit on P9.
                if (R != 0) back.DrawArc(arcStart, centerLast, R, false, 0, 0, 0, 0);
                else back.DrawLine(arcStart, centerLast, 0, 0, 0, 0);
                back.DrawLine(centerLast, P9, 0, 0, 0, 0);

                // A single top-flange line at x = 0 runs from WebThickness + B to TopFlangeWidth.
                top.DrawLine(0, WebThickness + B, 0, TopFlangeWidth, 0, 0, 0, 0);

                regions.Add(front);
                regions.Add(web);
                regions.Add(back);
                regions.Add(top);
            }
            else if (macro.Part.GetProfile().Type == SectionType.BF)
            {
                // BF profile: front gets a triangle with legs A and A·tan(ALFA), so A 10 and ALFA
                // 30 put P3 at x ≈ 5.77.
                MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // Only this top region uses OriginType.Default.
                MacroRegion top = new MacroRegion(PartPlane.TopFlange, OriginType.Default, front);
                MacroRegion back = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

                var P2 = new Point2D(0, Height);
                var P1 = new Point2D(0, Height - A);
                var P3 = new Point2D(A * Math.Tan(ALFA * Math.PI / 180), Height);

                front.DrawLine(P2, P1, 0, 0, 0, 0);
                front.DrawLine(P1, P3, 0, 0, 0, 0);
                front.DrawLine(P3, P2, 0, 0, 0, 0);

                // This is the only call that passes non-zero trailing arguments (D, E, B, C); it
                // runs at x = 0 from 0 to Height − TopFlangeThickness.
                back.DrawLine(0, 0, 0, (Height - TopFlangeThickness), D, E, B, C);

                // The top-flange line sits at P3.X, the horizontal reach of the front triangle,
                // and runs from WebThickness / 2 to −TopFlangeWidth.
                top.DrawLine(P3.X, WebThickness / 2, P3.X, -TopFlangeWidth, 0, 0, 0, 0);

                regions.Add(front);
                regions.Add(top);
                regions.Add(back);
            }
            else
            {
                // Any other profile type: four front/top pairs, with each top region built on its
                // own front region.
                MacroRegion front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion top = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front);
                MacroRegion front2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion top2 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front2);
                MacroRegion front3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion top3 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front3);
                MacroRegion front4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion top4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, front4);

                var P4 = new Point2D(0, Height);
                var P3 = new Point2D(0, Height - (BottomFlangeThickness) + A + C);
                var P5 = new Point2D((BottomFlangeThickness - A - C) * Math.Tan(ALFA * Math.PI / 180), Height);
                var P0 = new Point2D(0, Height - (BottomFlangeThickness) + C);
                // P2 and P1 sit at x = −1, one unit left of the other points, so front2, front3
                // and front4 reach past x = 0.
                var P2 = new Point2D(-1, (Height - (BottomFlangeThickness)));
                var P6 = new Point2D(C * Math.Tan(BETA * Math.PI / 180), Height - (BottomFlangeThickness));
                var P1 = new Point2D(-1, (Height - (BottomFlangeThickness) - R));
                var P7 = new Point2D(R, (Height - (BottomFlangeThickness)));

                front.DrawLine(P4, P3, 0, 0, 0, 0);
                front.DrawLine(P3, P5, 0, 0, 0, 0);
                front.DrawLine(P5, P4, 0, 0, 0, 0);

                // front2 and front3 get the same triangle and differ only in the line drawn in
                // their top regions.
                front2.DrawLine(P0, P2, 0, 0, 0, 0);
                front2.DrawLine(P2, P6, 0, 0, 0, 0);
                front2.DrawLine(P6, P0, 0, 0, 0, 0);

                front3.DrawLine(P0, P2, 0, 0, 0, 0);
                front3.DrawLine(P2, P6, 0, 0, 0, 0);
                front3.DrawLine(P6, P0, 0, 0, 0, 0);

                // front4 is the same corner piece as the U branch's back, begun at P2; with R zero
                // a straight line from P1 to P7 takes the arc's place.
                front4.DrawLine(P2, P1, 0, 0, 0, 0);
                if (R != 0) front4.DrawArc(P1, P7, R, false, 0, 0, 0, 0);
                else front4.DrawLine(P1, P7, 0, 0, 0, 0);
                front4.DrawLine(P7, P2, 0, 0, 0, 0);

                // top runs along x = P5.X and stops D short of each flange edge.
                top.DrawLine(P5.X, D, P5.X, TopFlangeWidth - D, 0, 0, 0, 0);
                // top2 and top3 mirror each other about TopFlangeWidth / 2, and top4 is centred
                // there: TopFlangeWidth 200, WebThickness 10, B 5, D 20 and WebRadius 12 give top2
                // 20→90, top3 180→110 and top4 83→117.
                top2.DrawLine(0, D, 0, TopFlangeWidth / 2 - WebThickness / 2 - B, 0, 0, 0, 0);
                top3.DrawLine(0, TopFlangeWidth - D, 0, TopFlangeWidth / 2 + WebThickness / 2 + B, 0, 0, 0, 0);
                top4.DrawLine(0, TopFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, TopFlangeWidth / 2 + WebThickness / 2 + WebRadius, 0, 0, 0, 0);

                regions.Add(front);
                regions.Add(front2);
                regions.Add(front3);
                regions.Add(front4);
                regions.Add(top4);
                regions.Add(top);
                regions.Add(top2);
                regions.Add(top3);
            }
        }
    }
}
