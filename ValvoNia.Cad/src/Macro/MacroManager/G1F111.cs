/*
 * Draw2D builds four regions and adds them to regions in this order: bottomFlange, frontWeb,
 * topFlange and flangePart. bottomFlange is a six-point outline with an inner edge from pt3 to
 * pt4. frontWeb is a closed outline whose corners are optionally rounded by R, K and S. topFlange
 * lies on the BottomFlange plane and holds a six-point outline. flangePart lies on the FrontWeb
 * plane, is built with topFlange passed in, and gets a single vertical line at x 0.
 */
using System;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace  ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F111")]
    sealed class G1F111 : MacroManagerBase
    {
 
        protected override void Draw2D()
        {
            MacroRegion bottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, E)  ;
            MacroRegion frontWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);  
            MacroRegion topFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft);  
            MacroRegion flangePart = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft, topFlange);  

            Point2D pt1 = new Point2D(0, 0);
            Point2D pt2 = new Point2D(C + D + A, 0.0d); 
            // pt3 and pt4 are B apart, centred on half of TopFlangeWidth. For example, width 200
            // and B 40 give y 80 and 120 at x C + D, while pt2 and pt5 stand further out at C + D
            // + A.
            Point2D pt3 = new Point2D(C + D, TopFlangeWidth / 2.0d - B / 2.0d);
            Point2D pt4 =  new Point2D(C + D, TopFlangeWidth / 2.0d + B / 2.0d); 
            Point2D pt5 =  new Point2D(C + D + A, TopFlangeWidth); 
            Point2D pt6 = new Point2D(0, TopFlangeWidth);
            Point2D pt7 = new Point2D(0, E);
            Point2D pt8 = new Point2D(C, E); 
            // pt9 and pt10 lie R back from the corner (C, E + F) along its two edges. With R zero
            // both points equal that corner, and the straight line between them has zero length.
            Point2D pt9 = new Point2D(C, E + F - R);  
            Point2D pt10 = new Point2D(C - R, E + F);
            // pt11 and pt12 lie K from the corner (0, E + F) in the same way.
            Point2D pt11 = new Point2D(K, E + F);
            Point2D pt12 = new Point2D(0, E + F + K);
            // Abs(S) places pt13 and pt14 by the size of S alone, while the sign of S only picks
            // the arc direction below. With S zero both points equal pt15.
            Point2D pt13 = new Point2D(0, Height - TopFlangeThickness - Math.Abs(S));
            Point2D pt14 = new Point2D(Math.Abs(S), Height - TopFlangeThickness);
            Point2D pt15 = new Point2D(0, Height - TopFlangeThickness);
            Point2D pt16 = new Point2D(0, TopFlangeWidth / 2.0d - WebThickness / 2.0d);
            // pt17's x is J·tan(I°) and pt20's x is (WebThickness − J − H)·tan(G°). pt16 and pt21
            // are WebThickness apart about half of TopFlangeWidth, and pt18 and pt19 sit J and J +
            // H above pt16.
            Point2D pt17 = new Point2D(J * Math.Tan(I * Math.PI / 180), TopFlangeWidth / 2.0d - WebThickness / 2.0d);
            Point2D pt18 = new Point2D(0, TopFlangeWidth / 2.0d - WebThickness / 2.0d + J);
            Point2D pt19 = new Point2D(0, TopFlangeWidth / 2.0d - WebThickness / 2.0d + J + H);
            Point2D pt20 = new Point2D((WebThickness - J - H) * Math.Tan(G * Math.PI / 180), TopFlangeWidth / 2.0d + WebThickness / 2.0d);
            Point2D pt21 = new Point2D(0, TopFlangeWidth / 2.0d + WebThickness / 2.0d);

            bottomFlange.DrawLine(pt1,  pt2);
            bottomFlange.DrawLine(pt2,  pt3);
            bottomFlange.DrawLine(pt3,  pt4);
            bottomFlange.DrawLine(pt4,  pt5);
            bottomFlange.DrawLine(pt5,  pt6);
            bottomFlange.DrawLine(pt6,  pt1);

//------------------------------------------------------------------

            frontWeb.DrawLine(pt7 , pt8);
            frontWeb.DrawLine(pt8 , pt9);

            if (R != 0)
            {
                frontWeb.DrawArc(pt9 , pt10, R, false);
            }
            else
            {
                frontWeb.DrawLine(pt9 , pt10);
            }

            frontWeb.DrawLine(pt10 , pt11);

            // This branch checks K and draws the pt11 to pt12 arc with radius K.
            if (K != 0)
            {
               frontWeb.DrawArc(pt11 , pt12 , K, false);
            }
            else
            {
                frontWeb.DrawLine(pt11 , pt12);
            }

            frontWeb.DrawLine(pt12 ,  pt13);

            // A negative S draws the arc from pt14 to pt13 with radius −S, so the radius passed
            // stays positive. S zero draws no arc, and the two neighbouring lines then meet at
            // pt15.
            if (S > 0)
            {
               frontWeb.DrawArc(pt13,  pt14, S, false);
            }
            if (S < 0)
            {
                frontWeb.DrawArc(pt14, pt13, -S, false);
            }

            frontWeb.DrawLine(pt14,  pt15);
            frontWeb.DrawLine(pt15 ,  pt7); 

//------------------------------------------------------------------

            topFlange.DrawLine(pt16,  pt17);
            topFlange.DrawLine(pt17,  pt18);
            topFlange.DrawLine(pt18,  pt19);
            topFlange.DrawLine(pt19,  pt20);
            topFlange.DrawLine(pt20,  pt21);  
            topFlange.DrawLine(pt21,  pt16);

//------------------------------------------------------------------ 

            flangePart.DrawLine(0,-pt12.Y + R / 3.0d, 0, pt13.Y-2.0d * pt12.Y+Math.Abs(S)); 
            
            regions.Add(bottomFlange);
            regions.Add(frontWeb);
            regions.Add(topFlange);
            regions.Add(flangePart);
        }
 
    
  
  
    }
}
