/*
 * Builds the 2D cut outlines for a macro on an I, L or U profile, picking the branch from the
 * profile's section type. Each branch creates MacroRegion objects on the front web, bottom flange
 * or top flange. It computes Point2D corners from the part dimensions and the lettered parameters,
 * draws closed triangles, six-sided outlines and single straight lines into those regions, and
 * appends each region to the inherited regions list. Several regions take another region as their
 * third constructor argument, and that region is drawn and added in the same branch. For any other
 * section type, Draw2D adds nothing.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F12")]
    internal sealed class G1F12 : MacroManagerBase
    {
        /// <summary>
        /// The three type checks are separate if statements, not else-if; because each compares the
        /// same Type, at most one branch runs for a given profile.
        /// </summary>
        protected override void Draw2D()
        {
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                MacroRegion Front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion Front2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion Front3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion Front4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion Front5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion Front6 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                // Each of the six bottom-flange regions takes a front-web region as its third
                // argument. BottomWeb is created without one and is itself passed to FrontWeb.
                MacroRegion BottomLeft = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front);
                MacroRegion BottomLeft2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front2);
                MacroRegion BottomCenter = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front3);
                MacroRegion BottomCenter2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front4);
                MacroRegion BottomRight = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front5);
                MacroRegion BottomRight2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front6);
                MacroRegion BottomWeb = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion FrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomWeb);

                Point2D P1 = new Point2D(0, 0);
                // Every slanted corner follows the same pattern: a leg length times Math.Tan of a
                // parameter multiplied by PI/180, so that parameter is read as degrees. For
                // example, with BottomFlangeThickness 10, D 2, C 3 and A 45, the leg is 5 and P2
                // is (5, 0), which gives the triangle P1 (0,0), P2 (5,0), P3 (0,5).
                Point2D P2 = new Point2D((BottomFlangeThickness - D - C) * Math.Tan(A * Math.PI / 180), 0);
                Point2D P3 = new Point2D(0, BottomFlangeThickness - D - C);
                Point2D P4 = new Point2D(0, BottomFlangeThickness);
                Point2D P5 = new Point2D(0, Height - BottomFlangeThickness);
                Point2D P6 = new Point2D(0, Height - BottomFlangeThickness + H + G);
                // The vertical leg from P6 to P8 has length BottomFlangeThickness - H - G and ends
                // at Height. The same length sets P7's X, so this triangle mirrors P1 to P3 at the
                // top edge.
                Point2D P7 = new Point2D((BottomFlangeThickness - G - H) * Math.Tan(E * Math.PI / 180), Height);
                Point2D P8 = new Point2D(0, Height);
                // P9, P4 and P10 form a triangle whose vertical leg D ends at y =
                // BottomFlangeThickness. P5, P11 and P12 form one whose leg H starts at y = Height
                // - BottomFlangeThickness.
                Point2D P9 = new Point2D(0, BottomFlangeThickness - D);
                Point2D P10 = new Point2D(D * Math.Tan(B * Math.PI / 180), BottomFlangeThickness);
                Point2D P11 = new Point2D(H * Math.Tan(F * Math.PI / 180), Height - BottomFlangeThickness);
                Point2D P12 = new Point2D(0, Height - BottomFlangeThickness + H);
                // P13 to P18 lie across the web band centred on BottomFlangeWidth / 2. With width
                // 200 and WebThickness 10, the band runs from y = 95 (P18, P17) to y = 105 (P14,
                // P13), with P16 and P15 set L + S and L below its top.
                Point2D P13 = new Point2D(0, BottomFlangeWidth / 2 + WebThickness / 2);
                Point2D P14 = new Point2D(L * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth / 2 + WebThickness / 2);
                Point2D P15 = new Point2D(0, BottomFlangeWidth / 2 + WebThickness / 2 - L);
                Point2D P16 = new Point2D(0, BottomFlangeWidth / 2 + WebThickness / 2 - L - S);
                Point2D P17 = new Point2D((WebThickness - L - S) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth / 2 - WebThickness / 2);
                Point2D P18 = new Point2D(0, BottomFlangeWidth / 2 - WebThickness / 2);

                Front.DrawLine(P1, P2);
                Front.DrawLine(P2, P3);
                Front.DrawLine(P3, P1);
                Front2.DrawLine(P6, P7);
                Front2.DrawLine(P7, P8);
                Front2.DrawLine(P8, P6);
                Front3.DrawLine(P9, P4);
                Front3.DrawLine(P4, P10);
                Front3.DrawLine(P10, P9);
                // Front4 repeats Front3's triangle and Front6 repeats Front5's. Each copy is a
                // separate region and is passed to a different bottom-flange region.
                Front4.DrawLine(P9, P4);
                Front4.DrawLine(P4, P10);
                Front4.DrawLine(P10, P9);
                Front5.DrawLine(P5, P11);
                Front5.DrawLine(P11, P12);
                Front5.DrawLine(P12, P5);
                Front6.DrawLine(P5, P11);
                Front6.DrawLine(P11, P12);
                Front6.DrawLine(P12, P5);
                // The six segments close back at P18; the segment from P16 to P15 runs along x =
                // 0.
                BottomWeb.DrawLine(P18, P17);
                BottomWeb.DrawLine(P17, P16);
                BottomWeb.DrawLine(P16, P15);
                BottomWeb.DrawLine(P15, P14);
                BottomWeb.DrawLine(P14, P13);
                BottomWeb.DrawLine(P13, P18);
                // Each flange line sits at the X of a front-web triangle corner. The first two
                // span the whole flange width. The center and right pairs stop M short of the web
                // band, one rising from 0 and one falling from BottomFlangeWidth; with width 200,
                // WebThickness 10 and M 5, they cover 0 to 90 and 200 down to 110.
                BottomLeft.DrawLine(P2.X, 0, P2.X, BottomFlangeWidth);
                BottomLeft2.DrawLine(P7.X, 0, P7.X, BottomFlangeWidth);
                BottomCenter.DrawLine(P11.X, 0, P11.X, BottomFlangeWidth / 2 - WebThickness / 2 - M);
                BottomCenter2.DrawLine(P11.X, BottomFlangeWidth, P11.X, BottomFlangeWidth / 2 + WebThickness / 2 + M);
                BottomRight.DrawLine(P10.X, 0, P10.X, BottomFlangeWidth / 2 - WebThickness / 2 - M);
                BottomRight2.DrawLine(P10.X, BottomFlangeWidth, P10.X, BottomFlangeWidth / 2 + WebThickness / 2 + M);
                // This is a vertical line at x = 0. With BottomFlangeThickness 10, I 2 and Height
                // 300, it runs from -12 to 264.
                FrontWeb.DrawLine(0, -BottomFlangeThickness - I, 0, Height - 3 * BottomFlangeThickness - 3 * I);

                regions.Add(Front);
                regions.Add(Front2);
                regions.Add(Front3);
                regions.Add(Front4);
                regions.Add(Front5);
                regions.Add(Front6);
                regions.Add(BottomLeft);
                regions.Add(BottomLeft2);
                regions.Add(BottomCenter);
                regions.Add(BottomCenter2);
                regions.Add(BottomRight);
                regions.Add(BottomRight2);
                regions.Add(BottomWeb);
                regions.Add(FrontWeb);
            }

            // L profile: six regions. Front takes BottomFlangeWidth as its third argument and
            // RegionBtmLeft5 takes Height, while RegionBtm and RegionBtmLeft2 take RegionBtmLeft
            // and RegionBtmLeft4.
            if (macro.Part.GetProfile().Type == SectionType.L)
            {
                MacroRegion Front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);

                MacroRegion RegionBtmLeft = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion RegionBtm = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, RegionBtmLeft);
                MacroRegion RegionBtmLeft5 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Height);
                MacroRegion RegionBtmLeft4 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                MacroRegion RegionBtmLeft2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, RegionBtmLeft4);

                Point2D P10 = new Point2D(0, Height);
                Point2D P11 = new Point2D((BottomFlangeThickness - C - D) * Math.Tan(A * Math.PI / 180), Height);
                Point2D P12 = new Point2D(0, Height - BottomFlangeThickness + D + C);
                Point2D P13 = new Point2D(0, Height - BottomFlangeThickness + D);
                Point2D P14 = new Point2D(D * Math.Tan(B * Math.PI / 180), Height - BottomFlangeThickness);
                Point2D P15 = new Point2D(0, Height - BottomFlangeThickness);
                Point2D P16 = new Point2D(0, 0);
                Point2D P17 = new Point2D((WebThickness - I - H) * Math.Tan(G * Math.PI / 180), 0);
                Point2D P18 = new Point2D(0, WebThickness - H - I);
                Point2D P19 = new Point2D(0, WebThickness - H);
                Point2D P20 = new Point2D(H * Math.Tan(F * Math.PI / 180), WebThickness);
                Point2D P21 = new Point2D(0, WebThickness);
                Front.DrawLine(P10, P11);
                Front.DrawLine(P11, P12);
                Front.DrawLine(P12, P10);
                RegionBtmLeft.DrawLine(P13, P14);
                RegionBtmLeft.DrawLine(P14, P15);
                RegionBtmLeft.DrawLine(P15, P13);
                RegionBtmLeft5.DrawLine(P16, P17);
                RegionBtmLeft5.DrawLine(P17, P18);
                RegionBtmLeft5.DrawLine(P18, P16);
                RegionBtmLeft4.DrawLine(P19, P20);
                RegionBtmLeft4.DrawLine(P20, P21);
                RegionBtmLeft4.DrawLine(P21, P19);
                // This line runs at P14's X from y = BottomFlangeWidth - WebThickness down to 0.
                // The next one runs at x = 0 from 0 to Height - WebThickness - E.
                RegionBtm.DrawLine(P14.X, BottomFlangeWidth - WebThickness, P14.X, 0);
                RegionBtmLeft2.DrawLine(0, 0, 0, Height - WebThickness - E);
                regions.Add(Front);
                regions.Add(RegionBtmLeft);
                regions.Add(RegionBtmLeft5);
                regions.Add(RegionBtmLeft4);
                regions.Add(RegionBtm);
                regions.Add(RegionBtmLeft2);
            }

            if (macro.Part.GetProfile().Type == SectionType.U)
            {
                MacroRegion Front = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion Front2 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion Front3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion Front4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                MacroRegion BottomLeft = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front);
                MacroRegion BottomCenter = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front2);
                MacroRegion BottomRight = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front3);
                MacroRegion BottomLeft2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, Front4);
                MacroRegion BottomLeft3 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
                MacroRegion BottomLeft4 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomLeft3);

                Point2D P1 = new Point2D(0, Height);
                Point2D P2 = new Point2D((BottomFlangeThickness - D - C) * Math.Tan(A * Math.PI / 180), Height);
                Point2D P3 = new Point2D(0, Height - BottomFlangeThickness + D + C);
                Point2D P4 = new Point2D(0, Height - BottomFlangeThickness);
                Point2D P5 = new Point2D(0, BottomFlangeThickness);
                Point2D P6 = new Point2D(0, BottomFlangeThickness - H - G);
                Point2D P7 = new Point2D((BottomFlangeThickness - G - H) * Math.Tan(E * Math.PI / 180), 0);
                Point2D P8 = new Point2D(0, 0);
                Point2D P9 = new Point2D(0, Height - BottomFlangeThickness + D);
                Point2D P10 = new Point2D(D * Math.Tan(B * Math.PI / 180), Height - BottomFlangeThickness);
                Point2D P11 = new Point2D(H * Math.Tan(F * Math.PI / 180), BottomFlangeThickness);
                Point2D P12 = new Point2D(0, BottomFlangeThickness - H);
                Point2D P13 = new Point2D(0, BottomFlangeWidth);
                Point2D P14 = new Point2D((WebThickness - L - S) * Math.Tan(BETA * Math.PI / 180), BottomFlangeWidth);
                Point2D P15 = new Point2D(0, BottomFlangeWidth - WebThickness + L + S);
                Point2D P16 = new Point2D(0, BottomFlangeWidth - WebThickness + L);
                Point2D P17 = new Point2D(L * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth - WebThickness);
                Point2D P18 = new Point2D(0, BottomFlangeWidth - WebThickness);
                Front.DrawLine(P1, P2);
                Front.DrawLine(P2, P3);
                Front.DrawLine(P3, P1);
                Front2.DrawLine(P6, P7);
                Front2.DrawLine(P7, P8);
                Front2.DrawLine(P8, P6);
                Front3.DrawLine(P9, P4);
                Front3.DrawLine(P4, P10);
                Front3.DrawLine(P10, P9);
                Front4.DrawLine(P5, P11);
                Front4.DrawLine(P11, P12);
                Front4.DrawLine(P12, P5);
                BottomLeft3.DrawLine(P13, P14);
                BottomLeft3.DrawLine(P14, P15);
                BottomLeft3.DrawLine(P15, P16);
                BottomLeft3.DrawLine(P16, P17);
                BottomLeft3.DrawLine(P17, P18);
                BottomLeft3.DrawLine(P18, P13);
                BottomLeft.DrawLine(P2.X, 0, P2.X, BottomFlangeWidth);
                BottomCenter.DrawLine(P7.X, 0, P7.X, BottomFlangeWidth);
                BottomRight.DrawLine(P11.X, 0, P11.X, BottomFlangeWidth - WebThickness - M);
                BottomLeft2.DrawLine(P10.X, 0, P10.X, BottomFlangeWidth - WebThickness - M);
                BottomLeft4.DrawLine(0, -BottomFlangeThickness - I, 0, Height - 3 * BottomFlangeThickness - 3 * I);
                regions.Add(Front);
                regions.Add(Front2);
                regions.Add(Front3);
                regions.Add(Front4);
                regions.Add(BottomLeft);
                regions.Add(BottomCenter);
                regions.Add(BottomRight);
                regions.Add(BottomLeft2);
                regions.Add(BottomLeft3);
                regions.Add(BottomLeft4);
            }
        }
    }
}
