/*
 * Builds the same web notches and flange cuts as FenlavanA8, except that both web arcs are drawn
 * with clockWise: true. ALFA in degrees becomes radians and is negated for a top-right corner.
 * I-type profiles get flange cuts centred on x = A, and other profiles get cuts from x = A
 * slanting across the full width. The two web regions are added to regions first because each
 * flange region is constructed from one of them.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Fenlavan A9 のマクロ定義。
    /// <see cref="FenlavanA8"/> と同じ形状で、ウェブのラウンドを時計回りで描く。
    /// </summary>
    [MacroModeler(FenlavanName = "A9")]
    sealed class FenlavanA9 : MacroManagerBase
    {
        /// <summary>
        /// ウェブと上下フランジの2Dプレートを作成する。
        /// </summary>
        protected override void Draw2D()
        {
            double ALFA_RAD = ALFA / 180.0 * Math.PI;
            // A negative angle gives a negative tangent, so every slanted flange end point is
            // mirrored about x = A.
            if (macro.GetCornerPosition() == PartMacroCornerPosition.TopRight)
                ALFA_RAD *= -1;

            MacroRegion FrontWeb_BottomLeftOrigin, TopFlange, BottomFlange;
            #region FirstRegion
            var FrontWeb_TopLeftOrigin = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            FrontWeb_TopLeftOrigin.DrawLine(0, 0, A, 0);
            // The path runs down x = A to −B + R, along a clockwise arc of radius R between (A, −B
            // + R) and (A − R, −B), left to x = C, along a 45° chamfer to (0, −B − C) and back up
            // to the origin.
            FrontWeb_TopLeftOrigin.DrawLine(A, 0, A, -B + R);
            FrontWeb_TopLeftOrigin.DrawArc(A - R, -B, A, -B + R, R, clockWise: true);
            FrontWeb_TopLeftOrigin.DrawLine(A - R, -B, C, -B);
            FrontWeb_TopLeftOrigin.DrawLine(C, -B, 0, -B - C);
            FrontWeb_TopLeftOrigin.DrawLine(0, -B - C, 0, 0);
            regions.Add(FrontWeb_TopLeftOrigin);

            FrontWeb_BottomLeftOrigin = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // Mirror image of the top notch in y, measured upward from the bottom-left origin.
            FrontWeb_BottomLeftOrigin.DrawLine(0, 0, A, 0);
            FrontWeb_BottomLeftOrigin.DrawLine(A, 0, A, B - R);
            FrontWeb_BottomLeftOrigin.DrawArc(A, B - R, A - R, B, R, clockWise: true);
            FrontWeb_BottomLeftOrigin.DrawLine(A - R, B, C, B);
            FrontWeb_BottomLeftOrigin.DrawLine(C, B, 0, B + C);
            FrontWeb_BottomLeftOrigin.DrawLine(0, B + C, 0, 0);
            regions.Add(FrontWeb_BottomLeftOrigin);
            #endregion
            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                #region SecondRegion
                TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, FrontWeb_TopLeftOrigin);
                // With W = TopFlangeWidth, the cut goes from (A + W/2·tan, W/2) to (A − W/2·tan,
                // −W/2). For A = 100, W = 200 and ALFA = 30 that is about (157.7, 100) to (42.3,
                // −100), and ALFA = 0 cuts straight at x = A.
                TopFlange.DrawLine(0, TopFlangeWidth / 2, A + TopFlangeWidth / 2 * Math.Tan(ALFA_RAD), TopFlangeWidth / 2);
                TopFlange.DrawLine(A + TopFlangeWidth / 2 * Math.Tan(ALFA_RAD), TopFlangeWidth / 2, A - TopFlangeWidth / 2 * Math.Tan(ALFA_RAD), -TopFlangeWidth / 2);
                TopFlange.DrawLine(A - TopFlangeWidth / 2 * Math.Tan(ALFA_RAD), -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
                TopFlange.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);
                regions.Add(TopFlange);
                #endregion

                #region ThirdRegion
                BottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, FrontWeb_BottomLeftOrigin);
                // The tangent signs are swapped relative to the top flange, so the cuts lean
                // opposite ways in their own coordinates.
                BottomFlange.DrawLine(0, BottomFlangeWidth / 2, A - BottomFlangeWidth / 2 * Math.Tan(ALFA_RAD), BottomFlangeWidth / 2);
                BottomFlange.DrawLine(A - BottomFlangeWidth / 2 * Math.Tan(ALFA_RAD), BottomFlangeWidth / 2, A + BottomFlangeWidth / 2 * Math.Tan(ALFA_RAD), -BottomFlangeWidth / 2);
                BottomFlange.DrawLine(A + BottomFlangeWidth / 2 * Math.Tan(ALFA_RAD), -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2);
                BottomFlange.DrawLine(0, -BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2);
                regions.Add(BottomFlange);
                #endregion
            }
            else
            {
                #region SecondRegion
                TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, FrontWeb_TopLeftOrigin);
                TopFlange.DrawLine(0, -TopFlangeWidth / 2, A, -TopFlangeWidth / 2);
                // The slant begins at (A, −W/2) and ends at x = A + W·tan. For A = 100, W = 200
                // and ALFA = 30 it reaches about 215.5, or 84.5 when the corner is top-right.
                TopFlange.DrawLine(A, -TopFlangeWidth / 2, A + TopFlangeWidth * Math.Tan(ALFA_RAD), TopFlangeWidth / 2);
                TopFlange.DrawLine(A + TopFlangeWidth * Math.Tan(ALFA_RAD), TopFlangeWidth / 2, 0, TopFlangeWidth / 2);
                TopFlange.DrawLine(0, TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
                regions.Add(TopFlange);
                #endregion

                #region ThirdRegion
                BottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, FrontWeb_BottomLeftOrigin);
                BottomFlange.DrawLine(0, BottomFlangeWidth / 2, A, BottomFlangeWidth / 2);
                // The slant begins at (A, +W/2) and ends at (A + W·tan, −W/2), reversed in y
                // compared with the top flange.
                BottomFlange.DrawLine(A, BottomFlangeWidth / 2, A + BottomFlangeWidth * Math.Tan(ALFA_RAD), -BottomFlangeWidth / 2);
                BottomFlange.DrawLine(A + BottomFlangeWidth * Math.Tan(ALFA_RAD), -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2);
                BottomFlange.DrawLine(0, -BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2);
                regions.Add(BottomFlange);
                #endregion
            }
        }
    }
}
