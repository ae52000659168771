using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B2")]
    sealed internal class FenlavanB2 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                var f = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
                f.DrawLine(0, TopFlangeWidth / 2, A, TopFlangeWidth / 2, 0, 0, 0, 0);
                // The right side drops from the outer flange edge straight down to y = B.
                f.DrawLine(A, TopFlangeWidth / 2, A, B, 0, 0, 0, 0);
                f.DrawLine(A, B, C, B, 0, 0, 0, 0);
                // The chamfer ends at y = B - C, where the closing line starts, so the
                // contour is closed.
                f.DrawLine(C, B, 0, B-C, 0, 0, 0, 0);
                f.DrawLine(0, B-C, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(f);
            }
            else
            {
                // For example, TopFlangeWidth 200, B 30 and C 10 put the edge at y=-70, with the
                // chamfer running from (10,-70) to (0,-80) and the closing line going back up to
                // y=100.
                var f1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
                f1.DrawLine(0, TopFlangeWidth / 2, A, TopFlangeWidth / 2, 0, 0, 0, 0);
                f1.DrawLine(A, TopFlangeWidth / 2, A, -TopFlangeWidth / 2 + B, 0, 0, 0, 0);
                f1.DrawLine(A, -TopFlangeWidth / 2 + B, C, -TopFlangeWidth / 2 + B, 0, 0, 0, 0);
                f1.DrawLine(C, -TopFlangeWidth / 2 + B, 0, -TopFlangeWidth / 2 + B - C, 0, 0, 0, 0);
                f1.DrawLine(0, -TopFlangeWidth / 2 + B - C, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(f1);
            }
            
        }       
    }
}
