/*
 * Draws this macro's 2D outline as three regions added to the base class's regions list: a closed
 * five-sided web profile measured from the top-left corner, a G by H rectangle on the top flange,
 * and one vertical line on the front section, which is built with the flange region passed in.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using System; using System.Linq; using System.Text;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(Name = "NLI09")]
    class NLI09 : MacroManagerBase
    {
        /// <summary>
        /// The hidden-string lookup that other classes reach through this macro. It decodes nothing:
        /// it hands the id on to this assembly's ResourceStrings runtime, as jm.fwd does.
        /// </summary>
        internal static string bcm(int id) => ResourceStrings.Get(id);

        protected override void Draw2D()
        {
            MacroRegion flangeRegion, sectionRegion;
            MacroRegion webRegion = new MacroRegion(PartPlane.FrontWeb, OriginType.TopLeft);
            // With a top-left origin y grows negative downward, so the outline starts under the
            // top flange and steps 3 units lower at x = A before sloping.
            webRegion.DrawLine(0, -TopFlangeThickness, A, -TopFlangeThickness);
            webRegion.DrawLine(A, -TopFlangeThickness, A, (-TopFlangeThickness) - 3);
            // Math.Tan(PI/4) is 1 up to rounding, so the run equals the drop: Height 300,
            // TopFlangeThickness 10 and A 50 end the slope at (337, -300).
            webRegion.DrawLine(A, (-TopFlangeThickness) - 3, A + ((Height - TopFlangeThickness) - 3) * Math.Tan(Math.PI / 4), -Height);
            webRegion.DrawLine(A + ((Height - TopFlangeThickness) - 3) * Math.Tan(Math.PI / 4), -Height, 0, -Height);
            webRegion.DrawLine(0, -Height, 0, -TopFlangeThickness);
            regions.Add(webRegion);
            flangeRegion = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            flangeRegion.DrawLine(0, 0, G, 0);
            flangeRegion.DrawLine(G, 0, G, H);
            flangeRegion.DrawLine(G, H, 0, H);
            flangeRegion.DrawLine(0, H, 0, 0);
            regions.Add(flangeRegion);
            sectionRegion = new MacroRegion(PartPlane.FrontSection, OriginType.Default, flangeRegion);
            sectionRegion.DrawLine(0, -Height / 2, 0, Height / 2);
            regions.Add(sectionRegion);
        }
    }
}
