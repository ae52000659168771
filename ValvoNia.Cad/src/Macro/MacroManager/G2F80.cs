/*
 * Builds three regions: a circle of diameter B centred at (A + B/2, TopFlangeWidth/2) on the
 * top-flange plane, a four-sided front-web contour hanging from Height between x=A and x=A+B, and
 * one line in mFW.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F80")]
    sealed class G2F80 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            var m_TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
            var mFW = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, m_TopFlange);
            var mFR90 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            Point2D center = new Point2D(A + B / 2, TopFlangeWidth / 2);
            Point2D p1 = new Point2D(A, Height);
            Point2D p2 = new Point2D(C, Height - D);
            // With θ = atan((C - A)/D), p3 is p2 moved B·cosθ perpendicular to line p1-p2, which
            // makes p3-p4 parallel to p1-p2; for C = A, θ is zero and p3 = (C + B, Height - D),
            // giving a rectangle.
            Point2D p3 = new Point2D(C + B * Math.Pow(Math.Cos(Math.Atan((C - A) / D)), 2), Height - D + B * (Math.Sin(Math.Atan((C - A) / D)) * Math.Cos(Math.Atan((C - A) / D))));
            Point2D p4 = new Point2D(A + B, Height);
            m_TopFlange.DrawCircle(center, B / 2);
            mFR90.DrawLine(p1, p2);
            mFR90.DrawLine(p2, p3);
            mFR90.DrawLine(p3, p4);
            mFR90.DrawLine(p4, p1);
            mFW.DrawLine(p4.X, Height, p3.X, p3.Y);
            regions.Add(m_TopFlange);
            regions.Add(mFR90);
            regions.Add(mFW);
        }


    }
}
