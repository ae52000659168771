/*
 * Draws two notch outlines on the front web, one from the top-left origin and one mirrored from
 * the bottom-left origin, then one slanted cut outline on each flange. ALFA is taken in degrees,
 * converted to radians and negated for a top-right corner. I-type profiles get a cut centred on x
 * = A, and other profiles get a cut that starts at x = A on one flange edge and slants across the
 * full width. Web regions are added to regions before the flange regions that are constructed from
 * them.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Fenlavan A8 のマクロ定義。
    /// ウェブ上下端の切り欠きと、傾き角度ALFAによる上下フランジの斜め切断を作成する。
    /// ウェブのラウンドは反時計回りで描く。
    /// </summary>
    [MacroModeler(FenlavanName = "A8")]
    sealed class FenlavanA8 : MacroManagerBase
    {
        /// <summary>
        /// ウェブと上下フランジの2Dプレートを作成する。
        /// ALFAパラメータによるフランジの傾斜加工を含む。
        /// </summary>
        protected override void Draw2D()
        {
            double ALFA_RAD = ALFA / 180.0 * Math.PI;
            // Negating the angle negates its tangent, which mirrors every slanted end point about
            // x = A.
            if (macro.GetCornerPosition() == PartMacroCornerPosition.TopRight)
                ALFA_RAD *= -1;

            MacroRegion FrontWeb_BottomLeftOrigin, TopFlange, BottomFlange;
            #region FirstRegion
            var FrontWeb_TopLeftOrigin = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            FrontWeb_TopLeftOrigin.DrawLine(0, 0, A, 0);
            // The outline goes down the right side at x = A to −B + R, along an arc of radius R
            // joining (A, −B + R) and (A − R, −B), back along y = −B to x = C, along a 45° chamfer
            // to (0, −B − C), and up the left edge.
            FrontWeb_TopLeftOrigin.DrawLine(A, 0, A, -B + R);
            FrontWeb_TopLeftOrigin.DrawArc(A - R, -B, A, -B + R, R, clockWise: false);
            FrontWeb_TopLeftOrigin.DrawLine(A - (R), -B, C, -B);
            FrontWeb_TopLeftOrigin.DrawLine(C, -B, 0, -B - C);
            FrontWeb_TopLeftOrigin.DrawLine(0, -B - C, 0, 0);
            regions.Add(FrontWeb_TopLeftOrigin);

            FrontWeb_BottomLeftOrigin = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            // Same outline with y mirrored, measured upward from the bottom-left origin.
            FrontWeb_BottomLeftOrigin.DrawLine(0, 0, A, 0);
            FrontWeb_BottomLeftOrigin.DrawLine(A, 0, A, B - R);
            FrontWeb_BottomLeftOrigin.DrawArc(A, B - R, A - R, B, R, clockWise: false);
            FrontWeb_BottomLeftOrigin.DrawLine(A - R, B, C, B);
            FrontWeb_BottomLeftOrigin.DrawLine(C, B, 0, B + C);
            FrontWeb_BottomLeftOrigin.DrawLine(0, B + C, 0, 0);
            regions.Add(FrontWeb_BottomLeftOrigin);
            #endregion

            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                #region SecondRegion
                TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, FrontWeb_TopLeftOrigin);
                // With W = TopFlangeWidth, the cut runs from (A + W/2·tan, W/2) to (A − W/2·tan,
                // −W/2). For A = 100, W = 200 and ALFA = 30 this is about (157.7, 100) to (42.3,
                // −100). ALFA = 0 gives a straight cut at x = A.
                TopFlange.DrawLine(0, TopFlangeWidth / 2, A + TopFlangeWidth / 2 * Math.Tan(ALFA_RAD), TopFlangeWidth / 2);
                TopFlange.DrawLine(A + TopFlangeWidth / 2 * Math.Tan(ALFA_RAD), TopFlangeWidth / 2, A - TopFlangeWidth / 2 * Math.Tan(ALFA_RAD), -TopFlangeWidth / 2);
                TopFlange.DrawLine(A - TopFlangeWidth / 2 * Math.Tan(ALFA_RAD), -TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
                TopFlange.DrawLine(0, -TopFlangeWidth / 2, 0, TopFlangeWidth / 2);
                regions.Add(TopFlange);
                #endregion

                #region ThirdRegion
                BottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, FrontWeb_BottomLeftOrigin);
                // The tangent terms have the opposite signs to the top flange, so the two cuts
                // lean opposite ways in their own coordinates.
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
                // This cut starts at (A, −W/2) and ends at x = A + W·tan on the +W/2 edge. With A
                // = 100, W = 200 and ALFA = 30 it ends at about 215.5, or at 84.5 for a top-right
                // corner.
                TopFlange.DrawLine(A, -TopFlangeWidth / 2, A + TopFlangeWidth * Math.Tan(ALFA_RAD), TopFlangeWidth / 2);
                TopFlange.DrawLine(A + TopFlangeWidth * Math.Tan(ALFA_RAD), TopFlangeWidth / 2, 0, TopFlangeWidth / 2);
                TopFlange.DrawLine(0, TopFlangeWidth / 2, 0, -TopFlangeWidth / 2);
                regions.Add(TopFlange);
                #endregion

                #region ThirdRegion
                BottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.Default, FrontWeb_BottomLeftOrigin);
                BottomFlange.DrawLine(0, BottomFlangeWidth / 2, A, BottomFlangeWidth / 2);
                // This cut starts at (A, +W/2) and slants to (A + W·tan, −W/2), the reverse in y
                // of the top flange.
                BottomFlange.DrawLine(A, BottomFlangeWidth / 2, A + BottomFlangeWidth * Math.Tan(ALFA_RAD), -BottomFlangeWidth / 2);
                BottomFlange.DrawLine(A + BottomFlangeWidth * Math.Tan(ALFA_RAD), -BottomFlangeWidth / 2, 0, -BottomFlangeWidth / 2);
                BottomFlange.DrawLine(0, -BottomFlangeWidth / 2, 0, BottomFlangeWidth / 2);
                regions.Add(BottomFlange);
                #endregion
            }
        }
    }
}
