/*
 * Builds the G1F25A shapes turned upside down. The shape of width A and depth B, with its corner
 * set by R, hangs from the top edge. mFront covers it above O.Y, mTop covers the band down to
 * Height - B, and mFront1 is a triangle below it out to width C. Here the flange lines do not
 * depend on macro position: the top one is centred on A and the bottom one on C, and they lean
 * opposite ways.
 */
using System;
using ValvoNia.Cad.Cam3D;
using Geometry2D = ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F25B")]
    internal sealed class G1F25B : MacroManagerBase
    {
        protected override void Draw2D()
        {            
            Geometry2D.Point2D A1 = new Geometry2D.Point2D(0, 0);
            Geometry2D.Point2D A3 = new Geometry2D.Point2D(C - (WebThickness / 2) * Math.Tan(ALFA * Math.PI / 180), 0);
            Geometry2D.Point2D B1 = new Geometry2D.Point2D(0, Height);
            Geometry2D.Point2D B2 = new Geometry2D.Point2D(A - (WebThickness / 2) * Math.Tan(ALFA * Math.PI / 180), Height);
            Geometry2D.Point2D B33 = new Geometry2D.Point2D(-((WebThickness / 2) * Math.Tan((ALFA) * Math.PI / 180)), Height - B);
            // The corner is the lower end of the edge sloping down from B2 at height Height - B,
            // so O moves |R| up that edge and adds |R| * cos(BETA) to its Y. O1 lies |R| left of
            // that end.
            Geometry2D.Point2D O = new Geometry2D.Point2D(A + B * Math.Tan((BETA) * Math.PI / 180) - System.Math.Abs(R) * Math.Sin((BETA) * Math.PI / 180) - (WebThickness / 2) * Math.Tan((ALFA) * Math.PI / 180), Height - B + System.Math.Abs(R) * Math.Cos((BETA) * Math.PI / 180));
            Geometry2D.Point2D O1 = new Geometry2D.Point2D(A + B * Math.Tan((BETA) * Math.PI / 180) - System.Math.Abs(R) - (WebThickness / 2) * Math.Tan((ALFA) * Math.PI / 180), Height - B);
            
            MacroRegion mFront = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion mTop = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion mFront1 = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            MacroRegion mBottomFlange = new MacroRegion(PartPlane.BottomFlange, OriginType.BottomLeft, mFront1);
            MacroRegion mTopFlange = new MacroRegion(PartPlane.TopFlange, OriginType.BottomLeft, mFront);

            mFront.DrawLine(B1, B2, 0, 0, 0, 0);
            mFront.DrawLine(B2.X, B2.Y, O.X, O.Y, 0, 0, 0, 0);
            mFront.DrawLine(O.X, O.Y, 0, O.Y, 0, 0, 0, 0);
            mFront.DrawLine(0, O.Y, B1.X, B1.Y, 0, 0, 0, 0);

            mTopFlange.DrawLine(A - BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), 0, A + BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), BottomFlangeWidth, 0, 0, 0, 0);

            mTop.DrawLine(0, O.Y, O.X, O.Y, 0, 0, 0, 0);            
            // The arc runs from O1 to O, the reverse of the G1F25A order, and the flag is still
            // true for a positive R.
            if (this.R > 0)            
                mTop.DrawArc(O1, O, Math.Abs(this.R), true, 0.0, 0.0, 0.0, 0.0);            
            else if (this.R < 0)            
                mTop.DrawArc(O1, O, Math.Abs(this.R), false, 0.0, 0.0, 0.0, 0.0);            
            else            
                mTop.DrawLine(O, O1, 0, 0, 0, 0);

            mTop.DrawLine(O1, B33, 0, 0, 0, 0);            
            mTop.DrawLine(B33.X, B33.Y, 0, O.Y, 0, 0, 0, 0);

            // mFront1 is the triangle from B33 on the shifted left edge down to A3 at width C and
            // the origin A1.
            mFront1.DrawLine(B33, A3, 0, 0, 0, 0);            
            mFront1.DrawLine(A3, A1, 0, 0, 0, 0);            
            mFront1.DrawLine(A1, B33, 0, 0, 0, 0);

            // With C 50, BottomFlangeWidth 200 and ALFA 45, this runs from (150, 0) to (-50, 200).
            mBottomFlange.DrawLine(C + BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), 0, C - BottomFlangeWidth / 2 * Math.Tan((ALFA) * Math.PI / 180), BottomFlangeWidth, 0, 0, 0, 0);

            this.regions.Add(mFront);
            this.regions.Add(mTop);
            this.regions.Add(mFront1);
            this.regions.Add(mBottomFlange);
            this.regions.Add(mTopFlange);
        }
    }
}
