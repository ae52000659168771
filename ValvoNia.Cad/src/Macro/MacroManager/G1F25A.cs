/*
 * Outlines a shape of width A and height B in the front web's lower left, whose inner top corner R
 * cuts by an arc or a line, or leaves sharp when R is 0. It also outlines a shape above it up to
 * Height and draws one line on each flange. The lower shape is split into mBack1 below O.Y and
 * mBack between O.Y and B, and mTop spans from B to Height. Every web X is shifted left by half
 * the web thickness times tan(ALFA). The flange regions are built with mBack1 and mTop passed in,
 * and all five regions are added.
 */
using System;
using ValvoNia.Cad.Cam3D;
using Geometry2D = ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F25A")]
    internal sealed class G1F25A : MacroManagerBase
    {
        protected override void Draw2D()
        {            
            Geometry2D.Point2D A1 = new Geometry2D.Point2D(0, 0);
            // The shift is (WebThickness / 2) * tan(ALFA); WebThickness 10 and ALFA 45 give 5, so
            // A2.X is A - 5.
            Geometry2D.Point2D A2 = new Geometry2D.Point2D(A - (WebThickness / 2) * Math.Tan(ALFA * Math.PI / 180), 0);
            Geometry2D.Point2D B1 = new Geometry2D.Point2D(0, Height);
            Geometry2D.Point2D B3 = new Geometry2D.Point2D(C - (WebThickness / 2) * Math.Tan(ALFA * Math.PI / 180), Height);            
            // C1 and C2 are both the point at height B on the shifted left edge.
            Geometry2D.Point2D C1 = new Geometry2D.Point2D(-((WebThickness / 2) * Math.Tan((ALFA) * Math.PI / 180)), B);
            Geometry2D.Point2D C2 = new Geometry2D.Point2D(-((WebThickness / 2) * Math.Tan((ALFA) * Math.PI / 180)), B);
            // O lies on the edge that rises from A2 tilted by BETA, |R| back from that edge's top
            // end at height B. O1 lies |R| left of that end along height B. With R 0, both equal
            // the end point.
            Geometry2D.Point2D O = new Geometry2D.Point2D(A + B * Math.Tan((BETA) * Math.PI / 180) - System.Math.Abs(R) * Math.Sin((BETA) * Math.PI / 180) - (WebThickness / 2) * Math.Tan((ALFA) * Math.PI / 180), B - System.Math.Abs(R) * Math.Cos((BETA) * Math.PI / 180));
            Geometry2D.Point2D O1 = new Geometry2D.Point2D(A + B * Math.Tan((BETA) * Math.PI / 180) - System.Math.Abs(R) - (WebThickness / 2) * Math.Tan((ALFA) * Math.PI / 180), B);

            MacroRegion mBack1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion mBack = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion mTop = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion mBottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, mBack1);
            MacroRegion mTopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, mTop);

            mBack1.DrawLine(A1, A2, 0, 0, 0, 0);
            mBack1.DrawLine(A2.X, A2.Y, O.X, O.Y, 0, 0, 0, 0);
            mBack1.DrawLine(O.X, O.Y, 0, O.Y, 0, 0, 0, 0);
            mBack1.DrawLine(0, O.Y, A1.X, A1.Y, 0, 0, 0, 0);

            // Each flange line spans BottomFlangeWidth in Y and leans by ALFA about its centre X,
            // and Initial flips the lean. With C 50, width 200 and ALFA 45, Initial runs from
            // (-50, 0) to (150, 200).
            if (macro.GetPosition() == PartMacroPosition.Initial)
                mTopFlange.DrawLine(C - BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), 0, C + BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), BottomFlangeWidth, 0, 0, 0, 0);
            else
                mTopFlange.DrawLine(C + BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), 0, C - BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), BottomFlangeWidth, 0, 0, 0, 0);

            mBack.DrawLine(0, O.Y, O.X, O.Y, 0, 0, 0, 0);
            // A positive R draws the arc with the flag true and a negative R with the flag false.
            // An R of 0 joins O and O1 with a line, which has zero length because the two points
            // coincide.
            if (this.R > 0)                        
                mBack.DrawArc(O, O1, Math.Abs(this.R),  true, 0.0, 0.0, 0.0, 0.0);            
            else if (this.R < 0)                                        
                mBack.DrawArc(O, O1, Math.Abs(this.R), false, 0.0, 0.0, 0.0, 0.0);
            else                
                mBack.DrawLine(O, O1, 0, 0, 0, 0);

            mBack.DrawLine(O1, C2, 0, 0, 0, 0);
            mBack.DrawLine(C2.X, C2.Y, 0, O.Y, 0, 0, 0, 0);

            // Because C1 and C2 coincide, this outline closes as the triangle C1, B3, B1.
            mTop.DrawLine(C1, B3, 0, 0, 0, 0);
            mTop.DrawLine(B3, B1, 0, 0, 0, 0);
            mTop.DrawLine(B1, C2, 0, 0, 0, 0);
            mTop.DrawLine(C2, C1, 0, 0, 0, 0);

            if (macro.GetPosition() == PartMacroPosition.Initial)            
                mBottomFlange.DrawLine(A + BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), 0, A - BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), BottomFlangeWidth, 0, 0, 0, 0);
            else            
                mBottomFlange.DrawLine(A - BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), 0, A + BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), BottomFlangeWidth, 0, 0, 0, 0);

            this.regions.Add(mBack1);
            this.regions.Add(mBack);
            this.regions.Add(mTop);
            this.regions.Add(mBottomFlange);
            this.regions.Add(mTopFlange);
        }
    }
}
