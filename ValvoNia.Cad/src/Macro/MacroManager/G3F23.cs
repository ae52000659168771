/*
 * Adds one region holding a single circle drawn from A and R, on the plane that macro.GetPlane
 * returns for SectionType.Unknown.
 */
namespace ValvoNia.Cad.Macro.MacroManager;

using Cam3D;
using Geometry.Geometry2D;
using Ini;

[MacroModeler(Name = "G3F23", DDXName = "G3F23_D")]
internal sealed class G3F23 : MacroManagerBase
{
    /// <inheritdoc />
    protected override void Draw2D()
    {
        var web = new MacroRegion(macro.GetPlane(SectionType.Unknown), OriginType.BottomLeft);

        web.DrawCircle(A, 0.0, R, 0.0, 0.0, 0.0, 0.0);

        regions.Add(web);
    }
}
