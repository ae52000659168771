using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G2F78")]
    sealed class G2F78 : MacroManagerBase
    {
        protected override void Draw2D()
        {
            // Only SectionType.I takes this branch; every other section type falls through to the
            // single-region layout below.
            if (macro.Part.GetProfile().Type == SectionType.I)
            {
                var m_BottomFlange = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                var mBFT = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, m_BottomFlange);
                var m_TopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                var mTFT = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                var mTFB = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft);
                Point2D pMap = new Point2D(0, 0);
                Point2D pAP = new Point2D(0, Height - D);
                Point2D p1 = new Point2D(B, Height - C);
                Point2D p2 = new Point2D(A, Height);
                // pPod is the point on the line p1-p2 at height Height - BottomFlangeThickness, at
                // x = A - BottomFlangeThickness*(A - B)/C; with A=100, B=40, C=60 and thickness 15
                // it is (85, Height - 15). The outline closes along that height instead of
                // reaching p2.
                Point2D pPod = new Point2D((A * C - BottomFlangeThickness * (A - B)) / C, Height - BottomFlangeThickness);
                Point2D p3 = new Point2D(0, Height - BottomFlangeThickness);
                Point2D p4 = new Point2D(0, 0);
                Point2D p5 = new Point2D(A + F, 0);
                Point2D p6 = new Point2D(A, F);
                Point2D p7 = new Point2D(A, TopFlangeWidth / 2 - WebThickness / 2);
                Point2D p8 = new Point2D(0, TopFlangeWidth / 2 - WebThickness / 2);
                Point2D p9 = new Point2D(0, TopFlangeWidth / 2 + WebThickness / 2);
                Point2D p10 = new Point2D(A, TopFlangeWidth / 2 + WebThickness / 2);
                Point2D p11 = new Point2D(A, TopFlangeWidth - F);
                Point2D p12 = new Point2D(A + F, TopFlangeWidth);
                Point2D p13 = new Point2D(0, TopFlangeWidth);
                Point2D p14 = new Point2D(A - G, TopFlangeWidth / 2 - WebThickness / 2);
                Point2D p15 = new Point2D(A - G, TopFlangeWidth / 2 + WebThickness / 2);
                // Both arcs are computed even when their radius is zero but drawn only in the
                // matching non-zero branch; as used below, an arc's start lies toward the first
                // point passed and its end toward the third.
                Arc2D arcPS = MacroRegion.GetArcFromLines(p1, pAP, pMap, S);
                Arc2D arcAP = MacroRegion.GetArcFromLines(pAP, p1, p2, R);
                // A non-zero S replaces corner pAP and a non-zero R replaces corner p1 with the
                // arc's end points, giving four outline variants that all close through pPod and
                // p3.
                if (S != 0)
                {
                    m_BottomFlange.DrawArc(arcPS.StartPoint, arcPS.EndPoint, arcPS.Radius, false, 0, 0, 0, 0);
                    if (R != 0)
                    {
                        m_BottomFlange.DrawLine(arcPS.StartPoint, arcAP.StartPoint);
                        m_BottomFlange.DrawArc(arcAP.StartPoint, arcAP.EndPoint, arcAP.Radius, false, 0, 0, 0, 0);
                        m_BottomFlange.DrawLine(arcAP.EndPoint, pPod);
                    }
                    else
                    {
                        m_BottomFlange.DrawLine(arcPS.StartPoint, p1);
                        m_BottomFlange.DrawLine(p1, pPod);
                    }
                    m_BottomFlange.DrawLine(pPod, p3);
                    m_BottomFlange.DrawLine(p3, arcPS.EndPoint);
                }
                else
                {
                    if (R != 0)
                    {
                        m_BottomFlange.DrawLine(pAP, arcAP.StartPoint);
                        m_BottomFlange.DrawArc(arcAP.StartPoint, arcAP.EndPoint, arcAP.Radius, false, 0, 0, 0, 0);
                        m_BottomFlange.DrawLine(arcAP.EndPoint, pPod);
                    }
                    else
                    {
                        m_BottomFlange.DrawLine(pAP, p1);
                        m_BottomFlange.DrawLine(p1, pPod);
                    }
                    m_BottomFlange.DrawLine(pPod, p3);
                    m_BottomFlange.DrawLine(p3, pAP);
                }

                // Strip from y=0 to TopFlangeWidth/2 - WebThickness/2; when F is zero p5 and p6
                // coincide at (A, 0), so skipping the arc leaves the loop closed.
                m_TopFlange.DrawLine(p4, p5);
                if (F != 0)
                {
                    m_TopFlange.DrawArc(p6, p5, F, false, 0, 0, 0, 0);
                }
                m_TopFlange.DrawLine(p6, p7);
                m_TopFlange.DrawLine(p7, p8);
                m_TopFlange.DrawLine(p8, p4);

                // Same shape mirrored on the far side of the web, from TopFlangeWidth/2 +
                // WebThickness/2 to TopFlangeWidth.
                mTFT.DrawLine(p9, p10);
                mTFT.DrawLine(p10, p11);
                if (F != 0)
                {
                    mTFT.DrawArc(p12, p11, F, false, 0, 0, 0, 0);
                }
                mTFT.DrawLine(p12, p13);
                mTFT.DrawLine(p13, p9);

                // Rectangle WebThickness wide between the y values of p8 and p9, from x=0 to A -
                // G.
                mTFB.DrawLine(p9, p15);
                mTFB.DrawLine(p15, p14);
                mTFB.DrawLine(p14, p8);
                mTFB.DrawLine(p8, p9);

                // One segment at x=0 centred on BottomFlangeWidth/2, reaching WebThickness/2 +
                // WebRadius each way; width 200, thickness 10 and radius 12 give y from 83 to 117.
                mBFT.DrawLine(0, BottomFlangeWidth / 2 - WebThickness / 2 - WebRadius, 0, BottomFlangeWidth / 2 + WebThickness / 2 + WebRadius);

                regions.Add(m_BottomFlange);
                regions.Add(mBFT);
                regions.Add(m_TopFlange);
                regions.Add(mTFT);
                regions.Add(mTFB);
            }
            else
            {
                // BottomFlangeWidth is passed as the region's third argument; p16, p17, p19 and
                // p20 play the roles of pMap, pAP, p1 and p2.
                var mFR45 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, BottomFlangeWidth);
                Point2D p16 = new Point2D(0, 0);
                Point2D p17 = new Point2D(0, Height - D);
                Point2D p19 = new Point2D(B, Height - C);
                Point2D p20 = new Point2D(A, Height);
                Point2D p18 = new Point2D(0, Height);
                Arc2D arcPS = MacroRegion.GetArcFromLines(p19, p17, p16, S);
                Arc2D arcAP = MacroRegion.GetArcFromLines(p17, p19, p20, R);
                if (S != 0)
                {
                    mFR45.DrawArc(arcPS.StartPoint, arcPS.EndPoint, arcPS.Radius, false, 0, 0, 0, 0);
                    if (R != 0)
                    {
                        mFR45.DrawLine(arcPS.StartPoint, arcAP.StartPoint);
                        mFR45.DrawArc(arcAP.StartPoint, arcAP.EndPoint, arcAP.Radius, false, 0, 0, 0, 0);
                        mFR45.DrawLine(arcAP.EndPoint, p20);
                    }
                    else
                    {
                        mFR45.DrawLine(arcPS.StartPoint, p19);
                        mFR45.DrawLine(p19, p20);
                    }
                    // Here the outline runs from p20 to p18 at the full Height, with no
                    // flange-thickness stop.
                    mFR45.DrawLine(p20, p18);
                    mFR45.DrawLine(p18, arcPS.EndPoint);
                }
                else
                {
                    if (R != 0)
                    {
                        mFR45.DrawLine(p17, arcAP.StartPoint);
                        mFR45.DrawArc(arcAP.StartPoint, arcAP.EndPoint, arcAP.Radius, false, 0, 0, 0, 0);
                        mFR45.DrawLine(arcAP.EndPoint, p20);
                    }
                    else
                    {
                        mFR45.DrawLine(p17, p19);
                        mFR45.DrawLine(p19, p20);
                    }
                    mFR45.DrawLine(p20, p18);
                    mFR45.DrawLine(p18, p17);
                }
                regions.Add(mFR45);
            }
        }


    }
}
