/*
 * Draws one opening on the front web whose straight upper and lower edges start at x = 0 and whose
 * right side is an arc of radius B/2, with the upper edge 5 below −TopFlangeThickness. The third
 * constructor argument is WebThickness + WebRadius, or TopFlangeWidth for profiles of type M.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Macro.MacroManager
{
    /// <summary>
    /// Fenlavan A11 のマクロ定義。
    /// 上フランジ下面から5下がった位置に、右端が半円の開口をウェブに作成する。
    /// </summary>
    [MacroModeler(FenlavanName = "A11")]
    sealed class FenlavanA11 : MacroManagerBase
    {
        /// <summary>
        /// ウェブの開口の2Dプレートを作成する。
        /// </summary>
        protected override void Draw2D()
        {
            double TopFlangeWidthMargin = WebThickness + WebRadius;
            if (macro.GetPart().GetProfile().Type == SectionType.M)
            {
                TopFlangeWidthMargin = TopFlangeWidth;
            }

            #region FirstRegion
            var FrontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft, TopFlangeWidthMargin);
            // With TopFlangeThickness = 10 and B = 20 the upper edge lies at y = −15 and the lower
            // edge at y = −35; the arc's endpoints are B apart, so radius B/2 makes it a half
            // circle.
            FrontWeb.DrawLine(0, -TopFlangeThickness - 5, A, -TopFlangeThickness - 5);
            FrontWeb.DrawArc(A, -TopFlangeThickness - 5 - B, A, -TopFlangeThickness - 5, B / 2, clockWise: false);
            FrontWeb.DrawLine(A, -TopFlangeThickness - 5 - B, 0, -TopFlangeThickness - 5 - B);
            FrontWeb.DrawLine(0, -TopFlangeThickness - 5 - B, 0, -TopFlangeThickness - 5);
            regions.Add(FrontWeb);
            #endregion
        }
    }
}
