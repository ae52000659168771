/*
 * Three sealed classes each override Draw2D to build the 2D cut geometry for one macro. Each
 * computes corner points from the inherited dimensions (Height, flange widths and thicknesses, and
 * the lettered values), creates MacroRegion objects on web and flange planes, draws closed
 * outlines of lines and optional arcs, and appends the regions to the inherited regions
 * collection. Flange regions receive a web region as the third constructor argument. Angles (ALFA,
 * BETA, D, E) are in degrees and are converted with PI/180 before Math.Tan.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F65B")]
    sealed class G1F65B : Macro.MacroManager.MacroManagerBase
    {
        protected override void Draw2D()
        {

            MacroRegion reg1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            Point2D p2, p3 = new Point2D(), p4 = new Point2D(), p6, p7 = new Point2D(), p8 = new Point2D(), p9, p10 = new Point2D(), p11 = new Point2D(), p12, p13 = new Point2D(), p14 = new Point2D(), p15, p16;
            Point2D p17 = new Point2D(), p18 = new Point2D(), p19 = new Point2D(), p20 ;
            MacroRegion reg2, reg3, reg4, reg5, reg6;

            // BottomFlangeWidth * tan(ALFA) is the horizontal run of a slant across the full
            // flange width, and the web points below add half of it. For example, width 200 and
            // ALFA 45 give p2.X = 200 and a half offset of 100.
            p2 = new Point2D(BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), 0);
            p6 = new Point2D(BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180) + BottomFlangeThickness * Math.Tan(BETA * Math.PI / 180), BottomFlangeThickness);
            // p10 and p15 are the ends of the upper arc of radius R. With R = 0 both reduce to (A
            // + offset, Height - C), so the outline still meets there.
            p10 = new Point2D(A + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180) - R, Height - C);
            p11 = new Point2D(A + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), Height - BottomFlangeThickness);
            p8 = new Point2D(BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), E);
            // p7 and p9 bound the lower arc of radius S, and with S = 0 both become (D + offset,
            // E).
            p7 = new Point2D(D + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), E - S);
            p9 = new Point2D(D + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180) - S, E);
            p4 = new Point2D(p11.X, p11.Y);
            p12 = new Point2D(D + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), TopFlangeThickness);
            p13 = new Point2D(0, TopFlangeThickness);
            p3 = new Point2D(0, Height - BottomFlangeThickness);
            p14 = new Point2D(0, Height);
            p15 = new Point2D(A + BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), Height - C + R);
            p16 = new Point2D(BottomFlangeWidth / 2 * Math.Tan(ALFA * Math.PI / 180), Height - C);
            p17 = new Point2D(0, p11.Y);
            p18 = new Point2D(p11.X + BottomFlangeThickness * Math.Tan(BETA * Math.PI / 180), Height);
            p19 = new Point2D(0, 0);
            p20 = new Point2D(0d, BottomFlangeThickness);

            // reg2, reg4 and reg6 are flange regions tied to reg1, reg3 and reg5 respectively
            // through the third constructor argument.
            reg2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft,reg1);
            reg3 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            reg4 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, reg3);
            reg5 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            reg6 = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, reg5);

            // reg1 traces p3, p11, p15, arc, p10, p16, p8, p9, arc, p7, p12, p13 and back to p3.
            // Arcs are skipped at zero radius because their end points then coincide.
            reg1.DrawLine(p3, p11);
            reg1.DrawLine(p11, p15);
            if (R != 0)
            {
                reg1.DrawArc(p10, p15, R, false);
            }
            reg1.DrawLine(p10, p16);
            reg1.DrawLine(p16, p8);
            reg1.DrawLine(p8, p9);
            if (S != 0)
            {
                reg1.DrawArc(p7, p9, S, false);
            }
            reg1.DrawLine(p7, p12);
            reg1.DrawLine(p12, p13);
            reg1.DrawLine(p13, p3);
            // The right edge of reg3 runs from p18 to p4 and leans by BETA over
            // BottomFlangeThickness. reg5 repeats that lean at the bottom, from p2 to p6.
            reg3.DrawLine(p14, p18);
            reg3.DrawLine(p18, p4);
            reg3.DrawLine(p4, p17);
            reg3.DrawLine(p17, p14);
            reg5.DrawLine(p19, p2);
            reg5.DrawLine(p2, p6);
            reg5.DrawLine(p6, p20);
            reg5.DrawLine(p20, p19);
            // The line sits at x = p11.X and is centred on half the flange width, spanning the web
            // thickness plus WebRadius on each side. Width 200, WebRadius 10 and WebThickness 8
            // give y from 86 to 114.
            reg2.DrawLine(p11.X, BottomFlangeWidth / 2 - WebRadius - WebThickness / 2, p11.X, BottomFlangeWidth / 2 + WebRadius + WebThickness / 2);
            // The line shifts by the full BottomFlangeWidth * tan(ALFA) across the flange. The
            // line of reg6 has the same slope, running from (p2.X, width) to the origin.
            reg4.DrawLine(p4.X, 0, p4.X - BottomFlangeWidth * Math.Tan(ALFA * Math.PI / 180), BottomFlangeWidth);
            reg6.DrawLine(p2.X, BottomFlangeWidth, 0, 0);

            // Web regions are appended first, then their flange regions.
            regions.Add(reg1);
            regions.Add(reg3);
            regions.Add(reg5);
            regions.Add(reg2);
            regions.Add(reg4);
            regions.Add(reg6);
        }

        public G1F65B() { }
    }

    [MacroModeler(RobotName = "G1F66A")]
    sealed class G1F66A : Macro.MacroManager.MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion reg2;
            Point2D p1, p2, p3, p5, p6, p7=new Point2D(), p8, p9, p10, p11, p12;
            Point2D point1, point2;
            MacroRegion regA = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);

            // point1 to point2 is a chamfer of height B ending at the flange-thickness level and
            // leaning by angle E. For example, B = 10 and E = 45 give point2.X = 10.
            point1 = new Point2D(0, BottomFlangeThickness - B);
            point2 = new Point2D(B * Math.Tan(E * Math.PI / 180), BottomFlangeThickness);

            p1 = new Point2D(0, 0);
            p2 = new Point2D(0, BottomFlangeThickness - B - C);
            // p3 is where the lower cut meets the bottom edge, at (BottomFlangeThickness - B - C)
            // * tan(D). The flange line reuses this x.
            p3 = new Point2D((BottomFlangeThickness - B - C) * Math.Tan(D * Math.PI / 180), 0);
            p5 = point1;
            p6 = point2;
            // With R = 0, p7 and p8 both become (A + F, BottomFlangeThickness + G), so skipping
            // the arc leaves the outline connected.
            p7 = new Point2D(A + F + R, BottomFlangeThickness + G);
            p8 = new Point2D(A + F, BottomFlangeThickness + G + R);  
            p9 = new Point2D(B * Math.Tan(E * Math.PI / 180), BottomFlangeThickness + G);
            p10 = new Point2D(A, BottomFlangeThickness + G + R);
            p11 = new Point2D(A, Height);
            p12 = new Point2D(0, Height);

            reg2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regA); ;
            // The outline runs p1, p3, p2, p5, p6, p9, p7, arc, p8, p10, p11, p12 and back to p1.
            regA.DrawLine(p1, p3);
            regA.DrawLine(p3, p2);
            regA.DrawLine(p2, p5);
            regA.DrawLine(p5, p6);
            regA.DrawLine(p6, p9);
            regA.DrawLine(p9, p7);
            if (R != 0)
            {
                regA.DrawArc(p7, p8, R, false);
            }
            regA.DrawLine(p8, p10);
            regA.DrawLine(p10, p11);
            regA.DrawLine(p11, p12);
            regA.DrawLine(p12, p1);
            // The flange region gets one straight line across its full width at the cut point
            // p3.X.
            reg2.DrawLine(p3.X, 0, p3.X, BottomFlangeWidth);

            regions.Add(regA);
            regions.Add(reg2);

        }

        public G1F66A() { }
    }

    [MacroModeler(RobotName = "G1F66B")]
    sealed class G1F66B : Macro.MacroManager.MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion regA = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion reg2;
            Point2D p1, p3, p4,p5,p6,p7=new Point2D(), p8, p9, p10,p11,p12;

            // These points mirror G1F66A vertically: y values measured up from the bottom there
            // are measured down from Height here, and x values are unchanged.
            p1 = new Point2D(0, 0);
            p3 = new Point2D(0, Height - BottomFlangeThickness + B + C);
            p4 = new Point2D((BottomFlangeThickness - B - C) * Math.Tan(D * Math.PI / 180), Height);
            p5 = new Point2D(A, 0);
            p6 = new Point2D(0, Height);
            p7 = new Point2D(A + F + R, Height - BottomFlangeThickness - G);
            p8 = new Point2D(A + F, Height - BottomFlangeThickness - G - R);
            p9 = new Point2D(0, Height - BottomFlangeThickness + B);
            p10 = new Point2D(B * Math.Tan(E * Math.PI / 180), Height - BottomFlangeThickness);
            p11 = new Point2D(A, Height - BottomFlangeThickness - G - R);
            p12 = new Point2D(B * Math.Tan(E * Math.PI / 180), Height - BottomFlangeThickness - G);

            reg2 = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, regA);
            regA.DrawLine(p6, p4);
            regA.DrawLine(p4, p3);
            regA.DrawLine(p3, p9);
            regA.DrawLine(p9, p10);
            regA.DrawLine(p10, p12);
            regA.DrawLine(p12, p7);
            if (R != 0)
            {
                // The arc goes from p8 to p7. It is skipped at R = 0, where both equal (A + F,
                // Height - BottomFlangeThickness - G).
                regA.DrawArc(p8, p7, R, false);
            }
            regA.DrawLine(p8, p11);
            regA.DrawLine(p11, p5);
            regA.DrawLine(p5, p1);
            regA.DrawLine(p1, p6);
            // Here the flange line is placed at x = A, the bottom corner p5.
            reg2.DrawLine(p5.X, 0, p5.X, BottomFlangeWidth);

            regions.Add(regA);
            regions.Add(reg2);
        }
        public G1F66B() { }
    }
}
