/*
 * Draws three regions in order: the same arc-ended web opening as FenlavanA11, a triangular cut at
 * the web's top-left corner sized from ALFA, and a straight top-flange line at the triangle's top
 * width. The flange region is constructed from the corner region, so the corner region must be
 * created first.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Fenlavan A12 のマクロ定義。
    /// <see cref="FenlavanA11"/> と同じウェブの開口に加え、
    /// ALFA角によるウェブ左上隅の三角形の切り欠きと、上フランジの切断線を作成する。
    /// </summary>
    [MacroModeler(FenlavanName = "A12")]
    sealed class FenlavanA12 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Profiles of type M pass TopFlangeWidth rather than WebThickness + WebRadius to the
            // opening region.
            double TopFlangeWidthMargin = WebThickness + WebRadius;
            if (macro.GetPart().GetProfile().Type == SectionType.M)
            {
                TopFlangeWidthMargin = TopFlangeWidth;
            }

            MacroRegion FrontWeb_TopLeftCorner, TopFlange;
            #region FirstRegion
            var FrontWeb_TopLeftOrigin = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, TopFlangeWidthMargin);
            FrontWeb_TopLeftOrigin.DrawLine(0, -TopFlangeThickness - 5, A, -TopFlangeThickness - 5);
            FrontWeb_TopLeftOrigin.DrawArc(A, -TopFlangeThickness - 5 - B, A, -TopFlangeThickness - 5, B / 2, clockWise: false);
            FrontWeb_TopLeftOrigin.DrawLine(A, -TopFlangeThickness - 5 - B, 0, -TopFlangeThickness - 5 - B);
            FrontWeb_TopLeftOrigin.DrawLine(0, -TopFlangeThickness - 5 - B, 0, -TopFlangeThickness - 5);
            regions.Add(FrontWeb_TopLeftOrigin);
            #endregion

            #region SecondRegion
            // ALFA is in degrees and converted to radians. With TopFlangeThickness = 12, C = 2 and
            // ALFA = 45 the offset is 10 × tan 45° = 10, giving the triangle (0, 0), (10, 0), (0,
            // −10). If C equals TopFlangeThickness, the offset is 0 and the triangle collapses to
            // a point.
            double CornerOffset = (TopFlangeThickness - C) * Math.Tan(ALFA * Math.PI / 180);
            FrontWeb_TopLeftCorner = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            FrontWeb_TopLeftCorner.DrawLine(0, 0, CornerOffset, 0);
            FrontWeb_TopLeftCorner.DrawLine(CornerOffset, 0, 0, -TopFlangeThickness + C);
            FrontWeb_TopLeftCorner.DrawLine(0, -TopFlangeThickness + C, 0, 0);
            regions.Add(FrontWeb_TopLeftCorner);
            #endregion

            #region ThirdRegion
            TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, FrontWeb_TopLeftCorner);
            // With OriginType.Default the y range −TopFlangeWidth/2 to +TopFlangeWidth/2 spans the
            // full flange width at x = CornerOffset.
            TopFlange.DrawLine(CornerOffset, -TopFlangeWidth / 2, CornerOffset, TopFlangeWidth / 2);
            regions.Add(TopFlange);
            #endregion
        }
    }
}
