/*
 * Draws three outlines for G1F138 and adds them all to the inherited regions list. Two are on the
 * BottomFlange plane and are constructed with Height: a five-edge region and a rectangular slot.
 * The third is a rectangular slot on the TopFlange plane. Each outline is a closed loop. On both
 * slots, the three edges away from x = 0 pass ALFA as their first extra argument, and the closing
 * edge on x = 0 passes 0.
 */
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F138")]
    internal sealed class G1F138 : MacroManagerBase
    {
        /*
            A C Top Flange Width TopFlangeWidth
            B R Top Flange Thickness TopFlangeThickness
            C C Bottom Flange Width BottomFlangeWidth
            D R Bottom Flange Thickness BottomFlangeThickness
            E C H Height
            ALFA C Angle Bottom Flange ALFA
        */

        protected override void Draw2D()
        {
            MacroRegion mrTop = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, Height);
            MacroRegion mrSlot = new MacroRegion(Cam3D.PartPlane.BottomFlange, Cam3D.OriginType.BottomLeft, Height);
            MacroRegion mrFlangeSlot = new MacroRegion(Cam3D.PartPlane.TopFlange, Cam3D.OriginType.BottomLeft);

            Point2D ptBL = new Point2D(0, 0);
            Point2D ptBR = new Point2D(C, 0);

            // ptML lies B below the top edge y = BottomFlangeWidth, so the edge from ptBR at (C,
            // 0) to ptML runs diagonally.
            Point2D ptML = new Point2D(0, BottomFlangeWidth - B);
            Point2D ptCL = new Point2D(A, BottomFlangeWidth);

            Point2D ptLTL = new Point2D(0, BottomFlangeWidth);

            // This slot is D wide from x = 0 and E tall, centred B below BottomFlangeWidth;
            // BottomFlangeWidth 200, B 30 and E 20 give y 160 to 180.
            Point2D ptLBL = new Point2D(0, BottomFlangeWidth - B - E / 2.0);
            Point2D ptLBR = new Point2D(D, BottomFlangeWidth - B - E / 2.0);

            Point2D ptRC = new Point2D(D, BottomFlangeWidth - B + E / 2.0);
            Point2D ptLC = new Point2D(0, BottomFlangeWidth - B + E / 2.0);

            // The TopFlange slot mirrors the first one, centred B above y = 0, so B 30 and E 20
            // give y 20 to 40.
            Point2D ptLCB = new Point2D(0, B - E / 2.0);

            Point2D ptRBCB = new Point2D(D, B - E / 2.0);
            Point2D ptRBCT = new Point2D(D, B + E / 2.0);

            Point2D ptRTL = new Point2D(0, B + E / 2.0);

            mrTop.DrawLine(ptBL, ptBR, 0, 0, 0, 0);
            mrTop.DrawLine(ptBR, ptML, 0, 0, 0, 0);
            mrTop.DrawLine(ptML, ptCL, 0, 0, 0, 0);
            mrTop.DrawLine(ptCL, ptLTL, 0, 0, 0, 0);
            mrTop.DrawLine(ptLTL, ptBL, 0, 0, 0, 0);

            mrSlot.DrawLine(ptLBL, ptLBR, ALFA, 0, 0, 0);
            mrSlot.DrawLine(ptLBR, ptRC, ALFA, 0, 0, 0);
            mrSlot.DrawLine(ptRC, ptLC, ALFA, 0, 0, 0);
            mrSlot.DrawLine(ptLC, ptLBL, 0, 0, 0, 0);

            mrFlangeSlot.DrawLine(ptLCB, ptRBCB, ALFA, 0, 0, 0);
            mrFlangeSlot.DrawLine(ptRBCB, ptRBCT, ALFA, 0, 0, 0);
            mrFlangeSlot.DrawLine(ptRBCT, ptRTL, ALFA, 0, 0, 0);
            mrFlangeSlot.DrawLine(ptRTL, ptLCB, 0, 0, 0, 0);

            regions.Add(mrTop);
            regions.Add(mrSlot);

            regions.Add(mrFlangeSlot);
        }
    }
}
