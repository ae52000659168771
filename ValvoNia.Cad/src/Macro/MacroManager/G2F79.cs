/*
 * Draws one right triangle on the front-web plane with legs along x=0 up to h = Height -
 * TopFlangeThickness - A and across to h*tan(ALFA) at that height, ALFA being converted from
 * degrees; for ALFA = 45 and h = 100 the far corner is (100, 100).
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
   [MacroModeler(RobotName = "G2F79")]
    sealed class G2F79 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var m_TopFlange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, WebRadius + WebThickness);

            Point2D p1 = new Point2D(0, 0);
            Point2D p2 = new Point2D((Height - TopFlangeThickness - A) * Math.Tan(ALFA * Math.PI / 180d), Height - TopFlangeThickness - A);
            Point2D p3 = new Point2D(0, Height - TopFlangeThickness - A);
            m_TopFlange.DrawLine(p1, p2);
            m_TopFlange.DrawLine(p2, p3);
            m_TopFlange.DrawLine(p3, p1);
            regions.Add(m_TopFlange);
        }


    }
}
