/*
 * Draws one rectangular top-flange contour that reaches A in x, with its y span chosen by profile
 * type. Every branch builds the region with the same TopFlangeThickness + WebRadius argument and
 * closes it with four lines back to the start.
 */
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "B1")]
    sealed internal class FenlavanB1 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            if (macro.GetPart().GetProfile().Type == SectionType.I)
            {
                var t1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
                t1.DrawLine(0, TopFlangeWidth / 2, A, TopFlangeWidth / 2, 0, 0, 0, 0);
                t1.DrawLine(A, TopFlangeWidth / 2, A, WebThickness / 2, 0, 0, 0, 0);
                t1.DrawLine(A, WebThickness / 2, 0, WebThickness / 2, 0, 0, 0, 0);
                t1.DrawLine(0, WebThickness / 2, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(t1);
            }
            else if (macro.GetPart().GetProfile().Type == SectionType.M)
            {
                var f = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
                f.DrawLine(0, TopFlangeWidth / 2 - WebThickness, A, TopFlangeWidth / 2 - WebThickness, 0, 0, 0, 0);
                f.DrawLine(A, TopFlangeWidth / 2 - WebThickness, A, -TopFlangeWidth / 2 + WebThickness, 0, 0, 0, 0);
                f.DrawLine(A, -TopFlangeWidth / 2 + WebThickness, 0, -TopFlangeWidth / 2 + WebThickness, 0, 0, 0, 0);
                f.DrawLine(0, -TopFlangeWidth / 2 + WebThickness, 0, TopFlangeWidth / 2 - WebThickness, 0, 0, 0, 0);
                regions.Add(f);
            }
            else
            {
                var t1 = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);
                t1.DrawLine(0, TopFlangeWidth / 2, A, TopFlangeWidth / 2, 0, 0, 0, 0);
                t1.DrawLine(A, TopFlangeWidth / 2, A, -TopFlangeWidth / 2 + WebThickness, 0, 0, 0, 0);
                t1.DrawLine(A, -TopFlangeWidth / 2 + WebThickness, 0, -TopFlangeWidth / 2 + WebThickness, 0, 0, 0, 0);
                t1.DrawLine(0, -TopFlangeWidth / 2 + WebThickness, 0, TopFlangeWidth / 2, 0, 0, 0, 0);
                regions.Add(t1);
            }
        }
    }
}
