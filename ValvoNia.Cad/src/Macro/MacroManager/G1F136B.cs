/*
 * Builds the G1F136B outlines: a FrontWeb polygon and a triangle on the BottomFlange plane, both
 * added to the inherited regions list. Every y value of the web polygon is measured down from
 * Height. This makes it the G1F136A web shape reflected top to bottom. The triangle is flipped the
 * same way, with its right-angle corner at (0, 0) instead of (0, TopFlangeWidth). Angles are
 * converted from degrees to radians before Math.Tan.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F136B")]
    internal sealed class G1F136B : MacroManagerBase
    {
        /*
                A C Top Flange Width TopFlangeWidth
                B R Top Flange Thickness TopFlangeThickness
                C C Bottom Flange Width BottomFlangeWidth
                D R Bottom Flange Thickness BottomFlangeThickness
                E C H Height
                ALFA C Angle Top Flange ALFA
                BETA C Angle Bottom Flange BETA
        */

        protected override void Draw2D()
        {
            MacroRegion profile = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);

            //PARTE INFERIORE
            MacroRegion mrBottomFlange = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, profile);

            Point2D ptTL = new Point2D(0, Height);

            Point2D ptCL = new Point2D(A, Height);

            // With Height 200, BottomFlangeThickness 10, A 100 and BETA 45 this point is (90,
            // 190).
            Point2D ptBL = new Point2D(A - BottomFlangeThickness * System.Math.Tan(BETA * Math.PI / 180.0), Height - BottomFlangeThickness);
            Point2D ptBR = new Point2D(C, Height - BottomFlangeThickness);

            // These points sit R above and R left of (C, Height - B), and they coincide there when
            // R is 0.
            Point2D ptRR = new Point2D(C, Height - B + R);
            Point2D ptTerR = new Point2D(C - R, Height - B);

            Point2D ptT = new Point2D(TopFlangeWidth / 2.0 * System.Math.Tan(ALFA * Math.PI / 180.0), Height - B);

            Point2D ptBOLT = new Point2D(ptT.X, 0);
            Point2D ptBOLB = new Point2D(0, ptBOLT.Y);

            Point2D ptBOMT = new Point2D(0, TopFlangeWidth);
            Point2D ptBOM = new Point2D(TopFlangeWidth * System.Math.Tan(ALFA * Math.PI / 180.0), 0);
            Point2D ptBOL = new Point2D(0, 0);




            profile.DrawLine(ptTL, ptCL, 0, 0, 0, 0);
            profile.DrawLine(ptCL, ptBL, 0, 0, 0, 0);
            profile.DrawLine(ptBL, ptBR, 0, 0, 0, 0);
            profile.DrawLine(ptBR, ptRR, 0, 0, 0, 0);
            if (R != 0)
            {
                // The arc is drawn from ptTerR to ptRR, which is the reverse of the fallback
                // line's order.
                profile.DrawArc(ptTerR, ptRR, R, false, 0, 0, 0, 0);
            }
            else
            {
                profile.DrawLine(ptRR, ptTerR, 0, 0, 0, 0);
            }
            profile.DrawLine(ptTerR, ptT, 0, 0, 0, 0);
            // ptBOLT keeps ptT's x on y = 0, so this edge drops straight down, and the outline
            // then closes along x = 0 up to ptTL.
            profile.DrawLine(ptT, ptBOLT, 0, 0, 0, 0);
            profile.DrawLine(ptBOLT, ptBOLB, 0, 0, 0, 0);
            profile.DrawLine(ptBOLB, ptTL, 0, 0, 0, 0);

            // The triangle joins (0, TopFlangeWidth), (TopFlangeWidth * tan(ALFA), 0) and (0, 0).
            mrBottomFlange.DrawLine(ptBOMT, ptBOM, 0, 0, 0, 0);
            mrBottomFlange.DrawLine(ptBOM, ptBOL, 0, 0, 0, 0);
            mrBottomFlange.DrawLine(ptBOL, ptBOMT, 0, 0, 0, 0);


            regions.Add(profile);
            regions.Add(mrBottomFlange);
        }
    }
}
