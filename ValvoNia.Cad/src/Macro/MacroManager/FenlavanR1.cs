using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(FenlavanName = "R1")]
    sealed class FenlavanR1 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // The extra argument WebThickness+WebRadius goes into the region's construction. Its
            // effect is not visible here.
            MacroRegion mrWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft,WebThickness+WebRadius);
            mrWeb.DrawLine(0, -T - R, A, -T - R);
            // Closes the slot end with an arc from -T-R to -T+R. For the end to be round, the
            // radius R must be half of that 2R span.
            mrWeb.DrawArc(A, -T - R, A, -T + R,R,false);
            mrWeb.DrawLine(A, -T + R, 0, -T + R);
            mrWeb.DrawLine(0, -T + R, 0, -T - R);
            regions.Add(mrWeb);
        }
    }
}
