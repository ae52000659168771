using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B4")]
    sealed internal class FenlavanB4 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                var f = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
                f.DrawLine(0, TopFlangeWidth / 2, A, TopFlangeWidth / 2, 0, 0, 0, 0);
                f.DrawLine(A, TopFlangeWidth / 2, A, B + R, 0, 0, 0, 0);
                // The arc is listed from (A - R, B) to (A, B + R), although the contour reaches
                // (A, B + R) first; the next line then resumes at A - R.
                f.DrawArc(A - R, B, A, B + R, R, true, 0, 0, 0, 0);
                f.DrawLine(A - R, B, C, B, 0, 0, 0, 0);
                f.DrawLine(C, B, 0, B - C, 0, 0, 0, 0);
                f.DrawLine(0, B - C, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(f);
            }
            else
            {//0  A  C  B  R
                var f1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
                // This branch covers every profile type other than I, with the outer edge kept at
                // the full TopFlangeWidth/2.
                f1.DrawLine(0, TopFlangeWidth / 2, A, TopFlangeWidth / 2, 0, 0, 0, 0);
                // For example, TopFlangeWidth 200, B 30 and R 5 stop this edge at y=-65, and the
                // arc ends at (A-5, -70).
                f1.DrawLine(A, TopFlangeWidth / 2, A, -TopFlangeWidth / 2 + B + R, 0, 0, 0, 0);
                f1.DrawArc(A - R, -TopFlangeWidth / 2 + B, A, -TopFlangeWidth / 2 + B + R, R, true, 0, 0, 0, 0);
                f1.DrawLine(A - R, -TopFlangeWidth / 2 + B, C, -TopFlangeWidth / 2 + B, 0, 0, 0, 0);
                // The closing line starts at the chamfer end -TopFlangeWidth/2 + B - C, so the
                // contour is closed.
                f1.DrawLine(C, -TopFlangeWidth / 2 + B, 0, -TopFlangeWidth / 2 + B - C, 0, 0, 0, 0);
                f1.DrawLine(0, -TopFlangeWidth / 2 + B - C, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(f1);
            }
        }
    }
}
