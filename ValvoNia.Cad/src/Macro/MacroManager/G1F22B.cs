/*
 * Builds three regions: a stepped outline on the front web, a second front-web outline constructed
 * with WebThickness, and a triangle on the top flange paired with the first web region. Only the
 * magnitudes of ALFA and R shape the geometry; the sign of R just sets the arc direction.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro.Ini;
using System;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G1F22B")]
    sealed class G1F22B : MacroManagerBase
    {
        protected override void Draw2D()
        {
            MacroRegion region0 = null;
            MacroRegion region1 = null;
            MacroRegion flat = null;
            // TraslAlfa is the lean of |ALFA| across half the top flange outside the web; for
            // example, width 200, web 10 and ALFA −45 give 95.
            double TraslAlfa = (TopFlangeWidth / 2 - WebThickness / 2) * System.Math.Tan(System.Math.Abs(ALFA) / 180 * System.Math.PI);

            region0 = new MacroRegion(
            PartPlane.FrontWeb, OriginType.BottomLeft);
            region0.DrawLine(
                0, 0, A, 0, 0, 0, 0, 0);
            // The outline rises at A to Height − B − |R|, steps left to TraslAlfa, climbs to
            // Height, runs to X = −1, and returns to the origin.
            region0.DrawLine(
                A, 0, A, Height - B - System.Math.Abs(R), 0, 0, 0, 0);
            region0.DrawLine(
                A, Height - B - System.Math.Abs(R), TraslAlfa, Height - B - System.Math.Abs(R), 0, 0, 0, 0);
            region0.DrawLine(
                TraslAlfa, Height - B - System.Math.Abs(R), TraslAlfa, Height, 0, 0, 0, 0);
            region0.DrawLine(
                TraslAlfa, Height, -1, Height, 0, 0, 0, 0);
            region0.DrawLine(
                -1, Height, 0, 0, 0, 0, 0, 0);

            flat = new MacroRegion(
                PartPlane.FrontWeb, OriginType.BottomLeft, WebThickness);

            // This outline reaches past A by WebThickness·tan|ALFA|, then turns through an arc of
            // radius |R| that ends |R| further left at Height − B; the arc is clockwise when R is
            // positive.
            flat.DrawLine(
                0, Height - B - System.Math.Abs(R), A + WebThickness * System.Math.Tan(System.Math.Abs(ALFA) / 180 * System.Math.PI), Height - B - System.Math.Abs(R), 0, 0, 0, 0);
            flat.DrawArc(
                A + WebThickness * System.Math.Tan(System.Math.Abs(ALFA) / 180 * System.Math.PI), Height - B - System.Math.Abs(R), A + WebThickness * System.Math.Tan(System.Math.Abs(ALFA) / 180 * System.Math.PI) - System.Math.Abs(R), Height - B, System.Math.Abs(R), clockWise: R > 0);
            flat.DrawLine(
                A + WebThickness * System.Math.Tan(System.Math.Abs(ALFA) / 180 * System.Math.PI) - System.Math.Abs(R), Height - B, TraslAlfa + C, Height - B, 0, 0, 0, 0);
            // A sloped edge goes from TraslAlfa + C at Height − B up to TraslAlfa at Height − B +
            // D, and then the outline returns along X = 0.
            flat.DrawLine(
                TraslAlfa + C, Height - B, TraslAlfa, Height - B + D, 0, 0, 0, 0);
            flat.DrawLine(
                TraslAlfa, Height - B + D, 0, Height - B + D, 0, 0, 0, 0);
            flat.DrawLine(
                0, Height - B + D, 0, Height - B - System.Math.Abs(R), 0, 0, 0, 0);

            region1 = new MacroRegion(
                 PartPlane.TopFlange, OriginType.BottomLeft, region0);

            // The triangle's legs are TopFlangeWidth·tan|ALFA| along X and TopFlangeWidth along Y;
            // for example, width 200 and ALFA 30 give a base of about 115.5.
            region1.DrawLine(0, 0, TopFlangeWidth * System.Math.Tan(System.Math.Abs(this.ALFA) / 180 * Math.PI), 0, 0, 0, 0, 0);
            region1.DrawLine(
                TopFlangeWidth * System.Math.Tan(System.Math.Abs(this.ALFA) / 180 * Math.PI), 0, 0, TopFlangeWidth, 0, 0, 0, 0);
            region1.DrawLine(
               0, TopFlangeWidth, 0, 0, 0, 0, 0, 0);

            regions.Add(region0);
            regions.Add(region1);
            regions.Add(flat);
        }
    }
}
