/*
 * Draws two notches of width A centred on x = E and adds them to the regions list: on the front
 * web a contour from Height - TopFlangeThickness down to Height - C, and on the top flange one
 * from y=0 up to B. Each is closed by a straight edge on its open side, and a non-zero R rounds
 * the two inner corners of each.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F81")]
    sealed class G2F81 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var m_L45 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness + WebRadius);
            var mTF = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            Point2D p1 = new Point2D(E - A / 2, Height - TopFlangeThickness);
            Point2D p2 = new Point2D(E - A / 2, Height - C);
            Point2D p3 = new Point2D(E + A / 2, Height - C);
            Point2D p4 = new Point2D(E + A / 2, Height - TopFlangeThickness);
            Point2D p5 = new Point2D(E - A / 2, 0);
            Point2D p6 = new Point2D(E - A / 2, B);
            Point2D p7 = new Point2D(E + A / 2, B);
            Point2D p8 = new Point2D(E + A / 2, 0);
            // a3 and a4 take their points in reverse order, so their start points lie toward p7
            // and p8 and the top-flange outline joins each arc end to the next arc start.
            Arc2D a1 = MacroRegion.GetArcFromLines(p1, p2, p3, R);
            Arc2D a2 = MacroRegion.GetArcFromLines(p2, p3, p4, R);
            Arc2D a3 = MacroRegion.GetArcFromLines(p7, p6, p5, R);
            Arc2D a4 = MacroRegion.GetArcFromLines(p8, p7, p6, R);
            if (R != 0)
            {
                m_L45.DrawLine(p1, a1.StartPoint);
                m_L45.DrawArc(a1.StartPoint, a1.EndPoint, a1.Radius, false, 0, 0, 0, 0);
                m_L45.DrawLine(a1.EndPoint, a2.StartPoint);
                m_L45.DrawArc(a2.StartPoint, a2.EndPoint, a2.Radius, false, 0, 0, 0, 0);
                m_L45.DrawLine(a2.EndPoint, p4);
            }
            else
            {
                m_L45.DrawLine(p1, p2);
                m_L45.DrawLine(p2, p3);
                m_L45.DrawLine(p3, p4);
            }
            m_L45.DrawLine(p4, p1);
            // With E = 50 and A = 20 both notches run from x = 40 to x = 60; when R is zero the
            // corners p6 and p7 are drawn square.
            if (R != 0)
            {
                mTF.DrawLine(p5, a3.EndPoint);
                mTF.DrawArc(a3.StartPoint, a3.EndPoint, a3.Radius, false, 0, 0, 0, 0);
                mTF.DrawLine(a3.StartPoint, a4.EndPoint);
                mTF.DrawArc(a4.StartPoint, a4.EndPoint, a4.Radius, false, 0, 0, 0, 0);
                mTF.DrawLine(a4.StartPoint, p8);
            }
            else
            {
                mTF.DrawLine(p5, p6);
                mTF.DrawLine(p6, p7);
                mTF.DrawLine(p7, p8);
            }
            mTF.DrawLine(p8, p5);
            regions.Add(m_L45);
            regions.Add(mTF);
        }


    }
}
