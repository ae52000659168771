/*
 * Draws a triangle on the top flange with a vertical leg at X = 0 from Y = A to half of
 * TopFlangeWidth and a hypotenuse leaning ALFA degrees from that leg. For example, TopFlangeWidth
 * = 200, A = 40 and ALFA = 45 give TopPt (60, 100).
 */
using System;
using System.Security.Permissions;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;


namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F38")]
    sealed class G2F38 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.Default, TopFlangeThickness + WebRadius);

            Point2D Intersect = new Point2D(0, A);
            Point2D TopPt = new Point2D((TopFlangeWidth / 2.0 - A) * Math.Tan(ALFA * Math.PI / 180), TopFlangeWidth / 2.0);
            Point2D BottomPt = new Point2D(0, TopFlangeWidth / 2.0);

            TopFlange.DrawLine(Intersect, TopPt);
            TopFlange.DrawLine(TopPt, BottomPt);
            TopFlange.DrawLine(BottomPt, Intersect);
            regions.Add(TopFlange);
        }
    }
}
