/*
 * Draws nine regions for G1F139A and adds all of them to the inherited regions list. The base is a
 * FrontWeb triangle from (0, 0) to (Height * tan(ALFA), 0) to (0, Height). Four small triangles
 * sit along its edges, with legs set by WebThickness or BottomFlangeThickness times the tangent of
 * an angle. Each small triangle's region is passed to the constructor of a partner region on the
 * other plane. That partner gets a single scalar DrawLine call rather than a closed loop. Every
 * angle is converted from degrees to radians before Math.Tan.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F139A")]
    internal sealed class G1F139A : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion profile = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, BottomFlangeWidth);
            MacroRegion mrTOP = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft);
            MacroRegion mrWebTOP = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, mrTOP);
            MacroRegion mrMRBottom = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft);
            MacroRegion mrWebMRBottom = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft, mrMRBottom);
            MacroRegion mrARB = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion mrFlangeARB = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, mrARB);
            MacroRegion mrBE = new MacroRegion(Cam3D.PartPlane.FrontWeb, Cam3D.OriginType.BottomLeft);
            MacroRegion mrFlangeBE = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, mrBE);

            // The top triangle has its corner at x = (Height - A) * tan(ALFA) on y =
            // BottomFlangeWidth. Its legs are WebThickness * tan(BETA) along x and WebThickness
            // down in y.
            Point2D ptNBBL = new Point2D((Height - A) * System.Math.Tan(ALFA * Math.PI / 180.0), BottomFlangeWidth);
            Point2D ptRBTL2 = new Point2D((Height - A) * System.Math.Tan(ALFA * Math.PI / 180.0) + WebThickness * System.Math.Tan(BETA * Math.PI / 180.0), BottomFlangeWidth);
            Point2D ptRBTR = new Point2D((Height - A) * System.Math.Tan(ALFA * Math.PI / 180.0), BottomFlangeWidth - WebThickness);

            Point2D ptRBTR2 = new Point2D((Height - E) * System.Math.Tan(ALFA * Math.PI / 180.0), 0);
            // B enters Math.Tan as a degree angle here, as BETA does above, and this bottom
            // triangle uses E where the top one uses A.
            Point2D ptRBCL = new Point2D((Height - E) * System.Math.Tan(ALFA * Math.PI / 180.0) + WebThickness * System.Math.Tan(B * Math.PI / 180.0), 0.0);
            Point2D ptRBCR = new Point2D((Height - E) * System.Math.Tan(ALFA * Math.PI / 180.0), WebThickness);

            Point2D ptRBBR = new Point2D(Height * System.Math.Tan(ALFA * Math.PI / 180.0), 0.0);

            // C here and D below also enter Math.Tan as degree angles, giving legs
            // BottomFlangeThickness * tan(C) and BottomFlangeThickness * tan(D).
            Point2D ptARBBL = new Point2D(Height * System.Math.Tan(ALFA * Math.PI / 180.0) + BottomFlangeThickness * System.Math.Tan(C * Math.PI /180.0), 0);
            Point2D ptARBBR = new Point2D(Height * System.Math.Tan(ALFA * Math.PI / 180.0), BottomFlangeThickness);
            Point2D ptARBL = new Point2D(0, Height);

            Point2D ptBER = new Point2D(BottomFlangeThickness * System.Math.Tan(D * Math.PI / 180.0), Height);
            Point2D ptRBBL = new Point2D(0, Height - BottomFlangeThickness);
            Point2D ptBEL = new Point2D(0, 0);

            // ptPR and ptPT repeat the coordinates of ptRBBR and ptARBL; Height 100 and ALFA 45
            // give ptPR = (100, 0). With ALFA 0 every Height * tan(ALFA) term is 0, and the
            // profile triangle has no width.
            Point2D ptPR = new Point2D(Height * System.Math.Tan(ALFA * Math.PI / 180.0), 0.0);
            Point2D ptPT = new Point2D(0, Height);



            profile.DrawLine(ptBEL, ptPR, 0, 0, 0, 0);
            profile.DrawLine(ptPR, ptPT, 0, 0, 0, 0);
            profile.DrawLine(ptPT, ptBEL, 0, 0, 0, 0);

            mrTOP.DrawLine(ptNBBL, ptRBTL2, 0, 0, 0, 0);
            mrTOP.DrawLine(ptRBTL2, ptRBTR, 0, 0, 0, 0);
            mrTOP.DrawLine(ptRBTR, ptNBBL, 0, 0, 0, 0);
            // The third value reduces to WebThickness * tan(BETA) + A * tan(ALFA), because
            // ptRBTL2.X - ptNBBL.X is just the BETA leg. The second value is -A and the fourth is
            // Height - 3 * A.
            mrWebTOP.DrawLine(ptRBTL2.X, -A, ptRBTL2.X - ptNBBL.X + A * System.Math.Tan(ALFA * Math.PI / 180.0), Height - 3.0 * A, 0, 0, 0, 0);

            mrMRBottom.DrawLine(ptRBTR2, ptRBCL, 0, 0, 0, 0);
            mrMRBottom.DrawLine(ptRBCL, ptRBCR, 0, 0, 0, 0);
            mrMRBottom.DrawLine(ptRBCR, ptRBTR2, 0, 0, 0, 0);
            // This follows the same pattern as the top partner, with E in place of A and a leg of
            // WebThickness * tan(B).
            mrWebMRBottom.DrawLine(ptRBCL.X, -E, ptRBCL.X - ptRBTR2.X + E * System.Math.Tan(ALFA * Math.PI / 180.0), Height - 3.0 * E, 0, 0, 0, 0);

            mrARB.DrawLine(ptRBBR, ptARBBL, 0, 0, 0, 0);
            mrARB.DrawLine(ptARBBL, ptARBBR, 0, 0, 0, 0);
            mrARB.DrawLine(ptARBBR, ptRBBR, 0, 0, 0, 0);
            // The first and third values are equal, Height * tan(ALFA) + BottomFlangeThickness *
            // (tan(C) - tan(ALFA)), and the other two are F and BottomFlangeWidth - F.
            mrFlangeARB.DrawLine((ptARBBL.X - BottomFlangeThickness * System.Math.Tan(ALFA * Math.PI / 180.0)), F, (ptARBBL.X - BottomFlangeThickness * System.Math.Tan(ALFA * Math.PI / 180.0)), (BottomFlangeWidth - F), 0, 0, 0, 0);

            mrBE.DrawLine(ptARBL, ptBER, 0, 0, 0, 0);
            mrBE.DrawLine(ptBER, ptRBBL, 0, 0, 0, 0);
            mrBE.DrawLine(ptRBBL, ptARBL, 0, 0, 0, 0);
            // ptBER.X, which is BottomFlangeThickness * tan(D), serves as both the first and third
            // values, with G and BottomFlangeWidth - G as the others.
            mrFlangeBE.DrawLine((ptBER.X), G, (ptBER.X), (BottomFlangeWidth - G), 0, 0, 0, 0);


            regions.Add(mrTOP);
            regions.Add(profile);
            regions.Add(mrWebTOP);
            regions.Add(mrMRBottom);
            regions.Add(mrWebMRBottom);
            regions.Add(mrARB);
            regions.Add(mrFlangeARB);
            regions.Add(mrBE);
            regions.Add(mrFlangeBE);
        }
    }
}
