/*
 * Draws one circle of radius R on the top flange, centred at X = A and at Y = B plus half of
 * TopFlangeWidth. For example, TopFlangeWidth = 200 and B = 10 give Y = 110. Draw2D only forwards
 * to Draw1.
 */
using System.Security.Permissions;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F37", MillName = "Sxxx09")]
    sealed class G2F37 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            Draw1();
        }

        void Draw1()
        {
            MacroRegion TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default);
            Point2D CenterPt = new Point2D(A, B + TopFlangeWidth / 2);
            TopFlange.DrawCircle(CenterPt, R);
            regions.Add(TopFlange);
        }
    }
}
