/*
 * Draws the 2D outline chosen by macro.Type. A pocket gives a closed six-sided contour on a
 * bottom-flange region plus one vertical line on a front-web region built with that flange region.
 * Milling gives a single rectangle on the front web, and any other type adds no regions. Angles
 * are given in degrees and converted to radians before Math.Tan.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(MillName = "ESTx27F", RobotName = "G1F27")]
    sealed class G1F27 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.Type == PartMacroType.Pocket) Sienik();
            else if (macro.Type == PartMacroType.Milling) Milling();
        }
        void Milling()
        {
            MacroRegion r = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            // The rectangle is A·tan(ALFA) wide. Because the origin is top-left, its height runs
            // downward to -Height, and the fourth line closes back at (0, 0).
            r.DrawLine(0, 0, A * Math.Tan(ALFA * Math.PI / 180), 0);
            r.DrawLine(A * Math.Tan(ALFA * Math.PI / 180), 0, A * Math.Tan(ALFA * Math.PI / 180), -Height);
            r.DrawLine(A * Math.Tan(ALFA * Math.PI / 180), -Height, 0, -Height);
            r.DrawLine(0, -Height, 0, 0);
            regions.Add(r);
        }
        void Sienik()
        {
            MacroRegion Element;
            MacroRegion Rozszerzenie = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);
            Element = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, Rozszerzenie);

            #region Punkty
            Point2D Q;
            Point2D Dp;
            Point2D Fp;
            Point2D P;
            Point2D Kwota;
            Point2D O;
            #endregion
            {
                // Q and P lie WebThickness/2 either side of the flange centre line. O and Kwota
                // step down from Q by A and by A + B, while Dp and Fp are pushed along x by the
                // tangents of ALFA and BETA. Example: BottomFlangeWidth 100, WebThickness 10, A 3
                // and B 2 give Q at y 55, O at 52, Kwota at 50 and P at 45.
                Q = new Point2D(0, (BottomFlangeWidth / 2.0 + WebThickness / 2.0));
                Dp = new Point2D(A * Math.Tan(ALFA * Math.PI / 180), (BottomFlangeWidth / 2.0 + WebThickness / 2.0));
                O = new Point2D(0, (BottomFlangeWidth / 2.0 + WebThickness / 2.0 - A));
                Kwota = new Point2D(0, (BottomFlangeWidth / 2.0 + WebThickness / 2.0 - A - B));
                Fp = new Point2D((WebThickness - A - B) * Math.Tan(BETA * Math.PI / 180), (BottomFlangeWidth / 2.0 - WebThickness / 2.0));
                P = new Point2D(0, (BottomFlangeWidth / 2.0 - WebThickness / 2.0));
            }

            #region Twtsc
            // The six lines walk P, Fp, Kwota, O, Dp, Q and back to P, closing the contour.
            Rozszerzenie.DrawLine(P, Fp, 0, 0);
            Rozszerzenie.DrawLine(Fp, Kwota, 0, 0);
            Rozszerzenie.DrawLine(Kwota, O, 0, 0);
            Rozszerzenie.DrawLine(O, Dp, 0, 0);
            Rozszerzenie.DrawLine(Dp, Q, 0, 0);
            Rozszerzenie.DrawLine(Q, P, 0, 0);
            #endregion
            #region Regions
            Element.DrawLine(0, -(BottomFlangeThickness + C), 0, (Height - 2 * C - 3 * BottomFlangeThickness - D));
            regions.Add(Rozszerzenie);
            regions.Add(Element);
            #endregion
        }
    }
}
