/*
 * Draws a right-triangle notch on the front web, with the corner at StartPt1 rounded when an arc
 * fits, plus a line at X = 0 spanning Height on the top flange.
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
    [MacroModeler(RobotName = "G2F35")]
    sealed class G2F35 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion Web = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion All = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, Web);

            // With Height = 300, C = 10, B = 30 and A = 50, the corners are (0, 260), (50, 260)
            // and (0, 290).
            Point2D StartPt = new Point2D(0, Height - C - B);
            Point2D StartPt1 = new Point2D(A, Height - C - B);
            Point2D EndPt1 = new Point2D(0, Height - C);

            Arc2D newArc = MacroRegion.GetArcFromLines(StartPt, StartPt1, EndPt1, R);

            // When R is zero or no arc comes back, the corner at StartPt1 is drawn sharp.
            if (R != 0 && newArc != null)
            {
                Web.DrawLine(StartPt, newArc.StartPoint);
                Web.DrawArc(newArc.StartPoint, newArc.EndPoint, newArc.Radius, false);
                Web.DrawLine(newArc.EndPoint, EndPt1);
            }
            else
            {
                Web.DrawLine(StartPt, StartPt1);
                Web.DrawLine(StartPt1, EndPt1);
            }
            Web.DrawLine(EndPt1, StartPt);

            All.DrawLine(0, 0, 0, Height);

            regions.Add(Web);
            regions.Add(All);
        }
    }
}
