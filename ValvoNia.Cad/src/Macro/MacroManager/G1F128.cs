/*
 * Builds the cutting outlines for a profile marked G1F128 as sixteen macro regions. Draw2D first
 * creates them in pairs: each second region is given the first, and each pair joins a front web
 * region with a flange region. It then computes points from the inherited dimensions, converting
 * angles from degrees to radians before taking their tangent. It draws a triangle at the bottom
 * and at the top of the web, two identical four-sided outlines near each flange, and a six-sided
 * outline on each flange. All sixteen regions are added to the inherited regions collection in
 * creation order, mr0 through mr15.
 */
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// GLAVNI PROFIL KONZOLE 128
    /// </summary>
    [MacroModelerAttribute(RobotName = "G1F128")]
    internal sealed class G1F128 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion mr0 = new(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion mr1 = new(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, mr0);
            MacroRegion mr2 = new(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion mr3 = new(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, mr2);
            MacroRegion mr4 = new(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion mr5 = new(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, mr4);
            MacroRegion mr6 = new(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion mr7 = new(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, mr6);
            MacroRegion mr8 = new(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion mr9 = new(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, mr8);
            MacroRegion mr10 = new(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion mr11 = new(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, mr10);
            // In this pair and the next, the flange region is created first and passed to the web
            // region, the reverse of the six pairs above.
            MacroRegion mr12 = new(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft);
            MacroRegion mr13 = new(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, mr12);
            MacroRegion mr14 = new(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft);
            MacroRegion mr15 = new(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, mr14);

            Geometry.Geometry2D.Point2D P1 = new(0, 0);
            // The angle A in degrees is turned into radians, and its tangent times the leg
            // BottomFlangeThickness − D − C gives P2.X. Example: thickness 20, D 5, C 5 and A 45
            // give a leg of 10 and P2.X = 10. With A at 0, P2.X is 0, so the triangle P1–P2–P3 has
            // no width.
            Geometry.Geometry2D.Point2D P2 = new((BottomFlangeThickness - D - C) * Math.Tan(A * Math.PI / 180), 0);
            Geometry.Geometry2D.Point2D P3 = new(0, BottomFlangeThickness - D - C);
            Geometry.Geometry2D.Point2D P4 = new(0, Height);
            // The same construction is used at the top of the web. The leg BottomFlangeThickness −
            // H − G is measured down from Height and uses the angle E.
            Geometry.Geometry2D.Point2D P5 = new((BottomFlangeThickness - H - G) * Math.Tan(E * Math.PI / 180), Height);
            Geometry.Geometry2D.Point2D P6 = new(0, Height - BottomFlangeThickness + H + G);
            Geometry.Geometry2D.Point2D P7 = new(0, BottomFlangeThickness + WebRadius);
            Geometry.Geometry2D.Point2D P8 = new(0, BottomFlangeThickness - D);
            // P9.X is D times the tangent of B. P10 shares that X and takes P7's height, so
            // P7–P8–P9–P10 is a four-sided outline near the bottom flange.
            Geometry.Geometry2D.Point2D P9 = new(D * Math.Tan(B * Math.PI / 180), BottomFlangeThickness);
            Geometry.Geometry2D.Point2D P10 = new(P9.X, P7.Y);
            Geometry.Geometry2D.Point2D P11 = new(0, Height - BottomFlangeThickness - WebRadius);
            Geometry.Geometry2D.Point2D P12 = new(0, Height - BottomFlangeThickness + H);
            // P13 and P14 repeat that construction near the top flange, using H and the angle F.
            Geometry.Geometry2D.Point2D P13 = new(H * Math.Tan(F * Math.PI / 180), Height - BottomFlangeThickness);
            Geometry.Geometry2D.Point2D P14 = new(P13.X, P11.Y);
            Geometry.Geometry2D.Point2D P15 = new(0, BottomFlangeWidth / 2 - WebThickness / 2);
            // P15 to P20 lie on the bottom flange plane, between the web faces at half the flange
            // width ± half the web thickness. Their x offsets use the tangents of BETA and ALFA.
            Geometry.Geometry2D.Point2D P16 = new((WebThickness - S - L) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth / 2 - WebThickness / 2);
            Geometry.Geometry2D.Point2D P17 = new(0, BottomFlangeWidth / 2 + WebThickness / 2 - S - L);
            Geometry.Geometry2D.Point2D P18 = new(0, BottomFlangeWidth / 2 + WebThickness / 2 - L);
            Geometry.Geometry2D.Point2D P19 = new(L * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2);
            Geometry.Geometry2D.Point2D P20 = new(0, BottomFlangeWidth / 2 + WebThickness / 2);
            Geometry.Geometry2D.Point2D P21 = new(0, BottomFlangeWidth / 2 + WebThickness / 2);
            // P21 to P26 mirror P15 to P20 across the flange centre line: they use the same
            // tangents, with the roles of the two web faces swapped.
            Geometry.Geometry2D.Point2D P22 = new((WebThickness - S - L) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2);
            Geometry.Geometry2D.Point2D P23 = new(0, BottomFlangeWidth / 2 - WebThickness / 2 + S + L);
            Geometry.Geometry2D.Point2D P24 = new(0, BottomFlangeWidth / 2 - WebThickness / 2 + L);
            Geometry.Geometry2D.Point2D P25 = new(L * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth / 2 - WebThickness / 2);
            Geometry.Geometry2D.Point2D P26 = new(0, BottomFlangeWidth / 2 - WebThickness / 2);

            mr0.DrawLine(P1, P2);
            mr0.DrawLine(P2, P3);
            mr0.DrawLine(P3, P1);
            // The flange line sits at x = P2.X, the same x as the triangle's far corner, and spans
            // the full flange width.
            mr1.DrawLine(P2.X, 0, P2.X, BottomFlangeWidth);

            mr2.DrawLine(P4, P5);
            mr2.DrawLine(P5, P6);
            mr2.DrawLine(P6, P4);
            mr3.DrawLine(P5.X, 0, P5.X, BottomFlangeWidth);

            mr4.DrawLine(P7, P8);
            mr4.DrawLine(P8, P9);
            mr4.DrawLine(P9, P10);
            mr4.DrawLine(P10, P7);

            // mr6 receives the same four lines as mr4. The two then differ only in the flange line
            // drawn in mr5 and mr7.
            mr6.DrawLine(P7, P8);
            mr6.DrawLine(P8, P9);
            mr6.DrawLine(P9, P10);
            mr6.DrawLine(P10, P7);

            // These lines stop a distance M short of each web face. Example: flange width 200, web
            // thickness 10 and M 5 give a line from y 0 to 90 in mr5, and from 200 down to 110 in
            // mr7.
            mr5.DrawLine(P9.X, 0, P9.X, BottomFlangeWidth / 2 - WebThickness / 2 - M);
            mr7.DrawLine(P9.X, BottomFlangeWidth, P9.X, BottomFlangeWidth / 2 + WebThickness / 2 + M);

            mr8.DrawLine(P11, P12);
            mr8.DrawLine(P12, P13);
            mr8.DrawLine(P13, P14);
            mr8.DrawLine(P14, P11);

            mr10.DrawLine(P11, P12);
            mr10.DrawLine(P12, P13);
            mr10.DrawLine(P13, P14);
            mr10.DrawLine(P14, P11);

            // Here mr9 and mr11 repeat the mr5/mr7 lines at x = P13.X for the top pair.
            mr9.DrawLine(P13.X, 0, P13.X, BottomFlangeWidth / 2 - WebThickness / 2 - M);
            mr11.DrawLine(P13.X, BottomFlangeWidth, P13.X, BottomFlangeWidth / 2 + WebThickness / 2 + M);

            mr12.DrawLine(P15, P16);
            mr12.DrawLine(P16, P17);
            mr12.DrawLine(P17, P18);
            mr12.DrawLine(P18, P19);
            mr12.DrawLine(P19, P20);
            mr12.DrawLine(P20, P15);

            mr14.DrawLine(P21, P22);
            mr14.DrawLine(P22, P23);
            mr14.DrawLine(P23, P24);
            mr14.DrawLine(P24, P25);
            mr14.DrawLine(P25, P26);
            mr14.DrawLine(P26, P21);

            // This line is a vertical line at x = 0, from −BottomFlangeThickness up to
            // BottomFlangeThickness + I.
            mr13.DrawLine(0, -BottomFlangeThickness, 0, BottomFlangeThickness + I);
            // This line runs down from Height − TopFlangeThickness by the length I.
            mr15.DrawLine(0, Height - TopFlangeThickness, 0, Height - TopFlangeThickness - I);

            regions.Add(mr0);
            regions.Add(mr1);
            regions.Add(mr2);
            regions.Add(mr3);
            regions.Add(mr4);
            regions.Add(mr5);
            regions.Add(mr6);
            regions.Add(mr7);
            regions.Add(mr8);
            regions.Add(mr9);
            regions.Add(mr10);
            regions.Add(mr11);
            regions.Add(mr12);
            regions.Add(mr13);
            regions.Add(mr14);
            regions.Add(mr15);
        }
    }
}
